/*
 * Carries in-app purchase data between the game and a purchase service as JSON.
 * InAppPurchaseRequest gathers products and store receipts, taking receipts either as
 * TransactionInfo objects or as receipt JSON text, and ToJsonString writes them out with a Base64
 * payload carrying the request's reference and user ids. InAppPurchaseResponse parses the reply in
 * its constructor into status codes, a message, valid and invalid products and receipts. Both
 * sides use the same receipt keys (type, order_id, product_id, purchase_time, token, product_name,
 * purchase_state, signature, payload), so a receipt read in one shape maps onto the other.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

namespace GarsaVik.Payment.Plugin
{
	public class InAppPurchaseRequest
	{
		private string txnRefId;
		private string userAccountId;
		private List<ProductInfo> products;
		private List<TransactionInfo> receipts;
		/// <summary>
		/// Sent as the business_card flag, which is written even when false.
		/// </summary>
		private bool bcard;
		
		public InAppPurchaseRequest ()
		{}
		
		public InAppPurchaseRequest (string jsonString)
		{
			if(jsonString != null && jsonString.Length > 0)
			{
				return;			
			}
		}
		
		public string TransactionReferenceId {
			get {
				return this.txnRefId;
			}
			
			set {
				txnRefId = value;
			}
		}
		
		public string UserAccountId {
			get {
				return this.userAccountId;
			}
			
			set {
				userAccountId = value;
			}
		}
		
		public List<ProductInfo> Products {
			get {
				return this.products;
			}
			
			set {
				products = value;
			}
		}
		
		public List<TransactionInfo> Receipts {
			get {
				return this.receipts;
			}
			
			set {
				receipts = value;
			}
		}
		
		public bool IsBusinessCardEnabled {
			get {
				return this.bcard;
			}
			
			set {
				bcard = value;
			}
		}
		
		/// <summary>
		/// Creates the list on first use. Rejects null with false, while duplicates are kept.
		/// </summary>
		public bool AddProduct (ProductInfo product)
		{
			if(product == null)
			{
				return false;
			}
			if(this.products == null)
			{
				products = new List<ProductInfo>();
			}
			products.Add(product);
			return true;
		}
		
		/// <summary>
		/// Same lazy-list rule as AddProduct. The string overload ends here after building its
		/// TransactionInfo.
		/// </summary>
		public bool AddReceipt (TransactionInfo transactionInfo)
		{
			if(transactionInfo == null)
			{
				return false;
			}
			if(this.receipts == null)
			{
				receipts = new List<TransactionInfo>();
			}
			receipts.Add(transactionInfo);
			return true;
		}
		
		/// <summary>
		/// Maps one receipt JSON object onto a TransactionInfo and appends it through the other
		/// overload. Returns false, adding nothing, when the text parses to a node with no entries,
		/// such as {}.
		/// </summary>
		public bool AddReceipt (string transactionInfo)
		{
			if(transactionInfo == null || transactionInfo.Length < 0)
			{
				return false;	
			}
			JSONNode rootNode = JSONNode.Parse(transactionInfo);
			if(rootNode != null && rootNode.Count > 0)
			{
				TransactionInfo txnInfo = new TransactionInfo();
				txnInfo.TxnType = rootNode["type"].Value;
				txnInfo.TxnId = rootNode["order_id"].Value;
				txnInfo.TxnProductId = rootNode["product_id"].Value;
				txnInfo.TxnDate = rootNode["purchase_time"].Value;
				txnInfo.TxnReceipt = rootNode["token"].Value;
				txnInfo.TxnProductName = rootNode["product_name"].Value;
				txnInfo.TxtStatus = rootNode["purchase_state"].Value;
				txnInfo.TxtSignature = rootNode["signature"].Value;
				
				// The payload is Base64-encoded JSON in the same shape ToJsonString produces. Its
				// ref_id and user_id fill TxnRefId and TxnUserAccount, and each stays unset when
				// missing or when the decoded text is empty.
				if(rootNode["payload"] != null)
				{
					string data = PickitUtils.Base64Decode((string) rootNode["payload"]);
					if(data != null && data.Length > 0)
					{
						JSONNode dataNode = JSONNode.Parse(data);
						if(dataNode != null && dataNode.Count > 0)
						{
							if(dataNode["ref_id"] != null)
							{
								txnInfo.TxnRefId = dataNode["ref_id"].Value;
							}
							if(dataNode["user_id"] != null)
							{
								txnInfo.TxnUserAccount = dataNode["user_id"].Value;
							}
						}
					}
				}
				
				// Keeps the whole receipt object as text so the raw store data survives next to
				// the picked-out fields.
				txnInfo.TxnData = rootNode.ToString();
				AddReceipt(txnInfo);
				return true;
			}
			return false;
		}
			
		/// <summary>
		/// Builds a fresh JSON object on each read. It always writes business_card, then writes the
		/// products and receipts arrays only when their lists are non-empty, with each entry
		/// listing just its non-null fields.
		/// </summary>
		public string ToJsonString
		{
			get {
				JSONNode rootNode = JSONNode.Parse("{}");
				
				string payload = null;
				// A payload is made only when both ids are set; otherwise no entry gets a payload
				// key. For TransactionReferenceId r1 and UserAccountId u1, the payload is the
				// Base64 text of a JSON object with ref_id r1 and user_id u1.
				if(this.TransactionReferenceId != null & this.UserAccountId != null)
				{
					JSONNode payloadNode = JSONNode.Parse("{}");
					payloadNode.Add("ref_id", this.TransactionReferenceId);
					payloadNode.Add("user_id", this.UserAccountId);
					payload = PickitUtils.Base64Encode(payloadNode.ToString ());
				}
				rootNode.Add("business_card", IsBusinessCardEnabled ? "true" : "false");
				if(this.Products != null && this.Products.Count > 0)
				{
					JSONNode productsNode = JSONNode.Parse("[]");
					foreach(ProductInfo p in Products)
					{
						JSONNode productNode = JSONNode.Parse("{}");
						if(p.ProductId != null)
						{
							productNode.Add("product_id", p.ProductId);
						}
						if(p.Title != null)
						{
							productNode.Add("title", p.Title);
						}
						if(p.Price != null)
						{
							productNode.Add("price", p.Price);
						}
						if(p.Description != null)
						{
							productNode.Add("description", p.Description);
						}
						if(p.Type != null)
						{
							productNode.Add("type", p.Type);
						}
						// Every product gets the same request-wide payload.
						if(payload != null)
						{
							productNode.Add("payload", payload);
						}
						productsNode.Add(productNode);
					}
					if(productsNode != null)
					{
						rootNode.Add("products", productsNode);
					}
				}
				if(this.Receipts != null && this.Receipts.Count > 0)
				{
					JSONNode receiptsNode = JSONNode.Parse("[]");
					foreach(TransactionInfo ti in Receipts)
					{
						JSONNode receiptNode = JSONNode.Parse("{}");
						if(ti.TxnType != null)
						{
							receiptNode.Add("type", ti.TxnType);
						}
						if(ti.TxnId != null)
						{
							receiptNode.Add("order_id", ti.TxnId);
						}
						if(ti.TxnProductName != null)
						{
							receiptNode.Add("product_name", ti.TxnProductName);
						}
						if(ti.TxnProductId != null)
						{
							receiptNode.Add("product_id", ti.TxnProductId);
						}
						if(ti.TxnDate != null)
						{
							receiptNode.Add("purchase_time", ti.TxnDate);
						}
						if(ti.TxtStatus != null)
						{
							receiptNode.Add("purchase_state", ti.TxtStatus);
						}
						if(ti.TxnReceipt != null)
						{
							receiptNode.Add("token", ti.TxnReceipt);
						}
						if(ti.TxtSignature != null)
						{
							receiptNode.Add("signature", ti.TxtSignature);
						}
						// Receipts also get the request's payload, not one built from their own
						// TxnRefId or TxnUserAccount, and TxnData is not written.
						if(payload != null)
						{
							receiptNode.Add("payload", payload);
						}
						if(receiptNode != null)
						{
							receiptsNode.Add(receiptNode);
						}
					}
					if(receiptsNode != null)
					{
						rootNode.Add("receipts", receiptsNode);
					}
				}
				return rootNode.ToString();
			}
		}
	}
	
	/// <summary>
	/// Result of a purchase call, filled by the string constructor. Its lists are created lazily,
	/// so the list properties stay null until an entry is added.
	/// </summary>
	public class InAppPurchaseResponse
	{
		private int responseType;
		private int statusCode;
		private string message;
		private List<ProductInfo> validProducts;
		private List<string> inValidProducts;
		private List<TransactionInfo> receipts;
		
		public InAppPurchaseResponse ()
		{}
		
		/// <summary>
		/// Null or empty text leaves every field at its default: zero codes, a null message and
		/// null lists.
		/// </summary>
		public InAppPurchaseResponse (string jsonString)
		{
			if(jsonString != null && jsonString.Length > 0)
			{
				JSONNode rootNode = JSONNode.Parse(jsonString);
				if(rootNode != null && rootNode.Count > 0)
				{
					// Read as integers via AsInt, while ToJSONString writes them back as strings.
					this.ResponseType = rootNode["response_type"].AsInt;
					this.StatusCode = rootNode["status_code"].AsInt;
					if(rootNode["message"] != null)
					{
						this.Message = rootNode["message"].Value;
					}
					
					if(rootNode["products"] != null)
					{
						if(rootNode["products"]["valid"] != null)
						{
							// Only id, title, price and description are read, so Type stays unset
							// for response products.
							JSONArray validpl = rootNode["products"]["valid"].AsArray;
							for(int i = 0; i < validpl.Count; i++)
							{
								JSONNode prod = validpl[i];
								ProductInfo p = new ProductInfo();
								p.ProductId = (string) prod["product_id"];
								p.Title = (string) prod["title"];
								p.Price = (string) prod["price"];
								p.Description = (string) prod["description"];
								this.AddValidProduct(p);
							}
						}
						
						
						if(rootNode["products"]["invalid"] != null)
						{
							JSONArray invalidpl = rootNode["products"]["invalid"].AsArray;
							for(int i = 0; i < invalidpl.Count; i++)
							{
								// Ids are added as strings, and AddInValidProduct drops empty
								// ones.
								AddInValidProduct(invalidpl[i].Value);
							}
						}
						
						if(rootNode["products"]["receipts"] != null)
						{
							// Parsed with the same key mapping and payload decoding as
							// InAppPurchaseRequest.AddReceipt(string).
							JSONArray receipt = rootNode["products"]["receipts"].AsArray;
							for(int i = 0; i < receipt.Count; i++)
							{
								JSONNode rec = receipt[i];
								TransactionInfo txn = new TransactionInfo();
								txn.TxnType = rec["type"].Value;
								txn.TxnId = rec["order_id"].Value;
								txn.TxnProductId = rec["product_id"].Value;
								txn.TxnDate = rec["purchase_time"].Value;
								txn.TxnReceipt = rec["token"].Value;
								txn.TxnProductName = rec["product_name"].Value;
								txn.TxtStatus = rec["purchase_state"].Value;
								txn.TxtSignature = rec["signature"].Value;
								
								if(rec["payload"] != null)
								{
									string data = PickitUtils.Base64Decode((string) rec["payload"]);
									if(data != null && data.Length > 0)
									{
										JSONNode dataNode = JSONNode.Parse(data);
										if(dataNode != null && dataNode.Count > 0)
										{
											if(dataNode["ref_id"] != null)
											{
												txn.TxnRefId = dataNode["ref_id"].Value;
											}
											if(dataNode["user_id"] != null)
											{
												txn.TxnUserAccount = dataNode["user_id"].Value;
											}
										}
									}
								}
								
								txn.TxnData = rec.ToString();
								this.AddReceipt(txn);
							}
						}
					}
					
					// A top-level txn object adds one more receipt after those under products,
					// with a different mapping: txn_id goes into TxnReceipt, not TxnId, and
					// txn_data goes into TxnData.
					if(rootNode["txn"] != null)
					{
						JSONNode trans = rootNode["txn"];
						TransactionInfo txn = new TransactionInfo();
						txn.TxnDate = trans["txn_date"].Value;
						txn.TxnReceipt = trans["txn_id"].Value;
						txn.TxnData = trans["txn_data"].Value;
						AddReceipt(txn);
					}
					
					// Runs last, so an error message replaces any top-level message.
					if(rootNode["error"] != null && rootNode["error"]["message"] != null)
					{
						Message = rootNode["error"]["message"].Value;
					}
				}
			}
		}	
		
		/// <summary>
		/// Writes only response_type and status_code, both as strings. Message, products and
		/// receipts are not included, so this output does not round-trip through the constructor.
		/// </summary>
		public string ToJSONString()
		{
			JSONNode rootNode = JSONNode.Parse("{}");
			rootNode.Add("response_type", ResponseType.ToString());
			rootNode.Add("status_code", StatusCode.ToString());
			return rootNode.ToString();
		}
		
		public int ResponseType {
			get {
				return this.responseType;
			}
			
			set {
				responseType = value;
			}
		}
		
		public int StatusCode {
			get {
				return statusCode;
			}
			
			set {
				statusCode = value;
			}
		}

		
		public string Message {
			get {
				return this.message;
			}
			
			set {
				message = value;
			}
		}
		
		
		public List<ProductInfo> ValidProducts
		{
			get {
				return validProducts;
			}
			set {
				validProducts = value;	
			}
		}
		
		public List<string> InValidProducts
		{
			get {
				return inValidProducts;
			}
			set {
				inValidProducts = value;
			}
		}

		public List<TransactionInfo> Receipts {
			get {
				return this.receipts;
			}
			
			set {
				receipts = value;
			}
		}
		
		public bool AddValidProduct(ProductInfo product)
		{
			if(product == null)
			{
				return false;
			}
			if(ValidProducts == null)
			{
				ValidProducts = new List<ProductInfo>();
			}
			ValidProducts.Add(product);
			return true;
		}
		
		/// <summary>
		/// Rejects null and empty ids with false.
		/// </summary>
		public bool AddInValidProduct(string productId)
		{
			if(productId == null || productId.Length <= 0)
			{
				return false;
			}
			if(InValidProducts == null)
			{
				InValidProducts = new List<string>();
			}
			InValidProducts.Add(productId);
			return true;
		}
		
		/// <summary>
		/// Appends in call order, so after parsing, Receipts holds the products receipts first and
		/// the txn entry last.
		/// </summary>
		public bool AddReceipt (TransactionInfo transactionInfo)
		{
			if(transactionInfo == null)
			{
				return false;
			}
			if(Receipts == null)
			{
				Receipts = new List<TransactionInfo>();
			}
			Receipts.Add(transactionInfo);
			return true;
		}
		
		
	}
}
