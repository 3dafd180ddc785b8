/*
 * Key names under which UserTransactionInfo keeps the pending purchase in PlayerPrefs, plus a
 * parallel AF-prefixed set.
 */
using UnityEngine;

namespace GarsaVik.Payment
{
	public class TransactionInfoKey
	{
		public const string IN_APP_PURCHASE_GO = "InAppPurchase";
		public const string TRANSACTION_REFERENCE_ID = "TRID";
		public const string TRANSACTION_PRODUCT_ID = "TPID";
		public const string TRANSACTION_RECEIPT = "TR";
		public const string TRANSACTION_ID = "TID";
		public const string TRANSACTION_UPDATE_STATUS = "TUS";
		public const string TRANSACTION_DATA = "TD";
		
		/// <summary>
		/// These mirror the six keys above under distinct names; the BuyChip properties in
		/// UserTransactionInfo use the unprefixed ones.
		/// </summary>
		public const string TXN_AF_REF_ID = "AFTRID";
		public const string TXN_AF_PRODUCT_ID = "AFTPID";
		public const string TXN_AF_RECEIPT = "AFTR";
		public const string TXN_AF_ID = "AFTID";
		public const string TXN_AF_UPDATE_STATUS = "AFTUS";
		public const string TXN_AF_DATA = "AFTD";
	}
}
