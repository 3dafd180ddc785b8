/*
 * Instances hold a wallet snapshot: balance, added value, country, bonus percentage, currency,
 * deposit limits and display info. Setting Balance broadcasts the new value under
 * BroadcastKeys.BuyChips. The static members keep the in-flight purchase in PlayerPrefs so it
 * survives the session. Generic properties such as ReferenceID reach their BuyChip counterparts
 * only while InAppPurchase.Instance.Type is BUY_CHIP or BREAK_THE_BANK.
 * RequestAppServer.PurchaseCancel reads ReferenceID and ProductID from here to rebuild a cancel
 * request.
 */
using UnityEngine;
using SimpleJSON;

using System;

using GarsaVik.BroadcastService;

namespace GarsaVik.Payment
{
	public class UserTransactionInfo
	{
		private string added_value;
		private string balance;
		private string country;
		private double bonusPtg;
		private Currency currency;
		private DepositLimits dpLimits;
		private DisplayInfoMap diMap;

		public UserTransactionInfo ()
		{
		}

		public string Balance {
			get { return balance; }
			// Broadcasts on every assignment, even an unchanged or null value; no other setter
			// here broadcasts.
			set { 
				balance = value;
				BroadcastManager.BroadcastMessage (BroadcastKeys.BuyChips, value);
			}
		}

		public string AddedValue {
			get { return added_value; }
			set { added_value = value; }
		}

		public string Country {
			get { return country; }
			set { country = value; }
		}

		public double BonusPercentage {
			get { return bonusPtg; }
			set { bonusPtg = value; }
		}

		public Currency CurrencyInfo {
			get { return currency; }
			set { currency = value; }
		}

		public DepositLimits DpLimits {
			get { return dpLimits; }
			set { dpLimits = value; }
		}

		public DisplayInfoMap DisplayInfo {
			get { return diMap; }
			set { diMap = value; }
		}

		#region Storing To Player Prefs
		
		/// <summary>
		/// Gets or sets the reference ID of the wallet. if wallet is opened for Buying chips, will pass that refId
		/// </summary>
		/// <value>The reference ID.</value>
		public static string ReferenceID {
			// For any other purchase type this reads as an empty string, whatever is stored.
			get {
				string txnRefId = string.Empty;
				
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					txnRefId = BuyChipReferenceID;
				}
				
				return txnRefId;
			}
			// For any other purchase type the assignment is dropped and the stored value is kept.
			set {
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					BuyChipReferenceID = value;
				}
			}
		}

		/// <summary>
		/// ProductID, Receipt, ReceiptID, ReceiptStatus and Data use the same type gate as
		/// ReferenceID, each mapping to its BuyChip counterpart.
		/// </summary>
		public static string ProductID {
			get {
				string txnProductId = string.Empty;
				
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					txnProductId = BuyChipProductID;
				}
				
				return txnProductId;
			}
			set {
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					BuyChipProductID = value;
				}
			}
		}

		public static string Receipt {
			get {
				string txnReceipt = string.Empty;
				
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					txnReceipt = BuyChipReceipt;
				}
				
				return txnReceipt;
			}
			set {
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					BuyChipReceipt = value;
				}
			}
		}
		
		public static string ReceiptID {
			get {
				string txnId = string.Empty;
				
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					txnId = BuyChipReceiptID;
				}
				
				return txnId;
			}

			set {
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					BuyChipReceiptID = value;
				}
			}
		}

		public static string ReceiptStatus {
			get {
				string txnUpdateStatus = string.Empty;
				
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					txnUpdateStatus = BuyChipReceiptStatus;
				}
				
				return txnUpdateStatus;
			}
			set {
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					BuyChipReceiptStatus = value;
				}
			}
		}

		public static string Data {
			get {
				string txnData = string.Empty;
				
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					txnData = BuyChipData;
				}
				
				return txnData;
			}
			set {
				if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type) 
				    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
					BuyChipData = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the buy chip reference I.
		/// </summary>
		/// <value>The buy chip reference I.</value>
		public static string BuyChipReferenceID {
			get {
				// PlayerPrefs.GetString yields an empty string for an absent key, so a cleared
				// value reads back as "" and not null.
				return  PlayerPrefs.GetString (TransactionInfoKey.TRANSACTION_REFERENCE_ID);
			}
			set { 
				// Null or empty removes the key rather than storing an empty string; the HasKey
				// check only avoids deleting a missing key. The other five BuyChip setters follow
				// the same rule.
				if (string.IsNullOrEmpty (value)) {
					if (PlayerPrefs.HasKey (TransactionInfoKey.TRANSACTION_REFERENCE_ID)) {
						PlayerPrefs.DeleteKey (TransactionInfoKey.TRANSACTION_REFERENCE_ID);
					}
					return;
				}
				
				// Writes go straight to PlayerPrefs with no in-memory copy, so every read here
				// goes to PlayerPrefs.
				PlayerPrefs.SetString (TransactionInfoKey.TRANSACTION_REFERENCE_ID, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the buy chip product I.
		/// </summary>
		/// <value>The buy chip product I.</value>
		public static string BuyChipProductID {
			get {
				return PlayerPrefs.GetString (TransactionInfoKey.TRANSACTION_PRODUCT_ID);
			}
			set {
				if (string.IsNullOrEmpty (value)) {
					if (PlayerPrefs.HasKey (TransactionInfoKey.TRANSACTION_PRODUCT_ID)) {
						PlayerPrefs.DeleteKey (TransactionInfoKey.TRANSACTION_PRODUCT_ID);
					}
					return;
				}
				
				PlayerPrefs.SetString (TransactionInfoKey.TRANSACTION_PRODUCT_ID, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the buy chip receipt.
		/// </summary>
		/// <value>The buy chip receipt.</value>
		public static string BuyChipReceipt {
			get {
				return  PlayerPrefs.GetString (TransactionInfoKey.TRANSACTION_RECEIPT);
			}
			set { 
				if (string.IsNullOrEmpty (value)) {
					if (PlayerPrefs.HasKey (TransactionInfoKey.TRANSACTION_RECEIPT)) {
						PlayerPrefs.DeleteKey (TransactionInfoKey.TRANSACTION_RECEIPT);
					}
					return;
				}
				
				PlayerPrefs.SetString (TransactionInfoKey.TRANSACTION_RECEIPT, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the buy chip receipt I.
		/// </summary>
		/// <value>The buy chip receipt I.</value>
		public static string BuyChipReceiptID {
			get {
				return  PlayerPrefs.GetString (TransactionInfoKey.TRANSACTION_ID);
			}
			set { 
				if (string.IsNullOrEmpty (value)) {
					if (PlayerPrefs.HasKey (TransactionInfoKey.TRANSACTION_ID)) {
						PlayerPrefs.DeleteKey (TransactionInfoKey.TRANSACTION_ID);
					}
					return;
				}
				
				PlayerPrefs.SetString (TransactionInfoKey.TRANSACTION_ID, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the buy chip receipt status.
		/// </summary>
		/// <value>The buy chip receipt status.</value>
		public static string BuyChipReceiptStatus {
			get {
				return PlayerPrefs.GetString (TransactionInfoKey.TRANSACTION_UPDATE_STATUS);
			}
			set {
				// Clearing the status with null or empty deletes its key, so a later read returns
				// "".
				if (string.IsNullOrEmpty (value)) {
					if (PlayerPrefs.HasKey (TransactionInfoKey.TRANSACTION_UPDATE_STATUS)) {
						PlayerPrefs.DeleteKey (TransactionInfoKey.TRANSACTION_UPDATE_STATUS);
					}
					return;
				}
				
				PlayerPrefs.SetString (TransactionInfoKey.TRANSACTION_UPDATE_STATUS, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the buy chip data.
		/// </summary>
		/// <value>The buy chip data.</value>
		public static string BuyChipData {
			get {
				return  PlayerPrefs.GetString (TransactionInfoKey.TRANSACTION_DATA);
			}
			set { 
				// Same clear-on-empty rule for the data key.
				if (string.IsNullOrEmpty (value)) {
					if (PlayerPrefs.HasKey (TransactionInfoKey.TRANSACTION_DATA)) {
						PlayerPrefs.DeleteKey (TransactionInfoKey.TRANSACTION_DATA);
					}
					return;
				}
				
				PlayerPrefs.SetString (TransactionInfoKey.TRANSACTION_DATA, value);
			}
		}
		
		#endregion

	}
}
