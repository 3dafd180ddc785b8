using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Payment;

namespace HttpRefactoring
{
	/// <summary>
	/// HTTP Auth Request Super Class: requests to the auth server, under the auth path, whose
	/// request method is the path given to Initialize or CreateRequest.
	/// </summary>
	public abstract class AuthRequest : HTTPRequest
	{
		private const string AuthUri = "telnera-auth";

		public override string SERVER_URL
		{
			get { return ApplicationProperty.AuthServerUrl; }
		}

		public override string UriPath
		{
			get { return AuthUri; }
		}

		public override string REQUEST_METHOD
		{
			get { return kk; }
		}

		public override RequestProperty REQUEST_PROPERTY
		{
			get { return RequestProperty.SEQ; }
		}

		/// <summary>
		/// Creates a plain auth request for the given path.
		/// </summary>
		public static AuthRequest CreateRequest(RequestType requestType, string requestMethod, GarsaVik.HTTPResponseDelegate ResponseCB,
			string Version = null, HttpRequestPriority priority = HttpRequestPriority.DEFAULT)
		{
			AuthRequest request = ScriptableObject.CreateInstance<Request>();
			request.Initialize(requestType, requestMethod, ResponseCB, Version, priority);
			return request;
		}

		public void SetCallback(GarsaVik.HTTPResponseDelegate responseCB)
		{
			mResponseCB = responseCB;
		}

		/// <summary>
		/// The pending purchases to reconcile as a JSON object {"txnReconcile":[...]}; empty when
		/// nothing is pending.
		/// </summary>
		public static string GenerateTransactionData()
		{
			List<TransactionInfo> txnInfoList = InAppPurchase.GetPendingTransactionInfo();
			if (txnInfoList == null || txnInfoList.Count == 0)
			{
				return string.Empty;
			}
			JSONNode txnReconcile = JSONNode.Parse("[]");
			foreach (TransactionInfo txnInfo in txnInfoList)
			{
				txnReconcile.Add(txnInfo.ToJSON);
			}
			JSONNode json = JSONNode.Parse("{}");
			json.Add("txnReconcile", txnReconcile);
			return json.ToString();
		}

		private sealed class Request : AuthRequest
		{
		}
	}
}
