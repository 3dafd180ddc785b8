/*
 * Holds the fixed English messages the payment code can report when a provider, receipt, product,
 * asset or transaction step fails or is canceled. The class has only string constants and no
 * behaviour.
 */
using UnityEngine;

namespace GarsaVik.Payment
{
	public sealed class PaymentError
	{
		public const string InitProvider = "Unable to initiate provider.";

		public const string GetReceipt = "Receipts not available on transaction complete.";

		public const string ValidatePackage = "Unable to validate packages from provider.";

		public const string InvalidPayment = "Transaction failed, dut to invalid payment.";

		public const string PaymentNotAllowed = "Payment not allowed.";

		public const string ProductNotAvailable = "Product not available in provider.";

		/// <summary>
		/// Generic text for a failed transaction that carries no message of its own, unlike the
		/// step-specific messages around it.
		/// </summary>
		public const string NoError = "Transaction failed without error message.";

		public const string CancelByUser = "Transaction canceled by user.";

		public const string Consume = "Unable to Consume the purchased product.";

		public const string TransactionDetail = "Transaction detail not found.";

		public const string FailedTransaction = "Transaction failed.";

		public const string PaymentCanceled = "Payment canceled.";

		public const string MandateryParameterMissing = "Mandatery parameter missing";

		public const string ReceiptNotFound = "Receipt not found.";

		public const string AssetNotFound = "Asset not found.";

		public const string RedirectionURLMissing = "Redirection URL missing";		
	}
}
