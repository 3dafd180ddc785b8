/*
 * Drives a configuration screen for picking server addresses and debug options. On Start it fills
 * labels and toggles from ApplicationProperty and Constants. It fills three popup lists from a
 * fixed address list, plus any saved address not already in that list. Choosing from a popup
 * copies the address into the matching input field. ChangeInstance saves the non-empty fields to
 * PlayerPrefs and then calls HTTPManager.ChangeInstance. Toggle handlers write to static flags and
 * refresh their labels. The back handler loads the splash screen scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using GarsaVik.DataCollection;


public class TempConfig : MonoBehaviour {
	/// <summary>
	/// Scene name for this screen.
	/// </summary>
	public const string SceneName = "Pickit_Config"; 
	
	/// <summary>
	/// PlayerPrefs keys. Start reads and ChangeInstance writes only the auth, game and gift keys.
	/// </summary>
	public const string ACTIVE_AUTH_INSTANCE = "ACTIVEAUTHURL";
	public const string ACTIVE_GAME_INSTANCE = "ACTIVEGAMEURL";
	public const string ACTIVE_GIFT_INSTANCE = "ACTIVEGIFTURL";
	public const string ACTIVE_LOGS_INSTANCE = "ACTIVELOGSURL";
	public const string ACTIVE_LBD_INSTANCE = "ACTIVELBDURL";

	public UIInput authURLInputField;
	public UILabel activeAuthURL;
	public UILabel _DebugEnabledLabel;

	public UIInput pingHTTP;
	public UIInput pingSFS;

	public UILabel appVersionTxt;

	public UIInput _RepoURL;
	public UIInput _RepoVersion;
	public UILabel _AllowRepoChangeText;
	public UIToggle _RepoToggle;
	public UIToggle _DebugToggle;

	public UIPopupList popupList;
	public UIPopupList gameURLPopupList;
	public UIPopupList giftURLPopupList;
	public UIInput giftURLInputField;
	public UILabel activeGiftURL;
	/// <summary>
	/// Rebuilt on each Start and shared by all three popup lists.
	/// </summary>
	List<string> domainList = new List<string>();
	public UIInput gameURLInputField;
	public UILabel activeGameURL;

	/// <summary>
	/// Any labels or inputs can be left unassigned, since each is null-checked. The three popup
	/// lists are used without checks.
	/// </summary>
	void Start() {
		
		if (appVersionTxt != null) {
			appVersionTxt.text = "1.0.4";
		}
		
		if (activeAuthURL != null) {
			// Checks the label that it writes, so either field may be left unassigned.
			activeAuthURL.text = ApplicationProperty.AuthServerUrl;
		}

		if (_DebugToggle != null) {
			_DebugToggle.value = Constants.DEBUG_LOG;
		}

		if (_DebugEnabledLabel != null) {
			_DebugEnabledLabel.text = Constants.DEBUG_LOG.ToString();
		}

		if (activeGameURL != null) {
			activeGameURL.text = ApplicationProperty.GameServerUrl;
		}
		
		if (activeGiftURL != null) {
			activeGiftURL.text = ApplicationProperty.GiftServerUrl;
		}

		if (pingHTTP != null) {
			// The cast drops any fractional part before the number is shown.
			pingHTTP.value = ((int)Constants.GARSAVIK_SERVER_PING_INTERVAL).ToString();
		} 

		if(pingSFS != null) {
			pingSFS.value = ((int)Constants.GARSAVIK_SFS_PING_INTERVAL).ToString();
		}

		// Every popup gets the whole list in this order. The list repeats some entries, and each
		// copy becomes its own popup item.
		domainList.Add("https://games-auth-devcasino.studio-dev.example");
		domainList.Add("https://games-casino-devcasino.studio-dev.example");
		domainList.Add("https://games-gift-devcasino.studio-dev.example");
		domainList.Add("https://games-auth.live-brand.example");
		domainList.Add("https://games-casino.live-brand.example");
		domainList.Add("https://games-gift.live-brand.example");
		domainList.Add("https://games-auth-dev-int.studio-dev.example");
		domainList.Add("https://games-dev-int.studio-dev.example");
		domainList.Add("https://games-casino-dev-int.studio-dev.example");
		domainList.Add("https://games-gift-dev-int.studio-dev.example");
		domainList.Add("https://games-auth-qa01.studio-dev.example");
		domainList.Add("https://games-casino-qa01.studio-dev.example");
		domainList.Add("https://games-gift-qa01.studio-dev.example");
		domainList.Add("https://games-auth.live-brand.example");
		domainList.Add("https://games-casino.live-brand.example");
		domainList.Add("https://games-gift.live-brand.example");
		domainList.Add("https://games-auth-lt.studio-dev.example");
		domainList.Add("https://games-casino-lt.studio-dev.example");
		domainList.Add("https://games-gift-lt.studio-dev.example");
		domainList.Add("http://203.0.113.201:9090");
		domainList.Add("http://203.0.113.202:9090");
		domainList.Add("http://203.0.113.203:9090");
		domainList.Add("http://203.0.113.204:9090");
		
		// Let's get saved url
		string savedAuthUrl = PlayerPrefs.GetString(ACTIVE_AUTH_INSTANCE);

		// Populate the URLs
		foreach (string domain in domainList) {
			// The same address list goes to all three popups, so any address can be chosen for any
			// service.
			popupList.AddItem(domain);
			gameURLPopupList.AddItem(domain);
			giftURLPopupList.AddItem(domain);
		}
		// PlayerPrefs.GetString returns an empty string for a missing key, so Length > 0 means a
		// value was saved. It is added at the end only if it is not already in the list.
		if (savedAuthUrl.Length > 0 && !domainList.Contains(savedAuthUrl)) {
			popupList.AddItem(savedAuthUrl);
		}

		// Let's get saved game url
		string savedGameUrl = PlayerPrefs.GetString(ACTIVE_GAME_INSTANCE);
		if (savedGameUrl.Length > 0 && !domainList.Contains(savedGameUrl)) {
			gameURLPopupList.AddItem(savedGameUrl);
		}
		
		// Let's get saved gift url
		string savedGiftUrl = PlayerPrefs.GetString(ACTIVE_GIFT_INSTANCE);
		if (savedGiftUrl.Length > 0 && !domainList.Contains(savedGiftUrl)) {
			giftURLPopupList.AddItem(savedGiftUrl);
		}
		// Empty values leave the input's current text as it is.
		if (_RepoURL != null && !string.IsNullOrEmpty (ApplicationProperty.AssetRepoURL)) {
			_RepoURL.value = ApplicationProperty.AssetRepoURL;
		}

		if (_RepoVersion != null && !string.IsNullOrEmpty(ApplicationProperty.AssetRepoVersion)) {
			_RepoVersion.value = ApplicationProperty.AssetRepoVersion;
		}

		if (_RepoToggle != null) {
			_RepoToggle.value = ApplicationProperty.AllowRepoChange;
		}

		if (_AllowRepoChangeText != null) {
			_AllowRepoChangeText.text = ApplicationProperty.AllowRepoChange.ToString();
		}
	}
	
	public void OnClickBackListener() {
		LoadSplashScreen();
	}

	/// <summary>
	/// "--" is treated as the no-choice entry, and choosing it leaves the input unchanged.
	/// </summary>
	public void OnSelectInstance() {
		if (!popupList.value.Equals("--")) {
			authURLInputField.value = popupList.value;
		}
	}
	
	public void OnSelectGameInstance() {
		if (!gameURLPopupList.value.Equals("--")) {
			gameURLInputField.value = gameURLPopupList.value;
		}
	}
	
	public void OnSelectGiftInstance() {
		if (!giftURLPopupList.value.Equals("--")) {
			giftURLInputField.value = giftURLPopupList.value;
		}
	}

	/// <summary>
	/// Empty fields are skipped, so their saved values and current URLs stay as they were.
	/// </summary>
	public void ChangeInstance() {
		if (authURLInputField != null && authURLInputField.value.Length > 0) {
			PlayerPrefs.SetString(ACTIVE_AUTH_INSTANCE, authURLInputField.value);
			// Only the auth and game fields also update the live HTTPManager defaults. The gift
			// address is only saved.
			GarsaVik.HTTPService.HTTPManager.GARSAVIK_AUTH_SERVER_DEFAULT_URL = authURLInputField.value;
		}
		if (gameURLInputField != null && gameURLInputField.value.Length > 0) {
			PlayerPrefs.SetString(ACTIVE_GAME_INSTANCE, gameURLInputField.value);
			GarsaVik.HTTPService.HTTPManager.GARSAVIK_GAME_SERVER_DEFAULT_URL = gameURLInputField.value;
		}
		if (giftURLInputField != null && giftURLInputField.value.Length > 0) {
			PlayerPrefs.SetString(ACTIVE_GIFT_INSTANCE, giftURLInputField.value);
		}
		// Writes to storage before switching, so the choice survives a restart.
		PlayerPrefs.Save();
		// Runs even when every field was empty.
		GarsaVik.HTTPService.HTTPManager.ChangeInstance();
	}

	/// <summary>
	/// Changes only the value in memory. Nothing here saves it to PlayerPrefs.
	/// </summary>
	public void AllowRepoChangeToggle(UIToggle toggle) {
		ApplicationProperty.AllowRepoChange = toggle.value;
		
		if (_AllowRepoChangeText != null) {
			_AllowRepoChangeText.text = ApplicationProperty.AllowRepoChange.ToString();
		}
	}

	/// <summary>
	/// Like the repo toggle, this flag is not saved and lasts only while the app runs.
	/// </summary>
	public void DebugEnabledToggle(UIToggle toggle) {
		Constants.DEBUG_LOG = toggle.value;
		if (_DebugEnabledLabel != null) {
			_DebugEnabledLabel.text = Constants.DEBUG_LOG.ToString();
		}
	}

	private void LoadSplashScreen() {
		// The scene name comes from the splash screen class.
		SceneManager.LoadScene(SylaTixtate.SplashScreen.SceneName);
	}
}
