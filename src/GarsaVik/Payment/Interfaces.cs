/*
 * Payment types: transaction kinds, methods and statuses, a gateway interface for button, close
 * and error events, and delegates for pending-receipt, init, completion, failure and cancel
 * results.
 */
using GarsaVik.Notifications;

namespace GarsaVik.Payment
{
		public enum TransactionType
		{
				NONE = 0,
				BUY_CHIP,
				ADD_FUND,
				BREAK_THE_BANK
		}

		public enum TransactionMethod 
		{
				NONE =0,
				BUY_CHIP, 
				/// <summary>
				/// Explicit 3 leaves 2 unused and makes SPECIAL_OFFER 4; BUY_CHIP (1) and
				/// BREAK_THE_BANK (3) equal TransactionType's values.
				/// </summary>
				BREAK_THE_BANK=3,
				SPECIAL_OFFER
		}

		public enum TransactionStatus
		{
				/// <summary>
				/// Phases are grouped by value: INITIATE 1–3, GET_PRODUCTS 4–6, PAYMENT 7–9,
				/// PAYMENT_CANCEL 10–11, CHECK_PENDING_RECEIPT 12–16.
				/// </summary>
				NONE =0,
				
				INITIATE_INPROGRESS,
				INITIATE_SUCCESS,
				INITIATE_FAILED,
				
				GET_PRODUCTS_INPROGRESS,
				GET_PRODUCTS_SUCCESS,
				GET_PRODUCTS_FAILED,
				
				PAYMENT_INPROGRESS,
				PAYMENT_SUCCESS,
				PAYMENT_FAILED,
		
				PAYMENT_CANCEL_INPROGRESS,
				PAYMENT_CANCEL_COMPLETED,
		
				CHECK_PENDING_RECEIPT_INITIATE_INPROGRESS,
				CHECK_PENDING_RECEIPT_INITIATE_COMPLETE,
				CHECK_PENDING_RECEIPT_INPROGRESS,
				CHECK_PENDING_RECEIPT_COMPLETE,
				CHECK_PENDING_RECEIPT_FAILED
		}

		public interface IPaymentGateway
		{
				void OnClickPaymentButton (string provider);

				void OnClickClose ();

				void OnError (string reason);
		}

		public delegate void PaymentPendingTransactionInit ();

		public delegate void PaymentPendingTransactionCompleted ();

		public delegate void PaymentPendingTransactionFailed ();

		public delegate void PaymentInit (int statusCode, string result);

		/// <summary>
		/// Failure delegates pass an AlertDialogInfo where success delegates pass a result string.
		/// </summary>
		public delegate void PaymentInitFailed (int statusCode, AlertDialogInfo aInfo);

		public delegate void PaymentCompleted (int statusCode, string result);

		public delegate void PaymentFailed (int statusCode, AlertDialogInfo aInfo);

		public delegate void PaymentCancled (string result);
}
