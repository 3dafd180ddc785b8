/*
 * Queues and sends the app's HTTP calls. It turns a request-method enum into a URL, a JSON body
 * and headers, then delivers the parsed reply to the request's callback. Callers reach the lazily
 * created Instance and call PostRequest or GetRequest, which build the request data with
 * GenerateHttpData and store it in a static priority queue keyed by the URL's hash. FixedUpdate
 * starts ProcessSeqRequest on the item GetHighPriorityItem returns, but only while no other send
 * is running. That coroutine sends the request, waits up to a timeout, stores any returned session
 * cookie for the host and classifies the reply with ParseHTTPResponse. Host URLs and the cookie
 * table are static and shared, and in demo mode most calls are answered locally instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SimpleJSON;
using GarsaVik.Auth.Request;
using SFSAbstract;
using GarsaVik.Notifications;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;
using GarsaVik.NetworkServices.HTTPService.Internal;

/// <summary>
/// Manages all the interactions with the Internet.
/// This is a singleton, and the only interface to the
/// HTTPManager object should be through the HTTPManager.Instance property.
/// </summary>
/// 
namespace GarsaVik.HTTPService
{
	/// <summary>
	/// The queue, host URLs and lock are static, so every HTTPManager object shares them and they
	/// outlive any one component; ClearHttp swaps in a new queue explicitly rather than relying on
	/// destruction.
	/// </summary>
	public class HTTPManager : MonoBehaviour
	{
		/// <summary>
		/// Base hosts for the four back ends. Instance overwrites each one from PlayerPrefs on
		/// first access, so these literals apply only when no override has been saved.
		/// </summary>
		public static string GARSAVIK_AUTH_SERVER_DEFAULT_URL = "https://games-auth.casino-app.example";// Auth
		public static string GARSAVIK_GAME_SERVER_DEFAULT_URL = "https://games-casino.casino-app.example";//game
		public static string GARSAVIK_LOGS_SERVER_DEFAULT_URL = "https://games-logs.casino-app.example";//logs
		public static string GARSAVIK_LBD_SERVER_DEFAULT_URL = "https://games-lbd.casino-app.example";//leaderboard

		/// <summary>
		/// Derived service roots, computed once by the static initializers from the default hosts
		/// above. The concatenation does not follow later assignments, so ChangeInstance must
		/// recompute them whenever a default host changes. The logs and leaderboard hosts have no
		/// derived root and are used directly.
		/// </summary>
		public static string GARSAVIK_AUTH_SERVER_URL = GARSAVIK_AUTH_SERVER_DEFAULT_URL + "/telnera-auth";
		public static string GARSAVIK_GAME_SERVER_URL = GARSAVIK_GAME_SERVER_DEFAULT_URL + "/telnera-sports";
		public static string GARSAVIK_GAME_SLOT_SERVER_URL = GARSAVIK_GAME_SERVER_DEFAULT_URL + "/telnera-casino";

		/// <summary>
		/// Session token saved under the SESID key, or null when that key has never been written.
		/// ProcessSeqRequest reads it to refresh the body of a request resent after re-login.
		/// </summary>
		public static string GarsaVikTocken
		{
			get
			{
				if (PlayerPrefs.HasKey("SESID"))
					return PlayerPrefs.GetString("SESID");
				else
					return null;
			}
		}

		#region Instance_changes
		/// <summary>
		/// Rebuilds the three derived roots from the current default hosts. Call it after any
		/// default host changes, as Instance does; otherwise requests keep going to the previous
		/// host.
		/// </summary>
		public static void ChangeInstance()
		{
			HTTPManager.GARSAVIK_AUTH_SERVER_URL = HTTPManager.GARSAVIK_AUTH_SERVER_DEFAULT_URL + "/telnera-auth";
			HTTPManager.GARSAVIK_GAME_SERVER_URL = HTTPManager.GARSAVIK_GAME_SERVER_DEFAULT_URL + "/telnera-sports";
			HTTPManager.GARSAVIK_GAME_SLOT_SERVER_URL = HTTPManager.GARSAVIK_GAME_SERVER_DEFAULT_URL + "/telnera-casino";
		}
		#endregion Instance_changes

		#region HTTPConstants

		/// <summary>
		/// Route fragments that GenerateHttpData joins as root + section path + method + optional
		/// version suffix. For example, GET_GAMELOBBY_LIST_V2 becomes the game root + "/game/" +
		/// "available/sports/get" + "/V2.0". Fragments that already start with a slash, such as the
		/// state-list, slot and payment-gateway ones, are appended straight to a root with no
		/// section path.
		/// </summary>
		private class HTTPConstants
		{
			//Methods
			public const string AUTH_PATH = "/auth/";
			public const string METHOD_VERIFY_LOCATION = "verifylocation";
			public const string METHOD_VALIDATE_GPS = "validategps";
			public const string METHOD_VERIFY_SOCIAL_TOKEN = "verifysocialtoken";
			public const string METHOD_VERIFY_GARSAVIK_TOKEN = "verifyiprotoken";
			/// <summary>
			/// A complete external endpoint rather than a fragment; GenerateHttpData uses it as the
			/// whole URL and as the cookie host key source.
			/// </summary>
			public const string METHOD_GET_GOOGLE_PLUS_ACCESS_TOKEN = "https://www.googleapis.com/oauth2/v3/token";
			public const string METHOD_VALIDATE_GARSAVIK_TOKEN = "keepsessionalive";
			public const string METHOD_VALIDATE_VERSION = "app/version"; 
			public const string METHOD_GUEST_LOGIN = "guestlogin";
			public const string METHOD_GARSAVIK_SIGNUP = "register/iproaccount";
			public const string METHOD_VERIFY_USENAME_EMAIL = "signup/validate";
			public const string METHOD_VERIFY_FREECHIPS_PROMOCODE = "cidverification";
			public const string METHOD_ACCEPT_TERMS_OF_SERVICE = "termsofservice/accept";
			public const string METHOD_GARSAVIK_SIGNIN = "verify/iproaccount";
			public const string METHOD_CALVILIO_VERIFY_TOKEN = "partner/verifytoken";
			public const string METHOD_CHANGE_PLAYMODE = "change/playmode/V2.0";
			public const string METHOD_FORGET_PASSWORD = "forgotpassword";
			public const string METHOD_CHANGE_PASSWORD = "change/iproaccountpwd";
			public const string METHOD_LOGOUT = "logout";
			public const string METHOD_CONVERT_GUEST_USER_TO_REGISTERED_USER = "convert/user";
			public const string METHOD_GET_REGISTERED_EMAIL_ID = "user/email";
			public const string METHOD_GET_USER_PROFILE = "userprofile/get";
			public const string METHOD_SET_USER_PROFILE = "userprofile/set";
			public const string METHOD_GET_TEAM_LIST = "list/teams";
			public const string METHOD_GET_AVATAR_LIST = "userprofile/avatars";

			/// <summary>
			/// Suffixes appended after a method fragment to select a newer variant of the same
			/// endpoint.
			/// </summary>
			public const string VERSION_2_0 = "/V2.0";
			public const string VERSION_2_1 = "/V2.1";

			//Account Funds
			public const string ACCOUNT_FUNDS_PATH = "/funds/";
			public const string METHOD_REGISTRATION_COMPLETE = "add/regcomplete";
			public const string METHOD_GET_ACCOUNT_FUNDS_DETAILS = "wallet";
			public const string METHOD_WITHDRAW_INIT = "withdraw/initiate";
			public const string METHOD_WITHDRAW_COMPLETE = "withdraw/complete";
			/// <summary>
			/// Carries its own section prefix and ends with a slash, because GenerateHttpData
			/// appends the request's jsonData to it as the last path segment and sends no body.
			/// </summary>
			public const string METHOD_GET_STATE_LIST = "/funds/active/state/";
			public const string METHOD_GET_SETTINGS_MENU_LINKS = "settings/get";

			public const string METHOD_GUEST_EMAIL_ID = "guest/storeemail";

			//Chip Purchase
			public const string CHIP_PURCHASE_PATH = "/purchase/";
			public const string METHOD_GET_PRODUCT = "buychips";
			public const string METHOD_PROMOCODE_VALIDATE = "promocode";
			public const string METHOD_INIT_PURCHASE = "initiate";
			public const string METHOD_PURCHASE_COMPLETE = "complete";
			public const string METHOD_PURCHASE_CANCEL = "cancel";
			public const string METHOD_PURCHASE_ACKNOWLEDGEMENT = "ack";

			//AddFunds
			public const string ADD_FUND_PATH = "/funds/add/";
			public const string METHOD_ADD_FUND_GET_PACKAGES = "initiate";
			public const string METHOD_ADD_FUND_INIT = "initiate/purchaselist";
			public const string METHOD_ADD_FUND_COMPLETE = "complete";
			public const string METHOD_ADD_FUND_CANCEL = "cancel";
			public const string METHOD_ADD_FUND_ACKNOWLEDGEMENT = "ack";


			//GameLobby
			public const string GAME_PLAY_PATH = "/game/";
			public const string METHOD_GET_PICKS = "picks/get/V3.0";
			public const string METHOD_GET_ODDS = "picks/odds/get";
			public const string METHOD_ADD_PICKS = "picks/add";
			public const string METHOD_REPEAT_PICKS = "picks/repeat";
			public const string METHOD_ADD_CHIPS = "addchips/add";
			public const string METHOD_GET_CHIPS = "addchips/get";
			public const string METHOD_GET_ACTIVE_PICKS = "activepicks";

			//LEADER BOARD
			public const string LEADER_BOARD_PATH = "/telnera-leaderboard/";
			public const string METHOD_GET_LEADERS = "leaderboard/usergame";
			public const string METHOD_GAME_PAYOUT = "payout";
			public const string METHOD_GAME_PLAY_HISTORY = "playhistory";
			public const string METHOD_GAME_PLAY_RECAP = "recap";

			/// <summary>
			/// STATS_LOG_PATH is used only when the isLogPath_Stats preference is empty.
			/// MSG_LOG_PATH is appended to a fixed host rather than a configured one.
			/// </summary>
			public static string STATS_LOG_PATH = "/clientlog/statslog.php";
			public static string MSG_LOG_PATH = "/clientlog/errorlog.php";

			public const string METHOD_GET_GAME_INFO = "info";
			public const string METHOD_GET_INGAME_MENU = "menu";

			public const string METHOD_GAME_PROP_PICK_HISTORY = "playhistory/pp";
			public const string METHOD_GET_POPUP_PICKS = "picks/popup/list";
			public const string METHOD_ADD_POPUP_PICKS = "picks/popup/add";
			public const string METHOD_GET_PENDING_PICKS = "pendingpicks";



			//SOCIAL API's
			public const string METHOD_SOCIAL_GAME_LIST = "list";
			public const string METHOD_SOCIAL_GAME_SEARCH = "usergame/search";
			public const string METHOD_SOCIAL_GAME_ACTIVE_LIST = "player/activegames";

			//GAME HISTORY 
			public const string METHOD_GAME_HISTORY_USER_GAMES_SOCIAL = "gamehistory";
			public const string METHOD_GAME_HISTORY_SIDEBET_FEATURED_GAMES_SOCIAL = "sidebets/gamehistory";
			public const string METHOD_GAME_HISTORY_RESOLVED_SIDEBETS = "sidebets/game/pickshistory";
			public const string METHOD_GAME_HISTORY_GAME_RESULT = "gamehistoryresult";
			public const string METHOD_GET_OPPONENTS_SCORE = "opponents/score";
			public const string METHOD_GET_SFS_LOBBY_DATA = "lobbyconnect/get";
			public const string METHOD_GAME_HISTORY_FEATURE_GAMES = "/featuregames";

			public const string METHOD_GET_TEAMS = "sidebets/team/list";
			public const string METHOD_GET_SIDE_BETS_PICKS = "sidebets/list";
			public const string METHOD_GET_SIDE_BETS = "sidebets/list/sbid";
			public const string METHOD_CREATE_SIDE_BETS = "sidebets/create";
			public const string METHOD_ACCEPT_SIDE_BETS = "sidebets/accept";
			public const string METHOD_INVITED_SIDE_BETS = "sidebets/invite";

			public const string PURCHASE_PATH = "/purchase/";
			public const string METHOD_GET_TRANSACTIONHISTORY = "txn/history";

			/// <summary>
			/// The two error strings match the keys ProcessSeqRequest passes literally to
			/// Localization.Get for the timeout and invalid-response cases.
			/// </summary>
			public const int REQUEST_MAX_POST_TIME = 60000;
			public const string REQUEST_TIMEOUT = "ERROR_NETWORK_FAILER";
			public const string INVALID_RESPONSE = "ERROR_INVALID_RESPONSE";
			public const string METHOD_GET_GAMELOBBY_LIST = "available/get";
			public const string METHOD_GET_GAMELOBBY_LIST_V2 = "available/sports/get";
			public const string METHOD_SELECT_SPROT = "sports/select";
			public const string METHOD_GET_APPLINK_URL = "inviteurl";
			public const string METHOD_GET_LEAGUE = "available/league/get";
			public const string METHOD_GET_WITHDRAW_GAME = "usergame/user/cancel";
			public const string METHOD_GAME_PLAY_HISTORY_DRIVE = "/drive";
			public const string METHOD_GET_VARIANTS = "clientVariantList/get";
			public const string METHOD_SPOT_LIGHT_PICKS = "picks/getslp";
			public const string METHOD_ADD_SPOT_LIGHT_PICKS = "picks/slpadd";
			public const string METHOD_GET_BONUS_PICKS = "picks/slp/pastbets";
			/// <summary>
			/// Ends with a slash because GenerateHttpData appends jsonData here as the last path
			/// segment, with no body.
			/// </summary>
			public const string METHOD_GET_BONUS_PICKS_TOURNAMENTS = "list/tournaments/";
			public const string METHOD_GET_CASINO_SLOT = "/slots/getgame";
			public const string METHOD_GET_CASINO_SLOT_LOBBY = "/casino/getcasinolobby";
			public const string METHOD_GET_CASINO_SLOT_SPIN = "/slots/spin";
			public const string METHOD_GET_PUSHNOTIFICATION_TOKEN = "update/pntoken";
			public const string METHOD_GET_PLAYER_LIST = "users/list";
			public const string METHOD_SELF_EXCLUDE = "selfexclude/set";
			public const string METHOD_PAYEMENT_GATEWAY = "/funds/availablepp";

		}

		#endregion HTTPConstants

		#region Members

		/// <summary>
		/// Tick time of the last successful login-type or keep-alive reply. It is written by
		/// ProcessSeqRequest and ValidateGarsaVikTokenListener.
		/// </summary>
		private long lastKeepAliveResTime;
		static int RETRY_KEEP_ALIVE_INTERVAL = 20;
		/// <summary>
		/// Starts at the interval value and is reset to zero by the same successful replies that
		/// refresh lastKeepAliveResTime.
		/// </summary>
		double retryKeepAliveCounter = RETRY_KEEP_ALIVE_INTERVAL;
		/// <summary>
		/// True while a ProcessSeqRequest coroutine runs. FixedUpdate starts nothing new while it
		/// is set, which keeps sends one at a time. Each exit of that coroutine, and ClearHttp,
		/// sets it back to false; a path that left it true would stall the queue.
		/// </summary>
		private bool isQueueProcessing = false;

		/// <summary>
		/// Holds waiting, in-flight and Pending requests, keyed by request.data.url.GetHashCode().
		/// Two requests to the same URL therefore share one slot whatever their bodies.
		/// </summary>
		static PriorityQueue mRequestQueue = new PriorityQueue(50);
		/// <summary>
		/// Lock object that serializes the instance creation block in Instance.
		/// </summary>
		static object sync = new object();

		/// <summary>
		/// Backing field for Instance. Unity's overloaded == reports a destroyed component as null,
		/// so a manager destroyed in OnDisable is recreated on the next access.
		/// </summary>
		static HTTPManager instance;

		/// <summary>
		/// Gets a reference to the HTTPManager instance.
		/// </summary>
		/// <value>The HTTP manager.</value>
		public static HTTPManager Instance
		{
			get
			{
				// Creation and setup run only while the field is null; later reads return the
				// cached component.
				if (instance == null)
				{
					lock (sync)
					{
						// no HTTPManager object instantiated yet in the scene.  Create it.
						instance = new GameObject("HTTPManager").AddComponent(typeof(HTTPManager)) as HTTPManager;

						// set it so the manager doesn't go away when new levels are loaded
						DontDestroyOnLoad(instance.gameObject);

						// The hosts chosen on the config screen, else today's defaults.
						GARSAVIK_AUTH_SERVER_DEFAULT_URL = PlayerPrefs.GetString(ApplicationProperty.ACTIVE_AUTH_INSTANCE, GARSAVIK_AUTH_SERVER_DEFAULT_URL);
						GARSAVIK_GAME_SERVER_DEFAULT_URL = PlayerPrefs.GetString(ApplicationProperty.ACTIVE_GAME_INSTANCE, GARSAVIK_GAME_SERVER_DEFAULT_URL);
						GARSAVIK_LOGS_SERVER_DEFAULT_URL = PlayerPrefs.GetString(ApplicationProperty.ACTIVE_LOGS_INSTANCE, GARSAVIK_LOGS_SERVER_DEFAULT_URL);
						GARSAVIK_LBD_SERVER_DEFAULT_URL = PlayerPrefs.GetString(ApplicationProperty.ACTIVE_LBD_INSTANCE, GARSAVIK_LBD_SERVER_DEFAULT_URL);
						// Must run after the four reads above, so the derived roots are rebuilt
						// from the saved hosts rather than from the compiled defaults.
						ChangeInstance();
					}
				}

				return instance;
			}
		}

		#endregion Members

		IEnumerator ProcessDemoGamePlayRequest(HTTPRequest request)
		{
			PickitUtils.Log("[DEMO REQ | " + request.requestMethod.ToString() + " : " + request.jsonData, 300);
			yield return new WaitForSeconds(0.6f);
			// The reply depends only on the method and jsonData; no URL, headers or cookies are
			// built in demo mode.
			string demoGameResponse = DemoGameHandler.Instance.GetResponse(request.requestMethod, request.jsonData);
			HTTPResponse response = new HTTPResponse();
			if (demoGameResponse != null && demoGameResponse.Length > 0)
			{
				PickitUtils.Log("[DEMO RES | " + request.requestMethod.ToString() + " - " + demoGameResponse, 300);
				response.responseData = demoGameResponse;
				response.httpStatusCode = 200;
				var alertInfo = AlertDialogInfo.GetAlertDialogInfo(response);
				// Success unless the alert's type is "error". An alert with a null type takes
				// neither branch, so the response keeps its default status and gets no alertinfo.
				if (alertInfo == null || (alertInfo.type != null && !alertInfo.type.Equals("error")))
				{
					//Normal Flow
					response.isSuccess = true;
					response.responseStatus = ResponseStatus.Success;
					response.alertinfo = alertInfo;
				}
				else if (alertInfo.type != null)
				{
					response.responseStatus = ResponseStatus.Fail;
					response.alertinfo = alertInfo;
				}
				request.responseCB(response);
			}
			else
			{
				// A null or empty demo reply is reported as Fail with a fixed dialog, so the
				// caller's callback still runs.
				PickitUtils.Log("[DEMO REQ | " + request.requestMethod.ToString() + "failed", 300);
				var alertInfo = AlertDialogInfo.GetSimpleAlertDialog("Unable to process the request! Please check demo flow.");
				response.responseStatus = ResponseStatus.Fail;
				response.alertinfo = alertInfo;
				request.responseCB(response);
			}

		}

		#region Public Request Interface

		/// <summary>
		/// Sends the request to the server.
		/// </summary>
		/// <param name="request">The HTTPRequest object that contains all the data for the request.</param>
		public void PostRequest(HTTPRequest request, int Priority = 50, bool DoOverride = true)
		{
			// Demo bypass applies only when demo play is on, the method is not auth-type, token
			// keep-alive or GPS validation, and a callback is attached. Such requests skip the
			// queue and are answered by ProcessDemoGamePlayRequest. The coroutine is started by
			// name, and StopAllCoroutines cancels it as well.
			if (Constants.IsDemoGamePlay && !IsAuthRequest(request.requestMethod) && request.requestMethod != HTTPRequestMethod.VALIDATE_GARSAVIK_TOKEN && request.requestMethod != HTTPRequestMethod.VALIDATE_GPS && request.responseCB != null && request.responseCB.GetInvocationList().Length > 0)
			{
				//logic to handle Demo GamePlay Requests:
				StartCoroutine("ProcessDemoGamePlayRequest", request);
				return;
			}
			// The type must be set before GenerateHttpData, which builds a body and Content-Length
			// only for POST.
			request.requestType = HTTPRequestType.POST;
			request = GenerateHttpData(request);

			// The logged body is the UTF-8 byte array GenerateHttpData just encoded from postData.
			string logData = "[REQ | " + request.requestMethod.ToString() + "]: " + request.data.url + "\n" +
				System.Text.Encoding.UTF8.GetString(request.data.data);

			if (request.data.headers != null)
			{
				string headerLog = "[HEADERS] : ";
				foreach (KeyValuePair<string, string> kvp in request.data.headers)
				{
					// Cookie and session-id header values are masked as *** in the log; every
					// other header value is written as is.
					headerLog += "Key : " + kvp.Key + " || Value : " + (kvp.Key == "Cookie" || kvp.Key == "hazelcast.sessionId" ? "***" : kvp.Value);
				}
				logData += headerLog;
			}

			PickitUtils.Log(logData, 300);

			// Deduplication on the URL hash. With DoOverride the queued entry is dropped and this
			// one takes its slot with its new body, callback and priority. Without it the new
			// request is discarded and its callback never runs.
			if (mRequestQueue.ContainsKey(request.data.url.GetHashCode()))
			{
				if (DoOverride)
				{
					mRequestQueue.Remove(request.data.url.GetHashCode());
				}
				else
				{
					return;
				}
			}
			// Priority defaults to 50. ProcessSeqRequest later changes it with UpdatePriority as
			// the request moves through its states.
			mRequestQueue.Add(request.data.url.GetHashCode(), request, Priority);
			//Data Collection
			GarsaVik.DataCollection.DataCollectionNotifier.LogHTTPRequest(System.Text.Encoding.UTF8.GetString(request.data.data), request.data.url);
		}

		/// <summary>
		/// Queues a GET request.
		/// </summary>
		/// 
		/// <param name="request">The HTTPRequest object that contains all the data for the request.</param>
		public void GetRequest(HTTPRequest request, int Priority = 50, bool DoOverride = true)
		{
			// Same demo bypass as PostRequest, with the same method exemptions.
			if (Constants.IsDemoGamePlay && !IsAuthRequest(request.requestMethod) && request.requestMethod != HTTPRequestMethod.VALIDATE_GARSAVIK_TOKEN && request.requestMethod != HTTPRequestMethod.VALIDATE_GPS && request.responseCB != null && request.responseCB.GetInvocationList().Length > 0)
			{
				//logic to handle Demo GamePlay Requests:
				StartCoroutine("ProcessDemoGamePlayRequest", request);
				return;
			}
			// A GET gets no body or Content-Length, so request.data.data stays null and WWW issues
			// a GET.
			request.requestType = HTTPRequestType.GET;
			request = GenerateHttpData(request);

			PickitUtils.Log("[REQ | " + request.requestMethod.ToString() + "]: " + request.data.url, 300);
			// Same URL-hash deduplication as PostRequest, with a log line when a queued entry is
			// overridden.
			if (mRequestQueue.ContainsKey(request.data.url.GetHashCode()))
			{
				if (DoOverride)
				{
					PickitUtils.Log("[" + this.ToString() + "] Duplicate Request Overiding" + request.data.url + "|| from :" + request.responseCB.ToString(), 600);
					mRequestQueue.Remove(request.data.url.GetHashCode());
				}
				else
					return;
			}
			mRequestQueue.Add(request.data.url.GetHashCode(), request, Priority);
		}

		/// <summary>
		/// Stops every coroutine, including any request in flight and demo replies, then swaps in a
		/// fresh queue. Callbacks of dropped requests are never invoked. isQueueProcessing is
		/// reset so the next request can start.
		/// </summary>
		public void ClearHttp()
		{
			StopAllCoroutines();
			isQueueProcessing = false;
			for (int i = 0; i < mRequestQueue.Count; i++)
			{
				mRequestQueue.Remove(i);
			}
			mRequestQueue = new PriorityQueue(50);
			PickitUtils.Log("HTTP CLEARED", 400);
		}

		public void ClearHTTPCookie()
		{

		}

		/// <summary>
		/// Counts requests in flight and those parked as Pending after a session error, since both
		/// stay queued until settled.
		/// </summary>
		public bool IsQueueEmpty()
		{
			return mRequestQueue.Count == 0;
		}

		/// <summary>
		/// Clears the queue and stops the coroutines before destroying the GameObject; Unity then
		/// runs OnDisable as part of that destruction.
		/// </summary>
		public void DestroyHttpManager()
		{
			ClearHttp();
			ClearHTTPCookie();
			if (Instance != null)
			{
				Destroy(Instance.gameObject);
			}
		}
		#endregion Public Request Interface
		#region Private Send Request

		/// <summary>
		/// Sends one queued request and settles it. A Pending request, set aside after a session
		/// error, first gets a fresh token and the host's current cookies. The send is then polled
		/// each frame up to a scene-dependent timeout. Returned cookies are stored, the reply is
		/// parsed, and it is either passed to the callback or treated as an error. Only the
		/// session-expired branch leaves the request queued; the other outcomes remove it.
		/// </summary>
		IEnumerator ProcessSeqRequest(HTTPRequest request)
		{

			// Set first so that FixedUpdate cannot start a second send while this one waits across
			// frames.
			isQueueProcessing = true;
			// Auth-type methods set the network state to AUTHENTICATING while they are sent.
			if (IsAuthRequest (request.requestMethod)) {
				GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = GarsaVik.NetworkServices.NetworkState.AUTHENTICATING;
			} else if (!IsValidationRequest(request.requestMethod)) {
				GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = GarsaVik.NetworkServices.NetworkState.PROCESSING;
			}

			// Only POSTs parked as Pending by the AUTOLOGIN branch below get this refresh; a first
			// send already had its headers built in GenerateHttpData.
			if (request.data.state == HTTPRequestState.Pending && request.requestType == HTTPRequestType.POST) {

				string strData = System.Text.Encoding.UTF8.GetString(request.data.data);
				// The body is parsed back into JSON so one field can be swapped and the whole body
				// re-encoded.
				SimpleJSON.JSONNode Jdata = SimpleJSON.JSON.Parse(strData);

				// The token is replaced only when the body already carries a non-empty
				// "garsaVikToken". Bodies without that field are resent unchanged.
				if (Jdata ["garsaVikToken"] != null && Jdata ["garsaVikToken"].Value.Length > 0) {
					Jdata.Add ("garsaVikToken", HTTPManager.GarsaVikTocken);
					PickitUtils.Log ("IPROTOCKEN RESET", 300);
					request.data.data = System.Text.Encoding.UTF8.GetBytes (Jdata.ToString ());
				}

				// To Fix Cookie problem
				int apiHashCode = request.data.url.GetHashCode ();
				System.Uri myUri = new System.Uri (request.data.url);
				string apiPath = request.data.url;
				apiPath = apiPath.Replace (myUri.PathAndQuery, string.Empty);
				apiHashCode = apiPath.GetHashCode ();

				// The cookie table is shared with the internal HTTPManager and is filled below
				// when replies carry a session cookie.
				if (GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.Count > 0) {
					Dictionary<string,string> cookieDict = new Dictionary<string, string> ();

					if (GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.TryGetValue (apiHashCode, out cookieDict)) {
						foreach (KeyValuePair<string,string> kvp in cookieDict) {
							// Indexer assignment replaces headers copied in during the first build
							// instead of adding duplicates, which Add would reject with an
							// exception.
							request.data.headers [kvp.Key] = kvp.Value;
						}
					} else
						PickitUtils.Log ("No cookie available", 300);

				} else
					PickitUtils.Log ("No cookie added", 300);

				PickitUtils.Log ("[PENDING REQ | " + request.requestMethod.ToString () + "]: " + request.data.url + "\n" +
				System.Text.Encoding.UTF8.GetString (request.data.data), 300);

				if (SFSManager.IsSfsLoggedIn) {
					yield return null;
				}
			}

			HTTPResponse httpResponse = null;
			string errorText = string.Empty;
			// Start time in ticks of 100 ns; the timeout loop divides elapsed ticks by
			// TicksPerMillisecond.
			long requestTime = System.DateTime.Now.Ticks;
			WWW myWebRequest = null;

			// WWW posts when data is non-null and issues a GET when it is null, so the verb
			// follows what GenerateHttpData built.
			myWebRequest = new WWW (request.data.url, request.data.data, request.data.headers);
			myWebRequest.threadPriority = ThreadPriority.BelowNormal;
			// A Pending resend becomes Sended, and any other state becomes Processing.
			request.data.state = (request.data.state == HTTPRequestState.Pending ? HTTPRequestState.Sended : HTTPRequestState.Processing);
			mRequestQueue.UpdatePriority (200, request.data.url.GetHashCode ());

			//Ignoring Stats & Msg Log
			if(request.requestMethod != HTTPRequestMethod.STATS_LOG && request.requestMethod != HTTPRequestMethod.MSG_LOG )
			{
				long finaltme = 0;
				// The timeout is 10 s on the splash scene and 60 s elsewhere. For example,
				// 600,050,000 elapsed ticks / 10,000 = 60,005 ms, which exceeds 60,000 and ends
				// the wait; exactly 60,000 ms does not.
				long waittime = SceneManager.GetActiveScene().name.Equals(SylaTixtate.SplashScreen.SceneName) ? 10000:60000;
				while (!myWebRequest.isDone)
				{
					// Elapsed whole milliseconds since requestTime, recomputed every frame.
					finaltme = (System.DateTime.Now.Ticks - requestTime) / System.TimeSpan.TicksPerMillisecond;
					if(finaltme > waittime)
					{
						break;
					}
					yield return null;
				}

				// False only when the loop broke on the timeout; that case falls to the 408 branch
				// below.
				if (myWebRequest.isDone)
				{
					System.DateTime processedAt = System.DateTime.Now;
					System.DateTime requestStartedAt = new System.DateTime (requestTime);
					var diffRequestProcessed = PickitUtils.getDateTimeDiff (requestStartedAt, processedAt);

					int uriElementCount = request.data.url.LastIndexOf ("/");

					try
					{
						string cookieVal = string.Empty;
						string hazelVal = string.Empty;

						if (myWebRequest.responseHeaders != null && myWebRequest.responseHeaders.Count > 0)
						{
							// Cookies are captured only when the reply carries both Set-Cookie and
							// the session-id header. Header keys are looked up in upper case.
							if (myWebRequest.responseHeaders.ContainsKey ("SET-COOKIE") && myWebRequest.responseHeaders.TryGetValue ("SET-COOKIE", out cookieVal)
								&& myWebRequest.responseHeaders.TryGetValue ("HAZELCAST.SESSIONID", out hazelVal)) {
								// Only the name=value part before the first ';' is kept. For
								// example, "ID=abc; Path=/; HttpOnly" stores "ID=abc".
								string[] arr = cookieVal.Split (';');
								cookieVal = arr [0];

								// Any earlier pair for this host key is dropped so that the Add
								// below cannot throw on a duplicate key.
								if (GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.Count > 0) {
									if (GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.ContainsKey (request.data.hc))
										GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.Remove (request.data.hc);
		}

								// Both values are stored under the header names that
								// GenerateHttpData and the resend path copy onto later requests to
								// the same host.
								Dictionary<string,string> cookieDict = new Dictionary<string, string> ();
								cookieDict.Add ("Cookie", cookieVal);
								cookieDict.Add ("hazelcast.sessionId", hazelVal);
								GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.Add (request.data.hc, cookieDict);
							}
						}

						// The third argument is only a log label, with both cookie values masked.
						httpResponse = ParseHTTPResponse(myWebRequest, request.requestMethod.ToString(),"JSID : "
							+(string.IsNullOrEmpty(cookieVal) ? "" : "***") +" || HazlecastID : "+(string.IsNullOrEmpty(hazelVal) ? "" : "***"));

						if (httpResponse != null) {
							// httpResponse.requestUrl is set only here, and the error and success
							// branches below hash it to remove the queue entry.
							if(myWebRequest.url == request.data.url)
							{
								httpResponse.requestUrl = request.data.url;
								// A Pending request becomes Sended; any other state becomes
								// Sended_With_Success.
								request.data.state=(request.data.state == HTTPRequestState.Pending ? HTTPRequestState.Sended : HTTPRequestState.Sended_With_Success);
								mRequestQueue.UpdatePriority (200, request.data.url.GetHashCode());
							}
						}

						// Successful sign-in, sign-up, guest login and token verification count as
						// keep-alive replies, so they reset the keep-alive timestamp and counter.
						if (httpResponse.isSuccess)
						{
							//update keepalive when validation req processed successfully

							if (request.requestMethod.Equals (HTTPRequestMethod.VERIFY_SOCIAL_TOKEN) ||
								request.requestMethod.Equals (HTTPRequestMethod.VERIFY_GARSAVIK_TOKEN) ||
								request.requestMethod.Equals (HTTPRequestMethod.GUEST_LOGIN) ||
								request.requestMethod.Equals (HTTPRequestMethod.GARSAVIK_SIGNIN) ||
								request.requestMethod.Equals (HTTPRequestMethod.GARSAVIK_SIGNUP)) {
								lastKeepAliveResTime = System.DateTime.Now.Ticks;
								retryKeepAliveCounter = 0;
							}
						}

						// NetworkErrorHandler returns true for responses it treats as errors and
						// fills errorText; that branch never invokes the caller's callback. Every
						// other response reaches the callback in the else branch.
						if (GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkErrorHandler (httpResponse.responseStatus,out errorText,httpResponse.responseData)) {

							// These methods are excluded from the re-login retry: auth,
							// validation, lobby, logout and log methods, requests already resent
							// from Pending, and replies with an empty body.
							if(request.requestMethod != HTTPRequestMethod.VERIFY_GARSAVIK_TOKEN
								&& request.requestMethod != HTTPRequestMethod.VERIFY_SOCIAL_TOKEN
								&& request.requestMethod != HTTPRequestMethod.VERIFY_LOCATION
								&& request.requestMethod != HTTPRequestMethod.VALIDATE_GPS
								&& request.requestMethod != HTTPRequestMethod.VALIDATE_GARSAVIK_TOKEN
								&& request.requestMethod != HTTPRequestMethod.GET_SFS_LOBBY_DATA
								&& request.requestMethod != HTTPRequestMethod.GUEST_LOGIN
								&& request.requestMethod != HTTPRequestMethod.GARSAVIK_SIGNIN
								&& request.requestMethod != HTTPRequestMethod.GARSAVIK_SIGNUP
								&& request.requestMethod != HTTPRequestMethod.LOGOUT
								&& request.requestMethod != HTTPRequestMethod.MSG_LOG
								&& request.requestMethod != HTTPRequestMethod.STATS_LOG
								&& request.data.state != HTTPRequestState.Pending
								&& httpResponse.responseData != null && httpResponse.responseData.Length>0 )
							{
								// errorText is replaced with the server's alert message for the
								// log lines that follow.
								var alertInfo = GarsaVik.Notifications.AlertDialogInfo.GetAlertDialogInfoFromJson(httpResponse.responseData);
								errorText = alertInfo.message.Value;
								alertInfo.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
								// A first action of AUTOLOGIN means the session expired. The
								// request is marked Pending, given priority 10 and left queued
								// without a callback, so it can be resent with a fresh token
								// later. isQueueProcessing is cleared before the early exit, and
								// the network state is left as it is.
								if (alertInfo.message != null && alertInfo.message.Actions != null &&
									alertInfo.message.Actions.Count > 0 && alertInfo.message.Actions [0].Command == "AUTOLOGIN") {
									request.data.state = HTTPRequestState.Pending;
									PickitUtils.Log("[REQ | PENDING] : "+request.data.url+"\n"+errorText,600);
									mRequestQueue.UpdatePriority (10,request.data.url.GetHashCode());
									isQueueProcessing = false;
									yield break;
								}
							}
							// Any other error ends the request: it is logged and removed, and the
							// caller's callback is not invoked.
							PickitUtils.Log("[REQ | FAIL] : "+request.data.url+"\n"+errorText,600);
							mRequestQueue.Remove(httpResponse.requestUrl.GetHashCode());
						}
						else
						{
							//Data Collection
							GarsaVik.DataCollection.DataCollectionNotifier.LogHTTPResponse(httpResponse.responseData, httpResponse.requestUrl);
							// Non-error replies go to the callback first, and then the entry is
							// removed.
							request.responseCB.Invoke(httpResponse);
							mRequestQueue.Remove(httpResponse.requestUrl.GetHashCode());
						}
					}
					catch(Exception e)
					{
						PickitUtils.Log(e.ToString(),300);
						httpResponse = new HTTPResponse();
						httpResponse.httpErrorText = Localization.Get("ERROR_INVALID_RESPONSE");
						httpResponse.responseStatus = ResponseStatus.Fail;
						httpResponse.alertinfo = AlertDialogInfo.GetSimpleAlertDialog(httpResponse.httpErrorText);
						request.responseCB.Invoke(httpResponse);
						GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkErrorHandler (httpResponse.responseStatus,out errorText);
						PickitUtils.Log("[" + this.ToString() + "] Request Failed Set to Removed || URL:"+request.data.url + "|| from :"+request.responseCB.ToString(),600);
						mRequestQueue.Remove(request.data.url.GetHashCode());
					}
					finally
					{
						// Runs on every path once the request has finished, including the
						// exception path.
						myWebRequest.Dispose();
					}
				}
				else
				{
					// Timeout case: reported as ServerError with status 408 and the
					// network-failure text, then removed from the queue.
					httpResponse = new HTTPResponse();
					httpResponse.httpErrorText = Localization.Get("ERROR_NETWORK_FAILER");
					httpResponse.responseStatus = ResponseStatus.ServerError;
					httpResponse.httpStatusCode = 408;
					httpResponse.alertinfo = AlertDialogInfo.GetSimpleAlertDialog(httpResponse.httpErrorText);
					request.responseCB.Invoke(httpResponse);
					PickitUtils.Log("[REQ | FAIL] [" + this.ToString() + "] Completed Request Removing || URL:"+request.data.url  + "|| from :"+request.responseCB.ToString(),600);
					mRequestQueue.Remove(request.data.url.GetHashCode());
				}
			}
			else
			{
				//logic for xxlog
				mRequestQueue.Remove(request.data.url.GetHashCode());
			}

			// Auth and validation requests leave the network state unchanged here, and a Pending
			// request keeps it until resent; all others return it to READY.
			if (!IsAuthRequest (request.requestMethod) && !IsValidationRequest(request.requestMethod) && request.data.state != HTTPRequestState.Pending) {
				GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = GarsaVik.NetworkServices.NetworkState.READY;
			}
			isQueueProcessing = false;
		}

		/// <summary>
		/// Turns a finished WWW into an HTTPResponse. With no transport error the status is 200 and
		/// the body is classified by its alert info. With a transport error the result is
		/// ServerError, with a status code taken from the leading digits of the error text.
		/// Example: an alert of type "error" whose first action is CLOSE gives RedirectionError
		/// with command CLOSE.
		/// </summary>
		private static HTTPResponse ParseHTTPResponse(WWW www, string requestMethod, string cookie)
		{
			HTTPResponse response = new HTTPResponse();
			if (www.error == null)
			{
				response.responseData = www.text;
				response.httpStatusCode = 200;
				// An empty body gets no classification; the response keeps its default status and
				// isSuccess stays unset.
				if (www.text != null && www.text.Length > 0)
				{
					var alertInfo = AlertDialogInfo.GetAlertDialogInfo(response);
					// A missing alert, an alert without a type, or a type other than "error" all
					// count as success.
					if (alertInfo == null || alertInfo.type == null || (alertInfo.type != null && !alertInfo.type.Equals("error")))
					{
						//Success in errorCodes
						response.isSuccess = true;
						response.responseStatus = ResponseStatus.Success;
						response.alertinfo = alertInfo;
					}
					else if (alertInfo != null)
					{
						//Failure in errorCodes
						if (alertInfo.message.Actions[0].Command.Equals("AUTOLOGIN"))
						{
							//Session Expire
							response.responseStatus = ResponseStatus.SessionError;
							alertInfo.command = "AUTOLOGIN";
							response.alertinfo = alertInfo;
						}
						else if (alertInfo.message.Actions[0].Command.Equals("CLOSE")
						         || alertInfo.message.Actions[0].Command.Equals("LOGIN"))
						{
							//Twice Login
							response.responseStatus = ResponseStatus.RedirectionError;
							alertInfo.command = alertInfo.message.Actions[0].Command;
							response.alertinfo = alertInfo;
						}
						else
						{
							//unknown errorCodes Fail
							response.responseStatus = ResponseStatus.Fail;
							response.alertinfo = alertInfo;
						}
						
					}
					else
					{
						response.responseStatus = ResponseStatus.Fail;
					}
					PickitUtils.Log("[RES | " + requestMethod.ToString() +"]\n"+www.text + "\n[COOKIE] : "+cookie, 300);
				}
				else
				{
					PickitUtils.Log("[RES | " + requestMethod.ToString()+"]\n" +(!string.IsNullOrEmpty(www.text)?www.text:"Empty Response ")+ "\n[COOKIE] : "+cookie, 300);
				}
			}
			else
			{
				//Failure in ServerSide
				PickitUtils.Log("[RES | " + requestMethod.ToString()+"]\n"+www.error + "\n[COOKIE] : "+cookie, 300);
				response.httpErrorText = Localization.Get("ERR_HTTP_SERVER_UNABLE_TO_REACH");

				string errorText = www.error;
				// The group is optional, so the pattern always matches and Groups.Count is 2; the
				// last group holds the three leading digits or is empty. Example: "404 Not Found"
				// gives 404, while "Could not resolve host" leaves httpStatusCode unchanged.
				Regex _statusCodeRegex = new Regex("^(\\d{3})?");
				Match _resultMatch = _statusCodeRegex.Match(errorText);
				if (_resultMatch.Groups.Count > 0)
				{
					string errorCode = _resultMatch.Groups[_resultMatch.Groups.Count-1].Value;
					if (errorCode.Length > 0)
					{
						// int.Parse cannot fail here because the group holds either nothing or
						// exactly three digits.
						response.httpStatusCode = int.Parse(errorCode);
					}
				}

				// Built from the status code set above. When an alert exists, its message is
				// replaced with the unreachable-server text.
				var alertInfo = AlertDialogInfo.GetAlertDialogInfo(response);
				if (alertInfo != null)
				{
					alertInfo.message.Value = Localization.Get("ERR_HTTP_SERVER_UNABLE_TO_REACH");
					response.responseStatus = ResponseStatus.ServerError;
					response.alertinfo = alertInfo;
				}
			}
			
			return response;
		}
		/// <summary>
		/// Runs on the physics timestep. When the queue has entries and no send is running, it
		/// starts at most one send, and only for a request whose state is below Sended.
		/// </summary>
		void FixedUpdate () {
			if (mRequestQueue == null || mRequestQueue.Count == 0) {
				return;
			}
			if (!isQueueProcessing) {
				HTTPRequest request = mRequestQueue.GetHighPriorityItem () as HTTPRequest;
				if (request != null && request.data.state < HTTPRequestState.Sended)
					StartCoroutine (ProcessSeqRequest (request));
			}
		}

		#endregion Private Send Request

		#region KeepAlive API

		/// <summary>
		/// Keep-alive call: posts VALIDATE_GARSAVIK_TOKEN with the saved session id through the
		/// normal queue, so it is deduplicated and sequenced like any other request.
		/// </summary>
		IEnumerator ValidateGarsaVikToken() {
			HTTPRequest httpRequest = new HTTPRequest();
			httpRequest.authRequest = new AuthRequest(false);
			// Reads PlayerPrefs directly, so an absent key yields an empty string here, whereas
			// GarsaVikTocken would yield null.
			httpRequest.authRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
			httpRequest.requestMethod = HTTPRequestMethod.VALIDATE_GARSAVIK_TOKEN;
			httpRequest.responseCB = ValidateGarsaVikTokenListener;
			
			PostRequest(httpRequest);

			yield return new WaitForSeconds(0);
		}

		/// <summary>
		/// Success refreshes the keep-alive timestamp and counter. Fail and ServerError only log
		/// their text, and any other status, such as SessionError, is ignored here.
		/// </summary>
		private void ValidateGarsaVikTokenListener(HTTPResponse response) {

			switch (response.responseStatus) {
			case ResponseStatus.Success:
				lastKeepAliveResTime = System.DateTime.Now.Ticks;
				retryKeepAliveCounter = 0;
				break;
			case ResponseStatus.Fail:
			case ResponseStatus.ServerError:
				if (response.httpErrorText != null) {
					PickitUtils.Log(response.httpErrorText, 300);
				}	
				break;
			}
		}
		#endregion KeepAlive API

		void OnApplicationFocus(bool pauseStatus) {
		}

		#region Clear_HttpRequest

		/// <summary>
		/// Disabling the component also destroys its GameObject and cancels any send in flight. The
		/// static queue survives for the next manager that Instance creates.
		/// </summary>
		void OnDisable() {
			StopAllCoroutines();
			Destroy(gameObject);
		}

		#endregion Clear_HttpRequest
			
		#region APIParams Constructor

		/// <summary>
		/// To construct the url dynamically
		/// </summary>
		/// <param name="path"></param>
		/// <param name="uriArray"></param>
		public string URIConstructor(string path, string[] uriArray, Dictionary<string, string> queryDict)
		{
			// Path segments are appended only when the base is non-empty and the array has items.
			// For example, a base ending in "/users/list" with {"5","20"} becomes
			// ".../users/list/5/20".
			if(!string.IsNullOrEmpty(path) && uriArray != null && uriArray.Length>0)
			{
				string pathVal = string.Empty;
				foreach(string val in uriArray)
				{
					pathVal += "/"+val;
				}
				path += pathVal;
			}
			if (queryDict != null)
			{
				Uri myUri = new Uri(path);
				PickitUtils.AppendQueryStrings(myUri, queryDict);
				path = myUri.AbsolutePath;
			}
			return path;
		}

		/// <summary>
		/// Maps the request method to a root, route and body, then builds headers that include the
		/// host's stored cookies and sets data.state to ToProcess. Bodies come from a typed
		/// request's ToJSON or from the raw jsonData. Each method passed in needs a case here:
		/// without one, path stays empty and new Uri(path) throws UriFormatException.
		/// </summary>
		private HTTPRequest GenerateHttpData(HTTPRequest request)
		{
			string postData = string.Empty;
			byte[] data = null;
			string url = string.Empty;
			string path = string.Empty;
			switch(request.requestMethod)
			{
			case HTTPRequestMethod.VERIFY_LOCATION:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_VERIFY_LOCATION;
				postData += request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VALIDATE_GPS:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_VALIDATE_GPS;
				postData += request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VERIFY_SOCIAL_TOKEN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_VERIFY_SOCIAL_TOKEN;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VERIFY_GARSAVIK_TOKEN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_VERIFY_GARSAVIK_TOKEN;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VALIDATE_GARSAVIK_TOKEN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_VALIDATE_GARSAVIK_TOKEN;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VALIDATE_VERSION:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_VALIDATE_VERSION;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.GUEST_LOGIN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_GUEST_LOGIN;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.GARSAVIK_SIGNUP:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_GARSAVIK_SIGNUP;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VERIFY_USERNAME_EMAIL:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_VERIFY_USENAME_EMAIL;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.VERIFY_FREECHIPS_PROMOCODE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_VERIFY_FREECHIPS_PROMOCODE;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.ACCEPT_TERMS_OF_SERVICE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_ACCEPT_TERMS_OF_SERVICE;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GARSAVIK_SIGNIN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_GARSAVIK_SIGNIN;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.CALVILIO_VERIFY_TOKEN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_CALVILIO_VERIFY_TOKEN;
				postData = request.authRequest.ToJSON;
				break;



			case HTTPRequestMethod.CONVERT_GUEST_USER_TO_REGISTERED_USER:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_CONVERT_GUEST_USER_TO_REGISTERED_USER;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.LOGOUT:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH +HTTPConstants.METHOD_LOGOUT;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SELECT_SPROT_MULTILOBBY:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_SELECT_SPROT;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.CHANGE_PLAYMODE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH+HTTPConstants.METHOD_CHANGE_PLAYMODE;
				postData = request.authRequest.ToJSON;
				break;
				
			case HTTPRequestMethod.FORGET_PASSWORD:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH+HTTPConstants.METHOD_FORGET_PASSWORD;
				postData = request.authRequest.ToJSON;
				break;

			case HTTPRequestMethod.CHANGE_PASSWORD:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH+HTTPConstants.METHOD_CHANGE_PASSWORD;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_REGISTERED_EMAIL_ID:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH+HTTPConstants.METHOD_GET_REGISTERED_EMAIL_ID;
				// No body is built for this method; as a POST it sends an empty body.
				break;

			case HTTPRequestMethod.GET_USER_PROFILE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GET_USER_PROFILE;
				postData = request.upRequest.ToJSON;
				break;

			case HTTPRequestMethod.SET_USER_PROFILE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_SET_USER_PROFILE;
				postData = request.supRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_SETTINGS_MENU_LINKS:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GET_SETTINGS_MENU_LINKS;
				break;

			case HTTPRequestMethod.GET_AVATAR_LIST:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GET_AVATAR_LIST;
				postData = request.arRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_PRODUCT:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.CHIP_PURCHASE_PATH + HTTPConstants.METHOD_INIT_PURCHASE + "/" + HTTPConstants.METHOD_GET_PRODUCT;
				
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.INIT_PURCHASE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.CHIP_PURCHASE_PATH + HTTPConstants.METHOD_INIT_PURCHASE;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.PROMOCODE_VALIDATE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.CHIP_PURCHASE_PATH + HTTPConstants.METHOD_PROMOCODE_VALIDATE;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.PURCHASE_COMPLETE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.CHIP_PURCHASE_PATH + HTTPConstants.METHOD_PURCHASE_COMPLETE;
				postData = request.purchaseRequest.ToJSON;
				break;

                        case HTTPRequestMethod.PURCHASE_ACKNOELEDGEMENT:
                                path = GARSAVIK_AUTH_SERVER_URL;
                                url = path + HTTPConstants.CHIP_PURCHASE_PATH + HTTPConstants.METHOD_PURCHASE_ACKNOWLEDGEMENT;
                                postData = request.purchaseRequest.ToJSON;
                                break;

			case HTTPRequestMethod.PURCHASE_CANCEL:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.CHIP_PURCHASE_PATH + HTTPConstants.METHOD_PURCHASE_CANCEL;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.REGISTRATION_COMPLETE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ACCOUNT_FUNDS_PATH + HTTPConstants.METHOD_REGISTRATION_COMPLETE;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_ACCOUNT_FUNDS_DETAILS:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ACCOUNT_FUNDS_PATH + HTTPConstants.METHOD_GET_ACCOUNT_FUNDS_DETAILS;
				postData = request.afdRequest.ToJSON;
				break;

			case HTTPRequestMethod.WITHDRAW_INIT:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ACCOUNT_FUNDS_PATH + HTTPConstants.METHOD_WITHDRAW_INIT;
				postData = request.afdRequest.ToJSON;
				break;

			case HTTPRequestMethod.WITHDRAW_COMPLETE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ACCOUNT_FUNDS_PATH + HTTPConstants.METHOD_WITHDRAW_COMPLETE;
				postData = request.afdRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_STATE_LIST:
				path = GARSAVIK_AUTH_SERVER_URL;
				// jsonData goes into the URL, not the body; as a POST the body is empty.
				url = path + HTTPConstants.METHOD_GET_STATE_LIST + request.jsonData;
				break;

			case HTTPRequestMethod.ADD_FUND_PACKAGES:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ADD_FUND_PATH + HTTPConstants.METHOD_ADD_FUND_GET_PACKAGES;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.ADD_FUND_INIT:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ADD_FUND_PATH + HTTPConstants.METHOD_ADD_FUND_INIT;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.ADD_FUND_COMPLETE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ADD_FUND_PATH + HTTPConstants.METHOD_ADD_FUND_COMPLETE;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.ADD_FUND_ACKNOELEDGEMENT:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ADD_FUND_PATH + HTTPConstants.METHOD_ADD_FUND_ACKNOWLEDGEMENT;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.ADD_FUND_CANCEL:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.ADD_FUND_PATH + HTTPConstants.METHOD_ADD_FUND_CANCEL;
				postData = request.purchaseRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_GOOGLE_PLUS_ACCESSTOKEN:
				// External token endpoint. path holds the full endpoint URL, and the body is
				// form-encoded (see the Content-Type choice below).
				path = HTTPConstants.METHOD_GET_GOOGLE_PLUS_ACCESS_TOKEN;
				url =  HTTPConstants.METHOD_GET_GOOGLE_PLUS_ACCESS_TOKEN;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_TRANSACTION_HISTORY:
				path = GARSAVIK_AUTH_SERVER_URL;
				url =path+ HTTPConstants.PURCHASE_PATH + HTTPConstants.METHOD_GET_TRANSACTIONHISTORY;
				postData = request.txnHistoryRequest.ToJSON;
				break;


			case HTTPRequestMethod.STATS_LOG:
			// PlayerPrefs.GetString returns an empty string for a missing key, so the fallback
			// covers an unset preference as well as an empty one.
			if (PlayerPrefs.GetString("isLogPath_Stats") != string.Empty)
			{
				path = PlayerPrefs.GetString("isLogPath_Stats");
			}
			else
			{
				path = GARSAVIK_LOGS_SERVER_DEFAULT_URL + HTTPManager.HTTPConstants.STATS_LOG_PATH;
			}
			url = path;
			postData = request.jsonData;
			break;

			case HTTPRequestMethod.MSG_LOG:
				// Message logs go to this fixed host rather than the configured logs host.
				path = "https://www.casino-app.example";
				url = path + HTTPConstants.MSG_LOG_PATH;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_TEAM_LIST:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_TEAM_LIST;
				postData = request.upRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_GAMELOBBY_LIST:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_GAMELOBBY_LIST;
				postData +=request.jsonData;
				break;

			case HTTPRequestMethod.GET_GAMELOBBY_LIST_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_GAMELOBBY_LIST_V2 + HTTPConstants.VERSION_2_0;
				postData += request.jsonData;
				break;

			case HTTPRequestMethod.GET_LEAGUE:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_LEAGUE;
				postData +=request.jsonData;
				break;

			case HTTPRequestMethod.GET_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_ODDS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_ODDS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_POPUP_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_POPUP_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_PENDING_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_PENDING_PICKS;
				postData = request.pfRequest.ToJSON;
				break;
		
			case HTTPRequestMethod.GET_GAME_INFO:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_GAME_INFO;
				postData = request.pfRequest.ToJSON;
				break;
			
				case HTTPRequestMethod.GET_INGAME_MENU:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_INGAME_MENU;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.ADD_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_ADD_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.ADD_POPUP_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_ADD_POPUP_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.REPEAT_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path+HTTPConstants.GAME_PLAY_PATH+HTTPConstants.METHOD_REPEAT_PICKS;
				postData = request.jsonData;
			break;

			case HTTPRequestMethod.ADD_CHIPS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_ADD_CHIPS;
				postData = request.acRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_CHIPS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_CHIPS;
				postData = request.acRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_TEAMS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_TEAMS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_SIDE_BETS_PICKS:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_SIDE_BETS_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_SIDE_BETS:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_SIDE_BETS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_INVITED_SIDE_BETS:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_INVITED_SIDE_BETS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.ACCEPT_SIDE_BET:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_ACCEPT_SIDE_BETS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.CREATE_SIDE_BET:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_CREATE_SIDE_BETS;
				postData = request.jsonData;
				break;


			// Uses the leaderboard host directly, since it has no derived root.
			case HTTPRequestMethod.GET_LEADERS:
					path = GARSAVIK_LBD_SERVER_DEFAULT_URL;
				url = path + HTTPConstants.LEADER_BOARD_PATH + HTTPConstants.METHOD_GET_LEADERS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_ACTIVE_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_ACTIVE_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_PAYOUT:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_PAYOUT;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_APPLINK_URL:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_APPLINK_URL;
				postData = request.jsonData;
				break;
			
			case HTTPRequestMethod.GET_SFS_LOBBY_DATA:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path +  HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GET_SFS_LOBBY_DATA;
				postData = request.jsonData;
				break;
			
			case HTTPRequestMethod.GET_GAME_INFO_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_GAME_INFO + HTTPConstants.VERSION_2_0;
				postData = request.pfRequest.ToJSON;
				break;

			case HTTPRequestMethod.GET_WITHDRAW_GAME:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_WITHDRAW_GAME;
				postData += request.jsonData;
				break;

			case HTTPRequestMethod.GET_OPPONENTS_SCORE:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_OPPONENTS_SCORE;
				postData = request.jsonData;
				break;


			case HTTPRequestMethod.SOCIAL_GAME_LIST:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SOCIAL_GAME_LIST;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SOCIAL_GAME_LIST_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SOCIAL_GAME_LIST + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SOCIAL_GAME_SEARCH:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SOCIAL_GAME_SEARCH;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SOCIAL_GAME_SEARCH_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SOCIAL_GAME_SEARCH + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SOCIAL_ACTIVE_GAMES:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SOCIAL_GAME_ACTIVE_LIST;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SOCIAL_ACTIVE_GAMES_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SOCIAL_GAME_ACTIVE_LIST + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_USER_GAMES_SOCIAL:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_USER_GAMES_SOCIAL;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_USER_GAMES_SOCIAL_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_USER_GAMES_SOCIAL + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_FEATURED_GAMES:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_USER_GAMES_SOCIAL+HTTPConstants.METHOD_GAME_HISTORY_FEATURE_GAMES;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_AVALIBLE_GAMES:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_USER_GAMES_SOCIAL+ HTTPConstants.VERSION_2_1;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_RESOLVED_SIDEBETS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_RESOLVED_SIDEBETS;
				postData = request.jsonData;
				break;
			case HTTPRequestMethod.GET_GAME_PICK_HISTORY:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_PLAY_HISTORY;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_GAME_PICK_HISTORY_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_PLAY_HISTORY + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_GAME_PICK_HISTORY_DRIVE:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_PLAY_HISTORY + HTTPConstants.METHOD_GAME_PLAY_HISTORY_DRIVE;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_GAME_PROP_PICK_HISTORY:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_PROP_PICK_HISTORY;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_GAME_PLAY_RECAP:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_PLAY_RECAP;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_SIDEBET_FEATURED_GAMES_SOCIAL:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_SIDEBET_FEATURED_GAMES_SOCIAL;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GAME_HISTORY_GAME_RESULT:
					path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GAME_HISTORY_GAME_RESULT;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GUEST_EMAIL_ID:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path +  HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GUEST_EMAIL_ID;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_VARIANTS:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GET_VARIANTS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_SPOT_LIGHT_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SPOT_LIGHT_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.ADD_SPOT_LIGHT_PICKS:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_ADD_SPOT_LIGHT_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_SLOT_PLAY_FIELD:
				// Slot routes already start with a slash and use the slot root with no section
				// path.
				path = GARSAVIK_GAME_SLOT_SERVER_URL;
				url = path + HTTPConstants.METHOD_GET_CASINO_SLOT;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_SLOT_LOBBY:
				path = GARSAVIK_GAME_SLOT_SERVER_URL;
				url = path + HTTPConstants.METHOD_GET_CASINO_SLOT_LOBBY;
				postData = request.jsonData;
				break;
			
			case HTTPRequestMethod.GET_SLOT_SPIN:
				path = GARSAVIK_GAME_SLOT_SERVER_URL;
				url = path + HTTPConstants.METHOD_GET_CASINO_SLOT_SPIN;
				postData = request.jsonData;
				break;
			
			case HTTPRequestMethod.GET_BONUS_PICKS_HISTORY:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_BONUS_PICKS;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_SPOT_LIGHT_PICKS_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_SPOT_LIGHT_PICKS + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.ADD_SPOT_LIGHT_PICKS_V2:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_ADD_SPOT_LIGHT_PICKS + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;
			
			case HTTPRequestMethod.GET_BONUS_PICKS_HISTORY_V2:
			path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_BONUS_PICKS + HTTPConstants.VERSION_2_0;
				postData = request.jsonData;
				break;
			
			case HTTPRequestMethod.GET_BONUS_PICKS_HISTORY_TOURNAMENTLIST:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_BONUS_PICKS_TOURNAMENTS + request.jsonData;
				break;

			case HTTPRequestMethod.GET_PLAYER_LIST:
				path = GARSAVIK_GAME_SERVER_URL;
				url = path + HTTPConstants.GAME_PLAY_PATH + HTTPConstants.METHOD_GET_PLAYER_LIST;
				// Sends no body; the extra path segments come from request.dynamicURI.
				url = URIConstructor(url,request.dynamicURI, null);
				break;

			case HTTPRequestMethod.GET_UPDATE_PUSHNOTIFICATION_TOKEN:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_GET_PUSHNOTIFICATION_TOKEN;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.SELF_EXCLUDE:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.AUTH_PATH + HTTPConstants.METHOD_SELF_EXCLUDE;
				postData = request.jsonData;
				break;

			case HTTPRequestMethod.GET_PAYMENT_GATEWAY:
				path = GARSAVIK_AUTH_SERVER_URL;
				url = path + HTTPConstants.METHOD_PAYEMENT_GATEWAY;
				postData = request.jsonData;
				break;
			}

			// A new header set is built for each request. Add cannot collide here because only the
			// cookie entries follow, and their names differ from Content-Type.
			Dictionary<string, string> headers = new Dictionary<string, string>();

			if (request.requestMethod.Equals (HTTPRequestMethod.GET_GOOGLE_PLUS_ACCESSTOKEN)) {
				headers.Add ("Content-Type", "application/x-www-form-urlencoded");
			} else {
				headers.Add ("Content-Type", "application/json");
			}

			// data.hc becomes the hash of scheme and host only. This is the key ProcessSeqRequest
			// uses to store and reattach cookies, so every route on a host shares them.
			int apiHashCode = path.GetHashCode ();
		
			//To Fix Cookie problem
			System.Uri myUri = new System.Uri(path);
			string apiPath = path;
			apiPath = apiPath.Replace (myUri.PathAndQuery, string.Empty);
			apiHashCode = apiPath.GetHashCode ();

			if (GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.Count>0) {
				Dictionary<string,string> cookieDict = new Dictionary<string, string> ();

				if(GarsaVik.NetworkServices.HTTPService.Internal.HTTPManager.mCookieList.TryGetValue(apiHashCode, out cookieDict)){
					foreach(KeyValuePair<string,string> kvp in cookieDict){
							// The host's stored Cookie and session-id pair is added to each
							// request built for that host.
							headers.Add(kvp.Key,kvp.Value);
					}
		}
				else
						PickitUtils.Log("No cookie available",300);

			} else
						PickitUtils.Log("No cookie added",300);

			// Only POSTs get a Content-Length and body bytes; for a GET, data stays null.
			if (request.requestType.Equals(HTTPRequestType.POST))
			{
				headers.Add("Content-Length", postData.Length.ToString("0"));
				data = System.Text.Encoding.UTF8.GetBytes(postData);
			}
			
			// The data is written back into the same request object, which is also returned to the
			// caller.
			request.data.data = data;
			request.data.url = url;
			request.data.hc = apiHashCode;
			request.data.headers = headers;
			// ToProcess marks a first send; ProcessSeqRequest's token and cookie refresh runs only
			// for Pending.
			request.data.state = HTTPRequestState.ToProcess;

			return request;
		}

		#endregion APIParams Constructor

		#region Helper methods
		/// <summary>
		/// Determines if the request made is authorization request, if yes Change the Network state -- AUTHENTICATING & pop-up "authenticating please wait" 
		/// </summary>
		/// <param name="method"></param>
		bool IsAuthRequest(HTTPRequestMethod method)
		{
			// These six methods bypass demo mode, set the network state to AUTHENTICATING while
			// sent, and are not returned to READY by ProcessSeqRequest afterwards.
			if(method == HTTPRequestMethod.VERIFY_GARSAVIK_TOKEN || method == HTTPRequestMethod.VERIFY_SOCIAL_TOKEN || method == HTTPRequestMethod.GUEST_LOGIN
				|| method == HTTPRequestMethod.GARSAVIK_SIGNIN || method == HTTPRequestMethod.GARSAVIK_SIGNUP || method ==HTTPRequestMethod.GET_SFS_LOBBY_DATA)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines if the VALIDATION request made  are iprotoken validation request & GPS validation request
		/// </summary>
		/// <param name="method"></param>
		bool IsValidationRequest(HTTPRequestMethod method)
		{
			// These two are sent without ProcessSeqRequest changing the network state, and both
			// are exempt from the demo-mode bypass.
			if(method == HTTPRequestMethod.VALIDATE_GARSAVIK_TOKEN || method == HTTPRequestMethod.VALIDATE_GPS )
			{
				return true;
			}
			return false;
		}

		#endregion Helper methods

	} //End of HTTPManager
} //End of namespace
