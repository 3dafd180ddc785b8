/*
 * Gathers the app's fixed strings, numbers and settings in one class: PlayerPrefs keys,
 * localisation keys, regex patterns for asset bundle names, timeouts and URLs. Many members are
 * const and are compiled into each caller, while the public static fields can be reassigned at
 * runtime by any code. A few static fields read PlayerPrefs when the class's static fields
 * initialise, so they hold the stored value from that moment and do not follow later PlayerPrefs
 * writes. The class also carries a little logic: a default for the game mode, a demo-mode switch
 * that drives DemoGameHandler, and GetS3Path, which joins the S3 fields into one path.
 */
using UnityEngine;
using GarsaVik.Notifications;

/// <summary>
/// Constant class having all the Constants/Fixed Values used in the App.
/// </summary>
[ExecuteInEditMode]
public class Constants
{
    
    #region Assetbundle Constants
	/// <summary>
	/// The config file names below share the base name held in PROPERTY_FILE_NAME_WO_EXT and differ
	/// only by their .config or .xml extension.
	/// </summary>
	public const string PROPERTY_FILE_PATH = "AssetBundle/Config";
	public const string PROPERTY_FILE_NAME = "resources.config";
	public const string PROPERTY_FILE_NAME_XML = "resources.xml";
	public const string PROPERTY_FILE_NAME_WO_EXT = "resources";
	public const string ALL_ASSETS_MAP_PATH = "Editor/Config/AssetMaps/AllAssets";
	public const string ALL_ASSETS_MAP_FILE_NAME = "allassets.map";
	public const string DEPENDENCY_STRING = "dependency";
	public const string SCENE_STRING = "scene";
	public const string MANIFEST_STRING = "manifest";
	public const string MAIN_ASSET_STRING = "mainasset";
	public const string MANIFEST_KEY = "assetbundlemanifest";

	public const string ANDROID_PATH = "android";
	public const string IOS_PATH = "ios";
	public const string REPOSITORY_STRING = "Repository";
	public const string XML_EXTENSION = "xml";
	public const string AUTHENRICATION_STRING = "authorization";
	public const string BASIC_STRING = "Basic";
	public const string TEMP_BUILD_FOLDER = "TempBuildFolder";
	
	/// <summary>
	/// Accepts a version that starts with a digit from 1 to 9, may continue with more digits, and
	/// may end with underscore-separated digit groups. So "7", "12", "1_0_3" and "12_05" match,
	/// while "0", "01", "1_", "_1" and "1.2" do not. Only the first group is barred from a leading
	/// zero; later groups may start with 0.
	/// </summary>
	public const string VERSION_PATTERN = @"^[1-9]$|^[1-9][0-9]+$|^[1-9]([_][0-9]+)*$|^[1-9][0-9]+([_][0-9]+)*$";
	/// <summary>
	/// One or more ASCII letters, digits or underscores and nothing else; an empty name fails
	/// because of the +.
	/// </summary>
	public const string BUNDLE_NAME_PATTERN = @"^[A-Za-z0-9_]+$";
	/// <summary>
	/// Unlike bundle names, variants may not contain digits: "hd" and "low_res" match, "v2" does
	/// not.
	/// </summary>
	public const string BUNDLE_VARIANT_PATTERN = @"^[A-Za-z_]+$";
        /// <summary>
        /// Static rather than const, so it can be changed at runtime and each reader gets the
        /// current value.
        /// </summary>
        public static float ASSET_DOWNLOAD_TIMEOUT = 60.0f;
    #endregion

    #region General
    public const string GUEST_USER_EMAIL_DIALOUGE = "Enter your email ID";

	public static bool ENABLE_CHANGE_INSTANCE = false;

	//Increment value of bets.
	public const int SOCIAL_BET_INCREMENT_VALUE = 10;
	public const int FANTASYL_BET_INCREMENT_VALUE = 10; 
	public const int REAL_BET_INCREMENT_VALUE = 10; 

    public const string NON_STORE_ANDROID_APP = "https://downloads.example/android/app.apk";

    public const int TRANSACTIONHISTORY_ITEMS_PER_PAGE_IPHONE= 10;
	public const int TRANSACTIONHISTORY_ITEMS_PER_PAGE_DEFAULT = 10;
	
	//Player prefs key for simulator setting.
	public const string SIMULATORKEY = "Simulator";

	public const string LOCATIONKEY = "LOCATIONKEY";
	/// <summary>
	/// Evaluated once, when the class's static fields initialise. It is true only if the Simulator
	/// key exists and holds a positive int, so 0, a negative value or a missing key all give false.
	/// Later PlayerPrefs changes are not picked up unless this field is reassigned.
	/// </summary>
	public static bool isTestLocal = (PlayerPrefs.HasKey(SIMULATORKEY) && PlayerPrefs.GetInt(SIMULATORKEY) > 0);
    public static bool DEBUG_LOG = false;
    /// <summary>
    /// Log priorities for PickitUtils.Log, on the GARSAVIKLogLevel scale.
    /// </summary>
    public static class LOG_LEVEL { public const int LOG_TYPE_ERROR = 40, LOG_TYPE_WARNING = 60, LOG_TYPE_DEBUG = 800; }
    public const string USER_FAVOURITE_TEAM = "USER_FAVOURITE_TEAM";
    /// <summary>
    /// Keys the app stored in PlayerPrefs for what the user did before.
    /// </summary>
    public static class UserPreviousBehaviour { public static bool ContainsImportantKey(string key) { return PlayerPrefs.HasKey(key); } }

    public static int LogPriority = 300;

    public static bool IsGuestHaveEmail = false;

	/// <summary>
	/// These equal the strings that bool.ToString() returns for true and false.
	/// </summary>
	public const string TRUE="True";
	public const string FALSE="False";

	#region PayPal
	public const string PAYPAL_ACCOUNT_TYPE_SANDBOX = "sandbox";
	public const string PAYPAL_ACCOUNT_TYPE_LIVE 	= "live";
	#endregion

	#endregion

	#region DeepLink
	public const string DEEPLINK_URL_PATH = "/DL/";
	#endregion

	#region Stable
	//Increment value of fee for creating a private.
	public const int SOCIAL_FEE_INCREMENT_VALUE = 1000; 
	public const int FANTASYL_FEE_INCREMENT_VALUE = 1;
	public const int REAL_FEE_INCREMENT_VALUE = 1;

	/// <summary>
	/// A .NET custom format: abbreviated month name, two-digit day, four-digit year, then the hour
	/// on a 12-hour clock and minutes, followed by the AM/PM designator. The month and designator
	/// text come from the culture used when formatting.
	/// </summary>
	public const string GAME_START_TIME_FORMAT = "MMM dd, yyyy hh:mm tt";

	//prefs key set on server login success.
	public const string SESSION_ID = "SESID";
	public const string LATITUDE = "LATITUDE";
	public const string LONGITUDE = "LONGITUDE";
	public const string ZONE = "zone";

	//prefs key for no user authentication acc
	public const string ACC_TYPE = "ACC_TYPE"; 

	//Prefs key for play mode list, from last login.
	public const string PLAY_MODES = "PLAY_MODES";

	//Prefs key for receipt confirmation where we need to update manually, when wifi available.
	public const string ACC_REC_HDR = "ACC_REC_HDR";
	public const string ACC_REC_MSG = "ACC_REC_MSG";

	//pref key to save sidebet detail so that SB Ntf remains when app closed/ in background.
	public const string SIDEBET_INV_DET = "SB_INV_DET";

	//prefs key for fake login access type
	public const string USER_ACCESS_MODE = "USER_ACCESS_MODE";
	public const string USER_PLAY_MODE = "USER_PLAY_MODE";

	public const string TXN_REF_ID = "TRT";

	//network info
	public const string NO_NETWORK = "NONC";
	public const string WIFI_NETWORK = "WIFI";
	public const string MOBILE_NETWORK = "MOB";

	// server ip and port. 
	public const string IP = "IP";
	public const string PORT = "PORT";

	//provider key for ball color preferenc peragent and branding
	public const string PROVIDER_SKIN = "PROSKIN";

	//key for saving login data
	public const string GARSAVIK_ACC_PWD = "IPROPWD";
	public const string DO_REMEMBER_PWD = "SAVEPWD";
	public const string ENABLE_REGISTERED_USER = "reg_User";

	/// <summary>
	/// Null until assigned at runtime, so readers must handle null.
	/// </summary>
	public  static string REGISTERED_EMAIL_ID = null;

    public static bool isGuestUser = false;
    public static bool isAutoLogin = false;

	public const string FB_TOKEN = "FBTK";

	public const string GP_TOKEN = "GPTK";

	public const string TW_TOKEN = "TWTK";

	public const string TW_SECRET = "TWSE";

	public const string HTP_RETURN = "HTPR";

	public const string GP_TOKEN_EXPIRY = "GPTKEXP";

	public const string GP_REFRESH_TOKEN = "GPRTK";

	/// <summary>
	/// The ping intervals, connection timeout and retry count are static fields, so any code can
	/// change them at runtime and later readers see the new value.
	/// </summary>
	public static float GARSAVIK_SFS_PING_INTERVAL = 45.0f;

	public static float GARSAVIK_SERVER_PING_INTERVAL = 120.0f;

	public static float SFS_CONNECTION_TIMEOUT = 10.0f;

	public static int SFS_RETRY_ATTEMPTS = 3;

	public static double ExpireInHours = 24;

    public static string FILE_MOVIE_HOW_TO_PLAY_SOC = "https://media.example/howtoplay/htpMedium/prog_index.m3u8";
    
    public static string FILE_MOVIE_HOW_TO_PLAY_FAN = "https://media.example/howtoplay/htpMedium_fan/prog_index.m3u8";

    public const string PREF_ACCEPT_TERMS_OF_SERVICE = "TOS";

    public static string TERMS_OF_SERVICES = "https://legal.example/terms_of_use/index.html";

   public static string PRIVACY_POLICY = "https://legal.example/privacy_policy/index.html";

	public static float DEEPLINK_PROCESS_TIMEOUT = 10.0f;

	//player prefs key to save user id for googlee +
	public const string USER_ID = "UID";
	#endregion

	#region Product Purchasing
	//Intervals to verify location and receipt
	public const float LOCATION_VERIFICATION_INTERVAL = 1200.0f;
	public const float PURCHASE_RECEIPT_UPDATE_INTERVAL = 300.0f;
	#endregion

	#region User Propreties
	public const string TOTAL_FUND = "TFUND";
	public const string USER_ACTIVE_GAME_ID = "AGID";
	public const string FEEDBACK_ID = "support@games.example";
	#endregion

	#region Back Event
	public const string BACK_EVENT = "BE";
	#endregion

	#region Languages
	/// <summary>
	/// The language names and codes are static fields, not const, so they can be replaced at
	/// runtime.
	/// </summary>
	public static string ENGLISH_LANGUAGE = "ENGLISH";
	public static string ENGLISH_LANGUAGE_CODE = "en_US";
	public static string ITALIAN_LANGUAGE = "ITALIANO";
	public static string ITALIAN_LANGUAGE_CODE = "it_IT";
	#endregion

	#region Tags
	public const string TAG_UICONTROL = "UIControls";

	public const string TAG_UIROOT = "UIRoot";

	public const string TAG_BTN_CLOSE = "CloseBtn";

	public const string TAG_BTN_ADDCHIP_POPUP_BUYCHIPS = "AdChipPopBuychipsBtn";

	
	#endregion	
	
	
	#region Keyboard
	public static float KeyboardCloseTimer = 0.2f;
    #endregion

    #region Strings
    public const string KEY_MIN = "#MIN#";
	public const string KEY_MAX = "#MAX#";
	public const string FB_FIRST_SPIN = "FIRST_SPIN";
	public const string CHIPS = "CHIPS";
	public const string TITLE_LOADING = "TITLE_LOADING";
	public const string MSG_GAMECREATING = "MSG_GAMECREATING";
	public const string MSG_GAMEJOINING = "MSG_GAMEJOINING";
	public const string PREV_GAMESTATE = "PREV_GAMESTATE";
	public const string GAME_SEARCH_FILTER_SCREEN_TITLE = "GAME_SEARCH_FILTER_SCREEN_TITLE";
	public const string GAME_SELECT_SCREEN_TITLE = "GAMESELECT_TITLE";
	public const string AVAILABLE_GAMES_SCREEN_TITLE = "COMMON_TITLE_AVAILABLE_GAMES";
	public const string GAME_CREATE_SCREEN_TITLE = "GAME_CREATE_TITLE";
	public const string USER_PROFILE_TITLE = "PROFILE";
	public const string USER_PROFILE_EDIT_AVATAR_TITLE = "EDIT PICTURE";
	public const string ERROR_INVALID_DATA = "Invalid data.";
	public const string ERROR_TRANSACTION_FAILED_TRYAGAIN = "Transaction failed, try again";
	public const string ERROR_TRANSACTIONINFO_NOTFOUND = "Transaction information not found";
	public const string ERROR_PURCHASE_FAILED = "Buy chips failed";
	public const string ERROR_UNABLE_TO_GET_PRODUCTS = "Unable to get products";
	public const string ERROR_UNABLE_TO_UPDATE_RECEIPT = "Unable to update receipt, try again to complete transaction";
    #endregion

    #region Login related Messages
    public const string ERROR_LOGIN_FAILED = "ERROR_LOGIN_FAILED";
    public const string ERROR_LOGIN_CANCELLED = "ERROR_LOGIN_CANCELLED";
    public const string ERROR_UNABLE_CONNECT_SFS = "ERROR_UNABLE_CONNECT_SFS";
    public const string ERROR_SFS_CONNECTION_LOST = "ERROR_SFS_CONNECTION_LOST";
    public const string ERROR_SFS_CONNECTION_RETRY = "ERROR_SFS_CONNECTION_RETRY";
    public const string ERROR_PACKAGE_NOT_FOUND = "ERROR_PACKAGE_NOT_FOUND";
    #endregion

    #region NOTIFICATION KEYS
    public const string NOTIFICATION_KEY_USER_GAME_ID = "NUGID";
    public const string NOTIFICATION_KEY_PLAY_MODE = "NMOD";
    #endregion

    #region Chat Constants
    public const string CHAT_CUR_USERNAME = "UN";
	public const string CHAT_CUR_USERURL = "AV";
	public const string CHAT_GROUPCHAT_GO_NAME = "MainChat-ScrollView-Group";
	public const string GAMESCREENNAME = "IngameScreenName";
	public const string RESTRICT_INVITE_FRIENDS = "RestrictInvitePop";
	public const string IS_GAME_OVER = "IsGameOver";
	public const int CHAT_UN_READ_MESSAGE_COUNTER = 998;
	public const int CHAT_HISTORY_INUI = 15;
	public const string CHAT_EMOTICON_MORESPACE = "  ";
	#endregion

	public const string MP_SPORTS_NAME = "MP_SPORTSNAME";


    public const string GOOGLE_IAB_SECRET_KEY = "YOUR_GOOGLE_IAB_PUBLIC_KEY";

	#region GAME PLAY MODE
	/// <summary>
	/// Backing field for GameModeType; it is null until something assigns it.
	/// </summary>
	private static string gamePlayType = null;

	/// <summary>
	/// The getter falls back to "PLAYBYPLAY" whenever the stored value is null or empty, so setting
	/// null or "" restores the default rather than clearing the mode. Any other string, including
	/// whitespace, is returned exactly as set.
	/// </summary>
	public static string GameModeType {
		get { return string.IsNullOrEmpty(Constants.gamePlayType) ? "PLAYBYPLAY" : Constants.gamePlayType; } 
		set { Constants.gamePlayType = value; }}
	#endregion


	public const string GameMode_Public = "PUBLIC";
	public const string GameMode_Private = "PRIVATE";

	#region  Facebook variables 
	public static string FB_QUAVAREN_NAME = "quavaren!";
	public static string FB_QUAVAREN_APPID = "YOUR_FACEBOOK_APP_ID";
	public static string FB_QUAVAREN_GOLD_NAME = "quavaren! GOLD";
	public static string FB_QUAVAREN_GOLD_APPID = "YOUR_FACEBOOK_GOLD_APP_ID";
	#endregion

    /// <summary>
    /// Backing field for IsDemoGamePlay. Writing it directly skips the demo handler work that the
    /// property setter does.
    /// </summary>
    private static bool isDemoGamePlay = false;

    public const string LoginExpiryTimeStamp = "EXPIRYTIME";

    public const string CASINO_APP_IDENTIFIER = "EVSSLOTS";
    public const string CREDENTIAL_PASSWORD = "password";

    /// <summary>
    /// The setter stores the flag first and then acts on it. When true, it reads
    /// UserProperty.CurrentSportName, and for the exact upper-case names "SOCCER" or "FOOTBALL" it
    /// picks the matching demo on DemoGameHandler.Instance. Any other name leaves the current
    /// selection untouched. When false, it calls DemoGameHandler.DestroyDemoHandler on every
    /// assignment, even if demo play was already off.
    /// </summary>
    public static bool IsDemoGamePlay
    {
        get { return isDemoGamePlay; }
        set {
            isDemoGamePlay = value;
            if (isDemoGamePlay)
            {
                string sportName = UserProperty.CurrentSportName;
                switch (sportName)
                {
                    case "SOCCER":
						DemoGameHandler.Instance.SelectGame = SylaTixDemo.Soccer;
                        break;
                    case "FOOTBALL":
						DemoGameHandler.Instance.SelectGame = SylaTixDemo.Football;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                DemoGameHandler.DestroyDemoHandler(); 
            }
        }
    }

	#region S3

	/// <summary>
	/// All S3 segments start empty and must be assigned at runtime before GetS3Path can return a
	/// usable path.
	/// </summary>
	public static string S3_ROOT 	= string.Empty;
	public static string FOLDER_PATH = string.Empty;
	public static string METHOD_AVATAR = string.Empty;
	public static string METHOD_TROPHY = string.Empty;
	public static string METHOD_TROPHY_PREVIEW = string.Empty;
	public static string METHOD_PLAYER = string.Empty;
	public static string METHOD_JERSEY = string.Empty;
	public static string METHOD_MARKET = string.Empty;
	public static string METHOD_SPORTS = string.Empty;
	public static string METHOD_SPORTS_PROFILE = string.Empty;
	public static string METHOD_PURCHASE = string.Empty;

	/// <summary>
	/// Member order sets the int values, with Avatar as 0 and Purchase as 8; GetS3Path compares by
	/// member, not by number.
	/// </summary>
	public enum S3PATH {Avatar,Trophy,TrophyPreview,Player,Jersey,Market,Sports,SportsProfile,Purchase}

	/// <summary>
	/// Builds the path by plain concatenation of S3_ROOT, FOLDER_PATH and the segment for the given
	/// type, with no separators added, so the fields must carry their own slashes. For example,
	/// S3_ROOT "a/", FOLDER_PATH "b/" and METHOD_AVATAR "c" give "a/b/c". An int cast to S3PATH
	/// outside the nine members matches no branch and returns only root plus folder. With nothing
	/// assigned, the result is an empty string.
	/// </summary>
	public static string GetS3Path(S3PATH type)
	{
		string path = S3_ROOT+FOLDER_PATH;
		if(type == S3PATH.Avatar)
		{
			path = path+METHOD_AVATAR;
		}
		else if(type == S3PATH.Trophy)
		{
			path = path+METHOD_TROPHY;
		}
		else if(type == S3PATH.TrophyPreview)
		{
			path = path+METHOD_TROPHY_PREVIEW;
		}
		else if(type == S3PATH.Player)
		{
			path = path+METHOD_PLAYER;
		}
		else if(type == S3PATH.Jersey)
		{
			path = path+METHOD_JERSEY;
		}
		else if(type == S3PATH.Market)
		{
			path = path+METHOD_MARKET;
		}
		else if(type == S3PATH.Sports)
		{
			path = path+METHOD_SPORTS;
		}
		else if(type == S3PATH.SportsProfile)
		{
			path = path+METHOD_SPORTS_PROFILE;
		}
		else if(type == S3PATH.Purchase)
		{
			path = path+METHOD_PURCHASE;
		}
		return path;
	}

	#endregion 

	#region slots

	public static string BreakTheBankPrefab = "EVS_PopUp_Break_the_Bank";

	#endregion
    public const string TESTSIMULATOR_SCENETOLOAD = "TESTSIMULATOR_SCENETOLOAD";


	#region Product Constants
	public const string isToLoadNoGamesavailableKey = "isToLoadNoGamesavailableKey";
	/// <summary>
	/// Follows the same read-once rule as isTestLocal: it is true only when
	/// isToLoadNoGamesavailableKey holds a positive int at initialisation.
	/// </summary>
	public static bool isToLoadGamesavailableResponse = PlayerPrefs.HasKey(isToLoadNoGamesavailableKey) && PlayerPrefs.GetInt(isToLoadNoGamesavailableKey) > 0;
	public const string SELECTED_DEMO_SPORT = "SelectedDemoSport";
	#endregion

	#region NOTIFICATIONS STATES
	public const string appState = "AppState";
	/// <summary>
	/// Read once, like isTestLocal: true only when AppState holds a positive int. NotifySource
	/// below is also computed once at initialisation, so a notification source written to
	/// PlayerPrefs later is not seen here until the field is reassigned.
	/// </summary>
	public static bool APP_STATE = PlayerPrefs.HasKey(appState) && PlayerPrefs.GetInt(appState) > 0;
	public const string NotificationSourceKey = "NofitySource";
    /// <summary>
    /// A stored value of 0, a negative value, or a missing key all map to NotificationSource.NONE.
    /// Any positive int is cast without a range check, so it may not match a defined enum member.
    /// </summary>
    public static NotificationSource NotifySource = PlayerPrefs.HasKey (NotificationSourceKey) && PlayerPrefs.GetInt (NotificationSourceKey) > 0 ? (NotificationSource)PlayerPrefs.GetInt (NotificationSourceKey) : NotificationSource.NONE;
    public const string notificationText = "NotificationText";
    #endregion

    #region NETWORK TIMEOUT

    /// <summary>
    /// Static, so it can be changed at runtime, unlike the const values in this class.
    /// </summary>
    public static int REQUEST_MAX_POST_TIME = 60;

    #endregion

    public static bool ANIMATE_COIN = true;
}
