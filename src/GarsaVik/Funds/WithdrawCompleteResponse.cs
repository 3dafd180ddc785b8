/*
 * Parses the reply to a completed withdrawal. JSONToWithdrawFunds reads token, status and message,
 * then turns each element of the txn array back into text with ToString and passes it to
 * JsonTOTransactionDetails. Both parsers return null for null text or for a parse with no keys.
 */
using System.Collections.Generic;


namespace GarsaVik.Funds
{
	public class WithdrawCompleteResponse
	{
		private string garsaVikToken;
		private string status;
		private string msg;
		private List<WdrawTransactionDetails> transacDetails;

		public WithdrawCompleteResponse ()
		{
		}

		public string GarsavikToken {
			get {
				return garsaVikToken;
			}
			set {
				garsaVikToken = value;
			}
		}

		public string Status {
			get {
				return status;
			}
			set {
				status = value;
			}
		}

		public string Message {
			get {
				return msg;
			}
			set {
				msg = value;
			}
		}

		public List<WdrawTransactionDetails> TransactionDetails {
			get {
				return transacDetails;
			}
			set {
				transacDetails = value;
			}
		}

		/// <summary>
		/// Token, status and message are copied as strings without checks. TransactionDetails stays
		/// null unless txn holds at least one element, and a keyless element adds a null entry to
		/// the list.
		/// </summary>
		public static WithdrawCompleteResponse JSONToWithdrawFunds(string jsonData)
		{

			WithdrawCompleteResponse withdraw = null;
			if(jsonData == null )
				return withdraw;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);

			if (node != null && node.Count > 0) {
				withdraw = new WithdrawCompleteResponse ();


				withdraw.GarsavikToken = node ["garsaVikToken"].Value;
				withdraw.Status = node ["status"].Value;
				withdraw.Message = node ["message"].Value;



				if (node ["txn"] != null) {

					SimpleJSON.JSONArray txnArray = node ["txn"].AsArray;

					if (txnArray != null && txnArray.Count>0) {

						withdraw.TransactionDetails = new List<WdrawTransactionDetails> ();

						foreach (object row in txnArray) {

							withdraw.TransactionDetails.Add (WdrawTransactionDetails.JsonTOTransactionDetails (row.ToString()));

						}
					}
				}
			}

			return withdraw;
		}

	}

	public class WdrawTransactionDetails
	{
		private string txnrefID;
		private string txnAmount;
		private string msg;

		public WdrawTransactionDetails ()
		{
		}

		public string TxnRefID {
			get {
				return txnrefID;
			}
			set {
				txnrefID = value;
			}
		}
		public string TxnAmount {
			get {
				return txnAmount;
			}
			set {
				txnAmount = value;
			}
		}
		public string Message {
			get {
				return msg;
			}
			set {
				msg = value;
			}
		}



		/// <summary>
		/// Reads txnrefid, txnamount and message. The amount is kept as its raw string with no
		/// numeric parsing, so "txnamount":"25.00" stays "25.00".
		/// </summary>
		public static WdrawTransactionDetails JsonTOTransactionDetails(string jsonData)
		{

			WdrawTransactionDetails txnDetails = null;
			if (jsonData == null)
				return txnDetails;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);

			if (node != null && node.Count > 0) {
				txnDetails = new WdrawTransactionDetails ();
				txnDetails.TxnRefID = node ["txnrefid"].Value;
				txnDetails.TxnAmount = node ["txnamount"].Value;
				txnDetails.Message = node ["message"].Value;

			}
			return txnDetails;
		}
	}
}
