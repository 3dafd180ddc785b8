/*
 * Wraps an SFSManager so callers can connect, log in, log out, create or join games, fetch chat
 * user lists and send chat messages, with every asynchronous reply passing through the single
 * private SfsCallBack. The static SFSManager.IsBusy flag works as a one-request-at-a-time gate:
 * most outgoing calls answer SFSBusy while it is set, set it themselves before going out, and
 * SfsCallBack clears it on most reply paths. When a game request names a server other than the
 * connected one, the request is parked in three fields and a forced connect with auto-login is
 * started; SfsCallBack sends the parked request after login succeeds. Replies go to one of three
 * listeners: a general one, a chat one and an auth-service one.
 */
using System;
using System.Net.Sockets;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using SimpleJSON;
using Sfs2X.Logging;
using GarsaVik;

namespace SFSAbstract
{
    /// <summary>
    /// Holds no connection state of its own beyond the parked game request, two flags and the three
    /// listeners; socket and login state live in SFSManager and its static flags.
    /// </summary>
    public class SFSRequest
    {
        #region Private Declarations
        /// <summary>
        /// Does the network work; its mCurrServerIp and mCurrServerPort are read here as the
        /// connected server, both for routing game requests and as fallbacks when a request names
        /// no server.
        /// </summary>
        private SFSManager mSfsManger = null;
        /// <summary>
        /// Set when a game request has been parked behind a forced connect. On a successful Login,
        /// SfsCallBack uses it to send the parked request; it is cleared on connect or login
        /// failure, on a successful extension response and by CleanData.
        /// </summary>
        private bool mDoForceReconnect = false;
        /// <summary>
        /// Parked request key that ToSFSObject puts the JSON under, for example "GameJoinReq".
        /// SfsCallBack refuses to send the parked request if this, mExtensionType or mGameJSONData
        /// is empty.
        /// </summary>
        private string mGameRequestType;
        /// <summary>
        /// Parked extension command name passed to SendExtensionMethod, for example "GameJoin".
        /// </summary>
        private string mExtensionType;
        /// <summary>
        /// Parked JSON payload, sent as a UTF string under mGameRequestType.
        /// </summary>
        private string mGameJSONData = string.Empty;
        /// <summary>
        /// When true on a successful login, the general listener is told Reconnected instead of the
        /// auth listener being told Success; it is reset after that report, in ConnectSfs and in
        /// CleanData.
        /// </summary>
        private bool mIsReconnecting = false;
        /// <summary>
        /// General listener; receives busy and connect errors, extension responses and the generic
        /// result at the end of SfsCallBack. Only one is held at a time.
        /// </summary>
        private ISFSResponseListner mListner = null;
        /// <summary>
        /// Chat listener; receives message, room and user-variable events. If none is set when a
        /// login with lobby data succeeds, it defaults to Chat_StoringJoinUserValues.Instance.
        /// </summary>
        private ISFSResponseListner mChatListner = null;
        /// <summary>
        /// Auth-service listener; gets busy and invalid-address errors from ConnectSfs and Login
        /// and the plain Success of a login.
        /// </summary>
        private ISFSResponseListner mAuthServiceListner = null;

        #endregion Private Declarations
        /// <summary>
        /// Every later call dereferences the stored manager, so it has to be non-null.
        /// </summary>
        public SFSRequest(SFSManager sfsManager)
        {
            this.mSfsManger = sfsManager;
        }

        /// <summary>
        /// Replaces the previous general listener. With null, the generic tail of SfsCallBack logs
        /// "No Listner Attached" instead of reporting.
        /// </summary>
        public void SetResponseListner(ISFSResponseListner listner)
        {
            this.mListner = listner;
        }

        /// <summary>
        /// Replaces the chat listener; if null is set, the next successful login with lobby data
        /// installs the Chat_StoringJoinUserValues singleton again.
        /// </summary>
        public void SetChatListner(ISFSResponseListner listner)
        {
            JalvabexUtils.Log("[SFS SetListner] : ChatListner" + (listner != null ? listner.ToString() : "Null"), Constants.LOG_LEVEL.LOG_TYPE_DEBUG);
            this.mChatListner = listner;

        }

        public void SetAuthLisner(ISFSResponseListner listner)
        {
            JalvabexUtils.Log("[SFS SetListner] : Auth Service Lisner" + (listner != null ? listner.ToString() : "Null"), Constants.LOG_LEVEL.LOG_TYPE_DEBUG);
            this.mAuthServiceListner = listner;
        }

        /// <summary>
        /// Clears the auth-service listener whatever argument is passed, so later connect and login
        /// results reach only the general listener.
        /// </summary>
        public void RemoveAuthLisner(ISFSResponseListner lisner)
        {
            this.mAuthServiceListner = null;
        }

        /// <summary>
        /// Checks the busy gate and the address, then marks the manager busy and starts the connect
        /// with SfsCallBack as the reply handler; the outcome comes back through SfsCallBack as a
        /// Connect or ConnectionFaileure event.
        /// </summary>
        public void ConnectSfs(string ip, int port, bool autoLogin = false, bool doForceReconnect = false)
        {
            // IsBusy is left as it is, so the operation already in flight keeps the gate; both
            // listeners get SFSBusy tagged as Connect.
            if (SFSManager.IsBusy)
            {
                if (this.mAuthServiceListner != null)
                {
                    this.mAuthServiceListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.Connect, "Null", null, "SFS Server Is Busy");
                }

                if (this.mListner != null)
                {
                    this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.Connect, "Null", null, "SFS Server Is Busy");
                }
                return;
            }
            else if (ip == string.Empty || port == 0)
            {
                // Reached when ip is exactly the empty string or port is 0; a null ip does not
                // match this test and goes on to the manager.
                string errorMsg = "IP : " + this.mSfsManger.mCurrServerIp + "|| Port : " + this.mSfsManger.mCurrServerPort;
                // The message the listeners get is whatever NetworkErrorHandler writes through its
                // out parameter for InvalidCredentials.
                GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkErrorHandler(ResponseStatus.InvalidCredentials, out errorMsg);
                if (this.mAuthServiceListner != null)
                {
                    this.mAuthServiceListner.SFSResponse(ResponseStatus.InvalidCredentials, SFSResponseType.Connect, "Null", null, errorMsg);
                }

                if (this.mListner != null)
                {
                    this.mListner.SFSResponse(ResponseStatus.InvalidCredentials, SFSResponseType.Connect, "Null", null, errorMsg);
                }

                return;
            }
            // Resetting this means a successful login after this connect goes down the
            // auth-listener path in SfsCallBack, not the Reconnected path.
            this.mIsReconnecting = false;
            // Set before the call so any request made while the connect is pending is refused as
            // busy; SfsCallBack clears it when the result arrives.
            SFSManager.IsBusy = true;
            try
            {
                // Exceptions from the manager are only logged; no listener is told about them.
                this.mSfsManger.ConnectSfs(ip, port, autoLogin, doForceReconnect, SfsCallBack);
            }
            catch (Exception ex)
            {
                JalvabexUtils.Log(ex.ToString(), Constants.LOG_LEVEL.LOG_TYPE_ERROR);
            }

        }

        /// <summary>
        /// Returns false and does nothing when ip and port both equal the current server; for
        /// example the current server on port 9933 asked again on 9933 is skipped, while the same
        /// host on another port reconnects. true only means ConnectSfs was called, which can still
        /// answer SFSBusy or InvalidCredentials to the listeners. Unlike ConnectSfs, autoLogin
        /// defaults to true here.
        /// </summary>
        public bool ReConnect(string ip, int port, bool autoLogin = true, bool doForceReconnect = false)
        {
            if (this.mSfsManger.mCurrServerIp.Equals(ip) && this.mSfsManger.mCurrServerPort == port)
            {
                return false;
            }
            this.ConnectSfs(ip, port, autoLogin, doForceReconnect);
            return true;
        }

        /// <summary>
        /// Same busy gate as ConnectSfs, with the busy reply also tagged Connect rather than Login.
        /// The login result comes back through SfsCallBack as a Login event.
        /// </summary>
        public void Login(string tocken, string userId, string pwd, string zone)
        {
            if (SFSManager.IsBusy)
            {
                if (this.mAuthServiceListner != null)
                {
                    this.mAuthServiceListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.Connect, "Null", null, "SFS Server Is Busy");
                }

                if (this.mListner != null)
                {
                    this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.Connect, "Null", null, "SFS Server Is Busy");
                }
                return;
            }
            SFSManager.IsBusy = true;
            this.mSfsManger.Login(tocken, userId, pwd, zone, SfsCallBack);
        }

        /// <summary>
        /// Sends a real logout only when both connected and logged in; otherwise the manager clears
        /// its state locally with no server round trip.
        /// </summary>
        public void Logout()
        {
            if (SFSManager.IsSfsConnected && SFSManager.IsSfsLoggedIn)
            {
                SFSManager.IsBusy = true;
                this.mSfsManger.Logout(SfsCallBack);
            }
            else
            {
                this.mSfsManger.ClearSFS();
            }

            // Runs on both branches right away, without waiting for the logout reply, so a parked
            // game request is dropped even if the logout later fails.
            this.CleanData();
        }

        /// <summary>
        /// Returns false when busy, the manager's send result when the connected server matches,
        /// and true when the request is parked behind a new connect.
        /// </summary>
        public bool GameCreate(SFSData sfsData)
        {
            bool isRequestSending = false;
            if (SFSManager.IsBusy)
            {
                this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return isRequestSending;
            }
            string data = sfsData.JsonData;
            // A null or empty ServerIp falls back to the current server ip, so such a request
            // always takes the direct-send branch when connected.
            string ip = (sfsData.ServerIp == null) ? this.mSfsManger.mCurrServerIp
                : (sfsData.ServerIp.Length <= 0) ? this.mSfsManger.mCurrServerIp
                : sfsData.ServerIp;

            // Any port of 0 or below falls back to the current port: -1, 0 and -5 all become
            // mCurrServerPort, while 9933 is kept.
            int port = (sfsData.ServerPort == -1 || sfsData.ServerPort == 0) ? this.mSfsManger.mCurrServerPort
                : (sfsData.ServerPort <= 0) ? this.mSfsManger.mCurrServerPort
                : sfsData.ServerPort;
            JalvabexUtils.Log("[SFSRequest]Sending Extension Request command : " + "GameCreateReq" + "|| data:" + data + "|| Curr Ip :" + this.mSfsManger.mCurrServerIp + "|| In Request Ip :" + sfsData.ServerIp, Constants.LOG_LEVEL.LOG_TYPE_DEBUG);
            // Only the ip is compared, not the port, so a request for the connected host on
            // another port is still sent over the existing connection.
            if (SFSManager.IsSfsConnected && this.mSfsManger.mCurrServerIp == ip)
            {
                GarsaVik.DataCollection.DataCollectionNotifier.LogSFSRequest(data, "GameCreate");
                // ToSFSObject wraps the JSON string under the key "GameCreateReq", and it is sent
                // as the "GameCreate" extension command.
                return this.mSfsManger.SendExtensionMethod("GameCreate", ToSFSObject("GameCreateReq", data), SfsCallBack);
            }
            else
            {
                // Parks the request and connects with autoLogin and force-reconnect both true;
                // SfsCallBack's Login case sends the parked request once login succeeds, or
                // discards it if connect or login fails.
                SFSManager.IsBusy = true;
                this.mDoForceReconnect = true;
                this.mGameRequestType = "GameCreateReq";
                this.mExtensionType = "GameCreate";
                this.mGameJSONData = data;
                this.mSfsManger.ConnectSfs(ip, port, true, true, SfsCallBack);
                isRequestSending = true;
            }
            return isRequestSending;
        }
        /// <summary>
        /// Same routing as GameCreate, with the "FanGameCreate" command and the "FanGameCreateReq"
        /// key, and without the debug log before sending.
        /// </summary>
        public bool FantasyGameCreate(SFSData sfsData)
        {
            bool isRequestSending = false;
            if (SFSManager.IsBusy)
            {
                this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return isRequestSending;
            }
            string data = sfsData.JsonData;
            string ip = (sfsData.ServerIp == null) ? this.mSfsManger.mCurrServerIp
                : (sfsData.ServerIp.Length <= 0) ? this.mSfsManger.mCurrServerIp
                : sfsData.ServerIp;

            int port = (sfsData.ServerPort == -1 || sfsData.ServerPort == 0) ? this.mSfsManger.mCurrServerPort
                : (sfsData.ServerPort <= 0) ? this.mSfsManger.mCurrServerPort
                : sfsData.ServerPort;

            if (SFSManager.IsSfsConnected && this.mSfsManger.mCurrServerIp == ip)
            {
                GarsaVik.DataCollection.DataCollectionNotifier.LogSFSRequest(data, "FanGameCreate");
                return this.mSfsManger.SendExtensionMethod("FanGameCreate", ToSFSObject("FanGameCreateReq", data), SfsCallBack);
            }
            else
            {
                SFSManager.IsBusy = true;
                this.mDoForceReconnect = true;
                this.mGameRequestType = "FanGameCreateReq";
                this.mExtensionType = "FanGameCreate";
                this.mGameJSONData = data;
                this.mSfsManger.ConnectSfs(ip, port, true, true, SfsCallBack);
                isRequestSending = true;
            }
            return isRequestSending;
        }

        /// <summary>
        /// In demo play nothing is sent: the demo handler joins locally and a view is chosen by the
        /// selected game. true is returned even when the selected game matches neither case and no
        /// view loads.
        /// </summary>
        public bool GameJoin(SFSData sfsData)
        {
            if (Constants.IsDemoGamePlay)
            {
                DemoGameHandler.Instance.GameJoin();
                switch (DemoGameHandler.Instance.SelectGame)
                {
                    case SylaTixDemo.Soccer:
                        ViewController.pInstance.LoadView(SylaTixtate.SoccerGame.Init, ViewLoadProperty.ViewSwitchData(SFSManager.GamePlayData));
                        break;
                    case SylaTixDemo.Football:
                        ViewController.pInstance.LoadView(SylaTixtate.FootBallGame.GamePlaySubbet, ViewLoadProperty.ViewSwitchData(SFSManager.GamePlayData));
                        break;
                }

                return true;
            }
            // Builds the join JSON and hands it to the private overload, which applies the busy
            // gate and picks direct send or a parked connect.
            bool isRequestSending = false;
            string userGameId = sfsData.UserGameId;
            // null and empty passwords both become string.Empty, so the "np" field is added only
            // for a non-empty password.
            string pwd = (sfsData.Password == null) ? string.Empty
                : (sfsData.Password.Length <= 0) ? string.Empty
                : sfsData.Password;
            string ip = (sfsData.ServerIp == null) ? this.mSfsManger.mCurrServerIp
                        : (sfsData.ServerIp.Length <= 0) ? this.mSfsManger.mCurrServerIp
                            : sfsData.ServerIp;

            int port = (sfsData.ServerPort == -1 || sfsData.ServerPort == 0) ? this.mSfsManger.mCurrServerPort
                : (sfsData.ServerPort <= 0) ? this.mSfsManger.mCurrServerPort
                : sfsData.ServerPort;

            // With a null userGameId nothing is sent, no listener is told, and false is returned.
            if (userGameId != null)
            {
                JSONNode jsonNode = JSONNode.Parse("{}");
                // This overload takes the token from AuthService.garsaVikTocken and adds a version
                // field; FantasyGameJoin and ChatUserList read the token from PlayerPrefs instead.
                jsonNode.Add("garsaVikToken", GarsaVik.NetworkServices.HTTPService.Auth.AuthService.garsaVikTocken);
                jsonNode.Add("userGameId", userGameId);
                jsonNode.Add("version", sfsData.Version);
                // DeepLink.Instance.password is always overwritten, set to the password or
                // cleared, so it matches this join.
                if (pwd != null && pwd.Length > 0)
                {
                    jsonNode.Add("np", pwd);
                    GarsaVik.Notifications.DeepLink.Instance.password = pwd;
                }
                else
                {
                    GarsaVik.Notifications.DeepLink.Instance.password = null;
                }
                isRequestSending = this.GameJoin(jsonNode.ToString(), ip, port);
            }
            return isRequestSending;
        }

        /// <summary>
        /// The defaults "" and -1 are not used by the public caller, which always passes the ip and
        /// port it resolved.
        /// </summary>
        private bool GameJoin(string jsonData, string ip = "", int port = -1)
        {
            bool isRequestSending = false;
            if (SFSManager.IsBusy)
            {
                this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return isRequestSending;
            }
            JalvabexUtils.Log("[SFSRequest]Sending Extension Request command : " + "GameJoinReq" + "|| data:" + jsonData + " Curr Ip :" + this.mSfsManger.mCurrServerIp + "|| In Request Ip :" + ip, Constants.LOG_LEVEL.LOG_TYPE_DEBUG);
            // As in GameCreate, only the ip decides between sending on the current connection and
            // parking the request behind a forced connect.
            if (SFSManager.IsSfsConnected && this.mSfsManger.mCurrServerIp == ip)
            {
                GarsaVik.DataCollection.DataCollectionNotifier.LogSFSRequest(jsonData, "GameJoin");
                return this.mSfsManger.SendExtensionMethod("GameJoin", ToSFSObject("GameJoinReq", jsonData), SfsCallBack);
            }
            else
            {
                SFSManager.IsBusy = true;
                this.mDoForceReconnect = true;
                this.mGameRequestType = "GameJoinReq";
                this.mExtensionType = "GameJoin";
                this.mGameJSONData = jsonData;
                this.mSfsManger.ConnectSfs(ip, port, true, true, SfsCallBack);
                isRequestSending = true;
            }
            return isRequestSending;
        }

        /// <summary>
        /// With a null userGameId an empty JSON object "{}" is still sent; otherwise the token
        /// comes from PlayerPrefs "SESID".
        /// </summary>
        public bool ChatUserList(SFSData sfsData)
        {
            string userGameId = sfsData.UserGameId;

            JSONNode jsonNode = JSONNode.Parse("{}");
            if (userGameId != null)
            {
                jsonNode.Add("garsaVikToken", UnityEngine.PlayerPrefs.GetString("SESID"));
                jsonNode.Add("userGameId", userGameId);
            }
            return ChatUserList(jsonNode.ToString());
        }

        /// <summary>
        /// Never reconnects: when not connected it returns false with nothing parked and no
        /// listener told. It sends the "UserList" command with the "UserListReq" key.
        /// </summary>
        private bool ChatUserList(string jsonData)
        {
            bool isRequestSending = false;
            if (SFSManager.IsBusy)
            {
                this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return isRequestSending;
            }
            if (SFSManager.IsSfsConnected)
            {
                JalvabexUtils.Log("[SFSRequest]Sending Extension Request command ChatUserList***: " + "UserListReq" + "|| data:" + jsonData + " Curr Ip :" + this.mSfsManger.mCurrServerIp, Constants.LOG_LEVEL.LOG_TYPE_DEBUG);
                return this.mSfsManger.SendExtensionMethod("UserList", ToSFSObject("UserListReq", jsonData), SfsCallBack);
            }
            return isRequestSending;
        }

        /// <summary>
        /// Like GameJoin but with no demo branch and no version field, and the token comes from
        /// PlayerPrefs "SESID".
        /// </summary>
        public bool FantasyGameJoin(SFSData sfsData)
        {
            bool isRequestSending = false;
            string userGameId = sfsData.UserGameId;
            string pwd = (sfsData.Password == null) ? string.Empty
                : (sfsData.Password.Length <= 0) ? string.Empty
                : sfsData.Password;
            string ip = (sfsData.ServerIp == null) ? this.mSfsManger.mCurrServerIp
                        : (sfsData.ServerIp.Length <= 0) ? this.mSfsManger.mCurrServerIp
                            : sfsData.ServerIp;

            int port = (sfsData.ServerPort == -1 || sfsData.ServerPort == 0) ? this.mSfsManger.mCurrServerPort
                : (sfsData.ServerPort <= 0) ? this.mSfsManger.mCurrServerPort
                : sfsData.ServerPort;

            if (userGameId != null)
            {
                JSONNode jsonNode = JSONNode.Parse("{}");
                jsonNode.Add("garsaVikToken", UnityEngine.PlayerPrefs.GetString("SESID"));
                jsonNode.Add("userGameId", userGameId);
                if (pwd != null && pwd.Length > 0)
                {
                    jsonNode.Add("np", pwd);
                    GarsaVik.Notifications.DeepLink.Instance.password = pwd;
                }
                else
                {
                    GarsaVik.Notifications.DeepLink.Instance.password = null;
                }
                isRequestSending = this.FantasyGameJoin(jsonNode.ToString(), ip, port);
            }
            return isRequestSending;
        }

        /// <summary>
        /// Same routing as the private GameJoin, using the "FanGameJoin" command and the
        /// "FanGameJoinReq" key.
        /// </summary>
        private bool FantasyGameJoin(string jsonData, string ip = "", int port = -1)
        {
            bool isRequestSending = false;
            if (SFSManager.IsBusy)
            {
                this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return isRequestSending;
            }
            JalvabexUtils.Log("[SFSRequest]Sending Extension Request command : " + "FanGameJoinReq" + "|| data:" + jsonData + " Curr Ip :" + this.mSfsManger.mCurrServerIp + "|| In Request Ip :" + ip, Constants.LOG_LEVEL.LOG_TYPE_DEBUG);
            if (SFSManager.IsSfsConnected && this.mSfsManger.mCurrServerIp == ip)
            {
                GarsaVik.DataCollection.DataCollectionNotifier.LogSFSRequest(jsonData, "FanGameJoin");
                return this.mSfsManger.SendExtensionMethod("FanGameJoin", ToSFSObject("FanGameJoinReq", jsonData), SfsCallBack);
            }
            else
            {
                SFSManager.IsBusy = true;
                this.mDoForceReconnect = true;
                this.mGameRequestType = "FanGameJoinReq";
                this.mExtensionType = "FanGameJoin";
                this.mGameJSONData = jsonData;
                this.mSfsManger.ConnectSfs(ip, port, true, true, SfsCallBack);
                isRequestSending = true;
            }
            return isRequestSending;
        }


        /// <summary>
        /// Goes into SfsCallBack as a failed ConnectionFaileure, which drops any parked request,
        /// asks for lobby data and returns before any listener is notified.
        /// </summary>
        public void ConnectionFailed(string errorMsg)
        {
            string message = errorMsg;
            this.SfsCallBack(false, SFSResponseType.ConnectionFaileure, null, message);
        }
        /// <summary>
        /// While busy, failure is reported straight to the general listener as an ExtensionRequest,
        /// so IsBusy stays with the request that holds it.
        /// </summary>
        public void SendPublicMessage(string message)
        {
            if (SFSManager.IsBusy)
            {
                if (this.mListner != null)
                    this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return;
            }
            this.mSfsManger.SendPublicMessage(message, null, this.SfsCallBack);
        }
        /// <summary>
        /// Same busy rule as SendPublicMessage; the message and buddyid go to the manager
        /// unchanged, and SfsCallBack handles PrivateMessgeResponse by forwarding to the chat
        /// listener.
        /// </summary>
        public void SendPrivateMessage(string message, int buddyid)
        {
            if (SFSManager.IsBusy)
            {
                if (this.mListner != null)
                    this.mListner.SFSResponse(ResponseStatus.SFSBusy, SFSResponseType.ExtensionRequest, "Null", null, "SFS Server Is Busy");
                return;
            }
            this.mSfsManger.SendPrivateMessage(message, buddyid, null, SfsCallBack);
        }
        /// <summary>
        /// Not gated by IsBusy; SfsCallBack also calls it on each successful login that carries
        /// lobby data.
        /// </summary>
        public void UpdateUserVariables(string name, string avatarurl, string scrollviewname)
        {
            this.mSfsManger.UpdateUserVariables(name, avatarurl, scrollviewname);
        }

        /// <summary>
        /// Not gated by IsBusy and reports nothing through the listeners here.
        /// </summary>
        public void LeaveRoom()
        {
            this.mSfsManger.LeaveRoom();
        }

        /// <summary>
        /// Lets outside code push an event through SfsCallBack as if the manager had raised it, so
        /// the same dispatch and IsBusy handling apply.
        /// </summary>
        public void SendSFSAsyncResponse(bool success, SFSResponseType type, BaseEvent evt, string errorMsg = "")
        {
            this.SfsCallBack(success, type, evt);
        }

        /// <summary>
        /// Drops any parked game request and resets both flags; the listeners and IsBusy are left
        /// untouched.
        /// </summary>
        public void CleanData()
        {
            this.mGameRequestType = this.mGameJSONData = this.mExtensionType = string.Empty;
            mIsReconnecting = mDoForceReconnect = false;
        }

        /// <summary>
        /// Records the retry state before retrying. While a game is active the user is always
        /// alerted; otherwise the caller's doAlertUser decides.
        /// </summary>
        public void RetryWithExistingParams(bool doAlertUser = false)
        {
            GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = GarsaVik.NetworkServices.NetworkState.SFS_RERTY_INT;
            if (ViewController.pInstance.IsGameActive)
            {
                this.mSfsManger.RetryConnection(SfsCallBack, true);
            }
            else
                this.mSfsManger.RetryConnection(SfsCallBack, doAlertUser);
        }

        #region Private Methods
        /// <summary>
        /// Produces an object with one UTF string entry, for example key "GameJoinReq" holding the
        /// whole JSON text.
        /// </summary>
        private ISFSObject ToSFSObject(string Extension, string JSONData)
        {
            ISFSObject sfsObject = new SFSObject();
            sfsObject.PutUtfString(Extension, JSONData);
            return sfsObject;
        }

        /// <summary>
        /// Each case either handles its event and returns early or breaks to the common tail at the
        /// end. The tail asks SFSResponseHandler whether to override the status, clears IsBusy and
        /// reports to the general listener.
        /// </summary>
        private void SfsCallBack(bool succuss, SFSResponseType type, BaseEvent evt = null, string errorMsg = "")
        {
            // Starts as Success and changes only through the status out parameter of
            // SFSResponseHandler.
            ResponseStatus status = ResponseStatus.Success;
            switch (type)
            {
                // A failed connection drops the parked request, asks for lobby data and returns,
                // so the tail does not run and no listener is notified. A successful event of this
                // type falls through to the tail.
                case SFSResponseType.ConnectionFaileure:
                    if (!succuss)
                    {
                        this.mGameRequestType = this.mExtensionType = this.mGameJSONData = string.Empty;
                        this.mDoForceReconnect = false;
                        GarsaVik.NetworkServices.GarsaVikNetworkManager.GetLobbyData();
                        return;
                    }
                    break;
                // Only a failure during a forced reconnect is handled here. Any other Connect
                // result reaches the tail, which clears IsBusy and reports, so after an auto-login
                // connect the Login reply still follows separately.
                case SFSResponseType.Connect:
                    if (this.mDoForceReconnect && !succuss)
                    {
                        GarsaVik.NetworkServices.GarsaVikNetworkManager.GetLobbyData();
                        this.mGameRequestType = this.mExtensionType = this.mGameJSONData = string.Empty;
                        this.mDoForceReconnect = false;
                        return;
                    }
                    break;
                case SFSResponseType.Login:
                    if (succuss)
                    {
                        // Cleared first so that any request made from a listener notified below is
                        // not refused as busy.
                        SFSManager.IsBusy = false;

                        // If "data" is not an SFSObject, all lobby handling is skipped, but the
                        // reconnect, auth-listener and parked-request steps further down still
                        // run.
                        SFSObject objData = evt.Params["data"] as SFSObject;
                        if (objData != null)
                        {
                            JSONNode jobj = null;
                            SFSDataWrapper sfsdata = objData.GetData("lobby");
                            // The lobby value can come as a ByteArray, decoded as UTF-8, or as
                            // another SFS value whose ToString text is parsed as JSON.
                            if (sfsdata.Data.GetType() == typeof(ByteArray))
                            {
                                string lobbyDataStr = System.Text.Encoding.UTF8.GetString(((ByteArray)sfsdata.Data).Bytes);
                                jobj = JSONNode.Parse(lobbyDataStr);
                            }
                            else
                            {
                                jobj = JSONNode.Parse(sfsdata.Data.ToString());
                            }

                            string logStr = "[SFSREquest] Type" + type + " ||Status : " + status + " || Lobby Data:" + jobj.ToString() + " || Data Type :" + sfsdata.Data.GetType().ToString() + " || ErrorMsg:" + errorMsg;
                            if (mListner != null)
                            {
                                logStr += " || Listner :" + mListner.ToString();
                            }
                            JalvabexUtils.Log(logStr, Constants.LOG_LEVEL.LOG_TYPE_ERROR);

                            // A missing or empty lobby object skips all the configuration
                            // extraction below.
                            if (jobj != null && jobj.Count > 0)
                            {
                                string jData = jobj.ToString();

                                // When the handler claims the response, everything after it in
                                // this case is skipped: lobby storage, listener calls and the
                                // parked request.
                                if (GarsaVik.NetworkServices.GarsaVikNetworkManager.SFSResponseHandler(succuss, type, out errorMsg, out status, data: jData))
                                    return;

                                // The whole lobby JSON is stored; SettingsData receives only the
                                // "ld" subtree, and only when it has a "menu" member.
                                SFSManager.LobbyData = jobj.ToString();
                                if (jobj["ld"]["menu"] != null)
                                    SFSManager.SettingsData = jobj["ld"].ToString();
                                // Each s3uri member that is present overwrites one Constants
                                // field; absent members leave the earlier value in place, so
                                // values from a previous login can remain.
                                if (jobj["ld"]["s3uri"] != null)
                                {
                                    if (jobj["ld"]["s3uri"]["domain"] != null)
                                    {
                                        Constants.S3_ROOT = jobj["ld"]["s3uri"]["domain"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["path"] != null)
                                    {
                                        Constants.FOLDER_PATH = jobj["ld"]["s3uri"]["path"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["avatar"] != null)
                                    {
                                        Constants.METHOD_AVATAR = jobj["ld"]["s3uri"]["avatar"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["te"] != null)
                                    {
                                        Constants.METHOD_TROPHY = jobj["ld"]["s3uri"]["te"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["tp"] != null)
                                    {
                                        Constants.METHOD_TROPHY_PREVIEW = jobj["ld"]["s3uri"]["tp"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["pl"] != null)
                                    {
                                        Constants.METHOD_PLAYER = jobj["ld"]["s3uri"]["pl"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["tjp"] != null)
                                    {
                                        // The first entry whose upper-cased key contains
                                        // CurrentSportName wins. With keys "soccer_j" and
                                        // "football_j" and CurrentSportName "FOOTBALL", "SOCCER_J"
                                        // does not match and "FOOTBALL_J" does, so METHOD_JERSEY
                                        // takes the second value. Only the key is upper-cased, so
                                        // a lower-case CurrentSportName never matches.
                                        JSONArray arr = jobj["ld"]["s3uri"]["tjp"].AsArray;
                                        if (arr != null & arr.Count > 0)
                                        {
                                            for (int index = 0; index < arr.Count; index++)
                                            {
                                                string key = arr[index]["key"].Value;
                                                string value = arr[index]["value"].Value;

                                                if (key.ToUpper().Contains(UserProperty.CurrentSportName))
                                                {
                                                    Constants.METHOD_JERSEY = value;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (jobj["ld"]["s3uri"]["marketing"] != null)
                                    {
                                        Constants.METHOD_MARKET = jobj["ld"]["s3uri"]["marketing"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["sprt"] != null)
                                    {
                                        Constants.METHOD_SPORTS = jobj["ld"]["s3uri"]["sprt"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["sppro"] != null)
                                    {
                                        Constants.METHOD_SPORTS_PROFILE = jobj["ld"]["s3uri"]["sppro"].Value;
                                    }
                                    if (jobj["ld"]["s3uri"]["purchase"] != null)
                                    {
                                        Constants.METHOD_PURCHASE = jobj["ld"]["s3uri"]["purchase"].Value;
                                    }
                                }
                                // The hourly parser receives the whole bonus object, while the
                                // daily parser receives only its dailyBonus member.
                                if (jobj["ld"]["bonus"] != null)
                                {
                                    if (jobj["ld"]["bonus"]["hourlyBonus"] != null)
                                    {
                                        GarsaVik.BonusRewardService.BonusRewardManager.Instance.HourlyBonusInfo = GarsaVik.BonusRewardService.HourlyBonusInfo.JSONtoHourlyBonus(jobj["ld"]["bonus"].ToString());
                                    }
                                    if (jobj["ld"]["bonus"]["dailyBonus"] != null)
                                    {
                                        GarsaVik.BonusRewardService.BonusRewardManager.Instance.DailyBonusInfo = GarsaVik.BonusRewardService.DailyBonusInfo.JSONToDailyBonus(jobj["ld"]["bonus"]["dailyBonus"].ToString());
                                    }
                                }
                                // Only forwarded when gucNotif has a notif member; the whole
                                // gucNotif object is passed on.
                                if (jobj["ld"]["gucNotif"] != null && jobj["ld"]["gucNotif"]["notif"] != null)
                                {
                                    GarsaVik.Notifications.NotificationManager.Instance.NotifcationHandler(jobj["ld"]["gucNotif"].ToString(), GarsaVik.Notifications.NotificationSource.SFS);
                                }
                                if (jobj["userInfo"] != null)
                                {
                                    UserInfo userInfo = UserInfo.ToJson(jobj["userInfo"].ToString());
                                    // double.Parse uses the current culture and throws
                                    // FormatException on text it cannot read, and that exception
                                    // would leave this callback.
                                    UserProperty.ChipBalance = double.Parse(userInfo.Profile.Chips.Balance);
                                }
                                if (jobj["ld"]["playerRating"] != null)
                                {
                                    // A playerRating with no rate member sets RateCount to 0;
                                    // without playerRating, RateCount keeps its old value.
                                    UserProperty.RateCount = (jobj["ld"]["playerRating"]["rate"] != null) ? jobj["ld"]["playerRating"]["rate"].AsInt : 0;
                                } 

                                // Built after the s3uri values above are applied, so the avatar
                                // URL uses the domain and path from this login's lobby data,
                                // joined with the stored "AV" value.
                                string avatarURLPath = Constants.GetS3Path(Constants.S3PATH.Avatar) + UnityEngine.PlayerPrefs.GetString("AV");
                                this.UpdateUserVariables(UnityEngine.PlayerPrefs.GetString("UN"), avatarURLPath, "nic");

                                // Installs the singleton as chat listener when none is set, so
                                // chat events after login still have a receiver.
                                if (this.mChatListner == null)
                                {
                                    this.mChatListner = Chat_StoringJoinUserValues.Instance;
                                }

                                if (this.mChatListner != null)
                                {
                                    this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.Login, "Null", null, "Null");
                                }
                            }
                        }

                        // Reconnected goes to the general listener, and the return skips the
                        // parked-request step below.
                        if (mIsReconnecting)
                        {
                            GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkErrorHandler(ResponseStatus.Reconnected, out errorMsg);
                            mIsReconnecting = false;
                            this.mListner.SFSResponse(ResponseStatus.Reconnected, type, "Null", null, errorMsg);
                            return;
                        }
                        else
                            if (this.mAuthServiceListner != null)
                        {
                            if (mIsReconnecting)
                            {
                                this.mAuthServiceListner.SFSResponse(ResponseStatus.Reconnected, SFSResponseType.Login, "Null", null, "Null");
                            }
                            else
                            {
                                this.mAuthServiceListner.SFSResponse(ResponseStatus.Success, SFSResponseType.Login, "Null", null, "Null");
                            }
                            return;
                        }
                    }
                    else
                    {
                        string message = string.Empty;
                        // The code stays 0 when the event carries no errorCode.
                        short code = 000;
                        if (evt != null && evt.Params != null)
                        {
                            if (evt.Params.Contains("errorMessage"))
                            {
                                message = (string)evt.Params["errorMessage"];
                            }
                            if (evt.Params.Contains("errorCode"))
                            {
                                // Unboxing to short needs the boxed value to be a short exactly;
                                // any other numeric type throws InvalidCastException.
                                code = (short)evt.Params["errorCode"];
                            }

                            if (this.mListner != null)
                            {
                                JalvabexUtils.Log("[SFSREquest] Listner :" + this.mListner.ToString() + "|| Type" + type + " ||Status : " + status + "|| ErrorMsg:" + errorMsg + "|| Response<JSON>:" + errorMsg, Constants.LOG_LEVEL.LOG_TYPE_ERROR);
                            }
                            // If the handler claims the failure it returns here; otherwise
                            // NetworkErrorHandler writes the LoginFailed message for this code
                            // into errorMsg. With a null event or null Params neither runs, and
                            // errorMsg keeps the caller's value.
                            if (GarsaVik.NetworkServices.GarsaVikNetworkManager.SFSResponseHandler(succuss, type, out errorMsg, out status, data: message))
                                return;
                            GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkErrorHandler(ResponseStatus.LoginFailed, out errorMsg, code);
                        }
                    }
                    // After a login for a forced reconnect, success sends the parked request and
                    // failure drops it and asks for lobby data, then breaks to the tail.
                    if (this.mDoForceReconnect)
                    {
                        if (succuss)
                        {
                            // Any empty parked field makes the general listener get
                            // InvalidCredentials, with the details in the third argument, instead
                            // of a send.
                            if (this.mGameRequestType == string.Empty || this.mExtensionType == string.Empty || this.mGameJSONData == string.Empty)
                            {
                                string logStr = "[" + this.mListner.ToString() + "]" + type + "|| Error : Invalid Data : RequestType" + this.mGameRequestType + "|| ExtensionType : " + this.mExtensionType + "|| JsonData :" + this.mGameJSONData;
                                if (this.mListner != null)
                                {
                                    this.mListner.SFSResponse(ResponseStatus.InvalidCredentials, type, logStr, null, "Null");
                                }
                                return;
                            }
                            // Returns before the tail; the parked fields and flag stay set until a
                            // successful ExtensionResponse clears them.
                            this.mSfsManger.SendExtensionMethod(this.mExtensionType, ToSFSObject(mGameRequestType, mGameJSONData), SfsCallBack);
                            return;
                        }
                        else
                        {
                            this.mGameRequestType = this.mExtensionType = this.mGameJSONData = string.Empty;
                            this.mDoForceReconnect = false;
                            GarsaVik.NetworkServices.GarsaVikNetworkManager.GetLobbyData();
                        }

                    }
                    // Reached by a failed login, or by a successful one with no auth listener, no
                    // reconnect and no parked request; the tail then reports to the general
                    // listener.
                    break;
                case SFSResponseType.ExtensionResponse:
                    if (succuss)
                    {
                        // A successful extension response ends any parked request, so the fields
                        // and flag are cleared before the reply is handled.
                        this.mGameRequestType = this.mExtensionType = this.mGameJSONData = string.Empty;
                        this.mDoForceReconnect = false;

                        string cmd = (string)evt.Params["cmd"];
                        ISFSObject extObject = evt.Params["params"] as SFSObject;

                        string jsonData = string.Empty;
                        // The reply JSON sits under "response" in the params, either as a
                        // ByteArray decoded as UTF-8 or as another SFS value whose ToString text
                        // is taken.
                        SFSDataWrapper dataWrapper = extObject.GetData("response");
                        if (dataWrapper.Data.GetType() == typeof(ByteArray))
                        {
                            jsonData = System.Text.Encoding.UTF8.GetString(((ByteArray)dataWrapper.Data).Bytes);
                        }
                        else
                        {
                            jsonData = dataWrapper.Data.ToString();
                        }
                        // Cleared before any listener call so listeners can send follow-up
                        // requests straight away.
                        SFSManager.IsBusy = false;
                        string logStr = "[SFSRequest] Listner :";
                        if (mListner != null) logStr += mListner.ToString(); else logStr += "Null ";
                        JalvabexUtils.Log(logStr + "|| Type " + type + " ||Status : " + status + "|| cmd: " + cmd + "|| ErrorMsg:" + errorMsg + "|| Response<JSON>:" + jsonData, Constants.LOG_LEVEL.LOG_TYPE_ERROR);
                        // When the handler claims the reply, the listener gets the handler's
                        // status and message with "Null" in the command position instead of cmd;
                        // the data-collection log is written only if a listener exists.
                        if (GarsaVik.NetworkServices.GarsaVikNetworkManager.SFSResponseHandler(succuss, type, out errorMsg, out status, cmd, jsonData))
                        {
                            if (this.mListner != null)
                            {
                                GarsaVik.DataCollection.DataCollectionNotifier.LogSFSResposne(jsonData, cmd);
                                this.mListner.SFSResponse(status, SFSResponseType.ExtensionResponse, "Null", jsonData, errorMsg);
                            }
                            return;
                        }
                        // The Notification command goes to NotificationManager instead of the
                        // general listener.
                        if (cmd != null && "Notification".Equals(cmd))
                        {
                            GarsaVik.Notifications.NotificationManager.Instance.NotifcationHandler(jsonData, GarsaVik.Notifications.NotificationSource.SFS);
                            return;
                        }
                        // All other commands reach the general listener as Success with the
                        // command name and the raw JSON.
                        if (this.mListner != null)
                        {
                            this.mListner.SFSResponse(ResponseStatus.Success, SFSResponseType.ExtensionResponse, cmd, jsonData, "Null");
                        }
                        
                        return;
                    }
                    // A failed extension response goes to the tail, which reports Fail or the
                    // handler's status.
                    break;
                case SFSResponseType.PublicMessgeResponse:
                    {
                        // The chat listener is called only when the sender has all three user
                        // variables name, url and svname; otherwise the message is dropped without
                        // a report.
                        if (succuss)
                        {
                            string message = (string)evt.Params["message"];
                            User sender = (User)evt.Params["sender"];
                            if (this.mChatListner != null)
                            {
                                if (sender.GetVariable("name") != null && sender.GetVariable("url") != null && sender.GetVariable("svname") != null)
                                {
                                    this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.PublicMessgeResponse, "Null", new ChatData()
                                    {
                                        Type = ChatType.Public,
                                        Sender = sender.GetVariable("name").GetStringValue(),
                                        chatUserID = sender.Id,
                                        Message = message,
                                        chatAvatarURL = sender.GetVariable("url").GetStringValue(),
                                        scrollviewName = sender.GetVariable("svname").GetStringValue()
                                    }, "Null");
                                }
                            }
                            return;
                        }
                        break;
                    }
                case SFSResponseType.PrivateMessgeResponse:
                    {
                        // Same rule as public messages: all three sender variables are required,
                        // and the ChatData is tagged Private.
                        if (succuss)
                        {
                            string message = (string)evt.Params["message"];
                            User sender = (User)evt.Params["sender"];
                            if (this.mChatListner != null)
                            {
                                if (sender.GetVariable("name") != null && sender.GetVariable("url") != null && sender.GetVariable("svname") != null)
                                {
                                    this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.PrivateMessgeResponse, "Null", new ChatData()
                                    {
                                        Type = ChatType.Private,
                                        Sender = sender.GetVariable("name").GetStringValue(),
                                        Message = message,
                                        chatUserID = sender.Id,
                                        chatAvatarURL = sender.GetVariable("url").GetStringValue(),
                                        scrollviewName = sender.GetVariable("svname").GetStringValue()
                                    }, "Null");
                                }

                            }
                            return;
                        }
                        break;
                    }

                case SFSResponseType.OnJoinRoomResponse:
                    {
                        // The chat listener receives only the joined Room; no user fields are
                        // filled in.
                        if (succuss)
                        {
                            Room room = (Room)evt.Params["room"];

                            if (this.mChatListner != null)
                            {
                                this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.OnJoinRoomResponse, "Null", new ChatData()
                                {
                                    Room = room
                                }, "Null");
                            }

                            return;
                        }
                        break;
                    }

                case SFSResponseType.OnUserEnterRoomResponse:
                    {
                        // Only the name variable is required here, unlike message events, and both
                        // user and room fields are passed on.
                        if (succuss)
                        {

                            Room room = (Room)evt.Params["room"];
                            User user = (User)evt.Params["user"];
                            if (this.mChatListner != null)
                            {
                                if (user.GetVariable("name") != null)
                                {
                                    this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.OnUserEnterRoomResponse, "Null", new ChatData()
                                    {
                                        chatUserID = user.Id,
                                        chatUserName = user.GetVariable("name").GetStringValue(),
                                        chatRoomID = room.Id,
                                        chatRoomName = room.Name,
                                        User = user,
                                        Room = room
                                    }, "Null");
                                }
                            }

                            return;
                        }
                        break;
                    }

                case SFSResponseType.UserVariableUpdateResponse:
                    {
                        // All three variables name, url and svname are required before the chat
                        // listener is called.
                        if (succuss)
                        {
                            User user = (User)evt.Params["user"];
                            if (this.mChatListner != null)
                            {
                                if (user.GetVariable("name") != null && user.GetVariable("url") != null && user.GetVariable("svname") != null)
                                {
                                    this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.UserVariableUpdateResponse, "Null", new ChatData()
                                    {
                                        chatUserID = user.Id,
                                        chatUserName = user.GetVariable("name").GetStringValue(),
                                        chatAvatarURL = user.GetVariable("url").GetStringValue(),
                                        scrollviewName = user.GetVariable("svname").GetStringValue(),
                                        User = user
                                    }, "Null");
                                }
                            }
                            return;
                        }
                        break;
                    }

                case SFSResponseType.OnUserExitRoomResponse:
                    {
                        // Same shape as the enter-room case, with only the name variable required.
                        if (succuss)
                        {
                            Room room = (Room)evt.Params["room"];
                            User user = (User)evt.Params["user"];
                            if (this.mChatListner != null)
                            {
                                if (user.GetVariable("name") != null)
                                {
                                    this.mChatListner.SFSResponse(ResponseStatus.Success, SFSResponseType.OnUserExitRoomResponse, "Null", new ChatData()
                                    {
                                        chatUserID = user.Id,
                                        chatUserName = user.GetVariable("name").GetStringValue(),
                                        chatRoomID = room.Id,
                                        chatRoomName = room.Name,
                                        User = user,
                                        Room = room
                                    }, "Null");
                                }
                            }

                            return;
                        }

                        break;
                    }
                // Logout results are only logged; no listener is notified and the tail does not
                // run.
                case SFSResponseType.Logout:
                    {
                        if (this.mListner != null)
                        {
                            JalvabexUtils.Log("[" + this.mListner.ToString() + "]" + type + " ||Status : " + succuss, Constants.LOG_LEVEL.LOG_TYPE_ERROR);
                        }
                        return;
                    }
                // Types with no case reach the tail and are reported to the general listener.
                default:
                    break;
            }
            // When the handler claims the event, the general listener gets the handler's status
            // and message, and IsBusy is cleared.
            if (GarsaVik.NetworkServices.GarsaVikNetworkManager.SFSResponseHandler(succuss, type, out errorMsg, out status))
            {
                if (this.mListner != null)
                {
                    this.mListner.SFSResponse(status, type, "Null", null, errorMsg);
                }
                SFSManager.IsBusy = false;
                return;
            }
            // Otherwise the status is just Success or Fail from succuss, with the errorMsg this
            // method received or the one set by the failed-login branch.
            SFSManager.IsBusy = false;
            if (this.mListner != null)
            {
                this.mListner.SFSResponse(succuss ? ResponseStatus.Success : ResponseStatus.Fail, type, "Null", null, errorMsg);
            }
            else
            {
                JalvabexUtils.Log("No Listner Attached", Constants.LOG_LEVEL.LOG_TYPE_WARNING);
            }
        }
        #endregion Private Methods

    }
}
