/*
 * Describes one HTTP call as a set of public fields: the method, a JSON string, a request type,
 * one field per feature-specific request object, an optional response callback, and URL path
 * segments and query values, plus a nested struct for transport data.
 */
using System.Collections.Generic;
using GarsaVik.Auth.Request;
using GarsaVik.HTTPService;
using GarsaVik.GamePlay;

namespace GarsaVik.HTTPService
{
	public class HTTPRequest
	{

		/// <summary>
		/// Because this is a struct, assigning it copies these fields, but the byte array and the
		/// headers dictionary are still shared between the copies.
		/// </summary>
		public struct HTTPData
		{
			public HTTPRequestState state;
			public string url;
			public int hc;
			public byte[] data;
			public Dictionary<string, string> headers;
		}

		public HTTPRequestMethod requestMethod;
		public AuthRequest authRequest;
		public PlayFieldRequest pfRequest;
		public LeaderBoardRequest lbRequest;
		public Payment.GarsaVikInAppPurchaseRequest purchaseRequest;
		public AccountsInfo.TransactionHistoryRequest txnHistoryRequest ;
		public AddChips.AddChipsRequest acRequest;

		public string jsonData;
		public HTTPRequestType requestType;
		public GarsaVik.GamePlay.PickHistoryRequest phRequest;
		public UserProfileInfo.UserProfileRequest upRequest;
		public UserProfileInfo.SetUserProfileRequest supRequest;
		public UserProfileInfo.AvatarReq arRequest;
		public Funds.AccountFundsDetailsRequest afdRequest;
		public SettingsMenuLinks.SettingsRequest smlRequest;
		public HTTPResponseDelegate responseCB = null;
		public HTTPData data;
		public string[] dynamicURI;
		public Dictionary<string, string> queryParamerter;
	}
}
