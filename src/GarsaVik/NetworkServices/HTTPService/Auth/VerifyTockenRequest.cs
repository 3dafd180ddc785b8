/*
 * Defines the token-check request that AuthService sends for auto-login: a POST to
 * /user/verify/token with no retries and the SEQ_OVERRIDE_CACHE_ENABLED property. It carries
 * device and app identity plus whichever stored tokens exist. It is built only through
 * CreateAutoLoginRequest, and the interactive SignUp and Login entries throw. Its response goes
 * only to the delegate given through SetCallback.
 */
namespace GarsaVik.NetworkServices.HTTPService.Auth
{
    using global::HttpRefactoring;
    using SimpleJSON;
    using UnityEngine;

    public sealed class VerifyTockenRequest : LoginRequest
    {
        public override string REQUEST_METHOD { get { return "/user/verify/token"; } }
        public override RequestProperty REQUEST_PROPERTY { get 
        {
            return RequestProperty.SEQ_OVERRIDE_CACHE_ENABLED;        
        } }
        protected override int RetryAttemptsCount { get { return 0; } }
        public override void SignUp(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
        {
            throw new System.NotSupportedException();
        }
        public override void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returning null makes AuthService.SendLoginStatus skip the per-request branch during
        /// auto-login, so only a handler kept by AuthResponseHandler can be told the outcome.
        /// </summary>
        public override ILoginResponseHandler RequestCallback { get { return null ;} }
        public override string Provider { get { return string.Empty; } }

        public static VerifyTockenRequest CreateAutoLoginRequest()
        {
            VerifyTockenRequest request = ScriptableObject.CreateInstance<VerifyTockenRequest>();
            request.Initialize(RequestType.POST, HttpRequestPriority.AUTH);

            request.AddData(new HTTPParamKey[] { HTTPParamKey.ClientIdentity });

            request.AddData(new HttpRequestParameter[] {HTTPRequestData.Udid, HTTPRequestData.AppIdentity, HTTPRequestData.AppVersion});
            
            // The tokens are read when the request is built; an instance that AuthService keeps
            // and resends still carries the values from that moment.
            if (AuthService.IsGarsaVikTockenAvailable)
            {
                request.AddData(new HTTPParamKey[] { HTTPParamKey.GarsaVikTocken });
            }

            if (AuthService.IsAuthTockenAvailable)
            {
                request.AddData(new HTTPParamKey[] { HTTPParamKey.AuthTocken });
            }

            string transactionId = AuthRequest.GenerateTransactionData();
            if (!string.IsNullOrEmpty(transactionId))
            {
                request.AddData(transactionId);
            }

            return request;
        }

        /// <summary>
        /// AuthService reuses one instance and calls this before each send, so the latest delegate
        /// replaces any earlier one.
        /// </summary>
        public void SetCallback(HTTPResponseDelegate responseCB)
        {
            mResponseCB = responseCB;
        }
    }//end of class 
}
