/*
 * Holds the payment provider codes and decides which provider a transaction may use.
 * VerifyProvider returns NONE for the NONE transaction type. It accepts GOOGLE for chip and
 * break-the-bank purchases, falls back to the chip purchase default for other provider values when
 * asked to, and returns NONE for every other transaction type.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using SimpleJSON;
using System.Reflection;

using System;

using GarsaVik.Payment;


namespace GarsaVik.Payment
{
	public class PaymentProvider
	{
		public const string NONE = "NONE";
		public const string GOOGLE = "GOOG"; 


		/// <summary>
		/// A new list is built on every call, so callers may change it freely; it holds only
		/// GOOGLE.
		/// </summary>
		public static List<string> GetAvailableProvider () {
			List<string> lstProviders = new List<string> ();

			lstProviders.Add (PaymentProvider.GOOGLE);
			return lstProviders;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value>The default chip purchase payment provider.</value>
		public static string DefaultChipPurchasePaymentProvider{
			get{
				return PaymentProvider.GOOGLE;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value>The default add fund payment provider.</value>
		public static string DefaultAddFundPaymentProvider{
			get{
				// Add-fund purchases have no default provider.
				return PaymentProvider.NONE;
			}
		}

		/* *******************************************
		 * Verify provider
		 * *******************************************/
		public static string VerifyProvider (TransactionType pType, string provider, bool defaultValue = false)
		{
			JalvabexUtils.Log ("[" + MethodBase.GetCurrentMethod ().Name + "] TransactionType = " + pType + " : provider =" + provider + " : defaultValue = " + defaultValue, 300);
			if (TransactionType.NONE.Equals (pType)) {
				return PaymentProvider.NONE;
			}

			string result = PaymentProvider.NONE;

			// Null or empty input becomes NONE, so the switch below reaches its default case.
			if (string.IsNullOrEmpty (provider))
				provider = PaymentProvider.NONE;

			if (TransactionType.BUY_CHIP.Equals (pType) || TransactionType.BREAK_THE_BANK.Equals (pType)) {
				switch (provider) {
				case PaymentProvider.GOOGLE:
					result = provider;
					break;
				default:
					// Example: BUY_CHIP with provider "" and defaultValue true yields GOOGLE; with
					// defaultValue false it yields NONE.
					if(defaultValue)
						result = PaymentProvider.DefaultChipPurchasePaymentProvider;
					break;
				}
			}
			
			return result;
		}
	}
}
