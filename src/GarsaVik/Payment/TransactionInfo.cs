/*
 * Carries one purchase transaction: reference, product and transaction IDs, receipt, data, amount,
 * currency, status, message, redirect URL, retry flag and bonus. ToJSON emits only the fields that
 * are set, and Parse fills a new instance from a JSON reply. Type, date, user account, product
 * name, signature and wallet balance are held in memory only; neither ToJSON nor Parse touches
 * them.
 */
using UnityEngine;
using SimpleJSON;


namespace GarsaVik.Payment
{
	public class TransactionInfo 
	{
		private string txnRefId;
		private string txnId;
		private string txnProductId;
		private string txnReceipt;
		private string txnData;
		private string txnAmount;
		private Currency currency;
		private string isRetry;
		private string rurl;
		private string message;
		private string txtStatus;
		private string bonusAmount;
		private string txnType;
		private string txnDate;
		private string txnUserAccount;
		private string txnProductName;
		private string txtSignature;
		private string txnWalletBalance;
			
		public TransactionInfo ()
		{
			// Starts with a non-null Currency, so ToJSON includes a currency object unless
			// CurrencyInfo is set to null.
			currency = new Currency();
		}
			
		public string TxnRefId {
			get { return txnRefId; }
			set { txnRefId = value; }
		}

		public string TxnProductId {
			get { return txnProductId; }
			set { txnProductId = value; }
		}

		public string TxnId {
			get { return txnId; }
			set { txnId = value; }
		}

		public string TxnReceipt {
			get { return txnReceipt; }
			set { txnReceipt = value; }
		}

		public string TxnData {
			get { return txnData; }
			set { txnData = value; }
		}

		public string TxnAmount {
			get { return txnAmount; }
			set { txnAmount = value; }
		}

		/// <summary>
		/// The retry flag is kept as text. SetIsRetry stores the bool's ToString form, so
		/// GetIsRetry returns "True", "False", or null if the flag was never set.
		/// </summary>
		public string GetIsRetry {
			get { return isRetry; }
		}

		public bool SetIsRetry {
			set { isRetry = value.ToString(); }
		}


		public string RedirectionURL {
			get { return rurl; }
			set { rurl = value; }
		}

		public Currency CurrencyInfo {
			get { return currency; }
			set { currency = value; }
		}

		public string Message {
			get { return message; }
			set { message = value; }
		}

		public string GetBonusAmount {
			get { return bonusAmount; }
		}

		/// <summary>
		/// The bonus is likewise kept as text from a double, formatted by ToString with the current
		/// culture; 12.5 becomes "12.5".
		/// </summary>
		public double SetBonusAmount {
			set { bonusAmount = value.ToString(); }
		}

		public string TxtStatus {
			get { return txtStatus; }
			set { txtStatus = value; }
		}

		public string TxnType {
			get { return txnType; }
			set { txnType = value; }
		}

		public string TxnDate {
			get { return txnDate; }
			set { txnDate = value; }
		}

		public string TxnUserAccount {
			get { return txnUserAccount; }
			set { txnUserAccount = value; }
		}

		public string TxnProductName {
			get { return txnProductName; }
			set { txnProductName = value; }
		}

		public string TxtSignature {
			get { return txtSignature;}
			set { txtSignature=value;}
		}

		public string TxnWalletBalance {
			get { return txnWalletBalance;}
			set { txnWalletBalance=value;}
		}

		public JSONNode ToJSON {
			get {
				// Each read builds a fresh object holding only non-null fields. For example, after
				// Parse of a reply that lacks isretry and bonusAmt, the flag is "False" and the
				// bonus is "0", so retry and bonusAmt are still written.
				JSONNode txnInfo = JSONNode.Parse ("{}");
				
				if (TxnRefId != null) {
					txnInfo.Add ("txnRefId", TxnRefId);
				}

				if (TxnProductId != null) {
					txnInfo.Add ("txnProductId", TxnProductId);
				}

				if (TxnId != null) {
					txnInfo.Add ("txnId", TxnId);
				}

				if (TxnReceipt != null) {
					txnInfo.Add ("txnReceipt", TxnReceipt);
				}
				
				if (TxnData != null) {
					txnInfo.Add ("txnData", TxnData);
				}

				if (TxnAmount != null) {
					txnInfo.Add ("txnAmount", TxnAmount);
				}
				
				if (CurrencyInfo != null) {
					txnInfo.Add("currency",CurrencyInfo.ToJson);
				}
				
				if (Message != null) {
					txnInfo.Add ("message", Message);
				}

				if(TxtStatus != null) {
					txnInfo.Add ("status", TxtStatus);
				}

				if (RedirectionURL != null) {
					txnInfo.Add ("rurl", RedirectionURL);
				}

				// Written under the key retry, while Parse reads isretry.
				if (!string.IsNullOrEmpty (GetIsRetry)) {
					txnInfo.Add ("retry", GetIsRetry);
				}

				if (GetBonusAmount != null) {
					txnInfo.Add ("bonusAmt", GetBonusAmount);
				}

				return txnInfo;
			}
		}

		public static TransactionInfo Parse (string jsonData)
		{
			// Null or empty text gives null; parsed text goes to the node overload, which also
			// gives null for an empty object.
			if (jsonData != null && jsonData.Length > 0) {
				JSONNode info = JSONNode.Parse (jsonData);
				TransactionInfo txnInfo = null;
				if (info != null) {
					txnInfo = Parse (info);
					
				}
				return txnInfo;
			}
			return null;
		}
		
		public static TransactionInfo Parse (JSONNode jsonData)
		{
			// Each key is read only when its lookup does not compare equal to null, and otherwise
			// defaults to null, false or 0. Currency is parsed from the node's string Value, not
			// from the node.
			if (jsonData != null && jsonData.Count > 0) {
				TransactionInfo transactions = new TransactionInfo ();
				
				transactions.TxnRefId = jsonData ["txnRefId"] == null 
					? null : jsonData ["txnRefId"].Value;
				transactions.TxnId = jsonData ["txnId"] == null 
					? null : jsonData ["txnId"].Value;
				transactions.TxnReceipt = jsonData ["txnReceipt"] == null 
					? null : jsonData ["txnReceipt"].Value;
				transactions.TxnData = jsonData ["txnData"] == null 
					? null : jsonData ["txnData"].Value;
				transactions.TxnProductId = jsonData ["txnProductId"] == null 
					? null : jsonData ["txnProductId"].Value;
				transactions.TxnAmount = jsonData ["txnAmount"] == null 
					? null : jsonData ["txnAmount"].Value;
				transactions.CurrencyInfo = jsonData ["currency"] == null  
					? null : Currency.Parse (jsonData ["currency"].Value);
				transactions.SetIsRetry = jsonData ["isretry"] == null
					? false : jsonData ["isretry"].AsBool;
				transactions.Message = jsonData ["message"] == null  
					? null : jsonData ["message"].Value;
				transactions.TxtStatus = jsonData ["status"] == null  
					? null : jsonData ["status"].Value;
				transactions.RedirectionURL = jsonData ["rurl"] == null  
					? null : jsonData ["rurl"].Value;
				transactions.SetBonusAmount = jsonData ["bonusAmt"] == null  
					? 0 : jsonData ["bonusAmt"].AsDouble;
				
				return transactions;
			}
			                      
			return null;
		}
	}
}
