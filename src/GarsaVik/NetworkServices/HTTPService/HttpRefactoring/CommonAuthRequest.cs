/*
 * Static factories for account-related POST requests: credential checks, terms-of-service
 * acceptance, password recovery, CID checks, self-exclusion and the lobby-connection lookup. Each
 * factory that needs input checks it first and, when it is missing, logs and returns null instead
 * of a request, so callers must test for null before sending. User-supplied values go into a JSON
 * object holding only the non-empty keys, while identity fields are added through the shared
 * parameter keys. Requests built as CommonAuthRequest allow one retry.
 */
namespace GarsaVik.NetworkServices.HTTPService.HttpRefactoring
{
    using u32 = System.UInt32;
    using u16 = System.UInt16;
    using GarsaVik.NetworkServices.HTTPService.Auth;
    using global::HttpRefactoring;
    using SimpleJSON;
    using UnityEngine;

    public class CommonAuthRequest : AuthRequest
    {
        protected override int RetryAttemptsCount { get { return 1; } }

        /// <summary>
        /// Needs at least one of the two values. With a username and an empty email the body holds
        /// only the username key; with both empty, nothing is built.
        /// </summary>
        public static HTTPRequest CreateValidateUserCredentialsRequest(string username, string useremail, HTTPResponseDelegate responseCB = null)
        {
            if (!string.IsNullOrEmpty(username) || !string.IsNullOrEmpty(useremail))
            {
                CommonAuthRequest request = ScriptableObject.CreateInstance<CommonAuthRequest>();
                request.Initialize(RequestType.POST, "/signup/validate", responseCB);

                JSONNode node = JSONNode.Parse("{}");
                if (!string.IsNullOrEmpty(username))
                {
                    node.Add("username", username);
                }
                
                if(!string.IsNullOrEmpty(useremail))
                {
                    node.Add("useremail", useremail);
                }
                                
                request.AddData(node);

                return request;
            }
            JalvabexUtils.Log("UserName & Email Empty",300);
            return null;
        }

        /// <summary>
        /// Takes no input, so it always returns a request, carrying client identity, app identity
        /// and the device id.
        /// </summary>
        public static HTTPRequest CreateTOSRequest(HTTPResponseDelegate responseCB = null)
        {
            CommonAuthRequest request = ScriptableObject.CreateInstance<CommonAuthRequest>();
            request.Initialize(RequestType.POST, "/termsofservice/accept", responseCB);
            
            request.AddData(new HTTPParamKey[] { HTTPParamKey.ClientIdentity });
            request.AddData(new HttpRequestParameter[] {HTTPRequestData.AppIdentity, HTTPRequestData.Udid});
            return request;
        }
        
        /// <summary>
        /// The single field is sorted by UIInputValidator.IsValidEmail: a valid email is sent as
        /// useremail and anything else as username, so the body always holds exactly one of the two
        /// keys.
        /// </summary>
        public static HTTPRequest CreateForgotPasswordRequest(string EmailOrUserNameField, HTTPResponseDelegate responseCB)
        {
            string username = null;
            string useremail = null;
            if (!string.IsNullOrEmpty(EmailOrUserNameField))
            {

                CommonAuthRequest request = ScriptableObject.CreateInstance<CommonAuthRequest>();
                request.Initialize(RequestType.POST, "user/forgotpassword", responseCB);
                
                if (UIInputValidator.IsValidEmail(EmailOrUserNameField))
                {
                    useremail = EmailOrUserNameField;
                }
                else
                {
                    username = EmailOrUserNameField;
                }
                JSONNode node = JSONNode.Parse("{}");
                if (!string.IsNullOrEmpty(username))
                {
                    node.Add("username", username);
                }
                if (!string.IsNullOrEmpty(useremail))
                {
                    node.Add("useremail", useremail);
                }
                request.AddData(node);

                // Client identity, app identity and skin are added after the JSON body.
                request.AddData(new HTTPParamKey[] { HTTPParamKey.ClientIdentity } );
                request.AddData(new HttpRequestParameter[] {HTTPRequestData.AppIdentity} );
                request.AddData(new HTTPParamKey[] { HTTPParamKey.Skin} );

                return request;
            }
            JalvabexUtils.Log("UserName & Email Empty", 300);
            return null;
        }
        public static HTTPRequest CreateCIDVerificationRequest(string cid, HTTPResponseDelegate responseCB = null)
        {
            // An empty or null cid yields null; otherwise the body is a single cid key.
            if (!string.IsNullOrEmpty(cid))
            {
                CommonAuthRequest request = ScriptableObject.CreateInstance<CommonAuthRequest>();
                request.Initialize(RequestType.POST, "/cidverification", responseCB);

                JSONNode node = JSONNode.Parse("{}");
                node.Add("cid", cid);

                request.AddData(node);
                return request;
            }
            JalvabexUtils.Log("cid Empty", 300);
            return null;
        }
        public static HTTPRequest CreateSelfExcldeRequest(string type, string value, HTTPResponseDelegate responseCB = null)
        {
            // Both type and value must be non-empty; they are sent under the keys se and val.
            if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(value))
            {
                CommonAuthRequest request = ScriptableObject.CreateInstance<CommonAuthRequest>();
                request.Initialize(RequestType.POST, "/cidverification", responseCB);

                JSONNode node = JSONNode.Parse("{}");
                node.Add("se", type);
                node.Add("val", value);
                request.AddData(node);
             
                return request;
            }
            JalvabexUtils.Log("se / val Empty", 300);
            return null;
        }

        public static HTTPRequest CreateSFSGetLobbyRequest(HTTPResponseDelegate responseCB = null)
        {
            // Built only when a GarsaVik token is stored, since that token is its only parameter;
            // it is made through AuthRequest.CreateRequest rather than as a CommonAuthRequest.
            if (AuthService.IsGarsaVikTockenAvailable)
            {
                var request = AuthRequest.CreateRequest(RequestType.POST, "/get/lobbyconnect", responseCB);
                request.AddData(new HTTPParamKey[] { HTTPParamKey.GarsaVikTocken });
            
                return request;
            }
            JalvabexUtils.Log("se / val Empty", 300);
            return null;
        }
    }
}
