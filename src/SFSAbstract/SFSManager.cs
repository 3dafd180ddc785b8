/*
 * Wraps a SmartFoxServer 2X client in one Unity component that connects, logs in, keeps the
 * session alive and reconnects when the link drops. Callers reach it through pInstance, which
 * creates the hidden GameObject on first use, loads timeouts and saved credentials, and keeps the
 * object across scene loads. ConnectSfs builds the client and registers its listeners. FixedUpdate
 * pumps the client's queued events, so OnConnected, OnLogin and the other handlers run on the main
 * thread, and a successful login starts the keep-alive clock that Update advances. Connect, login
 * and logout results go to one stored callback, mCallback, while room, message and extension
 * events go to RequestHandler.
 */
#region USER_NAMESPACES
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using GarsaVik.Plugin.Webview;
using GarsaVik;
using static GarsaVik.Payment.InAppPurchase;
using GarsaVik.NetworkServices;

#endregion USER_NAMESPACES

namespace SFSAbstract
{
    ///<summary>
    ///This SFSManager class is tries to abstract out the smart fox calls according to the GarsaVik standards
    ///NOTE:It's a singleton class what mean that it will exist throughout the game once initiated
    ///NOTE2:FInd all the result data in the data classes.
    ///</summary>
    public sealed class SFSManager : MonoBehaviour, IWebViewCallBack
    {
        #region USER_PROPERTIES
        //Startic Data storage for different scene
        public static bool IsBusy = false;
        /// <summary>
        /// Holds the latest lag value from the client's ping-pong event, written in OnPingPong. It
        /// stays 0 until the first such event arrives.
        /// </summary>
        public static float LastPing;
        /// <summary>
        /// These slots are static, so a value stored by one scene can still be read after another
        /// scene loads.
        /// </summary>
        public static object LobbyData;
        public static object GameData;
        public static object GamePlayData;
        public static object SettingsData;
        #endregion USER_PROPERTIES

        #region USER_VARIABLES
        /// <summary>
        /// These are the credentials used for every automatic login. SetSFSCredentials fills them
        /// from its arguments or from saved PlayerPrefs keys, and empties all four when called in
        /// clear mode. Login refuses to send while the token or the zone is empty.
        /// </summary>
        private static string GarsaVikTocken = string.Empty;
        private static string UserId = string.Empty;
        private static string Password = string.Empty;
        private static string Zone = string.Empty;
        #endregion USER_VARIABLES

        #region USER_VARIABLES_PRIVATE
        /// <summary>
        /// Server Credentials
        /// </summary>
        private static SFSManager mInstance;
        /// <summary>
        /// Created lazily by RequestHandler and then reused. Connection failures and every
        /// asynchronous server event are forwarded to it.
        /// </summary>
        private static SFSRequest mRequestHandler;
        /// <summary>
        /// Holds the last address that reached OnConnected with success. RetryConnection reconnects
        /// here, and treats an empty IP together with port 0 as having nothing to retry.
        /// </summary>
        public string mCurrServerIp = string.Empty;
        public int mCurrServerPort = 0;
        /// <summary>
        /// Require for initiation of connection and ping intervals
        /// </summary>
        private static float MaxConnectionTime;
        /// <summary>
        /// Seconds that Update lets pass between keep-alive checks before it sends KeepAlive or
        /// starts an auto-retry.
        /// </summary>
        private static float KeepAliveInterval;
        /// <summary>
        /// ConnectionTimer keeps retrying while the attempt count is at most this value. A limit of
        /// 3 therefore allows four retries before failure is reported.
        /// </summary>
        private static int RetryAttempts;
        /// <summary>
        /// Seconds since the last keep-alive check, where -1 means the keep-alive clock is off.
        /// OnLogin and OnConnectionResume set it to 0 to start the clock, and DisconnectSFS and
        /// ClearSFS set it back to -1.
        /// </summary>
        private float mPrevPingTime = -1f;
        /// <summary>
        /// Required to Switch On/Off KeepALive When the Scheduler Not Active
        /// </summary>
        public bool mIsGameActive;
        /// <summary>
        /// Smart Fox Server Intiation and Credentials
        /// </summary>
        private bool mAutoLogin;
        /// <summary>
        /// Holds the live client, or null when there is none. Reconnect waits for this field to
        /// become null before it builds a new client.
        /// </summary>
        private SmartFox mSFSServer;
        /// <summary>
        /// The single stored result callback. Logout always overwrites it, even with null.
        /// DisconnectSFS and RetryConnection fill it only when it is empty.
        /// </summary>
        private SfsServerCallBack mCallback;
        private int prevCount;
        /// <summary>
        /// Connection Retry Logic Holder
        /// </summary>
        private bool mForceReconnect = false;
        //Retry Or Connect Again In Case of Problem
        private bool mIsConnectionLost = false; // Checking Whether connection is lost or not
        /// <summary>
        /// Counts the retries made by ConnectionTimer and also divides its timeout, so each later
        /// wait is shorter. Update resets it to 0 after a healthy keep-alive check.
        /// </summary>
        private int mCurrReconnectionattempt = 0; // Current Attemt of Connection
        /// <summary>
        /// Counted by DoAutoRetry for its log line. Update resets it together with the attempt
        /// counter.
        /// </summary>
        private int autoRetryCount = 0;
        public bool isVerifyUserInProgress = false;
        #endregion USER_VARIABLES_PRIVATE

        #region USER_VARIABLES_PUBLIC
        /// <summary>
        /// Starts as None. Because it lives on the manager, it survives scene loads.
        /// </summary>
        public ReceiptUpdateStatus ChipPurchaseReceiptStatus = ReceiptUpdateStatus.None;
        #endregion USER_VARIABLES_PUBLIC

        #region USER_CONSTRUCTORS
        /// <summary>
        /// The constructor is private so other code cannot create the component with new. The only
        /// instance comes from AddComponent inside pInstance.
        /// </summary>
        private SFSManager()
        {

        }
        #endregion USER_CONSTRUCTORS

        #region USER_PROPERTIES_PRIVATE
        /// <summary>
        /// Check if SF server is connected
        /// </summary>
        /// <returns></returns>
        public static bool IsSfsConnected
        {
            // Returns false instead of throwing when there is no manager or no client.
            get { return mInstance != null && mInstance.mSFSServer != null && mInstance.mSFSServer.IsConnected; }
        }

        /// <summary>
        /// Check if Login is successfull
        /// </summary>
        public static bool IsSfsLoggedIn
        {
            get
            {
                // Login state comes from the client reporting a current zone, not from any flag
                // kept in this class.
                return mInstance != null && mInstance.mSFSServer != null && mInstance.mSFSServer.CurrentZone != null;
            }
        }

        public static SFSRequest RequestHandler
        {
            get
            {
                if (mRequestHandler == null)
                {
                    // Because this goes through pInstance, asking for RequestHandler also creates
                    // the manager if it does not exist yet.
                    mRequestHandler = new SFSRequest(pInstance);
                }
                return mRequestHandler;
            }
        }

        public static bool IsActive
        {
            // Unlike pInstance, this never creates the instance, so it checks for the manager
            // without side effects.
            get { return mInstance != null; }
        }

        public static SFSManager pInstance
        {
            get
            {
                if (mInstance == null)
                {
                    // The first access creates a GameObject named SFSManager with this component,
                    // then loads the timeouts and saved credentials.
                    mInstance = new GameObject("SFSManager").AddComponent<SFSManager>();
                    SetSFSConstants();
                    // Without this call, the manager, its client and its coroutines would be
                    // destroyed on the next scene load.
                    DontDestroyOnLoad(mInstance.gameObject);
                }
                return mInstance;
            }
        }

        bool _IsConnecting
        {
            // True only while a client exists and is in the middle of connecting.
            get { return mSFSServer != null ? mSFSServer.IsConnecting : false; }
        } // Returns false when the socket is NOT CONNECTED to Server

        #region USER_METHOD_PUBLIC

        public static int GetMyID
        {
            get
            {
                // Returns 0 when no client exists. Reading pInstance creates the manager first if
                // needed.
                return pInstance.mSFSServer != null ? pInstance.mSFSServer.MySelf.Id : 0;
            }
        }

        #endregion


        #endregion USER_PROPERTIES_PRIVATE

        #region USER_METHOD_PUBLIC

        /// Closes the Instance App-wide close
        public void DestroySFSManager()
        {
            // The logout is sent before the GameObject is destroyed. Destroying it triggers
            // OnDisable, which clears the client and stops the coroutines.
            RequestHandler.Logout(); // Server Socket is Disconnected
            if (mInstance != null)
            {
                UnityEngine.Object.Destroy(mInstance.gameObject);
            }
        }

        /// <summary>
        /// Called once from pInstance. It reads the connection timeout, ping interval and retry
        /// limit from Constants and loads the stored credentials.
        /// </summary>
        private static void SetSFSConstants()
        {
            MaxConnectionTime = Constants.SFS_CONNECTION_TIMEOUT;
            KeepAliveInterval = Constants.GARSAVIK_SFS_PING_INTERVAL;
            // With no arguments, the token, user id and zone fall back to saved preferences, and
            // the password becomes empty.
            SetSFSCredentials(doClearCredentials: false);
            RetryAttempts = Constants.SFS_RETRY_ATTEMPTS;
        }

        /// <summary>
        /// A non-empty argument wins over the stored value. For example, calling with only zone
        /// "Lobby" takes the token and user id from the saved SESID and UID keys and empties the
        /// password. Clear mode ignores every other argument.
        /// </summary>
        public static void SetSFSCredentials(string Tocken = "", string UID = "", string pwd = "", string zone = "", bool doClearCredentials = false)
        {
            if (doClearCredentials == true)
            {
                //NOTE -Clear all Saved Credentials
                Zone = Password = UserId = GarsaVikTocken = string.Empty;
            }
            else
            {
                GarsaVikTocken = (Tocken != string.Empty) ? Tocken : PlayerPrefs.GetString("SESID");
                UserId = (UID != string.Empty) ? UID : PlayerPrefs.GetString("UID");
                // The password has no stored fallback, so it is replaced by whatever is passed,
                // which is empty by default.
                Password = pwd;
                Zone = (zone != string.Empty) ? zone : PlayerPrefs.GetString("zone");
            }
        }
        #endregion USER_METHOD_PUBLIC

        #region USER_METHODS_PRIVATE
        /// <summary>
        /// Runs at Unity's fixed-timestep rate, so server callbacks are delivered at that rate
        /// rather than once per rendered frame.
        /// </summary>
        private void FixedUpdate()
        {
            if (mSFSServer != null)
            {
                // Queued events, connect failures and drops included, are handled while a client
                // exists, so all callbacks run on the Unity main thread.
                mSFSServer.ProcessEvents();
            }
        }

        /// <summary>
        /// Acts as the keep-alive and watchdog. With a KeepAliveInterval of 5, the clock counts up
        /// from 0 after login; on the first frame past 5 it resets and either pings the server or
        /// starts an auto-retry. The clock only advances while the network manager reports READY or
        /// PROCESSING, so time spent offline is not counted.
        /// </summary>
        void Update()
        {
            // A value of -1 means keep-alive is off, for example before the first login or after a
            // disconnect.
            if (mPrevPingTime > -1)
            {
                if ((NetworkState.READY == GarsaVikNetworkManager.NetworkState) || (NetworkState.PROCESSING == GarsaVikNetworkManager.NetworkState))
                {
                    mPrevPingTime += Time.deltaTime;
                    if (mPrevPingTime > KeepAliveInterval)
                    {
                        // The clock is reset before the branch, so either outcome waits a full
                        // interval before the next check.
                        mPrevPingTime = 0;
                        // If the Scheduler is not Active or Server is isConnected and loggedIn
                        if (IsSfsConnected && IsSfsLoggedIn)
                        {
                            //No Retry Required,Reset Server state
                            autoRetryCount = mCurrReconnectionattempt = 0;
                            // A healthy session resets both retry counters, so later
                            // ConnectionTimer waits start again from the full MaxConnectionTime.
                            KeepAliveRequest();
                        }
                        else
                        {
                            PickitUtils.Log("[SFSManager| RetryConnection |SFSManager]Starting AutoRetry Counter || Last Ping Time" + mPrevPingTime + " || Connection " + IsSfsConnected + "|| Logged in" + IsSfsLoggedIn, 300);
                            // Do Not Disconnect ,,Ask Server to Ping .No Conntection .
                            //Close the Socket Explicitly if the Internet is Default Out of Gameplay
                            if (mIsConnectionLost == true)
                            {
                                // A connection-loss event already started the hard-reconnect
                                // timer. Stopping it here leaves only the retry started below
                                // running.
                                StopCoroutine("HRCRetryTimer");
                            }
                            DoAutoRetry();
                            // Marks a retry as in progress, so OnConnectionLost and
                            // OnConnectionRetry do not start another hard-reconnect timer.
                            mIsConnectionLost = true;
                        }
                    }
                }
            }
        }

        #region ACCESS_CONFIG_METHODS
        /// <summary>
        /// Takes one of three paths. A client connected to the same host and port, but not logged
        /// in and not forced, only logs in. Any other existing client is torn down, and a Reconnect
        /// coroutine later calls back here with forceReconnect true. With no client at all, a new
        /// one is built and connected.
        /// </summary>
        public void ConnectSfs(string serverIp, int servePort, bool autoLogin = false, bool forceReconnect = false, SfsServerCallBack SFScallBack = null)
        {
            //forceReconnect is true if called by OnConnectionLost()
            if (mSFSServer != null)
            {
                //Simple Login if SFS is connected or previously client has tried to Connect and not do not alert user
                if (forceReconnect == false && IsSfsConnected && !IsSfsLoggedIn && mSFSServer.CurrentIp == serverIp && mSFSServer.CurrentPort == servePort) //SAME CONNECTION GOING ON >> LOGIN ONLY
                {
                    //New REST Request
                    SetSFSCredentials(doClearCredentials: false);
                    // Credentials are reloaded first, so a token saved to preferences since the
                    // last attempt is used.
                    Login(GarsaVikTocken, UserId, Password, Zone);
                }
                else
                {
                    mForceReconnect = forceReconnect;
                    // Reconnect must start before the teardown below. The coroutine runs to its
                    // first yield at once, sees the client still present, and then polls each
                    // frame until DisconnectSFS releases it.
                    StartCoroutine(Reconnect(serverIp, servePort, autoLogin, SFScallBack)); //Try for reconnect logic to be called from OnDisconnection Event Callback
                    if (IsSfsLoggedIn)
                    {
                        // When logged in, the client is released later, when OnLogout calls
                        // DisconnectSFS.
                        Logout();
                    }
                    else
                    {
                        // When not logged in, the client is disconnected and cleared at once, so
                        // Reconnect goes ahead on its next frame.
                        DisconnectSFS();
                    }
                }
            }
            else
            {
                // The client and its listeners are created before Connect, so the CONNECTION event
                // already has a handler.
                InitSmartFoxServer(); //New Connection Request
                PickitUtils.Log("[SFSManager | ConnectSfs | ATTEMPTING] " + serverIp + ":" + servePort, 400);
                try
                {
                    SetSFSCredentials(doClearCredentials: false);
                    if (mSFSServer != null)
                        mSFSServer.Connect(serverIp, servePort);
                    else
                        PickitUtils.Log("[SFSManager | SFSManager is Null]", 300);
                    // The timeout only runs when a callback was given. It retries unless
                    // OnConnected stops it first.
                    if (SFScallBack != null)
                        StartCoroutine("ConnectionTimer"); //Time out timeget Connection fe
                }
                catch (Exception e)
                {
                    // An exception from Connect is reported straight to the given callback as a
                    // Connect failure carrying the exception message.
                    PickitUtils.Log("[SFSManager | ConnectSfs | ERROR]" + e.ToString(), 100);
                    if (SFScallBack != null)
                        SFScallBack(false, SFSResponseType.Connect, null, e.Message);
                }
                // These are stored after Connect is called. Events are only handled in
                // FixedUpdate, so OnConnected runs later and still sees these values.
                mAutoLogin = autoLogin;
                if (SFScallBack != null)
                {
                    // A null callback leaves the previous stored callback in place.
                    mCallback = SFScallBack;
                }
            }
        }

        /// <summary>
        /// Checks in order that the client is connected, that the stored token and zone are
        /// non-empty, and that no one is logged in yet. Any failed check is reported at once. A
        /// sent request gets its answer later, through OnLogin or OnLoginError.
        /// </summary>
        public void Login(string tocken, string userId, string pwd, string zone, SfsServerCallBack callback = null)
        {
            //Login only if SmartFox is connected
            if (!IsSfsConnected)
            {
                if (callback != null)
                    callback(false, SFSResponseType.Login, null, " Server Not Connected");
                return;
            }
            // This tests the stored static credentials, not the tocken and zone arguments; callers
            // in this class pass those same fields anyway.
            if ((GarsaVikTocken == string.Empty) || (Zone == string.Empty)) //User Logged In
            {
                if (callback != null)
                    callback(false, SFSResponseType.Login, null, "Invalid Credentials:- GarsaVikTocken:" + GarsaVikTocken + "|| Zone: " + Zone);
                // The stored callback is told as well, so a caller that started the connection
                // learns why the login never happened.
                if (mCallback != null)
                    mCallback(false, SFSResponseType.Login, null, "Invalid Credentials:- GarsaVikTocken:" + GarsaVikTocken + "|| Zone: " + Zone);
                return;
            }
            if (!IsSfsLoggedIn)//Create New
            {
                PickitUtils.Log("[SFSManager | Login | ATTEMPTING] UserID:" + userId, 500);
                ISFSObject _requestData = new SFSObject();
                _requestData.PutUtfString("garsaVikToken", tocken);
                // The session token goes to the server as custom login data under the key
                // "garsaVikToken". The userId, pwd and zone arguments become the ordinary
                // LoginRequest fields.
                mSFSServer.Send(new LoginRequest(userId, pwd, zone, _requestData));
                // The same timer also guards the login. If OnLogin does not arrive in time,
                // RetryConnection runs; OnLogin stops every coroutine, this timer included.
                StartCoroutine("ConnectionTimer"); //Time out timeget Connection fe
                if (callback != null) //Login Callback Set
                {
                    mCallback = callback;
                }
            }
            else //Already Logged in 
            {
                // An already logged-in session is reported only to the given callback, not to the
                // stored one.
                PickitUtils.Log("[SFSManager | Login | ERROR]LoginAlready Logged In", 500);
                if (callback != null)
                    callback(false, SFSResponseType.Login, null, "Already Logged In");
            }
        }

        /// <summary>
        /// Replaces the stored callback, even with null, so any pending connect or login callback
        /// no longer receives results. OnLogout later disconnects and then calls whatever is
        /// stored.
        /// </summary>
        public void Logout(SfsServerCallBack callback = null)
        {
            // Must only be called while a client exists, since mSFSServer is used directly here.
            mSFSServer.Send(new LogoutRequest());
            mCallback = callback;
        }

        /// <summary>
        /// Returns whether the request was sent. The callback is used only on failure; replies
        /// arrive through OnExtensionResponse and go to RequestHandler.
        /// </summary>
        public bool SendExtensionMethod(string extensionCommand, ISFSObject SFSData, SfsServerCallBack callback = null)
        {
            if (mSFSServer != null && mSFSServer.IsConnected && IsSfsLoggedIn)
            {
                mSFSServer.Send(new ExtensionRequest(extensionCommand, SFSData));
                return true;
            }
            else
            {
                // A typical message is "Server Connection = True:Login = False". The short form is
                // used when there is no client, so JoinedRooms is never read in that case.
                string message = (mSFSServer == null) ? "Server Is Not Initiated" : "Server Connection = " + mSFSServer.IsConnected + ":Login = " + IsSfsLoggedIn;
                if (callback != null)
                    callback(false, SFSResponseType.ExtensionRequest, null, message);
                PickitUtils.Log("[SFSManager | SendExtensionMethod | ERROR]" + message, 100);
                return false;
            }
        }

        /// <summary>
        /// The user must be in at least one joined room. The success callback fires right after
        /// sending, before any echo from the server; incoming messages arrive through
        /// OnPublicMessage.
        /// </summary>
        public void SendPublicMessage(string message, ISFSObject optionalData = null, SfsServerCallBack callback = null)
        {
            if (mSFSServer != null && mSFSServer.IsConnected && IsSfsLoggedIn && mSFSServer.JoinedRooms.Count > 0) //User can broadcast message only when it is in the Room
            {
                //Add this to Prevent server Execption
                if (optionalData != null)
                    mSFSServer.Send(new PublicMessageRequest(message, optionalData));
                else
                    mSFSServer.Send(new PublicMessageRequest(message));
                if (callback != null)
                    callback(true, SFSResponseType.PublicMessageRequest, null, "Null");
            }
            else
            {
                // The shorter message is used when there is no client, so JoinedRooms is not
                // touched.
                string errorMessage = (mSFSServer == null) ? "Server Is Not Initiated" : "Server Connection = " + mSFSServer.IsConnected + ":Login = " + IsSfsLoggedIn + "Connected rooms :" + mSFSServer.JoinedRooms.Count.ToString();
                if (callback != null)
                    callback(false, SFSResponseType.PublicMessageRequest, null, errorMessage);
                PickitUtils.Log("[SFSManager | SendPublicMessage | ERROR]" + errorMessage, 100);
            }
        }

        /// <summary>
        /// Has the same connection, login and joined-room requirements as public messages. On
        /// success no callback is made; incoming private messages arrive through OnPrivateMessage.
        /// </summary>
        public void SendPrivateMessage(string message, int buddyid, ISFSObject optionalData = null, SfsServerCallBack callback = null)
        {
            if (mSFSServer != null && mSFSServer.IsConnected && IsSfsLoggedIn && mSFSServer.JoinedRooms.Count > 0) //User can broadcast message only when it is in the Room
            {
                mSFSServer.Send(new PrivateMessageRequest(message, buddyid));
            }
            else
            {
                string errorMessage = (mSFSServer == null) ? "Server Is Not Initiated" : "Server Connection = " + mSFSServer.IsConnected + ":Login = " + IsSfsLoggedIn + "Connected rooms :" + mSFSServer.JoinedRooms.Count.ToString();
                if (callback != null)
                    callback(false, SFSResponseType.PrivateMessageRequest, null, errorMessage);
                PickitUtils.Log("[SFSManager | SendPrivateMessage | ERROR]" + errorMessage, 100);
            }
        }

        /// <summary>
        /// Only non-empty values become user variables, under the keys name, url and svname.
        /// Passing "p1", "" and "Main" sends two variables, and the request is sent even when the
        /// list is empty, as long as a client exists.
        /// </summary>
        public void UpdateUserVariables(string name, string avatarurl, string scrollviewname)
        {
            List<UserVariable> userVariables = new List<UserVariable>();

            if ((name != string.Empty) && (name.Length > 0))
            {
                userVariables.Add(new SFSUserVariable("name", name));
            }

            if ((avatarurl != string.Empty) && (avatarurl.Length > 0))
            {
                userVariables.Add(new SFSUserVariable("url", avatarurl));
            }

            if ((scrollviewname != string.Empty) && (scrollviewname.Length > 0))
            {
                userVariables.Add(new SFSUserVariable("svname", scrollviewname));
            }
            if (mSFSServer != null)
            {
                mSFSServer.Send(new SetUserVariablesRequest(userVariables));
            }
        }

        public void LeaveRoom() // This Should be only called at Scene Destroy State else Causes Multiple Issue
        {
            if (mSFSServer != null)
            {
                mSFSServer.Send(new LeaveRoomRequest());
            }
        }
        #endregion ACCESS_CONFIG_METHODS

        #region CONNECTION_MANAGEMENT_METHODS
        /// <summary>
        /// Stops both timers, turns keep-alive off, clears IsBusy and drops the client after
        /// removing its listeners. It does not call Disconnect itself, which is why DisconnectSFS
        /// calls Disconnect first. Setting the client to null is what lets a waiting Reconnect
        /// continue.
        /// </summary>
        public void ClearSFS() //Disconnect and Kill the Server Application
        {
            //Stop all Ongoing Processes
            StopCoroutine("ConnectionTimer");
            StopCoroutine("HRCRetryTimer");
            //Stop KEep Alive timer And Reset Mechanism
            mPrevPingTime = -1f;
            IsBusy = false;
            //Disconnect And Kill Connection
            if (mSFSServer != null)
            {
                // Listeners are removed so the discarded client cannot call back into this
                // component.
                mSFSServer.RemoveAllEventListeners();
                mSFSServer = null;
            }
            if (mSFSServer == null)
            {
                PickitUtils.Log("[SFSManager | ClearSFS]-mSFSServer = null ", 400);
            }
        }
        #endregion CONNECTION_MANAGEMENT_METHODS

        #region EVENT_CALLBACK_METHOD
        /// <summary>
        /// Setting UseBlueBox lets the client fall back to SmartFox's HTTP tunnel when a direct
        /// socket cannot be opened.
        /// </summary>
        private void InitSmartFoxServer()
        {
            mSFSServer = new SmartFox();
            mSFSServer.UseBlueBox = true;
            //Add events Inititlised
            mSFSServer.AddEventListener(SFSEvent.CONNECTION, OnConnected);
            mSFSServer.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            mSFSServer.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
            mSFSServer.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
            mSFSServer.AddEventListener(SFSEvent.LOGIN, OnLogin);
            mSFSServer.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
            mSFSServer.AddEventListener(SFSEvent.LOGOUT, OnLogout);
            mSFSServer.AddEventListener(SFSEvent.SOCKET_ERROR, OnSocketError);
            mSFSServer.AddEventListener(SFSEvent.PUBLIC_MESSAGE, OnPublicMessage);
            mSFSServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            mSFSServer.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
            mSFSServer.AddEventListener(SFSEvent.PRIVATE_MESSAGE, OnPrivateMessage);
            mSFSServer.AddEventListener(SFSEvent.USER_ENTER_ROOM, OnUserEnterRoom);
            mSFSServer.AddEventListener(SFSEvent.USER_COUNT_CHANGE, OnUserCountChange);
            mSFSServer.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
            mSFSServer.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, OnUserVariableUpdate);
            // Every log level here goes to OnDebugMessage, which only reacts to the "Recipient is
            // not online" text.
            mSFSServer.AddLogListener(Sfs2X.Logging.LogLevel.INFO, OnDebugMessage);
            mSFSServer.AddLogListener(Sfs2X.Logging.LogLevel.DEBUG, OnDebugMessage);
            mSFSServer.AddLogListener(Sfs2X.Logging.LogLevel.WARN, OnDebugMessage);
            mSFSServer.AddLogListener(Sfs2X.Logging.LogLevel.WARN, OnDebugMessage);
            mSFSServer.AddEventListener(SFSEvent.PING_PONG, OnPingPong);
        }

        /// <summary>
        /// Disconnect has to come before ClearSFS, because ClearSFS sets the client reference to
        /// null. The given callback is stored only when none is pending.
        /// </summary>
        private void DisconnectSFS(SfsServerCallBack callback = null, bool reconnect = false)
        {
            mPrevPingTime = -1f;
            mSFSServer.Disconnect();
            ClearSFS();
            if (mCallback == null)
            {
                mCallback = callback;
            }
        }

        /// <summary>
        /// Sent as the extension command "KeepAlive". Update only calls this while connected and
        /// logged in, so the send checks pass.
        /// </summary>
        private void KeepAliveRequest()
        {
            ISFSObject sfsdata = new SFSObject();
            sfsdata.PutUtfString("Ping", "Ping...");
            SendExtensionMethod("KeepAlive", sfsdata);
            PickitUtils.Log("[SFSManager | KeepAliveRequest ]", 100);
        }

        /// <summary>
        /// Tries to reconnect SFS server. Destroys the SFSObject and Tries to re-intialize
        /// </summary>
        /// <returns>The reconnect.</returns>
        private IEnumerator Reconnect(string ip, int port, bool autoLogin, SfsServerCallBack callBack)
        {
            //Conduct An Explicit Wait
            while (mSFSServer != null)
            {
                // Polls once per frame until DisconnectSFS or ForceKillSFS releases the old
                // client. ConnectSfs is then re-entered with forceReconnect true and takes the
                // fresh-connection path.
                yield return null;
            }
            //NOw  Reconnect
            ConnectSfs(ip, port, autoLogin, true, callBack);
        }

        /// <summary>
        /// The wait shrinks with each attempt. With a MaxConnectionTime of 20, attempt 0 waits 20
        /// s, attempt 1 waits 10 s and attempt 2 waits about 6.7 s. These timers are started by
        /// string name, since only string-started coroutines can be stopped by name.
        /// </summary>
        private IEnumerator ConnectionTimer()
        {
            float retryTime = MaxConnectionTime / (mCurrReconnectionattempt + 1);
            yield return new WaitForSeconds(retryTime);
            if (mCurrReconnectionattempt <= RetryAttempts)
            {
                // RetryConnection starts a new ConnectionTimer that runs to its yield before the
                // increment below. A retry from attempt 0 therefore waits the full timeout again
                // before the counter reads 1.
                RetryConnection(doAlertUser: true);
                mCurrReconnectionattempt++;
            }
            else
            {
                // Once the retries are used up, the busy and lost flags are cleared and the
                // failure is reported through RequestHandler.
                mIsConnectionLost = IsBusy = false;
                RequestHandler.ConnectionFailed("Client Connection TimedOut");
                PickitUtils.Log("[SFSManager | ConnectionTimer | ERROR]Connection Failed", 400);
            }
        }

        /// <summary>
        /// Waits the full MaxConnectionTime after a lost or retrying connection and then runs
        /// DoAutoRetry. OnConnectionResume stops it if the client recovers on its own.
        /// </summary>
        private IEnumerator HRCRetryTimer() //HRC-Hard {sfs}Reconnect Coroutine
        {
            yield return new WaitForSeconds(MaxConnectionTime);
            DoAutoRetry();
        }

        /// <summary>
        /// Does nothing while the session is healthy. When the socket is down, the client is
        /// discarded without calling Disconnect; when it is connected but not logged in, the client
        /// is kept. In both cases a retry with the existing parameters is requested.
        /// </summary>
        private void DoAutoRetry()
        {
            if (IsSfsConnected && IsSfsLoggedIn)
            {
                return;
            }
            else if (IsSfsConnected == false)
            {
                ForceKillSFS();
            }
            RequestHandler.RetryWithExistingParams(false);
            autoRetryCount++;
            PickitUtils.Log("[SFSManager | DoAutoRetry]Auto Retry Count" + autoRetryCount, 300);
        }

        /// This Function can be invoked 2 times ==> Null
        public void RetryConnection(SfsServerCallBack callback = null, bool doAlertUser = false) //This Function can Be called Multiple Times in case of reconnection
        {
            // The given callback is kept only if no callback is stored yet.
            if (mCallback == null)
            {
                mCallback = callback;
            }
            if (IsSfsConnected == false)
            {
                // A known IP or a non-zero port is enough to retry. Both are set only in
                // OnConnected, so before the first successful connection there is nothing to
                // retry.
                if (mCurrServerIp != string.Empty || mCurrServerPort != 0)
                {
                    PickitUtils.Log("[SFSManager | RetryConnection ]Auto Retry with existing ip", 300);
                    // autoLogin is true, so OnConnected logs in straight away. doAlertUser doubles
                    // as the forceReconnect flag here.
                    ConnectSfs(mCurrServerIp, mCurrServerPort, true, doAlertUser);
                    if (doAlertUser)
                        StartCoroutine("ConnectionTimer"); //Time out timeget Connection fe
                }
                else
                {
                    if (doAlertUser)
                    {
                        PickitUtils.Log("[SFSManager | RetryConnection |ERROR ] Unable to connect sending feedback to class" + mCurrServerIp + ":" + mCurrServerPort.ToString(), 600);
                        // With no address to use, failure is reported at once and any running
                        // timeout is stopped.
                        mIsConnectionLost = IsBusy = false;
                        StopCoroutine("ConnectionTimer");
                        RequestHandler.ConnectionFailed("Client Connection TimedOut");
                    }
                }
            }
            else if (IsSfsLoggedIn == false)
            {
                //New REST Request
                SetSFSCredentials(doClearCredentials: false);
                // The socket is up but the user is not logged in, so the credentials are reloaded
                // and only a login is sent.
                Login(GarsaVikTocken, UserId, Password, Zone);
            }
        }

        /// <summary>
        /// Unlike DisconnectSFS, this does not call Disconnect, stop timers or turn keep-alive off.
        /// It is used when the socket is already down.
        /// </summary>
        private void ForceKillSFS()
        {
            // Soft disconnect already attempted and tried to retry logging in but serverinitiated disconnect and not restablished
            if (mSFSServer != null)
            {
                mSFSServer.RemoveAllEventListeners();
                mSFSServer = null;
            }
        }

        /// <summary>
        /// Builds one "|key:value|" line for each event parameter; a reason parameter of "idle"
        /// gives "|reason:idle|\n". Returns an empty string for a null event.
        /// </summary>
        private string ParseAndLogEvent(BaseEvent evt)
        {
            string logResult = string.Empty;
            if (evt != null)
            {
                foreach (string key in evt.Params.Keys)
                {
                    logResult += "|" + key + ":" + evt.Params[key].ToString() + "|\n";
                }
            }
            return logResult;
        }
        #endregion CONNECTION_MANAGEMENT_METHODS

        #region SERVER_CALLBACK_METHODS
        /// <summary>
        /// Runs when the component is disabled or destroyed. It drops the client without calling
        /// Disconnect and stops every coroutine.
        /// </summary>
        private void OnDisable()
        {
            ClearSFS();
            StopAllCoroutines();
        }

        /// <summary>
        /// On success, it stops the timeout and records the address for later retries. With
        /// auto-login, the login goes out and the callback waits for the login result; otherwise
        /// the callback receives a Connect success.
        /// </summary>
        private void OnConnected(BaseEvent evt)
        {
            //Success Capture
            bool success = (bool)evt.Params["success"];
            string error = (string)evt.Params["errorMessage"];
            if (success)
            {
                PickitUtils.Log("[SFSManager | OnConnected | SUCCESS] Connected To " + mSFSServer.CurrentIp + " : " + mSFSServer.CurrentPort.ToString(), 100);
                //End the Coroutine automatically
                StopCoroutine("ConnectionTimer");
                //Update Current Server Connection Data
                mCurrServerIp = mSFSServer.CurrentIp;
                mCurrServerPort = mSFSServer.CurrentPort;
                //Connection Successfull and Login Successfull,Run Automatic Login Accordingly
                if (mAutoLogin)
                {
                   Login(GarsaVikTocken, UserId, Password, Zone);
                }
                //Connection Successful Simply Login with Event Callback and AutoLogin False
                if (mCallback != null && mAutoLogin == false)
                    mCallback(true, SFSResponseType.Connect, null, error);
            }
            else
            {
                // A failed connect is only reported here. Any further retry comes from
                // ConnectionTimer if one is running.
                PickitUtils.Log("[SFSManager | OnConnected | FAIL]Connection Failed Due To " + error, 100);
                if (mCallback != null)
                    mCallback(false, SFSResponseType.Connect, null, error);
            }
        }

        /// <summary>
        /// StopAllCoroutines ends ConnectionTimer, HRCRetryTimer and any waiting Reconnect. The
        /// event itself is passed to the stored callback.
        /// </summary>
        private void OnLogin(BaseEvent evt)
        {
            PickitUtils.Log("[SFSManager | OnLogin |SUCCESS] Logged in Successfully", 100);
            //Stop Any Credentials Retry Active Timer
            StopAllCoroutines();
            //SFSCredentials Practically Expires ==> {Disable Auto Login}
            mAutoLogin = false;
            // Starting the clock at 0 means the first keep-alive check comes one KeepAliveInterval
            // later.
            mPrevPingTime = 0f;
            if (mCallback != null)
            {
                mCallback(true, SFSResponseType.Login, evt, "Null");
            }
        }

        /// <summary>
        /// The error details are only in the event; the message argument is the literal text
        /// "Null". The ConnectionTimer started by Login is not stopped, so it can still trigger a
        /// retry.
        /// </summary>
        private void OnLoginError(BaseEvent evt)
        {
            PickitUtils.Log("[SFSManager | OnLoginError | SUCCESS ] error: " + (string)evt.Params["errorMessage"], 100);
            mAutoLogin = false; //Disable Auto Login Credentials Saved to prevent Problem
            if (mCallback != null)
            {
                mCallback(false, SFSResponseType.Login, evt, "Null");
            }
        }

        /// <summary>
        /// DisconnectSFS releases the client, which lets a waiting Reconnect go ahead. After that,
        /// the stored callback receives a Logout success.
        /// </summary>
        private void OnLogout(BaseEvent evt)
        {
            PickitUtils.Log("[SFSManager | OnLogout | FAIL ]:", 400);
            //Automatically Logged out when the scene gets destoryed
            DisconnectSFS();
            if (mCallback != null)
            {
                mCallback(true, SFSResponseType.Logout, null, "Null");
            }
        }

        /// <summary>
        /// Room, message and variable events are passed on unfiltered, always marked as successful.
        /// </summary>
        private void OnPublicMessage(BaseEvent evt)
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.PublicMessgeResponse, evt, string.Empty);
        }

        private void OnPrivateMessage(BaseEvent evt)
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.PrivateMessgeResponse, evt, string.Empty);
        }

        private void OnRoomJoin(BaseEvent evt)//Successful
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.OnJoinRoomResponse, evt, string.Empty);
        }

        private void OnUserEnterRoom(BaseEvent evt) //Successful
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.OnUserEnterRoomResponse, evt, string.Empty);
        }

        private void OnUserCountChange(BaseEvent evt)
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.OnUserCountChanges, evt, string.Empty);
        }

        private void OnUserExitRoom(BaseEvent evt)
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.OnUserExitRoomResponse, evt, string.Empty);
        }

        private void OnUserVariableUpdate(BaseEvent evt)
        {
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.UserVariableUpdateResponse, evt, string.Empty);
        }

        private void OnDebugMessage(BaseEvent evt)
        {
            // Every log message except those containing "Recipient is not online" is ignored.
            string message = (string)evt.Params["message"];
            if (message.Contains("Recipient is not online"))
            {
                PickitUtils.Log("Your Biddy is offline " + message, 300);
            }
        }

        private void OnPingPong(BaseEvent evt)
        {
            // The integer lag value is stored in the float LastPing.
            int Value = (int)evt.Params["lagValue"];
            PickitUtils.Log("[SFSPing] : lagValue = " + Value, 300);
            SFSManager.LastPing = Value;
        }
        /// <summary>
        /// The flag makes sure only one hard-reconnect timer starts for each loss. It is cleared by
        /// OnConnectionResume, by ConnectionTimer giving up, and by RetryConnection when it has no
        /// address.
        /// </summary>
        private void OnConnectionLost(BaseEvent evt)
        {
            // Has to Connect Once 
            if (mIsConnectionLost == false)
            {
                mIsConnectionLost = true;
                PickitUtils.Log("[SFSManager | OnConnectionLost]  :Starting Timer", 400);
                StartCoroutine("HRCRetryTimer"); // Have To Call the TImer
            }
            PickitUtils.Log("[SFSManager |OnConnectionLost] Connection lost due to: " + (string)evt.Params["reason"], 100);
        }

        /// <summary>
        /// Starts the same fallback timer while the client retries on its own, so a hard reconnect
        /// follows if no resume comes within MaxConnectionTime.
        /// </summary>
        private void OnConnectionRetry(BaseEvent evt)
        {
            if (mIsConnectionLost == false)
            {
                mIsConnectionLost = true;
                PickitUtils.Log("[SFSManager | OnConnectionRetry]  :Starting Timer", 400);
                StartCoroutine("HRCRetryTimer"); // Have To Call the TImer
            }
            PickitUtils.Log("[SFSManager | OnConnectionRetry]  :Starting Timer", 400);
            string eventData = ParseAndLogEvent(evt);
        }

        /// <summary>
        /// Stops the fallback timer, restarts the keep-alive clock, and clears the flag so a later
        /// loss starts a fresh timer.
        /// </summary>
        private void OnConnectionResume(BaseEvent evt)
        {
            PickitUtils.Log("[SFSManager | OnConnectionResume] Connection Resumed", 100);
            StopCoroutine("HRCRetryTimer"); //HArd Reconnect Coroutine As Conection is Resumed
            mPrevPingTime = 0f; // Reset ping Will be sent right away when logged in

            mIsConnectionLost = false;
            string eventData = ParseAndLogEvent(evt); // Log the debug for the Network State Viewer

        }
        /// <summary>
        /// Socket errors are only logged; no retry is started here.
        /// </summary>
        private void OnSocketError(BaseEvent evt)
        {
            PickitUtils.Log("Socket Error", 100);
            string eventData = ParseAndLogEvent(evt); // Log the debug for the Network State Viewer
        }

        private void OnExtensionResponse(BaseEvent evt)
        {
            // Extension replies, KeepAlive answers included, are all passed to RequestHandler.
            RequestHandler.SendSFSAsyncResponse(true, SFSResponseType.ExtensionResponse, evt, string.Empty);
        }
        #endregion SERVER_CALLBACK_METHODS

        #region INTERFACE_METHODS
        public void WebViewStartLoad(WebViewContent result, string error)
        {

        }

        public void WebViewFinishLoad(WebViewContent result, string error)
        {

        }

        /// <summary>
        /// Logs the URL when content is present, otherwise the error text. The start and finish
        /// callbacks above do nothing.
        /// </summary>
        public void WebViewFailLoad(WebViewContent result, string error)
        {
            PickitUtils.Log("[" + MethodInfo.GetCurrentMethod().Name + "] WebViewContent = " + (result == null ? "URL not found. : error = " + error : result.URL), 300);
        }
        #endregion INTERFACE_METHODS

        #endregion USER_METHODS_PRIVATE





    }

    /// <summary>
    /// Holds a lobby server address plus the locally saved identity. The JSON constructor reads
    /// lobbyserver, lobbyport and name under lobbyConnect; neither constructor sets Password.
    /// </summary>
    public class SFSLobbyData
    {
        #region USER_VARIABLES_PRIVATE
        private string ip;
        private int port;
        private string zone;
        private string userId;
        private string password;
        private string tocken;

        #endregion USER_VARIABLES_PRIVATE
        //New Acquire
        public SFSLobbyData(string jsonData)
        {
            //Do Some Parsing & Acquire Credentials Stuff
            SimpleJSON.JSONNode lobbyResult = SimpleJSON.JSONNode.Parse(jsonData);
            IP = lobbyResult["lobbyConnect"]["lobbyserver"].Value;
            port = lobbyResult["lobbyConnect"]["lobbyport"].AsInt; //All private follows ".net" standards
            zone = lobbyResult["lobbyConnect"]["name"].Value;
            // The user id and token become empty strings when the UID or SESID keys are missing
            // from preferences.
            UserId = PlayerPrefs.HasKey("UID") == false ? string.Empty : PlayerPrefs.GetString("UID");
            Token = PlayerPrefs.HasKey("SESID") == false ? string.Empty : PlayerPrefs.GetString("SESID");
        }

        /// <summary>
        /// Loads only the saved identity. The address fields keep their defaults, null or 0, until
        /// they are set.
        /// </summary>
        public SFSLobbyData()
        {
            UserId = PlayerPrefs.HasKey("UID") == false ? string.Empty : PlayerPrefs.GetString("UID");
            Token = PlayerPrefs.HasKey("SESID") == false ? string.Empty : PlayerPrefs.GetString("SESID");
        }

        #region USER_PROPERTIES

        public string IP
        {
            get
            {
                return ip;
            }
            set
            {
                ip = value;
            }
        }

        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }

        public string Zone
        {
            get
            {
                return zone;
            }
            set
            {
                zone = value;
            }
        }

        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public string Token
        {
            get
            {
                return tocken;
            }
            set
            {
                tocken = value;
            }
        }
        #endregion USER_PROPERTIES
    }

    /// <summary>
    /// A plain container of connection and identity fields with no logic of its own. Version starts
    /// as "V2.0".
    /// </summary>
    public class SFSData
    {
        #region DESIGN_RESERVED_VARIABLE
        public string ServerIp;
        public int ServerPort;
        public string UserGameId;
        public string FanGameId;
        public string Password;
        public string UserName;
        public string GarsaVikTocken;
        public string Zone;
        public string Version = "V2.0";
        public string JsonData;
        #endregion DESIGN_RESERVED_VARIABLE
    }
}
