/*
 * Handles SFS server responses and the alert dialogs they produce. SFSResponseHandler and
 * NetworkErrorHandler parse payloads as alert JSON and turn them into dialogs, view loads or
 * reconnect attempts. Each dialog they build gets AlertDialogActionListener as its button
 * callback, and that callback dispatches on the command string of the pressed action. All methods
 * share one static connection state, which decides whether reconnect dialogs are hidden or
 * auto-login is started. A failed connection shows a retry dialog whose RETRYSFS button logs out
 * and calls GetLobbyData, whose HTTP callback either reconnects to the returned lobby address or
 * shows a final failure dialog.
 */
namespace GarsaVik.NetworkServices {
    using System;
    using System.Collections.Generic;
    using GarsaVik.HTTPService;
    using GarsaVik.NetworkServices.HTTPService;
    using GarsaVik.NetworkServices.HTTPService.Auth;

    public class GarsaVikNetworkManager {
        /// <summary>
        /// Starts as INACTIVE, and every state change in this class goes through the NetworkState
        /// property. The handlers compare it against RE_AUTHENTICATING, GET_SFS_LOBBY and FAILED to
        /// choose their behaviour.
        /// </summary>
        static NetworkState mNetworkState = NetworkState.INACTIVE;

        /// <summary>
        /// This has its own storage and is separate from NetworkState, so writing one never changes
        /// the other. Only this class can set it.
        /// </summary>
        public static NetworkState pNetworkState_INT {
            get;
            private set;
        }

        public static NetworkState NetworkState {
            get { return mNetworkState; }
            set { mNetworkState = value; }
        }

        /// <summary>
        /// Runs the action for a pressed alert button by comparing the command with exact,
        /// case-sensitive string matches. A null info or an empty command does nothing, and an
        /// unrecognised command falls through every branch without effect. SFSResponseHandler also
        /// calls it directly for AUTOLOGIN, so it can run without any dialog being shown.
        /// </summary>
        public static void AlertDialogActionListener(Notifications.AlertDialogInfo alertInfo) {
            if (alertInfo != null && !string.IsNullOrEmpty(alertInfo.command)) {
                PickitUtils.Log("button command : " + alertInfo.command, 100);

                if ("URL".Equals(alertInfo.command)) {
                    if (alertInfo.Values != null) {
                        // Only the first entry of Values is opened; any other values are ignored.
                        UnityEngine.Application.OpenURL(alertInfo.Values[0]);
                    }
                }
                else if ("GAME_JOIN".Equals(alertInfo.command)) {
                    // A pending join request is sent while a loading dialog is shown. If GameJoin
                    // returns false, the dialog is hidden again at once. The request is cleared
                    // either way, so a second press cannot resend it.
                    if (AbstractGameSelect.mCurrJoinReq != null) {
                        UnityEngine.StatusDialog.Show(
                            Localization.Get("TITLE_LOADING"),
                            Localization.Get("MSG_GAMEJOINING"),
                            GarsaVik.Asset.LabelCasing.None,
                            GarsaVik.Asset.LabelCasing.None
                        );

                        if (!SFSAbstract.SFSManager.RequestHandler.GameJoin(AbstractGameSelect.mCurrJoinReq)) {
                            UnityEngine.StatusDialog.Hide();
                        }
                        AbstractGameSelect.mCurrJoinReq = null;
                    }
                    else {
                        // With no pending join request, the user is redirected to the configured
                        // default view.
                        ViewController vc = ViewController.pInstance;
                        vc.LoadViewErrorHandler(LoadViewError.Redirection, ApplicationConfig.Instance.DEFAULT_VIEW);
                    }
                }
                else if ("CLOSE".Equals(alertInfo.command) || "EXIT".Equals(alertInfo.command)) {
                    // CLOSE and EXIT both quit the application.
                    UnityEngine.Application.Quit();
                }
                else if ("AUTOLOGIN".Equals(alertInfo.command)) {
                    AuthService.AutoLogin();
                }
                else if ("LOGIN".Equals(alertInfo.command)) {
                    AuthService.ClearSession(true, true);
                }
                else if ("LOBBY".Equals(alertInfo.command)) {
                    ViewController.pInstance.LoadView(
                    SylaTixtate.SlotLobby.SlotLobbyView);
                }
                else if ("SPORTSLOBBY".Equals(alertInfo.command)) {
                    ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
                }
                else if ("LEAGUELOBBY".Equals(alertInfo.command)) {
                    // When no current sport name is set, this falls back to the sports lobby, the
                    // same target as SPORTSLOBBY.
                    if (!string.IsNullOrEmpty(UserProperty.CurrentSportName)) {
                        ViewController.pInstance.LoadViewWithRequest.LoadLeagueSelect(
                            UserProperty.CurrentSportName);
                    }
                    else {
                        ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
                    }
                }
                else if ("RETRYSFS".Equals(alertInfo.command)) {
                    // The current SFS session is logged out first. GetLobbyData then fetches a
                    // fresh lobby address and reconnects to it.
                    SFSAbstract.SFSManager.RequestHandler.Logout();
                    GetLobbyData();
                }
                else if ("ADDCHIPS".Equals(alertInfo.command)) {
                    // The ACC_TYPE preference key gates the purchase flow; without it the sign-in
                    // view opens instead. BREAKTHEBANK below does exactly the same thing.
                    if (UnityEngine.PlayerPrefs.HasKey("ACC_TYPE")) {
                        Payment.InAppPurchase.Instance.Init(
                            Payment.TransactionType.BUY_CHIP,
                            Payment.TransactionMethod.NONE,
                            null, null, null);
                    }
                    else {
                        ViewController.pInstance.LoadView(
                            SylaTixtate.Login.SignIn);
                    }
                }
                else if ("BREAKTHEBANK".Equals(alertInfo.command)) {
                    if (UnityEngine.PlayerPrefs.HasKey("ACC_TYPE")) {
                        Payment.InAppPurchase.Instance.Init(
                               Payment.TransactionType.BUY_CHIP,
                               Payment.TransactionMethod.NONE,
                               null, null, null);
                    }
                    else {
                        ViewController.pInstance.LoadView(
                            SylaTixtate.Login.SignIn);
                    }
                }
                else if ("LOAD_IAB_FULL".Equals(alertInfo.command)) {
                    if (alertInfo.Values != null && alertInfo.Values.Count > 0) {
                        // The webview is initialised, sized, loaded and shown in that order. Only
                        // after that is user verification flagged as in progress on the SFS
                        // manager.
                        GarsaVik.Plugin.Webview.WebViewPlugin.Init(SFSAbstract.SFSManager.pInstance);
                        GarsaVik.Plugin.Webview.WebViewPlugin.SetMargin(1, 1, 1, 1);
                        GarsaVik.Plugin.Webview.WebViewPlugin.LoadUrl(alertInfo.Values[0]);
                        GarsaVik.Plugin.Webview.WebViewPlugin.Show();
                        SFSAbstract.SFSManager.pInstance.isVerifyUserInProgress = true;
                    }
                }
                else if ("SWITCH_MODE_SOC".Equals(alertInfo.command)) {
                    ModeSwitchManager.DoSwitchMode(null);
                }
                else if ("RETRY_ASSET_DOWNLOAD".Equals(alertInfo.command)) {
                    // Reloading the splash scene starts asset loading over from the beginning.
                    UnityEngine.SceneManagement.SceneManager
                        .LoadScene(
                            SylaTixtate.SplashScreen.SceneName
                    );
                }
                else if ("BACK".Equals(alertInfo.command)) {
                    // BACK only logs the message and returns, so nothing else changes.
                    PickitUtils.Log("Alert : " + alertInfo.message.Value, 300);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true when the response has been fully handled (a dialog shown, a view loaded or
        /// a retry started), and false when the caller should go on processing it. The out values
        /// default to an empty message and Success. The checks run in a fixed order: alert payloads
        /// carrying actions, then a successful login while reconnecting, then transport failures,
        /// then error alerts, then a successful game join. The first check that returns ends the
        /// handling.
        /// </summary>
        public static bool SFSResponseHandler(bool succuss, SFSAbstract.SFSResponseType type, out string errorMsg, out ResponseStatus status, string cmd = "Null", object data = null) {
            errorMsg = string.Empty;
            status = ResponseStatus.Success;
            // Only string payloads can hold alert JSON, so other data skips this block.
            if (data != null && data is string) {
                Notifications.AlertDialogInfo alertInfo = Notifications.AlertDialogInfo.GetAlertDialogInfoFromJson(data as string);
                if (alertInfo != null) {
                    // message is read here only when it is present.
                    errorMsg = alertInfo.message != null ? alertInfo.message.Value : string.Empty;
                    alertInfo.actionCB = AlertDialogActionListener;

                    if (alertInfo.message != null && alertInfo.message.Actions != null && alertInfo.message.Actions.Count > 0) {
                        // For message code "1031", the alert is shown with the actions it was
                        // parsed with, and handling stops.
                        if ("1031".Equals(alertInfo.message.Code)) {
                            Notifications.AlertDialogAction action = new Notifications.AlertDialogAction(Notifications.AlertButton.CANCEL, "CLOSE");
                            Notifications.AlertDialog.Create(alertInfo);
                            return true;
                        }
                        else {
                            // Only the first action's command decides the outcome here. AUTOLOGIN
                            // is run at once through the listener, without showing a dialog.
                            if (alertInfo.message.Actions[0].Command == "AUTOLOGIN") {
                                alertInfo.command = alertInfo.message.Actions[0].Command;

                                AlertDialogActionListener(alertInfo);
                                return true;
                            }
                            else if (alertInfo.message.Actions[0].Command == "LOGIN") {
                                // The command is copied onto the info so the listener sees LOGIN
                                // when the dialog button is pressed. Before the dialog is shown,
                                // the state is marked FAILED and the SFS connection is cleared.
                                alertInfo.command = alertInfo.message.Actions[0].Command;

                                NetworkState = NetworkState.FAILED;
                                PickitUtils.LogCriticalError("SFSResponseHandler : " + NetworkState);
                                SFSAbstract.SFSManager.pInstance.ClearSFS();
                                Notifications.AlertDialog.Create(alertInfo);
                                return true;
                            }
                        }
                    }
                }
            }

            // A successful login while re-authenticating, fetching the lobby or after a failure
            // hides the reconnecting dialog opened by NetworkErrorHandler or GetLobbyData. This
            // step is skipped inside the soccer and football game scenes.
            if (succuss && type == SFSAbstract.SFSResponseType.Login) {
                if (NetworkState == NetworkState.RE_AUTHENTICATING ||
                    NetworkState == NetworkState.GET_SFS_LOBBY || NetworkState == NetworkState.FAILED) {
                    if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(
                            SylaTixtate.SoccerGame.SceneName)) {
                        if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(
                               SylaTixtate.FootBallGame.SceneName)) {
                            UnityEngine.StatusDialog.Hide();
                        }
                    }
                }
            }

            // A failed extension response, login, connection or lost connection is always reported
            // as handled, with a ServerError status and the FAILED state. The retry dialog is
            // offered only outside the splash scene. For example, ConnectionLost in a lobby shows
            // the LOGIN/RETRYSFS dialog and returns true.
            if (!succuss) {
                if ((int)type == (int)SFSAbstract.SFSResponseType.ExtensionResponse
                    || type == SFSAbstract.SFSResponseType.Login
                    || type == SFSAbstract.SFSResponseType.ConnectionFaileure
                    || type == SFSAbstract.SFSResponseType.ConnectionLost)
                {
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != SylaTixtate.SplashScreen.SceneName) {

                        SFSConnectionRetry();
                    }
                    errorMsg = "Connection Lost: Retriying";
                    status = ResponseStatus.ServerError;
                    NetworkState = NetworkState.FAILED;
                    return true;
                }
            }
            if (data != null) {
                Notifications.AlertDialogInfo alertInfo = Notifications.AlertDialogInfo.GetAlertDialogInfoFromJson(
                    data as string);
                // An alert whose type is "error" is shown by NetworkErrorHandler as an
                // ErrorMessage, and its return value becomes this method's result.
                if (IsErrorAlert(alertInfo)) {
                    status = ResponseStatus.ErrorMessage;
                    return NetworkErrorHandler(ResponseStatus.ErrorMessage, out errorMsg, data);
                }
                else {
                    if (succuss) {
                        // A successful GameJoin or FanGameJoin loads the game view with the
                        // response data as switch data. This happens only when the user is not
                        // already in a game scene, and only that case returns true here.
                        if ("GameJoin".Equals(cmd) || "FanGameJoin".Equals(cmd)) {
                            if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(
                                   SylaTixtate.SoccerGame.SceneName)) {
                                if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(
                                       SylaTixtate.FootBallGame.SceneName)) {
                                    string sName = UserProperty.CurrentSportName.ToUpper();
                                    // The name is upper-cased before matching: "Football" becomes
                                    // "FOOTBALL" and opens the football view. "SOCCER" and any
                                    // unrecognised sport name fall to the soccer view.
                                    switch (sName) {
                                        case "SOCCER":
                                        default:
                                            ViewController.pInstance.LoadView(
                                                SylaTixtate.SoccerGame.Init,
                                                ViewLoadProperty.ViewSwitchData(data));
                                            break;
                                        case "FOOTBALL":
                                            ViewController.pInstance.LoadView(
                                                SylaTixtate.FootBallGame.GamePlaySubbet,
                                                ViewLoadProperty.ViewSwitchData(data));
                                            break;
                                    }

                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns a response status into user feedback and returns true when that feedback fully
        /// handles the response. errorMsg is empty unless a branch sets it. The LoginFailed branch
        /// shows a dialog but still returns false.
        /// </summary>
        public static bool NetworkErrorHandler(ResponseStatus status, out string errorMsg, object data = null) {
            errorMsg = string.Empty;
            Notifications.AlertDialogInfo alertInfo = null;

            short status16;

            switch (status) {
                // Only a string payload is parsed and shown as an alert. Any other payload returns
                // false without showing anything.
                case ResponseStatus.ErrorMessage:
                    if (data != null && data is string) {
                        alertInfo = Notifications.AlertDialogInfo.GetAlertDialogInfoFromJson(data as string);
                        errorMsg = alertInfo.message.Value;
                        alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                        Notifications.AlertDialog.Create(alertInfo);
                        return true;
                    }
                    else {
                        return false;
                    }

                case ResponseStatus.SessionError:
                    // Only the first session error shows the reconnecting dialog, sets
                    // RE_AUTHENTICATING and starts auto-login. Later session errors during
                    // re-authentication break out of the switch and return false, so auto-login is
                    // not started twice.
                    if (NetworkState != NetworkState.RE_AUTHENTICATING) {
                        UnityEngine.StatusDialog.Show(
                            Localization.Get("WARNING_RECONNECTING"),
                            Localization.Get("WARNING_RECONNECTING_MSG")
                            , GarsaVik.Asset.LabelCasing.None,
                            GarsaVik.Asset.LabelCasing.None
                        );

                        NetworkState = NetworkState.RE_AUTHENTICATING;
                        AuthService.AutoLogin();
                        errorMsg = "session expired autoLogin initiated.";
                        return true;
                    }
                    break;

                case ResponseStatus.RedirectionError:
                    PickitUtils.Log("Redirection Initiated", 300);
                    if (data != null && data is string) {
                        alertInfo = Notifications.AlertDialogInfo.GetAlertDialogInfoFromJson(data as string);

                        PickitUtils.LogCriticalError(alertInfo.message.ToString());

                        // If any action carries the LOGIN command, the state is marked FAILED and
                        // SFS is cleared before the redirection alert is shown.
                        if (alertInfo.message.Actions.Exists(x => x.Command.Equals("LOGIN"))) {
                            NetworkState = NetworkState.FAILED;
                            PickitUtils.LogCriticalError(NetworkState.ToString());
                            SFSAbstract.SFSManager.pInstance.ClearSFS();
                        }

                        errorMsg = alertInfo.message.Value;
                        alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;

                        Notifications.AlertDialog.Create(alertInfo);
                        return true;
                    }
                    else {
                        return false;
                    }
                case ResponseStatus.LoginFailed:
                    alertInfo = Notifications.AlertDialogInfo.GetSimpleAlertDialog(
                        Localization.Get("ERR_SFS_CONNECTION_AND_LOGIN_FAILED"), null
                    );

                    // The payload must be a boxed short; a null or any other boxed type makes this
                    // unboxing throw.
                    status16 = (short)data;
                    switch (status16) {
                        // For code 6, the simple dialog's first button becomes RETRY with
                        // RETRYSFS, and a CANCEL button leading to LOGIN is appended. Every other
                        // code keeps the dialog's default action.
                        case 6:
                            alertInfo.message.Actions[0].Button = Notifications.AlertButton.RETRY;
                            alertInfo.message.Actions[0].Command = "RETRYSFS";
                            Notifications.AlertDialogAction exitAction = new Notifications.AlertDialogAction();
                            exitAction.Button = Notifications.AlertButton.CANCEL;
                            exitAction.Command = "LOGIN";
                            alertInfo.message.Actions.Add(exitAction);
                            break;
                        default:
                            break;
                    }
                    alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                    Notifications.AlertDialog.Create(alertInfo);
                        break;
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    // Fail and ServerError share this path. Only a string payload whose code is
                    // "0503" opens the maintenance screen and returns true; everything else
                    // returns false so the caller can handle it.
                    if (data is string) {
                        alertInfo = Notifications.AlertDialogInfo.GetAlertDialogInfoFromJson(
                            data as string);
                        if ("0503".Equals(alertInfo.message.Code)) {
                            AppMaintenance.Show(alertInfo);
                            return true;
                        }
                    }
                    return false;
                case ResponseStatus.InvalidCredentials:
                    // Invalid credentials show the single OK dialog that leads to LOGIN.
                    SFSConnectionFail();
                    return true;
                default:
                    break;
            }
            return false;
        }

        public static bool IsErrorAlert(Notifications.AlertDialogInfo alertInfo) {
            // Returns false for null. The type must equal "error" exactly, with case counted.
            return alertInfo != null && "error".Equals(alertInfo.type);
        }

        /// <summary>
        /// The reconnecting dialog is shown and GET_SFS_LOBBY is set before the request is sent. In
        /// that state, the next successful login in SFSResponseHandler hides the dialog. If no
        /// request can be built, the failure dialog is shown at once.
        /// </summary>
        public static void GetLobbyData() {
            UnityEngine.StatusDialog.Show(
                Localization.Get("WARNING_RECONNECTING"),
                Localization.Get("WARNING_RECONNECTING_MSG")
                , GarsaVik.Asset.LabelCasing.None,
                GarsaVik.Asset.LabelCasing.None
            );
            NetworkState = NetworkState.GET_SFS_LOBBY;

            var request = HTTPService.HttpRefactoring.CommonAuthRequest.CreateSFSGetLobbyRequest(GetLobbyListner);
            if (request != null) {
                request.SendReq();
            }
            else {
                SFSConnectionFail();
            }
        }

        /// <summary>
        /// Connects SFS to the lobby IP and port only when the response status is Success and the
        /// response data is non-empty and parses. Every other path ends in SFSConnectionFail.
        /// </summary>
        static void GetLobbyListner(HTTPResponse response) {
            ResponseStatus status = response.responseStatus;
            if (status == ResponseStatus.Success) {
                AutheticationResponse authResponse;
                if (response != null && !string.IsNullOrEmpty(response.responseData)) {
                    authResponse = AutheticationResponse.ToJson(response.responseData);
                    if (authResponse != null) {
                        SFSAbstract.SFSManager.RequestHandler.ConnectSfs(
                            authResponse.LobbyConnect.IP,
                            authResponse.LobbyConnect.Port,true,false
                        );
                        return;
                    }

                }
            }
            SFSConnectionFail();
        }

        public static void SFSConnectionRetry() {
            // Builds the retry dialog with the CANCEL→LOGIN action added before RETRY→RETRYSFS.
            // Unlike SFSConnectionFail, it leaves any status dialog open.
            Notifications.AlertDialogInfo alertInfo = new Notifications.AlertDialogInfo();
            alertInfo.message = new Notifications.AlertMessage();
            alertInfo.message.Value = Localization.Get("ERR_SFS_CONNECTION_AND_LOGIN_FAILED");
            alertInfo.message.Actions = new List<Notifications.AlertDialogAction>();
            Notifications.AlertDialogAction exitAction = new Notifications.AlertDialogAction();
            exitAction.Button = Notifications.AlertButton.CANCEL;
            exitAction.Command = "LOGIN";
            Notifications.AlertDialogAction retryAction = new Notifications.AlertDialogAction();
            retryAction.Button = Notifications.AlertButton.RETRY;
            retryAction.Command = "RETRYSFS";
            alertInfo.message.Actions.Add(exitAction);
            alertInfo.message.Actions.Add(retryAction);
            alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            Notifications.AlertDialog.Create(alertInfo);
        }

        static void SFSConnectionFail() {
            PickitUtils.Log("SFS Connection Fail", 300);
            // The status dialog is hidden first, so a reconnecting dialog does not stay under this
            // alert. The single OK button leads to LOGIN, which clears the session.
            UnityEngine.StatusDialog.Hide();
            Notifications.AlertDialogInfo alertInfo = new Notifications.AlertDialogInfo();
            alertInfo.message = new Notifications.AlertMessage();
            alertInfo.message.Value = Localization.Get("ERR_SFS_CONNECTION_AND_LOGIN_FAILED");
            alertInfo.message.Actions = new List
                <Notifications.AlertDialogAction>();
            Notifications.AlertDialogAction exitAction = new Notifications.AlertDialogAction();
            exitAction.Button = Notifications.AlertButton.OK;
            exitAction.Command = "LOGIN";
            alertInfo.message.Actions.Add(exitAction);
            alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            Notifications.AlertDialog.Create(alertInfo);
        }
    }
}
