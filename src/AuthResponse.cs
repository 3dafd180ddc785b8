/*
 * Turns login JSON from the server into response objects. Along the way it copies many values into
 * the shared static UserProperty settings and into PlayerPrefs. There are two parse paths.
 * AuthResponse.JSONToAuthResponse reads a flat payload. AutheticationResponse.ToJson reads a
 * nested one and passes each section's JSON text to the matching ToJson of UserInfo, SessionInfo,
 * ProfileInfo, AuthSettingsInfo or ChannelInfo. Each of those re-parses the text it is given, so a
 * section can also be parsed on its own. Both paths write the same UserProperty fields and
 * PlayerPrefs keys (display name, avatar, TOS, sport and league), so whichever parser runs last
 * decides the stored values.
 */
using UnityEngine;
using System;
using GarsaVik.Games;
using SimpleJSON;
using GarsaVik.GameData;
using GarsaVik.Auth.Respone;
using System.Collections.Generic;

/// <summary>
/// Holds the result of the flat login format. Most fields have public setters. authToken and opm
/// have no setters, so outside this class only JSONToAuthResponse can fill them.
/// </summary>
public class AuthResponse {

	private string userName;
	private string avURL; 
	private string displayName;
	private string garsaVikToken;
	private string authToken;
	private string ip;
	private int port;
	private string zoneName;
	private string accountType;
	private UserAccessOrPlayMode userPlayMode;
	private UserAccessOrPlayMode userAccessMode;
	private string message;
	private string skin;

	/// <summary>
	/// Play modes the user may pick from. Stays null unless the response carries a non-empty opm
	/// array.
	/// </summary>
	List<string>opm;
	private string hdr;
	private string msg;
	private string external_uuid;
	private bool tos;
	private bool validemail;
	private string errorMsg;
	/// <summary>
	/// Filled only when the response has spref while the self-exclusion settings page is the active
	/// view; otherwise it stays null.
	/// </summary>
	public SelfExclusionData selfExclusionData = null;
	private string sportsName;
	private string leagueName;
	private bool isDemoGamePlay;

	public AuthResponse() {

	}

	public bool Validemail {
		get {
			return validemail;
		}
		set {
			validemail = value;
		}
	}

	public string UserName {
		get {
			return userName;
		}
		set {
			userName = value;
		}
	}

	public string AvUrl {
		get {
			return avURL;
		}
		set {
			avURL = value;
		}
	}

	public string DisplayName{
		get{
			return displayName;
		}
		set{ 
			displayName = value;
		}
	}

	public string GarsaVikToken
	{
		get{
			return garsaVikToken;
		}
		
		set{
			garsaVikToken = value;
		}
	}

	/// <summary>
	/// Read-only from outside; the parser writes the authToken field directly.
	/// </summary>
	public string AuthToken
	{
		get{
			return authToken;
		}
	}

	public string IP {
		get {
			return ip;
		}
		set {
			ip = value;
		}
	}

	public int Port {
		get {
			return port;
		}
		set {
			port = value;
		}
	}

	public string ZoneName {
		get {
			return zoneName;
		}
		set {
			zoneName = value;
		}
	}

	public string AccountType {
		get {
			return accountType;
		}
		set {
			accountType = value;
		}
	}

	public UserAccessOrPlayMode UserAccOrPlayMode {
		get {
			return userPlayMode;
		}
		
		set {
			userPlayMode = value;
		}
	}

	public UserAccessOrPlayMode UserAccessMode {
		get {
			return userAccessMode;
		}

		set {
			userAccessMode = value;
		}
	}

	public string Message {
		get {
			return message;
		}

		set {
			message = value;
		}
	}

	public string Skin {
		get {
			return skin;
		}
		
		set {
			skin = value;
		}
	}



	public string Hdr {
		get {
			return hdr;
		}
		set {
			hdr = value;
		}
	}

	public string Msg {
		get {
			return msg;
		}
		set {
			msg = value;
		}
	}

	public string External_Uuid {
		get {
			return external_uuid;
		}
		set {
			external_uuid = value;
		}
	}

	public string ErrorMsg {
		get {
			return errorMsg;
		}
		set {
			errorMsg = value;
		}
	}

	public string SportsName {
		get {
			return sportsName;
		}
		set {
			sportsName = value;
		}
	}

	public string LeagueName {
		get {
			return leagueName;
		}
		set {
			leagueName = value;
		}
	}

	/// <summary>
	/// Null unless JSONToAuthResponse found at least one opm entry.
	/// </summary>
	public List<string> OptionalPlayModes {
		get {
			return opm;
		}
	}

	public bool IsDemoGamePlay{
		get{
			return isDemoGamePlay;
		}
	}

	/// <summary>
	/// Parses the JSON data into an AuthResponse.
	/// </summary>
	/// <returns>The parsed response, or null for empty data.</returns>
	public static AuthResponse JSONToAuthResponse(string jsonData){

		// Stays null for null or empty input, and is returned as null in that case.
		AuthResponse authRes = null;

		if (jsonData != null && jsonData.Length > 0) {
			JSONNode jsonResponse = JSON.Parse (jsonData);			
			authRes = new AuthResponse ();
			
			// username and garsaVikToken are read without a presence check, unlike most of the
			// keys that follow.
			authRes.UserName = jsonResponse ["username"].Value;
			authRes.GarsaVikToken = jsonResponse ["garsaVikToken"].Value;
			
			// Writes the backing field because AuthToken has no setter.
			if (jsonResponse ["authToken"] != null) {		
				authRes.authToken = jsonResponse ["authToken"].Value;
			}

			// sd and pln go straight into UserProperty as the sound and player-name switches; the
			// returned object does not keep them.
			if (jsonResponse ["sd"] != null) {	
				UserProperty.IsSoundEnable = jsonResponse ["sd"].AsBool;
			}

			if (jsonResponse ["pln"] != null) {	
				UserProperty.IsPlayerNameEnable = jsonResponse ["pln"].AsBool;
			}
			
			// Unlocked leagues are stored as the raw JSON array text, and only when the array has
			// at least one entry. An empty array leaves the earlier UserProperty value in place.
			if (jsonResponse ["ul"] != null) {
				JSONArray jsonArray = jsonResponse ["ul"].AsArray;

				if (jsonArray != null && jsonArray.Count > 0) {
					UserProperty.UnlocakedScreenLeagues = jsonResponse ["ul"].ToString ();
				}
			}

			if (jsonResponse ["dlang"] != null) {	
				UserProperty.CHOOSEN_LANGUAGE = jsonResponse ["dlang"].Value;
			}

			// league and sports are mirrored into both UserProperty and the response. When a key
			// is absent, UserProperty is reset to empty so a previous login's value does not
			// linger, while the response field stays null.
			if (jsonResponse ["league"] != null) {	
				UserProperty.CurrentLeagueName = jsonResponse ["league"].Value;
				authRes.LeagueName = jsonResponse ["league"].Value;
			} else {
				UserProperty.CurrentLeagueName = string.Empty;
			}

			if (jsonResponse ["sports"] != null) {
				UserProperty.CurrentSportName = jsonResponse ["sports"].Value;
				authRes.SportsName = jsonResponse ["sports"].Value;
			} else {
				UserProperty.CurrentSportName = string.Empty;
			}
			// The lobby address is nested under lobbyConnect, and that object is indexed without a
			// presence check.
			authRes.IP = jsonResponse ["lobbyConnect"] ["lobbyserver"].Value;

			// tos true means the terms were accepted, so the stored flag is its negation. A
			// missing tos means the terms must be shown. Example: tos=true gives
			// IsTOSRequiered=false.
			if (jsonResponse ["tos"] != null) {
				
				UserProperty.IsTOSRequiered = !jsonResponse ["tos"].AsBool;
			} else {
				UserProperty.IsTOSRequiered = true;
			}

			// The port arrives as a string. If it is empty, Port keeps its default of 0. Otherwise
			// int.Parse converts it, for example "9933" becomes 9933, and a non-numeric string
			// makes int.Parse throw.
			string portString = jsonResponse ["lobbyConnect"] ["lobbyport"].Value;
			
			if (portString != null && portString.Length > 0) {
				authRes.Port = portString == null ? -1 : int.Parse (portString);
			}

			authRes.ZoneName = jsonResponse ["lobbyConnect"] ["name"].Value;
			authRes.AccountType = jsonResponse ["acctype"].Value;

			if (jsonResponse ["dailyBonusInfo"] != null) {
			} else {
				PickitUtils.Log("Daily Bonus info is null",Info.LogType.Severe);
			}

			// userPlayMode is parsed only if it has a mode key. A mode that is still non-empty
			// after trimming is persisted under USER_PLAY_MODE and saved at once.
			if (jsonResponse ["userPlayMode"] != null && jsonResponse ["userPlayMode"] ["mode"] != null) {
				authRes.UserAccOrPlayMode = UserAccessOrPlayMode.JSONToUserAccessOrPlayMode (jsonResponse ["userPlayMode"].ToString());
				
				if (authRes.UserAccOrPlayMode != null && authRes.UserAccOrPlayMode.Mode != null && !string.IsNullOrEmpty(authRes.UserAccOrPlayMode.Mode.Trim() )) {
					
					PickitUtils.Log ("Response Play Mode : " + authRes.UserAccOrPlayMode.Mode + ",   Active Mode : " , Info.LogType.Severe);
					
					PlayerPrefs.SetString ("USER_PLAY_MODE", authRes.UserAccOrPlayMode.Mode);
					PlayerPrefs.Save();
				}
			}
			
			// Same pattern as the play mode, but the mode is not trimmed, so any non-empty string
			// is persisted under USER_ACCESS_MODE.
			if (jsonResponse ["userAccessMode"] != null && jsonResponse ["userAccessMode"] ["mode"] != null) {
				authRes.UserAccessMode = UserAccessOrPlayMode.JSONToUserAccessOrPlayMode (jsonResponse ["userAccessMode"].ToString());
				
				if (authRes.UserAccessMode != null && authRes.UserAccessMode.Mode != null && authRes.UserAccessMode.Mode.Length > 0) {
					PlayerPrefs.SetString ("USER_ACCESS_MODE", authRes.UserAccessMode.Mode);
					PlayerPrefs.Save();
				}
			}
			// Each opm entry is copied as its string Value. The list is then handed to
			// UserProperty, and the array's JSON text is persisted under PLAY_MODES, the same key
			// AlertToOptionalPlayMode writes.
			if (jsonResponse ["opm"] != null) {
				JSONArray jsonArray = jsonResponse ["opm"].AsArray;
				
				if (jsonArray != null && jsonArray.Count > 0) {
					authRes.opm = new List<string> ();
					int i = 0;
					for (i = 0; i < jsonArray.Count; i++) {
						authRes.opm.Add (jsonArray [i].Value);
					}
					UserProperty.OptionalPlayModes = authRes.OptionalPlayModes;
					
					PlayerPrefs.SetString ("PLAY_MODES", jsonResponse ["opm"].AsArray.ToString());
					PlayerPrefs.Save();
				}
			}

			// message, skin, hdr, msg, externalUuid and validemail are copied without presence
			// checks.
			authRes.Message = jsonResponse["message"].Value;

			authRes.Skin = jsonResponse["skin"].Value;

			authRes.Hdr = jsonResponse["hdr"].Value;
			
			authRes.Msg = jsonResponse["msg"].Value;
			
			authRes.External_Uuid = jsonResponse["externalUuid"].Value;

			authRes.Validemail = jsonResponse["validemail"].AsBool;

			// av2 is read only when present; otherwise AvUrl stays null and the avatar branch
			// below logs.
			if (jsonResponse["av2"] != null) {
				authRes.AvUrl = jsonResponse["av2"].Value;
			}

			// A non-empty displayName becomes the global display name and is stored under UN. An
			// empty one clears UserProperty.UserDisplayName and logs authRes.ToString() as a
			// severe entry.
			authRes.DisplayName = jsonResponse["displayName"].Value;
			if(authRes.DisplayName!=null && authRes.DisplayName.Length!= 0){
				UserProperty.UserDisplayName=authRes.DisplayName;
				PlayerPrefs.SetString ("UN", authRes.DisplayName);
			}else{
				UserProperty.UserDisplayName=string.Empty;
				PickitUtils.Log("authResponse.DisplayName is null : \n"+authRes.ToString(),Info.LogType.Severe);
			}

			// The AV key keeps the last non-empty avatar URL. An empty URL leaves the stored value
			// untouched and is only logged.
			if(authRes.AvUrl!=null && authRes.AvUrl.Length!= 0){
				PlayerPrefs.SetString("AV",authRes.AvUrl);
			}else{
				PickitUtils.Log("authResponse.AvUrl is null",Info.LogType.Severe);
			}
			// When ld is present, the whole response, not just the ld part, is passed to
			// LobbyDataInfo.
			if (jsonResponse ["ld"] != null) {		
				LobbyDataInfo.SetLobbyResponse (jsonResponse.ToString());
			}
			// spref is applied only while the self-exclusion settings page is the active view. It
			// is saved to prefs only when its EndTime differs from DateTime.MinValue, that is,
			// when an end time was actually set.
			if (jsonResponse["spref"] != null && ViewController.pInstance.ActiveView == SylaTixtate.Settings.SelfExclusionPage) {
                        authRes.selfExclusionData = new SelfExclusionData(jsonResponse["spref"].ToString());
                        if (authRes.selfExclusionData.EndTime != DateTime.MinValue)
                        {
                             authRes.selfExclusionData.SaveToPrefs();
                        }
				}

			// isDemoPlay is stored in UserProperty.IsSignup, the same global that
			// SessionInfo.ToJson sets from demoPlay.
			if (jsonResponse["isDemoPlay"]!=null) {
				UserProperty.IsSignup = jsonResponse["isDemoPlay"].AsBool;
			}
		}

		return authRes;
	}

	/// <summary>
	/// Reads an alert payload whose play modes sit under message.opm. Returns them as a list, or
	/// null when the key is absent or the array is empty. It also refreshes the TOS flag by the
	/// same rule as the login parsers and persists the array under PLAY_MODES. It does not touch
	/// UserProperty.OptionalPlayModes, so callers get the list only through the return value.
	/// </summary>
	public static List<string> AlertToOptionalPlayMode(string alertData){
		
		List<string> opm = null;
		JSONNode jsonResponse = JSON.Parse (alertData);

		if (jsonResponse ["tos"] != null) {
			
			UserProperty.IsTOSRequiered = !jsonResponse ["tos"].AsBool;
		} else {
			UserProperty.IsTOSRequiered = true;
		}
		
		if (jsonResponse ["message"] != null && jsonResponse ["message"]["opm"] != null) {
			JSONArray jsonArray = jsonResponse ["message"]["opm"].AsArray;
			
			if (jsonArray != null && jsonArray.Count > 0) {
				opm = new List<string> ();
				int i = 0;
				for (i = 0; i < jsonArray.Count; i++) {
					opm.Add (jsonArray [i].Value);
					}
				PlayerPrefs.SetString ("PLAY_MODES", jsonResponse ["message"]["opm"].AsArray.ToString());
				PlayerPrefs.Save();
				}
			}
		return opm;
		}
}

/// <summary>
/// Result of the nested login format. Each section property stays null when its key is missing or
/// its own parser returns null.
/// </summary>
public class AutheticationResponse
{
	private UserInfo userInfo;
	
	private SessionInfo sessionInfo;
	
	private ErrorMessageInfo error;

	private GarsaVik.AssetBundleManagment.ResourceManagment.VariantResponse variants;
	
	private LobbyConnectInfo lobbyConnect;
	
	private VersionUpdate versionUpdate;

    private SelfExclusionData selfExclusionData;
	
	public AutheticationResponse ()
	{
		
	}
	
	public UserInfo UserInfo {
		get {
			return userInfo;
		}
		set {
			userInfo = value;
		}
	}

	public SessionInfo SessionInfo {
		get {
			return sessionInfo;
		}
		set {
			sessionInfo = value;
		}
	}

	public ErrorMessageInfo Error {
		get {
			return error;
		}
		set {
			error = value;
		}
	}

	public GarsaVik.AssetBundleManagment.ResourceManagment.VariantResponse Variants {
		get {
			return variants;
		}
		set {
			variants = value;
		}
	}

	public LobbyConnectInfo LobbyConnect {
		get {
			return lobbyConnect;
		}
		set {
			lobbyConnect = value;
		}
	}

	public VersionUpdate VersionUpdateDetails {
		get {
			return versionUpdate;
		}
		set {
			versionUpdate = value;
		}
	}

    public SelfExclusionData SelfExclusionData
    {
        get
        {
            return selfExclusionData;
        }
        set
        {
            selfExclusionData = value;
        }
    }

	/// <summary>
	/// Parses the nested login JSON and returns null for null or empty input. Each present section
	/// is turned back into text and passed to its own parser, so their UserProperty and PlayerPrefs
	/// side effects run in this order: userInfo, sessionInfo, error, variants, lobby,
	/// versionupdate, then signupBonus and spref.
	/// </summary>
	public static AutheticationResponse ToJson(string jsonData)
	{
		AutheticationResponse authResponse = null;
		
		if (jsonData != null && jsonData.Length > 0) {

			JSONNode jsonResponse = JSON.Parse (jsonData);
			
			authResponse = new AutheticationResponse ();
			
			if (jsonResponse["userInfo"]!=null) {
				authResponse.UserInfo = global::UserInfo.ToJson(jsonResponse["userInfo"].ToString());
			}

			if (jsonResponse["sessionInfo"]!=null) {
				// SessionInfo.ToJson returns null when a required token or skin is missing. That
				// leaves SessionInfo null while the other sections still parse.
				authResponse.SessionInfo = global::SessionInfo.ToJson(jsonResponse["sessionInfo"].ToString());
			}

			if (jsonResponse["error"]!=null) {
				authResponse.Error = ErrorMessageInfo.Parse(jsonResponse["error"].ToString());
			}

			if (jsonResponse["variants"]!=null) {	
                    authResponse.Variants = new GarsaVik.AssetBundleManagment.ResourceManagment.VariantResponse(jsonResponse["variants"].ToString());
			}
			
			// In this format the lobby section is keyed lobby; the flat format uses lobbyConnect.
			if (jsonResponse["lobby"]!=null) {
				authResponse.LobbyConnect = LobbyConnectInfo.ToJson(jsonResponse["lobby"].ToString());
			}

			if (jsonResponse["versionupdate"]!=null) {
               authResponse.VersionUpdateDetails = new VersionUpdate(jsonResponse["versionupdate"].ToString());
			}

			// signupBonus is read without a presence check. Only non-empty text overwrites
			// UserProperty.SignUpBonusText, so an earlier value survives an empty one.
			if (!string.IsNullOrEmpty(jsonResponse["signupBonus"].Value)) {
				UserProperty.SignUpBonusText = jsonResponse["signupBonus"].Value;
			}

			//if data applicable only update it to setting page
			if (jsonResponse["spref"] != null && ViewController.pInstance.ActiveView==SylaTixtate.Settings.SelfExclusionPage) {
                    authResponse.SelfExclusionData = new SelfExclusionData(jsonResponse["spref"].ToString());
                    if (authResponse.SelfExclusionData.EndTime != DateTime.MinValue)
                    {
                            authResponse.SelfExclusionData.SaveToPrefs();
                    }
			}

		}
		
		return authResponse;

	}
}

/// <summary>
/// User section of the nested response. Its parser also updates the global display name, the UN
/// pref and the TOS flag.
/// </summary>
public class UserInfo
{
	private string externalUuid;

	private string userName;

	private string displayName;

	private ProfileInfo profile;

	private bool validEmail;

	private bool tos;

	public UserInfo ()
	{

	}

	public string ExternalUuid {
		get {
			return externalUuid;
		}
		set {
			externalUuid=value;
		}
	}

	public string UserName {
		get {
			return userName;
		}
		set {
			userName=value;
		}
	}

	public string DisplayName {
		get {
			return displayName;
		}
		set {
			displayName=value;
		}
	}

	public ProfileInfo Profile {
		get {
			return profile;
		}
		set {
			profile=value;
		}
	}

	public bool ValidEmail {
		get {
			return validEmail;
		}
		set {
			validEmail=value;
		}
	}

	public bool Tos {
		get {
			return tos;
		}
		set {
			tos=value;
		}
	}

	/// <summary>
	/// Returns null for null or empty input. Otherwise every key is optional, and a missing one
	/// leaves its property at its default.
	/// </summary>
	public static UserInfo ToJson(string jsonData)
	{
		UserInfo userInfo=null;
		
		if (jsonData != null && jsonData.Length > 0) {
			
			JSONNode jsonResponse = JSON.Parse (jsonData);
			
			userInfo = new UserInfo ();
			
			if (jsonResponse["externalUuid"]!=null) {
				userInfo.ExternalUuid = jsonResponse["externalUuid"].Value;
			}
			
			if (jsonResponse["userName"]!=null) {
				userInfo.UserName = jsonResponse["userName"].Value;
			}
			
			// An absent displayName leaves UserProperty.UserDisplayName unchanged, unlike the flat
			// parser. A present but empty one clears it and logs.
			if (jsonResponse["displayName"]!=null) {

				userInfo.DisplayName = jsonResponse["displayName"].Value;

					if(userInfo.DisplayName!=null && userInfo.DisplayName.Length!= 0){
						UserProperty.UserDisplayName=userInfo.DisplayName;
						PlayerPrefs.SetString ("UN", userInfo.DisplayName);
					}else{
						UserProperty.UserDisplayName=string.Empty;
						PickitUtils.Log("authResponse.DisplayName is null : \n"+userInfo.ToString(),Info.LogType.Severe);
					}

			}
			
			if (jsonResponse["validEmail"]!=null) {
				userInfo.ValidEmail = jsonResponse["validEmail"].AsBool;
			}
			
			if (jsonResponse["profile"]!=null) {
				userInfo.Profile = ProfileInfo.ToJson(jsonResponse["profile"].ToString());
			}

			// tos true means accepted, so IsTOSRequiered is its negation. A missing tos forces the
			// flag to true and leaves Tos false.
			if (jsonResponse["tos"]!=null) {
				userInfo.Tos = jsonResponse["tos"].AsBool;
				UserProperty.IsTOSRequiered = !userInfo.Tos;
			}else {
				UserProperty.IsTOSRequiered = true;
			}
			

			
		}
		
		return userInfo;
	}
}

/// <summary>
/// Profile section: avatar URL, language, and nested balance, limit, partner, statistics and
/// settings objects, each built by its own parser.
/// </summary>
public class ProfileInfo
{

	private string avatar;
	
	private string dlang;
	
	private BalanceInfo calvilioWallet;
	
	private BalanceInfo chips;
	
	private BalanceInfo funds;
	
	private LimitationInfo wdaLimit;
	
	private LimitationInfo depositLimit;
	
	private PartnerInfo calvilio;
	
	private GameStaticsInfo gameStatics;
	
	private AuthSettingsInfo settings;
	
	
	public ProfileInfo ()
	{
		
	}

	public string AvUrl {
		get {
			return avatar;
		}
		set {
			avatar=value;
		}
	}

	public string Dlang {
		get {
			return dlang;
		}
		set {
			dlang=value;
		}
	}

	public BalanceInfo CalvilioWallet {
		get {
			return calvilioWallet;
		}
		set {
			calvilioWallet=value;
		}
	}

	public BalanceInfo Chips {
		get {
			return chips;
		}
		set {
			chips=value;
		}
	}

	public BalanceInfo Funds {
		get {
			return funds;
		}
		set {
			funds=value;
		}
	}

	public LimitationInfo WdaLimit {
		get {
			return wdaLimit;
		}
		set {
			wdaLimit=value;
		}
	}

	public LimitationInfo DepositLimit {
		get {
			return depositLimit;
		}
		set {
			depositLimit=value;
		}
	}

	public PartnerInfo Calvilio {
		get {
			return calvilio;
		}
		set {
			calvilio=value;
		}
	}

	public GameStaticsInfo GameStatics {
		get {
			return gameStatics;
		}
		set {
			gameStatics=value;
		}
	}

	public AuthSettingsInfo Settings {
		get {
			return settings;
		}
		set {
			settings=value;
		}
	}

	/// <summary>
	/// Returns null for null or empty input. Each nested object is built only when its key is
	/// present, so callers must expect nulls.
	/// </summary>
	public static ProfileInfo ToJson(string jsonData)
	{
		ProfileInfo profileInfo=null;
		
		if (jsonData != null && jsonData.Length > 0) {
			
			JSONNode jsonResponse = JSON.Parse (jsonData);
			
			profileInfo = new ProfileInfo ();
			
			// A present but empty avatar only logs; AV keeps whatever URL was stored before.
			if (jsonResponse["avatar"]!=null) {
				profileInfo.AvUrl = jsonResponse["avatar"].Value;

				if(profileInfo.AvUrl!=null && profileInfo.AvUrl.Length!= 0)
				{
					PlayerPrefs.SetString("AV", profileInfo.AvUrl);
	            }else{
					PickitUtils.Log("authResponse.AvUrl is null",Info.LogType.Severe);
				}
			}

			// The language is written to the global UserProperty.CHOOSEN_LANGUAGE as well as to
			// this object.
			if (jsonResponse["dlang"]!=null) {
				UserProperty.CHOOSEN_LANGUAGE = jsonResponse["dlang"].Value;
                profileInfo.Dlang = jsonResponse["dlang"].Value;
			}
			
			if (jsonResponse["calvilioWallet"]!=null) {
				profileInfo.CalvilioWallet = BalanceInfo.ToJson(jsonResponse["calvilioWallet"].ToString());
			}
			
			if (jsonResponse["chips"]!=null) {
				profileInfo.Chips = BalanceInfo.ToJson(jsonResponse["chips"].ToString());
			}
			
			if (jsonResponse["funds"]!=null) {
				profileInfo.Funds = BalanceInfo.ToJson(jsonResponse["funds"].ToString());
			}
			
			if (jsonResponse["wdaLimit"]!=null) {
				profileInfo.WdaLimit = LimitationInfo.ToJson(jsonResponse["wdaLimit"].ToString());
			}
			
			if (jsonResponse["depositLimit"]!=null) {
				profileInfo.DepositLimit = LimitationInfo.ToJson(jsonResponse["depositLimit"].ToString());
			}
			
			if (jsonResponse["calvilio"]!=null) {
				profileInfo.Calvilio = PartnerInfo.ToJson(jsonResponse["calvilio"].ToString());
			}
			
			if (jsonResponse["gameStatics"]!=null) {
				profileInfo.GameStatics = GameStaticsInfo.ToJson(jsonResponse["gameStatics"].ToString());
			}
			
			// Settings are parsed last, and AuthSettingsInfo.ToJson in turn updates the sound,
			// player-name and unlocked-league globals.
			if (jsonResponse["settings"]!=null) {
				profileInfo.Settings = AuthSettingsInfo.ToJson(jsonResponse["settings"].ToString());
			}
			
		}
		
		return profileInfo;
	}

}

/// <summary>
/// User settings section. Sound, player name and the unlocked list are also pushed into
/// UserProperty; the other switches are kept only on this object.
/// </summary>
public class AuthSettingsInfo
{
	private bool sound;
	
	private  bool pln;
	
	private string[] ul;
	
	private bool en;
	
	private bool pn;

	private bool fantasyAllow;

	private bool marketingAllow;

	private bool dataCollectionAllow;

	private bool clickTrackingAllow;

	public AuthSettingsInfo ()
	{

	}

	public bool Sound {
		get {
			return sound;
		}
		set {
			sound=value;
		}
	}

	public bool PlayerName {
		get {
			return pln;
		}
		set {
			pln=value;
		}
	}

	public string[] UnlockedApp {
		get {
			return ul;
		}
		set {
			ul=value;
		}
	}

	public bool EmailNotific {
		get {
			return en;
		}
		set {
			en=value;
		}
	}

	public bool PushNotific {
		get {
			return pn;
		}
		set {
			pn=value;
		}
	}
	
	public bool FantasyAllow {
		get {
			return fantasyAllow;
		}
		set {
			fantasyAllow=value;
		}
	}

	public bool MarketingAllow {
		get {
			return marketingAllow;
		}
		set {
			marketingAllow=value;
		}
	}

	public bool DataCollectionAllow {
		get {
			return dataCollectionAllow;
		}
		set {
			dataCollectionAllow=value;
		}
	}

	public bool ClickTrackingAllow {
		get {
			return clickTrackingAllow;
		}
		set {
			clickTrackingAllow=value;
		}
	}

	/// <summary>
	/// Returns null for null input, and also when the parse result has no children, so an empty
	/// object {} gives null rather than an instance with all switches false.
	/// </summary>
	public static AuthSettingsInfo ToJson(string jsonData)
	{
		AuthSettingsInfo authSettingInfo=null;

		if (jsonData == null) {
			return authSettingInfo;
		}
		JSONNode jsonResponse = JSON.Parse (jsonData);

		if (jsonResponse != null && jsonResponse.Count > 0) {
			
			authSettingInfo = new AuthSettingsInfo ();
			
			if (jsonResponse["sound"]!=null) {
				authSettingInfo.Sound = jsonResponse["sound"].AsBool;
				UserProperty.IsSoundEnable = authSettingInfo.Sound;
			}

			if (jsonResponse["pln"]!=null) {
				authSettingInfo.PlayerName=jsonResponse["pln"].AsBool;
				UserProperty.IsPlayerNameEnable = authSettingInfo.PlayerName;
			}
			
			// ul is stored twice: as raw JSON text in UserProperty when it has entries, and as a
			// string array here. Example: ["a","b"] gives an UnlockedApp of length 2, each element
			// converted by a string cast.
			if (jsonResponse["ul"]!=null) {
				JSONArray jsonArray = jsonResponse ["ul"].AsArray;
			
				if (jsonArray != null && jsonArray.Count > 0) {
					UserProperty.UnlocakedScreenLeagues = jsonResponse ["ul"].ToString ();
				}
				
						authSettingInfo.UnlockedApp = new string[jsonArray.Count];
				
						for (int i = 0; i < authSettingInfo.UnlockedApp.Length; i++) {
								authSettingInfo.UnlockedApp[i] = (string)jsonArray[i];
						}
			}
			
			if (jsonResponse["en"]!=null) {
				authSettingInfo.EmailNotific=jsonResponse["en"].AsBool;
			}
			
			if (jsonResponse["pn"]!=null) {
				authSettingInfo.PushNotific=jsonResponse["pn"].AsBool;
			}

			if (jsonResponse["fantasy"]!=null) {
				authSettingInfo.FantasyAllow=jsonResponse["fantasy"].AsBool;
			}

			if (jsonResponse["marketing"]!=null) {
				authSettingInfo.MarketingAllow=jsonResponse["marketing"].AsBool;
			}

			if (jsonResponse["dataCollection"]!=null) {
				authSettingInfo.DataCollectionAllow=jsonResponse["dataCollection"].AsBool;
			}

			if (jsonResponse["clickTracking"]!=null) {
				authSettingInfo.ClickTrackingAllow=jsonResponse["clickTracking"].AsBool;
			}
			
		}
		
		return authSettingInfo;
	}

}

/// <summary>
/// Session section. garsaVikToken, authToken and skin are required.
/// </summary>
public class SessionInfo
{
	/// <summary>
	/// Read from the provider key; may stay null.
	/// </summary>
	private string provider;
	
	private string garsaVikToken;
	
	private string authToken;
	
	private string ssoToken;
	
	/// <summary>
	/// Built by UserAccessInfo.ToJson from the userAccess section when present.
	/// </summary>
	private UserAccessInfo userAccess;
	
	private string acctype;
	
	private string skin;
	
	private ChannelInfo channel;
	
	private bool demoPlay;
	
	private ProviderSesDetailInfo providerSesDetail;

	public SessionInfo ()
	{

	}

	public string Provider {
		get {
			return provider;
		}
		set {
			provider=value;
		}
	}

	public string GarsaVikToken {
		get {
			return garsaVikToken;
		}
		set {
			garsaVikToken=value;
		}
	}

	public string AuthToken {
		get {
			return authToken;
		}
		set {
			authToken=value;
		}
	}

	public string SsoToken {
		get {
			return ssoToken;
		}
		set {
			ssoToken=value;
		}
	}

	public UserAccessInfo UserAccess {
		get {
			return userAccess;
		}
		set {
			userAccess=value;
		}
	}

	public string AccountType {
		get {
			return acctype;
		}
		set {
			acctype=value;
		}
	}

	public string Skin {
		get {
			return skin;
		}
		set {
			skin=value;
		}
	}

	public ChannelInfo Channel {
		get {
			return channel;
		}
		set {
			channel=value;
		}
	}

	public bool DemoPlay {
		get {
			return demoPlay;
		}
		set {
			demoPlay=value;
		}
	}

	public ProviderSesDetailInfo ProviderSesDetail {
		get {
			return providerSesDetail;
		}
		set {
			providerSesDetail=value;
		}
	}

	/// <summary>
	/// Logs a critical error and returns null for empty input, or when garsaVikToken, authToken or
	/// skin is missing. Fields already read are discarded in that case. The checks run in that
	/// order, so only the first missing key is logged.
	/// </summary>
	public static SessionInfo ToJson(string jsonData)
	{
		SessionInfo sessionInfo = null;
		if (string.IsNullOrEmpty (jsonData)) {
			PickitUtils.LogCriticalError ("Sessioninfo null");
			return null;
		}

				JSONNode jsonResponse = JSON.Parse (jsonData);

				sessionInfo = new SessionInfo ();
				
				if (jsonResponse["provider"]!=null) {
					sessionInfo.provider = jsonResponse["provider"].Value;
				}
				
				if (jsonResponse["garsaVikToken"]!=null) {
					sessionInfo.GarsaVikToken = jsonResponse["garsaVikToken"].Value;
					
				} else {
					PickitUtils.LogCriticalError("garsaVikToken null");
					return null;
				}
				
				if (jsonResponse["authToken"]!=null) {
					sessionInfo.AuthToken = jsonResponse["authToken"].Value;
				} else {
					PickitUtils.LogCriticalError("authToken null");
					return null;
				}
				
				if (jsonResponse["ssoToken"]!=null) {
					sessionInfo.SsoToken = jsonResponse["ssoToken"].Value;
				}
				
				if (jsonResponse["userAccess"]!=null) {
					sessionInfo.UserAccess = UserAccessInfo.ToJson (jsonResponse["userAccess"].ToString());
				}
				
				if (jsonResponse["acctype"]!=null) {
					sessionInfo.AccountType = jsonResponse["acctype"].Value;
				}
				
				if (jsonResponse["skin"]!=null) {
					sessionInfo.Skin = jsonResponse["skin"].Value;
				} else {
					PickitUtils.LogCriticalError("skin null");
					return null;
				}
				
				// The section key is channelInfo; ChannelInfo.ToJson also updates the current
				// sport and league globals.
				if (jsonResponse["channelInfo"]!=null) {
					sessionInfo.Channel = ChannelInfo.ToJson (jsonResponse["channelInfo"].ToString());
				}
				
				// demoPlay is mirrored into UserProperty.IsSignup, the same global the flat parser
				// sets from isDemoPlay.
				if (jsonResponse["demoPlay"]!=null) {
					sessionInfo.DemoPlay = jsonResponse["demoPlay"].AsBool;
					UserProperty.IsSignup = sessionInfo.DemoPlay;
				}
				
				if (jsonResponse["providerSesDetail"]!=null) {
					sessionInfo.ProviderSesDetail = ProviderSesDetailInfo.ToJson(jsonResponse["providerSesDetail"].ToString());
				}

		return sessionInfo;
	}
}

/// <summary>
/// Channel section. channel and category double as the current sport and league names in
/// UserProperty.
/// </summary>
public class ChannelInfo
{
	private string channel;
	
	private string category;
	
	private string subCategory;

	public ChannelInfo ()
	{

	}

	public string Channel {
		get {
			return channel;
		}
		set {
			channel=value;
		}
	}

	public string Category {
		get {
			return category;
		}
		set {
			category=value;
		}
	}

	public string SubCategory {
		get {
			return subCategory;
		}
		set {
			subCategory=value;
		}
	}

	/// <summary>
	/// Returns null for null input or an empty object. For a non-empty object, a missing channel or
	/// category resets the matching UserProperty name to empty, matching the flat parser's sports
	/// and league handling.
	/// </summary>
	public static ChannelInfo ToJson(string jsonData)
	{
		ChannelInfo channelInfo=null;

				if (jsonData == null) {
					return channelInfo;
				}
				
				JSONNode jsonResponse = JSON.Parse (jsonData);
				
				if (jsonResponse != null && jsonResponse.Count > 0) {
					
					channelInfo = new ChannelInfo ();
					
					if (jsonResponse["channel"]!=null) {
						channelInfo.Channel = jsonResponse["channel"].Value;

						UserProperty.CurrentSportName = channelInfo.Channel ;

					}else{

						UserProperty.CurrentSportName = string.Empty;
						
					}
					
					if (jsonResponse["category"]!=null) {
						channelInfo.Category = jsonResponse["category"].Value;

						UserProperty.CurrentLeagueName = channelInfo.Category;

					}else {

						UserProperty.CurrentLeagueName = string.Empty;

					}
					
					if (jsonResponse["subCategory"]!=null) {
						channelInfo.SubCategory = jsonResponse["subCategory"].Value;
					}
				}

		return channelInfo;
	}
}
