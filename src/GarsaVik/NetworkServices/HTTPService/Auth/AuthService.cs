/*
 * Runs the login lifecycle. One login or token-check request is sent at a time, an accepted
 * authentication response is turned into stored session data, and then the SFS lobby connection is
 * opened. Success is reported only when the SFS login callback arrives in SFSResponse. Tokens,
 * provider and lobby address are kept in PlayerPrefs so they survive restarts, and the auto-login
 * path sends those tokens back. mProcessingLoginRequest marks the login in flight, and the network
 * state in GarsaVikNetworkManager decides how SFS results are read. ClearSession tears down every
 * layer and, unless told otherwise, the tokens too.
 */
namespace GarsaVik.NetworkServices.HTTPService.Auth
{
    using HttpRefactoring = global::HttpRefactoring;
    using System;
    using GarsaVik.Asset;
    using GarsaVik.Notifications;
    using GarsaVik.NetworkServices.HTTPService.Auth.Validation;
    using GarsaVik.Payment;

    using UnityEngine;

    /// <summary>
    /// One scene-persistent instance, reached through Instance, acts as the SFS auth listener; most
    /// public entry points are static and forward to it.
    /// </summary>
    public sealed class AuthService : MonoBehaviour, SFSAbstract.ISFSResponseListner, IViewControllerStatusHandler
    {
        private const string AUTH_SERVICE_NAME = "AuthServiceHandler";
        private const string VALIDATION_SERVICE_NAME = "ValidationService";

        private const string PROVIDER = "PROSKIN";
        private const string GARSAVIK_ACC_PWD = "IPROPWD";
        private const string LOGIN_TIME_STAMP = "LOGINTS";
        private const string SESSION_ID = "SESID";
        private const string AUTH_TOCKEN = "ATOCKEN";
        private const string USER_NAME = "UNAME";
        private const string USER_EMAIL = "UEMAIL";

        private static AuthService mInstance = null;
        /// <summary>
        /// Set by StartValidation; IsSessionActive and LogoutApp read a non-null value as a
        /// validated session having been started.
        /// </summary>
        private static ValidationService mValidationService = null;

        private DateTime mLastLoginTime;

        /// <summary>
        /// Built by SendAutoLoginRequest and reused on later auto-logins; it is dropped when SFS
        /// reports a failure, so the next attempt builds a fresh one.
        /// </summary>
        private VerifyTockenRequest mVerifyTockenRequest = null;
        /// <summary>
        /// The login in flight; while it is non-null SendAuthRequest answers Busy. It is cleared
        /// after HTTP failures, SFS success or failure, and in ClearSession.
        /// </summary>
        private HttpRefactoring.LoginRequest mProcessingLoginRequest = null;
        /// <summary>
        /// The handler passed to AuthResponseHandler; SendLoginStatus tells it the final outcome
        /// alongside the request's own callback.
        /// </summary>
        private HttpRefactoring.ILoginResponseHandler mResponseHandler = null;

        public void OnViewControllerStatusUpdated(ViewControllerStatus status, ViewID activeView)
        {
        }

        public string HandlerId
        {
            get
            {
                return "AuthenticationService";
            }
        }

        /// <summary>
        /// Created on first access as a GameObject kept across scene loads. Registration as the SFS
        /// auth listener happens only at creation, and only if the SFS request handler exists then.
        /// Any static member that reads Instance therefore also brings the service into being.
        /// </summary>
        public static AuthService Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new GameObject(AUTH_SERVICE_NAME).AddComponent<AuthService>();
                    DontDestroyOnLoad(mInstance.gameObject);
                    if (SFSAbstract.SFSManager.RequestHandler != null)
                    {
                        SFSAbstract.SFSManager.RequestHandler.SetAuthLisner(mInstance);
                    }
                }
                return mInstance;
            }
        }
        
        #region PriparyProperties

        /// <summary>
        /// A token counts as available only when it is non-empty; both checks read PlayerPrefs on
        /// every call.
        /// </summary>
        public static bool IsGarsaVikTockenAvailable { get { return !String.IsNullOrEmpty(garsaVikTocken); } }
        public static bool IsAuthTockenAvailable { get { return !String.IsNullOrEmpty(AuthTocken); } }

        /// <summary>
        /// True only when the SFS layer reports a login and a validation service has been started.
        /// </summary>
        public static bool IsSessionActive
        {
            get
            {
                return SFSAbstract.SFSManager.IsSfsLoggedIn && mValidationService != null;
            }
        }

        /// <summary>
        /// Stored under the SESID key. Assigning null deletes the key, while an empty string is
        /// stored and still reads as unavailable.
        /// </summary>
        public static string garsaVikTocken
        {
            get
            {
                return PlayerPrefs.GetString(SESSION_ID, String.Empty);
            }
            private set
            {
                if (value != null)
                {
                    PlayerPrefs.SetString(SESSION_ID, value);
                }
                else
                {
                    PlayerPrefs.DeleteKey(SESSION_ID);
                }
            }
        }

        /// <summary>
        /// Stored under the ATOCKEN key, with the same null-deletes rule as garsaVikTocken.
        /// </summary>
        public static string AuthTocken
        {
            get
            {
                return PlayerPrefs.GetString(AUTH_TOCKEN, String.Empty);
            }
            private set
            {
                if (value != null)
                {
                    PlayerPrefs.SetString(AUTH_TOCKEN, value);
                }
                else
                {
                    PlayerPrefs.DeleteKey(AUTH_TOCKEN);
                }
            }
        }

        /// <summary>
        /// Read with no default, so Unity returns an empty string when nothing was saved, which
        /// keeps the FB check in LogOutListner from meeting null.
        /// </summary>
        public static string Provider
        {
            get
            {
                return PlayerPrefs.GetString(PROVIDER);
            }
            private set
            {
                PlayerPrefs.SetString(PROVIDER, value);
            }
        }

        /// <summary>
        /// Set by ConvertUser, and cleared by CancelUserConversion or by a completed SFS login.
        /// </summary>
        public static bool IsProcessingUserConversion { get; private set; }

        #endregion PriparyProperties

        #region LoginRequestListner

        /// <summary>
        /// Entry for a login flow that obtained its own authentication response. A true result
        /// means the response was accepted and the SFS connection started, and responseHandler is
        /// kept so that SendLoginStatus can give it the final result. On rejection the handler is
        /// told Failed at once, with the alert built by ProcessAuthResponse. A null response
        /// returns false and notifies no one.
        /// </summary>
        public static bool AuthResponseHandler(AutheticationResponse authResponse, HttpRefactoring.ILoginResponseHandler responseHandler)
        {
            if (Instance != null && authResponse != null)
            {
                AlertDialogInfo info = null;
                if (Instance.ProcessAuthResponse(authResponse, out info))
                {
                    Instance.mResponseHandler = responseHandler;
                    return true;
                }
                else 
                {
                    responseHandler.LoginResponse(HttpRefactoring.LoginStatus.Failed, info);
                }
            }
            return false;
        }
        /// <summary>
        /// Starts a token-based relogin through SendAutoLoginRequest. The clearing branch keeps the
        /// tokens and does not load the login view.
        /// </summary>
        public static bool AutoLogin()
        {
            if(Instance != null)
                return Instance.SendAutoLoginRequest();
                
            ClearSession(true, false);
            return false;
        }
        /// <summary>
        /// Tears down in this order: validation with the stored session and user info, the view
        /// controller hold, the pending login, alerts, the HTTP queue, SFS, the network state, then
        /// user properties. With clearTocken false the saved tokens remain, so a later auto-login
        /// can still use them; with switchToLogin true the welcome screen is loaded last.
        /// </summary>
        public static void ClearSession(bool switchToLogin = true, bool clearTocken = true)
        {
            if (mInstance != null)
            {
                mInstance.StopValidation();
                ViewController.pInstance.ForceReleaseViewController(mInstance);
            }

            Instance.mProcessingLoginRequest = null;

            AlertDialog.ClearAllAlerts();
            HTTPService.Internal.HTTPManager.Instance.ClearHttp(switchToLogin);
             
            SFSAbstract.SFSManager.pInstance.ClearSFS();
            GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = NetworkState.INACTIVE;

            UserProperty.ClearUserProperty();
            if (clearTocken)
            {
                Instance.ClearTocken();
            }

            if (switchToLogin)
            {
                ViewController.pInstance.LoadView(SylaTixtate.Login.WelcomScreen);
            }

        }
        /// <summary>
        /// Without force and with a validation service present, only the logout request is sent,
        /// and cleanup waits for LogOutListner. With force, the logout is sent without a callback,
        /// and SFS logout and session clearing happen at once. With no validation service, the
        /// session is simply cleared.
        /// </summary>
        public static void LogoutApp(bool forceLogout = false)
        {
            if (mValidationService != null)
            {
                if (!forceLogout)
                {
                    HttpRefactoring.LoginRequest.Logout(Instance.LogOutListner).SendReq();
                    return;
                }
                else
                {
                    HttpRefactoring.LoginRequest.Logout(null).SendReq();
                    Instance.LogOutSFS();
                }
            }
            ClearSession();
        }

        /// <summary>
        /// Only sets the flag; nothing here sends a request.
        /// </summary>
        public static void ConvertUser()
        {
            IsProcessingUserConversion = true;
        }

        public static void CancelUserConversion()
        {
            IsProcessingUserConversion = false;
        }
        #endregion LoginRequestListner

        #region AuthRequestHandler
        /// <summary>
        /// Only one login may be in flight. The first request is stored, wired to
        /// AuthRequestListner and sent, and the network is set to AUTHENTICATING. Another request
        /// arriving while that one is pending is not sent and gets Busy on its own callback. A null
        /// request is ignored.
        /// </summary>
        public void SendAuthRequest(HttpRefactoring.LoginRequest request)
        {
            if (request != null)
            {
                if (mProcessingLoginRequest == null)
                {
                    mProcessingLoginRequest = request;
                    mProcessingLoginRequest.SetCallback(AuthRequestListner);
                    mProcessingLoginRequest.SendReq();
                    GarsaVikNetworkManager.NetworkState = NetworkState.AUTHENTICATING;
                }
                else
                {
                    request.RequestCallback.LoginResponse(HttpRefactoring.LoginStatus.Busy, null);
                }
            }
        }

        /// <summary>
        /// Completes logins begun by the HTTP step. A Success or Reconnected Login response while
        /// AUTHENTICATING or RE_AUTHENTICATING finishes the login and sets READY. The same response
        /// during a lobby fetch or an SFS retry only sets READY. Other successful response types
        /// change nothing. Any other status reports Failed and drops both the cached token request
        /// and the in-flight login.
        /// </summary>
        public void SFSResponse(ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
        {
            switch (status)
            {
                case ResponseStatus.Success:
                case ResponseStatus.Reconnected:
                {
                    {
                        if (type == SFSAbstract.SFSResponseType.Login)
                        {
                            if (GarsaVikNetworkManager.NetworkState == NetworkState.AUTHENTICATING || GarsaVikNetworkManager.NetworkState == NetworkState.RE_AUTHENTICATING)
                            {
                                IsProcessingUserConversion = false;
                                StartValidation();
                                // Must come before the reset below, because SendLoginStatus finds
                                // the request's callback through mProcessingLoginRequest.
                                SendLoginStatus(HttpRefactoring.LoginStatus.Success);

                                mProcessingLoginRequest = null;
                                GarsaVikNetworkManager.NetworkState = NetworkState.READY;
                            }
                            else if (GarsaVikNetworkManager.NetworkState == NetworkState.GET_SFS_LOBBY || GarsaVikNetworkManager.NetworkState == NetworkState.SFS_RERTY_INT)
                            {
                                GarsaVikNetworkManager.NetworkState = NetworkState.READY;
                            }
                        }
                        break;
                    }
                }

                default:
                {
                    SendLoginStatus(HttpRefactoring.LoginStatus.Failed);
                    // Dropping the cached token request makes the next auto-login build a new one
                    // with the current tokens.
                    mVerifyTockenRequest = null;
                    mProcessingLoginRequest = null;
                    break;
                }
            }
        }
        #endregion AuthRequestHandler

        #region LoginRequestFailed / Success
        /// <summary>
        /// Checks SessionInfo, then LobbyConnect, then UserAccess; the first check that fails
        /// yields a LOGIN alert and false. When all pass, lobby, session and user info are stored,
        /// pending in-app purchase records are cleared, the login time is noted, and the SFS
        /// connection is opened at the lobby IP and port. True then means only that the outcome now
        /// waits on SFSResponse.
        /// </summary>
        private bool ProcessAuthResponse(AutheticationResponse authResponse, out AlertDialogInfo alertinfo)
        {
            alertinfo = null;

            if (authResponse.SessionInfo == null)
            {
                AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                alertinfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_LOGIN_FAILED"), new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
                return false;
            }
            else if (authResponse.LobbyConnect == null)
            {
                AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                alertinfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERR_SFS_CONNECTION_AND_LOGIN_FAILED"), new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
                return false;
            }
            else if (authResponse.SessionInfo != null)
            {
                // A missing UserAccess falls back to the generic login-failed text, while a
                // present one with a non-empty ErrorMsg shows the server's message as given.
                if ((authResponse.SessionInfo.UserAccess == null || !String.IsNullOrEmpty(authResponse.SessionInfo.UserAccess.ErrorMsg)))
                {
                    AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                    string accessErrorMsg = authResponse.SessionInfo.UserAccess != null ? authResponse.SessionInfo.UserAccess.ErrorMsg : Localization.Get("ERROR_LOGIN_FAILED");
                    alertinfo = AlertDialogInfo.GetSimpleAlertWithActions(accessErrorMsg, new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
                    return false;
                }
                else if(authResponse.LobbyConnect != null && String.IsNullOrEmpty(authResponse.SessionInfo.UserAccess.ErrorMsg))
                {
                    SetLobbyInfo(authResponse.LobbyConnect);
                    SetSessionInfo(authResponse.SessionInfo);
                    SetUserInfo(authResponse.UserInfo, authResponse.SessionInfo.Channel);

                    InAppPurchase.ClearAllPendingTransactionInfo();

                    mLastLoginTime = DateTime.Now;

                    SFSAbstract.SFSManager.RequestHandler.ConnectSfs(authResponse.LobbyConnect.IP, authResponse.LobbyConnect.Port, true, true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the reply to the token check. Every path except an accepted response ends here
        /// by showing an alert directly, logging, dropping the in-flight request and setting
        /// FAILED. No handler is told through SendLoginStatus.
        /// </summary>
        private void AutoLoginListener(HTTPResponse response)
        {
            AlertDialogInfo info = null;
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    {
                        AutheticationResponse authResponse = AutheticationResponse.ToJson(response.responseData);

                        if (ProcessAuthResponse(authResponse, out info))
                        {
                            return;
                        }

                        // A rejected response gets the generic server-internal alert in place of
                        // the one ProcessAuthResponse built.
                        AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                        info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERR_HTTP_SERVER_INTERNAL"), new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
                        break;
                    }
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    {
                        // A server-supplied alert is kept, but each OK button is pointed at LOGIN,
                        // so dismissing it returns to the login flow.
                        if (response.alertinfo != null)
                        {
                            for (int i = 0; i < response.alertinfo.message.Actions.Count; i++)
                            {
                                if (response.alertinfo.message.Actions[i].Button.Equals(AlertButton.OK))
                                {
                                    response.alertinfo.message.Actions[i].Command = "LOGIN";
                                }
                            }
                            response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                            info = response.alertinfo;
                        }
                        else
                        {
                            AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                            info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERR_HTTP_SERVER_INTERNAL"), new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
                        }
                        break;
                    }
                default:
                    {
                        // For other statuses, the server's first action becomes a RETRY that
                        // reruns AUTOLOGIN, and a CANCEL to LOGIN is appended; for example, a
                        // single OK action becomes RETRY plus CANCEL. An alert without actions
                        // leaves info null, and the fallback below replaces it.
                        if(response.alertinfo != null  && response.alertinfo.message != null  && response.alertinfo.message.Actions != null  &&  response.alertinfo.message.Actions.Count > 0)
                        {
                                response.alertinfo.message.Actions[0].Button = AlertButton.RETRY;
                                response.alertinfo.message.Actions[0].Command = "AUTOLOGIN";

                                AlertDialogAction newAct = new AlertDialogAction();
                                newAct.Button = AlertButton.CANCEL;
                                newAct.Command = "LOGIN";

                                response.alertinfo.message.Actions.Add(newAct);
                                response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                            
                            info = response.alertinfo;
                        }

                        break;
                    }
            }

            // Any path that produced no alert falls back to the invalid-response message.
            if (info == null)
            {
                AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_INVALID_RESPONSE"), new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
            }
            AlertDialog.Create(info);

            JalvabexUtils.Log("failed : " + response.httpErrorText, 300);
            mProcessingLoginRequest = null;
            GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = NetworkState.FAILED;
        }

         /// <summary>
         /// Handles the reply to an interactive login sent by SendAuthRequest. An accepted response
         /// returns here and waits for SFS. Otherwise the handlers are told Failed, with an alert
         /// taken from ProcessAuthResponse, from the server, or from the HTTP error text. A null
         /// parsed response, or a status other than Success, Fail or ServerError, gets the
         /// invalid-response text.
         /// </summary>
         private void AuthRequestListner(HTTPResponse response)
        {
            AlertDialogInfo info = null;
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    {
                        AutheticationResponse authResponse = AutheticationResponse.ToJson(response.responseData);
                        if (authResponse != null && ProcessAuthResponse(authResponse, out info))
                        {
                            return;
                        }
                        break;
                    }
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    {
                        if (response.alertinfo != null)
                        {
                            response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                            info = response.alertinfo;
                        }
                        else
                        {
                            AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                            info = AlertDialogInfo.GetSimpleAlertWithActions(response.httpErrorText, new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
                        }
                        break;
                    }
            }
            if (info == null)
            {
                AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "LOGIN");
                info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_INVALID_RESPONSE"), new System.Collections.Generic.List<AlertDialogAction>() { action }, GarsaVikNetworkManager.AlertDialogActionListener);
            }

            // Runs before mProcessingLoginRequest is cleared, since that request's callback is one
            // of the receivers.
            SendLoginStatus(HttpRefactoring.LoginStatus.Failed, info);

            JalvabexUtils.Log("failed : " + response.httpErrorText, 300);
            mProcessingLoginRequest = null;
        }

        /// <summary>
        /// Runs when the server answers the logout request, whatever its status. It signs out of
        /// Facebook when that provider was used and is still logged in, then logs out of SFS and
        /// clears the session, tokens included.
        /// </summary>
        private void LogOutListner(HTTPResponse response)
        {
            JalvabexUtils.Log(Provider + " : " + Facebook.Unity.FB.IsLoggedIn, 300);
            if (Provider.Equals("FB") && Facebook.Unity.FB.IsLoggedIn)
            {
                Facebook.Unity.FB.LogOut();
                JalvabexUtils.Log("FB LogOut", 300);
            }
            Instance.LogOutSFS();
            ClearSession();
        }

        #endregion LoginRequestFailed / Success

        /// <summary>
        /// Shows a reconnecting dialog and stops validation, which clears the stored lobby, account
        /// type and user info but keeps the tokens the check needs. The cached request is built
        /// once and reused, so its parameters are those added when it was first created. If the
        /// send fails at once, the whole session is cleared and false is returned; otherwise the
        /// state becomes RE_AUTHENTICATING and the result arrives in AutoLoginListener.
        /// </summary>
        private bool SendAutoLoginRequest()
        {
            StatusDialog.Show(Localization.Get("WARNING_RECONNECTING"), Localization.Get("WARNING_RECONNECTING_MSG"),  LabelCasing.None, LabelCasing.None);

            StopValidation();
            if (mVerifyTockenRequest == null)
            {
                mVerifyTockenRequest = VerifyTockenRequest.CreateAutoLoginRequest();
            }

            mVerifyTockenRequest.SetCallback(AutoLoginListener);

            mProcessingLoginRequest = mVerifyTockenRequest;
            if (mProcessingLoginRequest.SendReq())
            {
                GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = NetworkState.RE_AUTHENTICATING;
                return true;
            }
            else
            {
                ClearSession();
            }
            return false;
        }

        private void LogOutSFS()
        {
            SFSAbstract.SFSManager.RequestHandler.Logout();
        }

        /// <summary>
        /// Notifies up to two receivers: the in-flight request's callback and the handler kept by
        /// AuthResponseHandler, each only when its ResponseHandlerInstance is non-null. For a token
        /// check the first is always skipped, because VerifyTockenRequest returns a null
        /// RequestCallback.
        /// </summary>
        private void SendLoginStatus(HttpRefactoring.LoginStatus status, AlertDialogInfo aInfo = null)
        {
            if (mProcessingLoginRequest != null && mProcessingLoginRequest.RequestCallback != null && mProcessingLoginRequest.RequestCallback.ResponseHandlerInstance != null)
            {
                mProcessingLoginRequest.RequestCallback.LoginResponse(status, aInfo);
            }
            if (mResponseHandler != null && mResponseHandler.ResponseHandlerInstance != null)
            {
                mResponseHandler.LoginResponse(status, aInfo);
            }
        }

        /// <summary>
        /// Replaces any running validation with a new service parented under this persistent
        /// object, so it survives scene loads with it.
        /// </summary>
        private void StartValidation()
        {
            if (mValidationService != null)
            {
                mValidationService.StopService();
            }
            mValidationService = ValidationService.Init();
            mValidationService.transform.parent = transform;
            mValidationService.StartService();
        }

        /// <summary>
        /// Besides stopping the service, this clears the stored session and user info, which both
        /// ClearSession and auto-login depend on.
        /// </summary>
        private void StopValidation()
        {
            if (mValidationService != null)
            {
                mValidationService.StopService();
            }
            ClearSessionInfo();
            ClearUserInfo();
        }
        private void SetUserInfo(UserInfo uinfo, ChannelInfo channelInfo)
        {
            UserProperty.SetUserProperty(uinfo);
            UserProperty.SetChannelInfo(channelInfo);
        }

        private void ClearUserInfo()
        {
            UserProperty.ClearUserInfo();
        }

        private void SetSessionInfo(SessionInfo sessionInfo)
        {
            // A null AuthToken or GarsaVikToken deletes the stored key through the property
            // setters, and an empty Provider keeps the one already saved.
            if (sessionInfo != null)
            {
                AuthTocken = sessionInfo.AuthToken;
                garsaVikTocken = sessionInfo.GarsaVikToken;

                if (!String.IsNullOrEmpty(sessionInfo.Provider))
                {
                    Provider = sessionInfo.Provider;
                }

                PlayerPrefs.SetString("ACC_TYPE", sessionInfo.AccountType);
            }
        }

        private void SetLobbyInfo(LobbyConnectInfo lobbyConnect)
        {
            // Saves the zone, IP and port that ClearSessionInfo later deletes.
            if (lobbyConnect != null)
            {
                PlayerPrefs.SetString("zone", lobbyConnect.ZoneName);
                PlayerPrefs.SetString("IP", lobbyConnect.IP);
                PlayerPrefs.SetInt("PORT", lobbyConnect.Port);
            }
        }

        /// <summary>
        /// Leaves tokens and provider untouched; ClearTocken removes the tokens separately.
        /// </summary>
        private void ClearSessionInfo()
        {
            PlayerPrefs.DeleteKey("ACC_TYPE");

            PlayerPrefs.DeleteKey("zone");
            PlayerPrefs.DeleteKey("IP");
            PlayerPrefs.DeleteKey("PORT");
            JalvabexUtils.Log("Clear Session success", 300);
        }

        private void ClearTocken()
        {
            // Assigning null goes through the setters, which delete both PlayerPrefs keys.
            AuthTocken = null;
            garsaVikTocken = null;
        }
    }
}
