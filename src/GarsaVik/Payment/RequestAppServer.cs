/*
 * Builds and sends the authenticated POST requests of the chip purchase flow. These cover fetching
 * gateways and products, selecting a product, validating promo codes, completing, acknowledging
 * and canceling a purchase, and reporting registration. Most public methods choose an endpoint
 * from InAppPurchase.Instance.Type, and for product lists also from its Method. They pass it to
 * FrameRequest and send only if a request comes back. An empty endpoint makes FrameRequest log and
 * return null, so a purchase type that no check accepts causes no network call. Replies go to the
 * caller's HTTPResponseDelegate, and the class keeps no state of its own.
 */
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;
using HttpRefactoring;

namespace GarsaVik.Payment
{
	public class RequestAppServer : AuthRequest
	{
		private const string AuthUri = "studio-auth";
		
		public RequestAppServer ()
		{	
		}

		#region implemented abstract members of HttpRefactoring.AuthRequest

		/// <summary>
		/// Retry count handed to the AuthRequest base for every request built here: a single
		/// attempt.
		/// </summary>
		protected override int RetryAttemptsCount {
			get {
				return 1;
			}
		}

		#endregion

		#region implemented abstract members of HttpRefactoring.AuthRequest

		/// <summary>
		/// Path reported to the base class for all requests built here; the per-call endpoint is
		/// passed separately as requestMethod.
		/// </summary>
		public override string UriPath {
			get {
				return AuthUri;
			}
		}

		#endregion

		/// <summary>
		/// 'new' hides the base factory, so the object returned is a RequestAppServer and carries
		/// the retry count and path above. It is made with ScriptableObject.CreateInstance, as the
		/// type is a ScriptableObject, and is then initialized.
		/// </summary>
		protected static new RequestAppServer CreateRequest (RequestType requestType, string requestMethod, HTTPResponseDelegate ResponseCB, string Version = null, HttpRequestPriority priority = HttpRequestPriority.DEFAULT)
		{
			RequestAppServer request = ScriptableObject.CreateInstance <RequestAppServer>();
			request.Initialize (requestType, requestMethod, ResponseCB, Version, priority);
			return request;
		}

		/// <summary>
		/// Builds the gateway request but does not send it; the caller must call SendReq. The body
		/// order is the same as in FrameRequest: a one-element HTTPParamKey array, then the app
		/// identity.
		/// </summary>
		public static HTTPRequest CreateGetPaymentGatewayRequest (HTTPResponseDelegate responseListener)
		{
			HTTPRequest request = CreateRequest (RequestType.POST, "/funds/availablepp", responseListener, null, HttpRequestPriority.DEFAULT);
			request.AddData( new HTTPParamKey [1]);
			request.AddData( new HttpRequestParameter [] { HTTPRequestData.AppIdentity });
			return request;
		}

		/// <summary>
		/// Payment request for the above service request.
		/// </summary>
		/// <param name="purchaseRequest">Purchase request.</param>
		public static void  GetProductList (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			// Only BUY_CHIP gets an endpoint: Method selects breakbank or sploffer, and any other
			// method selects buychips. For any other Type, apiCall stays empty and nothing is
			// sent. This call also attaches the app identity.
			string apiCall = string.Empty;
			if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type)) 
			{
				switch (InAppPurchase.Instance.Method) {
				case TransactionMethod.BREAK_THE_BANK:
					apiCall =  "/purchase/initiate/breakbank";
					break;
				case TransactionMethod.SPECIAL_OFFER:
					apiCall =  "/purchase/initiate/sploffer";
					break;
				default:
					apiCall = "/purchase/initiate/buychips";
					break;
				}
			}

			HTTPRequest request = FrameRequest (apiCall, purchaseRequest, responseCB, HTTPRequestData.AppIdentity);
			if (request != null) {
				request.SendReq ();
			}
		}

		/// <summary>
		/// Uses a fresh request whose only set field is the default chip purchase provider, and
		/// does not look at Type. The endpoint is a non-empty literal, so FrameRequest returns a
		/// request and it is sent unconditionally.
		/// </summary>
		public static void  GetBreakTheBank (HTTPResponseDelegate responseCB)
		{
			GarsaVikInAppPurchaseRequest purchaseRequest = new GarsaVikInAppPurchaseRequest ();
			purchaseRequest.Provider = PaymentProvider.DefaultChipPurchasePaymentProvider;

			HTTPRequest request = FrameRequest ("purchase/get/breakbank", purchaseRequest, responseCB);
			request.SendReq ();
		}

		/// <summary>
		/// Posts the selection only while Type is BUY_CHIP; for BREAK_THE_BANK or any other type
		/// nothing is sent.
		/// </summary>
		public static void  InitiatePurchase (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			string apiCall = string.Empty;
			if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type)) {
				apiCall =  "/purchase/select";
			}

			HTTPRequest request = FrameRequest (apiCall, purchaseRequest, responseCB );
			if (request != null) {
				request.SendReq ();
			}
		}

		public static void PromoCodeValidate (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			JalvabexUtils.Log ("PromoCode called");

			// Validates only for BUY_CHIP or BREAK_THE_BANK; for other types the method just logs
			// and returns.
			if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type)
				|| TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) 
			{
				HTTPRequest request = FrameRequest ("/purchase/promocode", purchaseRequest, responseCB);
				request.SendReq ();
			}
		}

		public static void PurchaseComplete (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			string apiCall = string.Empty;
			if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type)
			    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
				apiCall = "/purchase/complete";
			}

			HTTPRequest request = FrameRequest (apiCall, purchaseRequest, responseCB);
			if (request != null) {
				request.SendReq ();
			}
		}

		/// <summary>
		/// Follows the same type rule as PurchaseComplete but posts to the ack endpoint.
		/// </summary>
		public static void PurchaseAcknowledgement (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			string apiCall = string.Empty;
			if (TransactionType.BUY_CHIP.Equals (InAppPurchase.Instance.Type)
			    || TransactionType.BREAK_THE_BANK.Equals (InAppPurchase.Instance.Type)) {
				apiCall = "/purchase/ack";
			}

			HTTPRequest request = FrameRequest (apiCall, purchaseRequest, responseCB);
			if (request != null) {
				request.SendReq ();
			}
		}

		public static void PurchaseCancel (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			// With no request given, rebuilds one from the reference and product IDs persisted in
			// UserTransactionInfo, so a cancel can be sent from stored state alone. If no
			// reference ID is stored, purchaseRequest stays null and, for an accepted Type, the
			// cancel goes out without a purchase payload.
			if (purchaseRequest == null ) {
				if (!string.IsNullOrEmpty (UserTransactionInfo.ReferenceID)) {
					TransactionInfo tInfo = new TransactionInfo ();
					if (!string.IsNullOrEmpty (UserTransactionInfo.ProductID)) {
						tInfo.TxnProductId = UserTransactionInfo.ProductID;
					}
					tInfo.TxnRefId = UserTransactionInfo.ReferenceID;
					purchaseRequest = new GarsaVikInAppPurchaseRequest ();
					purchaseRequest.TxnInfo = tInfo;
				}
			}

			string apiCall = string.Empty;
			if (TransactionType.BUY_CHIP.Equals(InAppPurchase.Instance.Type) 
			    || TransactionType.BREAK_THE_BANK.Equals(InAppPurchase.Instance.Type)) {
				apiCall = "/purchase/cancel";
			}

			HTTPRequest request = FrameRequest (apiCall, purchaseRequest, responseCB);

			if (request != null) {
				request.SendReq ();
			}
		}

		public static void UpdatePendingReceipt (GarsaVikInAppPurchaseRequest purchaseRequest, 
			HTTPResponseDelegate responseCB, TransactionType pType = TransactionType.BUY_CHIP)
		{
			string apiCall = string.Empty;
			// Posts to the same complete endpoint as PurchaseComplete, chosen from
			// InAppPurchase.Instance.Type.
			if (TransactionType.BUY_CHIP.Equals(InAppPurchase.Instance.Type) 
				|| TransactionType.BREAK_THE_BANK.Equals(InAppPurchase.Instance.Type)) {
				apiCall = "/purchase/complete";
			}
			
			HTTPRequest request = FrameRequest (apiCall, purchaseRequest, responseCB);
			if (request != null) {
				request.SendReq ();
			}
		}

		public static void RegistrationComplete (GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB)
		{
			// Sent whatever the purchase type; the literal endpoint means a request is always
			// built.
			HTTPRequest request = FrameRequest ("/funds/add/regcomplete", purchaseRequest, responseCB);
			request.SendReq ();
		}

		/// <summary>
		/// Returns null for a null or empty endpoint so that callers can skip sending. Otherwise
		/// the body is assembled in a fixed order: the HTTPParamKey array, then the purchase JSON
		/// if a request is given, then the app identity if given.
		/// </summary>
		private static HTTPRequest FrameRequest (string url, GarsaVikInAppPurchaseRequest purchaseRequest, HTTPResponseDelegate responseCB, HttpRequestParameter appIdentifier = null)
		{
			if (string.IsNullOrEmpty (url)) {
				JalvabexUtils.Log ("Transanction type not avaialble");
				return null;
			}

			HTTPRequest request = CreateRequest (RequestType.POST, url, responseCB, null, HttpRequestPriority.DEFAULT);
			request.AddData( new HTTPParamKey [1]);

			if (purchaseRequest != null) {
				request.AddData (purchaseRequest.ToJSON);
			}

			if (appIdentifier != null) {
				request.AddData (new HttpRequestParameter [] { appIdentifier });
			}


			return request;
		}
	}
}
