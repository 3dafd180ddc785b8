/*
 * Holds user state as static properties. Some live only in static fields for the session, while
 * others read and write Unity PlayerPrefs and so persist across launches. Several boolean
 * preferences read as true until a value is written, and the play mode falls back to SOC for
 * missing or unknown stored text. Sport and league names are upper-cased on write. SetUserProperty
 * and SetChannelInfo copy server objects into these properties, and UpdateDataCollectionPrefs
 * turns the data-collection channels on or off from the stored flags.
 */
using System.Collections.Generic;
using System;
using static CasinoSlotRequest;
public static class UserProperty {
    private const string USER_ID = "UID";
    private const string USER_EMAIL ="UEMAIL";

    /*
    * User cookie keys
    */
    public const string GARSAVIK_TOCKEN_KEY = "garsaVikToken";

    private static string username;

    private static List<string> mOpm; //List of optional play modes Rmg, Slg, Fan 2.0

    private static string mCurrentSportName = string.Empty;
    private static string mSportsListResponse = string.Empty;

    private static string mSignUpBonusText;

   

    /// <summary>
    /// Only the sale offer is reset; every other static value survives this call.
    /// </summary>
    public static void ClearUserProperty() {
        SALEOFFER = null;
    }

    public static String UserDisplayName {
        set {
            username = value;
        }
        get {
            return username;
        }
    }

    public static bool IsSoundEnable {
        get {

            // A missing key counts as enabled; once written, the "True" or "False" text from
            // bool.ToString is parsed back. The setter also pauses or resumes all audio through
            // AudioListener.pause.
            return (!UnityEngine.PlayerPrefs.HasKey("ISSOUND")) || Convert.ToBoolean(UnityEngine.PlayerPrefs.GetString("ISSOUND"));
        }
        set {
            UnityEngine.PlayerPrefs.SetString("ISSOUND", value.ToString());
            UnityEngine.AudioListener.pause = !value;
        }
    }

    public static bool IsPlayerNameEnable {
        get {

            return (!UnityEngine.PlayerPrefs.HasKey("ISPLAYERNAME")) || Convert.ToBoolean(UnityEngine.PlayerPrefs.GetString("ISPLAYERNAME"));
        }
        set {
            UnityEngine.PlayerPrefs.SetString("ISPLAYERNAME", value.ToString());
        }
    }


    private static string currentLeaugeName;
    public static string CurrentLeagueName {
        get {
            // Returns empty instead of null. The setter upper-cases non-empty names, so "serie a"
            // becomes "SERIE A", and stores null or empty as given.
            return currentLeaugeName == null ? string.Empty : currentLeaugeName;
        }
        set {
            if (!string.IsNullOrEmpty(value)) {
                currentLeaugeName = value.ToUpper();
            } else {
                currentLeaugeName = value;
            }
        }
    }

    public static string UDID_EXTERNAL {
        get {
            return UnityEngine.PlayerPrefs.GetString("UDID_EXTERNAL");
        }
        set {
            // Assigning null throws here, because ToString is called on the value.
            UnityEngine.PlayerPrefs.SetString("UDID_EXTERNAL", value.ToString());
        }
    }


    public static string CHOOSEN_LANGUAGE {
        get {
            return Localization.language;
        }
        set {            
            // The value is applied only when it exactly matches an entry in
            // Localization.knownLanguages, and an unknown code is ignored; the getter reads
            // Localization.language directly.
            if (Localization.knownLanguages.Length > 0) {
                foreach (string lang in Localization.knownLanguages)
                {
                    if (lang.Equals(value))
                    {
                        Localization.language = value;
                        break;
                    }
                }
            }
        }
    }

    

  

    public static ViewID DEFAULT_VIEW {
        get {
            // Depends on the live session, so the answer changes with login state: the slot lobby
            // view when a session is active, otherwise the sign-in view.
            if (GarsaVik.NetworkServices.HTTPService.Auth.AuthService.IsSessionActive) {
                return SylaTixtate.SlotLobby.SlotLobbyView;
            }
            return SylaTixtate.Login.SignIn;
        }
    }

    public static List<string> OptionalPlayModes {
        get {
            return mOpm;
        }
        set {
            mOpm = value;
        }
    }

    public static int AvailableModeCount {
        get {
            // A null list counts as zero modes.
            if(mOpm != null) {
                return mOpm.Count;
            }
            return 0;
        }
    }

    public static string CurrentSportName {
        get {
            return mCurrentSportName;
        }
        set {
            if (!string.IsNullOrEmpty(value)) {
                mCurrentSportName =  value.ToUpper();
            } else {
                mCurrentSportName = value ;
            }
        }
    }

    public static string SportsListResponse {
        get {
            return mSportsListResponse;
        }

        set {
            mSportsListResponse = value;
        }
    }

    public static bool IsTOSRequiered {
        get {
            // Inverted flag: the TOS key existing means terms are not required. Setting false
            // stores 1; setting true deletes the key, so a fresh install requires them.
            if (UnityEngine.PlayerPrefs.HasKey("TOS")) {
                return false;
            }
            return true;
        }
        set {
            if (value) {
                if (UnityEngine.PlayerPrefs.HasKey("TOS")) {
                    UnityEngine.PlayerPrefs.DeleteKey("TOS");
                }
            } else {
                UnityEngine.PlayerPrefs.SetInt("TOS", 1);
            }
        }
    }


    public static string SignUpBonusText {
        get {
            return mSignUpBonusText;
        }
        set {
            mSignUpBonusText = value;
        }
    }

    public static string UserId {
        get { 
            // A missing key yields null, not empty; the setter is private, and SetUserProperty is
            // the only writer in this class.
            return UnityEngine.PlayerPrefs.GetString(USER_ID, null); 
        }

        private set {
            UnityEngine.PlayerPrefs.SetString(USER_ID, value); 
        }
    }

    public static string UserEmail {
        get { 
            return UnityEngine.PlayerPrefs.GetString(USER_EMAIL, null); 
        }

        set {
            UnityEngine.PlayerPrefs.SetString(USER_EMAIL, value); 
        }
    }

	public static string FBlogFirstSpin{
		get{

			// Any stored non-empty text is returned as is; a missing or empty value reads as the
			// string "false".
			if(!String.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("FIRST_SPIN"))){		
				return UnityEngine.PlayerPrefs.GetString("FIRST_SPIN");
			}
			else{
				return "false";
			}
		}
		set{
			UnityEngine.PlayerPrefs.SetString("FIRST_SPIN", value.ToString());
		}
	}

    public static void SetUserProperty(UserInfo uinfo) {
        if (uinfo != null) {
            // Both values go to PlayerPrefs and persist; a null uinfo changes nothing.
            UserId = uinfo.UserName;
            UDID_EXTERNAL = uinfo.ExternalUuid;
        }
    }

    public static void SetChannelInfo(ChannelInfo channelInfo) {
        if (channelInfo != null) {
            // Empty channel fields keep the previous names instead of clearing them.
            if (!string.IsNullOrEmpty(channelInfo.Channel)) {
                CurrentSportName = channelInfo.Channel;
            }

            if (!string.IsNullOrEmpty(channelInfo.Category)) {
                CurrentLeagueName = channelInfo.Category;
            }
        }
    }

    

    public static void ClearUserInfo() {
    }

    public static UserPlayMode CurUserPlayMode {
        get {
            // GetString returns empty for a missing key, which matches no enum name and falls
            // through to SOC, as unrecognised strings do.
            String userPlayMode = UnityEngine.PlayerPrefs.GetString("USER_PLAY_MODE");

            if(userPlayMode.Equals(UserPlayMode.FAN.ToString())) {
                return UserPlayMode.FAN;
            } else if(userPlayMode.Equals(UserPlayMode.RMG.ToString())) {
                return UserPlayMode.RMG;
            } else if(userPlayMode.Equals(UserPlayMode.SOC.ToString())) {
                return UserPlayMode.SOC;
            }

            return UserPlayMode.SOC;
        }
    }

    public static bool IsClickTrackingEnabled {
        get {
            
            return (!UnityEngine.PlayerPrefs.HasKey("clickTracking")) || Convert.ToBoolean(UnityEngine.PlayerPrefs.GetString("clickTracking"));
        }
        set {
            UnityEngine.PlayerPrefs.SetString("clickTracking", value.ToString());
        }
    }

    public static bool IsDataCollectionEnabled {
        get {
            
            return (!UnityEngine.PlayerPrefs.HasKey("dataCollection")) || Convert.ToBoolean(UnityEngine.PlayerPrefs.GetString("dataCollection"));
        }
        set {

            UnityEngine.PlayerPrefs.SetString("dataCollection", value.ToString());
        }
    }

    public static void UpdateDataCollectionPrefs(AuthSettingsInfo settingsinfo = null) {
        if (settingsinfo != null) {
            // With settings supplied, the server flags overwrite the stored ones first; with null,
            // the stored values decide, and they read as true when unset.
            IsClickTrackingEnabled = settingsinfo.ClickTrackingAllow;
            IsDataCollectionEnabled = settingsinfo.DataCollectionAllow;
        }

        // Click tracking controls two notifier types, the enum default and NotificationLog, which
        // are deinitialised in reverse order; data collection controls DataCollectionLog alone.
        if (IsClickTrackingEnabled) {
            GarsaVik.DataCollection.DataCollectionNotifier.Init(default(GarsaVik.DataCollection.DataCollectionType));
            GarsaVik.DataCollection.DataCollectionNotifier.Init(GarsaVik.DataCollection.DataCollectionType.NotificationLog);
        } else {
			GarsaVik.DataCollection.DataCollectionNotifier.DeInit(GarsaVik.DataCollection.DataCollectionType.NotificationLog);
			GarsaVik.DataCollection.DataCollectionNotifier.DeInit(default(GarsaVik.DataCollection.DataCollectionType));
        }

        if (IsDataCollectionEnabled) {
            GarsaVik.DataCollection.DataCollectionNotifier.Init(GarsaVik.DataCollection.DataCollectionType.DataCollectionLog);

        } else {
            GarsaVik.DataCollection.DataCollectionNotifier.DeInit(GarsaVik.DataCollection.DataCollectionType.DataCollectionLog);
        }
    }

    private static double mChipBalance;

    public static double ChipBalance {
        get {
            return mChipBalance;
        }

        set {
            mChipBalance = value;
        }
    }

    private static SlotUserInfo userLevel;

    public static SlotUserInfo UserLevel {
        get {
            return userLevel;
        }

        set {
            userLevel = value;
        }
    }

    private static string saleOffer;
    public static string SALEOFFER {
        get { return saleOffer; }
        set { saleOffer = value; }
    }


    public static string UnlocakedScreenLeagues
    {
        get
        {

            // Returns empty when unset; assigning null throws through ToString.
            return UnityEngine.PlayerPrefs.GetString("UnlocakedScreenLeagues");
        }
        set
        {
            UnityEngine.PlayerPrefs.SetString("UnlocakedScreenLeagues", value.ToString());
        }
    }


    private static bool isSignup = false;
    public static bool IsSignup
    {
        set
        {
            isSignup = value;
        }
        get
        {
            return isSignup;
        }
    }


   
    private static float mLevelPercentage = 0;
    public static float LevelPercentage
    {
        set
        {
            mLevelPercentage = value;
        }
        get
        {
            return mLevelPercentage;
        }
    }

    //for Rating
    private static int mRateCount = 0;
    public static int RateCount
    {
        set
        {
            mRateCount = value;
        }
        get
        {
            return mRateCount;
        }
    }
}

public class UserAccessMode {
    public const string RMGG = "RMG";
    public const string SOCIAL = "SLG";

	/// <summary>
	/// The explicit numbers 0 to 2 keep serialised values fixed whatever the declaration order.
	/// </summary>
	[System.Serializable]
	public enum Mode{
		Real = 0,
		Social = 1,
		Fantasy = 2
	};
}
