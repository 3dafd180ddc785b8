/*
 * Static helpers that hand account-funds calls to the shared HTTPManager. The three funds methods
 * wrap an AccountFundsDetailsRequest in a POST HTTPRequest tagged with its own request method.
 * GetStateList sends a GET whose query travels in jsonData. Results come back only through the
 * supplied callback.
 */
using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.GamePlay;
using GarsaVik.HTTPService;
using GarsaVik.Funds;


namespace GarsaVik.Funds
{
    public sealed class SendAccountFundsRequest
    {
        public static void GetAccountFundsDetails(AccountFundsDetailsRequest afd, HTTPResponseDelegate responseCB)
        {
            HTTPRequest httpReq = new HTTPRequest();
            httpReq.afdRequest = afd;
            httpReq.requestMethod = HTTPRequestMethod.GET_ACCOUNT_FUNDS_DETAILS;
            httpReq.requestType = HTTPRequestType.POST;
            httpReq.responseCB = responseCB;
            HTTPManager.Instance.PostRequest(httpReq);
        }
        /// <summary>
        /// Same shape as GetAccountFundsDetails; only the request-method tag differs.
        /// </summary>
        public static void WithdrawInit(AccountFundsDetailsRequest wdi,HTTPResponseDelegate responseCB)
        {
            HTTPRequest httpReq = new HTTPRequest();
            httpReq.afdRequest = wdi;
            httpReq.requestMethod = HTTPRequestMethod.WITHDRAW_INIT;
            httpReq.requestType = HTTPRequestType.POST;
            httpReq.responseCB = responseCB;
            HTTPManager.Instance.PostRequest(httpReq);
        }
        public static void WithdrawComplete(AccountFundsDetailsRequest wdc,HTTPResponseDelegate responseCB)
        {
            HTTPRequest httpReq = new HTTPRequest();
            httpReq.afdRequest = wdc;
            httpReq.requestMethod = HTTPRequestMethod.WITHDRAW_COMPLETE;
            httpReq.requestType = HTTPRequestType.POST;
            httpReq.responseCB = responseCB;
            HTTPManager.Instance.PostRequest(httpReq);
        }
		/// <summary>
		/// Gets the state list to propulate in UI
		/// </summary>
		/// <param name="country">Country code in the format country=US as a parameter</param>
		/// <param name="responseCB">Response CB.</param>
		public static void GetStateList(string country, HTTPResponseDelegate responseCB)
		{
			HTTPRequest httpReq = new HTTPRequest();
			// The country string goes into jsonData unchanged, and requestType is left at its
			// default because the request is sent through GetRequest.
			httpReq.jsonData = country;
			httpReq.requestMethod = HTTPRequestMethod.GET_STATE_LIST;
			httpReq.responseCB = responseCB;
			HTTPManager.Instance.GetRequest(httpReq);
		}
    }
}
