/*
 * Builds an authenticated POST to /update/pntoken that registers a push notification token with
 * the server. The request carries the stored auth-token and client-identity parameters plus a JSON
 * body with the token, and RetryAttemptsCount is overridden to return 1.
 */
using GarsaVik.NetworkServices.HTTPService;
using SimpleJSON;
using HttpRefactoring;

namespace GarsaVik.Notifications
{

    public class PushNotificaitonReq : AuthRequest
    {
        /// <summary>
        /// Retry Logic
        /// </summary>
        protected override int RetryAttemptsCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// UpdatePNToken
        /// </summary>
        /// <param name="pushNotificationToken"></param>
        /// <returns></returns>
        public static HTTPRequest CreateUpdatePNTokenRequest(string pushNotificationToken, HTTPResponseDelegate responsedelegate)
        {
            HTTPRequest req = AuthRequest.CreateRequest(RequestType.POST, "/update/pntoken", responsedelegate, null, HttpRequestPriority.DEFAULT);
            req.AddData(HTTPParamKey.GarsaVikTocken);
            req.AddData(HTTPParamKey.ClientIdentity);
            // The token goes in a fresh JSON object, so the token "abc" yields {"pnToken":"abc"}.
            JSONNode payload = JSONNode.Parse("{}");
            payload.Add("pnToken", pushNotificationToken);
            req.AddData(payload);

            return req;
        }

    }


}//GarsaVik.Notifications
