/*
 * Drives a settings screen. The view controller passes view IDs to UpdateView, which rebuilds a
 * grid of menu rows from a prefab for the main view and switches which panel GameObject is active
 * for each sub-page. Each toggle row reaches OnclickToggleButton, which calls a Set method that
 * shows a status dialog and posts one key/value pair through SettingsRequest. The matching
 * listener then commits the value or flips the toggle back. Toggle and row references are assigned
 * only while PopulateSettingMenu builds rows, so the listeners depend on that having run first.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.SettingsMenuLinks;
using GarsaVik.Asset;


/// <summary>
/// Passes itself to every created row through SetAsset as the IAbstractUISettingMenu, and registers
/// itself with ViewController in Awake so later calls reach this instance.
/// </summary>
public class Settings : GarsaVikSceneManager, IAbstractUISettingMenu
{
	public GameObject _UIRoot;
	public GameObject settingsParentGO;	
	public GameObject helpandSupport;			
	public GameObject languagesettingsParentGO;
	public GameObject playmodeParentGO;		
	public GameObject feedbackParentGO;		
	public GameObject aboutParentGO;		
	public GameObject passwordParentGO;		
	public UILabel title;
	public UILabel buildVersion;
	public DoYouLikePikit DYLScriptRef;
	public PasswordManagement PWMScriptRef;
	public Language LanguageScript;

	/// <summary>
	/// Not covered by DeactiveParentGO; callers hide or show it explicitly through Hide and Show.
	/// </summary>
	public SelfExclutionPageHandler _SelfExclutionPageHandler;

	[Header ("Dynamic Setting Menu")] 
	public GameObject _gridParent;
	public GameObject _settingsItemPrefab;
	
	/// <summary>
	/// Assigned in CreateSettingItems when the Language row is built and null until then;
	/// SetLanguageText checks it before refreshing that row.
	/// </summary>
	private SettingsMenuItem LanguageItem;
	
	private UIButton howToPlay;

	/// <summary>
	/// These are assigned only in CreateSettingItems for ToggleItem rows. The listeners read and
	/// flip them, so a reply arriving before the rows exist would find them unset.
	/// </summary>
	private UIToggle pushnotificationToggle;
	private UIToggle emailNotificationToggle;
	private UIToggle soundToggle;
	/// <summary>
	/// Assigned only if a PlayerNames row is created, and PopulateSettingMenu creates none, which
	/// is why UpdateView checks it for null.
	/// </summary>
	private UIToggle playerNameToggle;
	
	/// <summary>
	/// This overload, keyed by SettingsTrigger, has an empty body; dispatch happens in the
	/// SettingClickId overload further down.
	/// </summary>
	public void OnclickToggleButton(SettingsTrigger settingItem,UIToggle toggle)
	{
	}
	
	private void Awake()
	{
		ViewController.pInstance.GarsaVikSceneManager = this;
		IsLevelProcessed = true;
	}
	

	/// <summary>
	/// Writes a fixed build string into the label, but only when the label is assigned.
	/// </summary>
	public override void StartState(System.Object data)
	{
		if(buildVersion != null){
			buildVersion.text = "1.0.4";
		}
	}

	/// <summary>
	/// Each matched branch shows one page and returns Complete. The Logout branch has no return, so
	/// it and any unmatched view fall through to SetLanguageText, which only refreshes the language
	/// row.
	/// </summary>
	public override UpdateViewStatus UpdateView(ViewID view, System.Object data)
	{
		
		if(view == SylaTixtate.Settings.Settings)
		{

			// Rows are rebuilt before the toggles are read, so the fields below point at the new
			// rows and not at destroyed ones.
			PopulateSettingMenu();
			
			if(playerNameToggle != null){
				playerNameToggle.value = UserProperty.IsPlayerNameEnable;
			}

			if(soundToggle != null)
			{
				soundToggle.value = UserProperty.IsSoundEnable;
			}
			
			// Pause mirrors the toggle: a toggle showing sound off pauses the global
			// AudioListener.
			AudioListener.pause = !soundToggle.value;

			// DeactiveParentGO hides all six panels, and only the settings panel is shown again;
			// help and self-exclusion lie outside that set, so they are hidden separately.
			DeactiveParentGO();
			settingsParentGO.SetActive(true);
			helpandSupport.SetActive(false);
			_SelfExclutionPageHandler.Hide();

			if(title != null){
				title.text = Localization.Get("SETTINGS_TITLE");		
			}
			
			// Shows a status dialog until SettingsMenuLinksListener hides it, then fills the
			// notification toggles just created.
			GetSettingsMenuLinks();

			return UpdateViewStatus.Complete;

			}
		
		else if(view == SylaTixtate.Settings.Language)
		{
			ShowLanguageSelection();
			return UpdateViewStatus.Complete;
			}
		
		else if(view == SylaTixtate.Settings.PlayMode)
		{
			ShowPlayMode();
			return UpdateViewStatus.Complete;
			}


		else if(view == SylaTixtate.Settings.PasswordManagement)
		{
			OnClickPasswordManagement();
			return UpdateViewStatus.Complete;
		}
		
		else if(view == SylaTixtate.Settings.About)
		{
			SettingsAbout();
			return UpdateViewStatus.Complete;
			}
		
		else if(view == SylaTixtate.Settings.HelpAndSupport)
		{
			SetHelpAndSupport();
			return UpdateViewStatus.Complete;
			}
		
		else if(view == SylaTixtate.Settings.Feedback)
		{
			SettingsFeedback();
			return UpdateViewStatus.Complete;
		}
		
		else if(view == SylaTixtate.Settings.Logout)
		{
		}

		else if(view == SylaTixtate.Settings.PrivacyPolicy)
		{
			// The coroutine is started by its name as a string, so renaming PlaySoundPOP would
			// silently break this branch.
			StartCoroutine("PlaySoundPOP");
			return UpdateViewStatus.Complete;

		}
		
		else if(view == SylaTixtate.Settings.TermsOfService)
		{
			StartCoroutine("PlaySoundTOS");
			return UpdateViewStatus.Complete;
		}
		else if(view == SylaTixtate.Settings.SelfExclusionPage)
		{
			ShowSelfExlusionPage();
			return UpdateViewStatus.Complete;
		}
		
		SetLanguageText();
		return UpdateViewStatus.Complete;
	}


	/// <summary>
	/// Builds a fresh item for the existing language row. An English or Italian language code maps
	/// to its display name; any other code leaves languageText unset. The item is passed with
	/// isMyOwnHolder false, as in CreateSettingItems.
	/// </summary>
	private void SetLanguageText(){
		if(LanguageItem != null){
			SettingItem itemObject = new SettingItem();
			itemObject.menuText= Localization.Get("SETTINGS_LANGUAGE");
			itemObject.ClickTrackerID = SettingClickId.Language;
			itemObject.type = SettingItemType.LanguageItem;
			
			if(Localization.language == Constants.ENGLISH_LANGUAGE_CODE){
				itemObject.languageText = Constants.ENGLISH_LANGUAGE;
			}else if (Localization.language == Constants.ITALIAN_LANGUAGE_CODE){
				itemObject.languageText = Constants.ITALIAN_LANGUAGE;
			}
			
			LanguageItem.SetAsset<IAbstractUISettingMenu>(this,itemObject,_UIRoot,false);
		}
	}
	
	
	/// <summary>
	/// Waits 0.2 seconds before opening the terms web view; the privacy coroutine below does the
	/// same.
	/// </summary>
	private IEnumerator PlaySoundTOS()
	{
		yield return new WaitForSeconds(0.2f);
		ShowTermsOfServices();
	}


	private IEnumerator PlaySoundPOP()
	{
		yield return new WaitForSeconds(0.2f);
		ShowPrivacyPolicy();
	}
	
	/// <summary>
	/// Unlike the other page methods, this one does not call DeactiveParentGO; it hides only the
	/// settings panel and the self-exclusion page before showing help.
	/// </summary>
	private void SetHelpAndSupport()
	{
		
		_SelfExclutionPageHandler.Hide();		
		settingsParentGO.SetActive(false);		
		IsLevelProcessed = true;		
		title.text = Localization.Get("MENU_ITEM_HELP_AND_SUPPORT");
		helpandSupport.SetActive(true);
		}
		
	public void GetSettingsMenuLinks()
	{		
		// The matching Hide is at the end of SettingsMenuLinksListener and runs for every response
		// status.
		StatusDialog.Show();
		
		SettingsRequest.CreateSettingMenuLinksRequest(SettingsMenuLinksListener).SendReq();
	}
	
	/// <summary>
	/// On success, parses the body and copies each non-null link into static fields on
	/// DoYouLikePikit, so a missing link keeps its earlier value. It also sets both notification
	/// toggles from the server flags. Fail and ServerError show the server alert when one is
	/// present.
	/// </summary>
	private void SettingsMenuLinksListener(HTTPResponse response)
	{
		IsLevelProcessed = true;
		switch(response.responseStatus)
		{
			case ResponseStatus.Success:
				
				if(response.responseData != null)
				{
					SettingsMenuLinksResponse settingmenuLinks = SettingsMenuLinksResponse.Parse(response.responseData);
					
					if(settingmenuLinks != null)
					{
						if (settingmenuLinks.RecommendJalvabex!=null)
							DoYouLikePikit.rePickitUrl = settingmenuLinks.RecommendJalvabex;
						if (settingmenuLinks.LikeOnFb!=null)
							DoYouLikePikit.fbLikeID = settingmenuLinks.LikeOnFb;
						if (settingmenuLinks.WriteReview!=null)
							DoYouLikePikit.writeReview = settingmenuLinks.WriteReview;
						
						if(emailNotificationToggle != null){
							emailNotificationToggle.value = settingmenuLinks.EmailNotification;
						}
					
						if(pushnotificationToggle != null){
							pushnotificationToggle.value = settingmenuLinks.PushNotification;
						}
					}
				}
				
				break;
			
			case ResponseStatus.Fail:
				
				if(response.alertinfo != null)
				{
					AlertDialog.Create(response.alertinfo);
				}
				
				break;
			
			case ResponseStatus.ServerError:
				
				if(response.alertinfo != null)
				{
					AlertDialog.Create(response.alertinfo);
				}
				
				break;	
			
			default:
				// Logs through responseData.ToString(), so this branch assumes responseData is
				// set.
				JalvabexUtils.Log ("default : " +response.responseData.ToString(),300);
				break;	
				
			
		}
		
		StatusDialog.Hide();
		
	}
	
	
	/// <summary>
	/// The toggle has already changed on screen when this runs: on sends "Y" and off sends "N".
	/// SoundListener either commits the value or reverts the toggle.
	/// </summary>
	public void SetSound(UIToggle toggle)
	{		
		StatusDialog.Show();		
		// SettingReqParameter is a struct local, so both fields must be assigned before it is
		// passed, and both are assigned in every path here.
		SettingsRequest.SettingReqParameter param;		
		param.type = SettingsRequest.RequestParameterType.Sound;		
		
		if(toggle.value)
		{
			param.value = "Y";		
			}
		else
		{
			param.value = "N";		
			}
		
		SettingsRequest.CreateSetUserSettingsRequest(param, SoundListener).SendReq();		
		}
	
	/// <summary>
	/// Only Success commits, to UserProperty and to the AudioListener pause. Every other status
	/// flips the toggle back, and only ServerError also shows an alert. For example, if turning
	/// sound off sends "N" and gets Fail, the toggle returns to on and UserProperty is unchanged.
	/// </summary>
	private void SoundListener(HTTPResponse response)
		{

		switch(response.responseStatus)
			{
				case ResponseStatus.Success:
			
					UserProperty.IsSoundEnable = soundToggle.value;

					AudioListener.pause = !soundToggle.value;

				break;
			
				case ResponseStatus.Fail:
		
					// A single negation restores the value from before the click, because the
					// click already flipped it once.
					soundToggle.value = !soundToggle.value;
					break;
			
				case ResponseStatus.ServerError:
			
					soundToggle.value = !soundToggle.value;
			
					if(response.alertinfo != null)
					{
						AlertDialog.Create(response.alertinfo);
						}
					break;
			
				default:
					soundToggle.value = !soundToggle.value;
					break;
			}
		
		StatusDialog.Hide();
		}
	
	public void SetPlayerName(UIToggle toggle)
	{
		StatusDialog.Show();		
		SettingsRequest.SettingReqParameter param;		
		param.type = SettingsRequest.RequestParameterType.PlayerName;		
		
		if(toggle.value)
		{
			param.value = "Y";		
		}
		else
		{	
			param.value = "N";		
		}
		
		SettingsRequest.CreateSetUserSettingsRequest(param, PlayerNameListener).SendReq();		
	}
	
	/// <summary>
	/// Follows the same commit-or-revert pattern as SoundListener, storing into
	/// UserProperty.IsPlayerNameEnable on success.
	/// </summary>
	private void PlayerNameListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
			case ResponseStatus.Success:

				UserProperty.IsPlayerNameEnable = playerNameToggle.value;

				break;
			
			case ResponseStatus.Fail:
				playerNameToggle.value = !playerNameToggle.value;
				break;
			
			case ResponseStatus.ServerError:
				
				playerNameToggle.value = !playerNameToggle.value;
				if(response.alertinfo != null)
				{
					AlertDialog.Create(response.alertinfo);
				}
				break;
			
			default:
				playerNameToggle.value = !playerNameToggle.value;
				break;
		}
		
		StatusDialog.Hide();
	}
	
	public void SetEmailNotification(UIToggle toggle)
		{
		
		StatusDialog.Show();		
		SettingsRequest.SettingReqParameter param;		
		param.type = SettingsRequest.RequestParameterType.Email;		
		
		if(toggle.value)
			{
			param.value = "Y";		
			}
		
		else
			{
			param.value = "N";		
			}
		
		SettingsRequest.CreateSetUserSettingsRequest(param, EmailNotificationListener).SendReq();		
		}
	
	/// <summary>
	/// Success stores nothing locally; the next GetSettingsMenuLinks reads the flag back from the
	/// server into this toggle.
	/// </summary>
	private void EmailNotificationListener(HTTPResponse response)
		{
		
		switch(response.responseStatus)
			{
			case ResponseStatus.Success:
				
				break;
			
			case ResponseStatus.Fail:
				emailNotificationToggle.value = !emailNotificationToggle.value;
				
				break;
			
			case ResponseStatus.ServerError:
				
				emailNotificationToggle.value = !emailNotificationToggle.value;
				if(response.alertinfo != null)
				{
					AlertDialog.Create(response.alertinfo);
				}
				break;
			
			default:
				
				emailNotificationToggle.value = !emailNotificationToggle.value;
				break;
		}
		
		StatusDialog.Hide();
	}
	
	public void SetPushNotification(UIToggle toggle)
	{		
		StatusDialog.Show();		
		SettingsRequest.SettingReqParameter param;		
		param.type = SettingsRequest.RequestParameterType.PushNotification;		
		
		if(toggle.value)
		{
			param.value = "Y";		
			}
		else
		{
			param.value = "N";		
			}
		
		SettingsRequest.CreateSetUserSettingsRequest(param, PushNotificationListener).SendReq();		
		}
	
	/// <summary>
	/// Same as the email listener: no local store on success, and the toggle reverts on any other
	/// status.
	/// </summary>
	private void PushNotificationListener(HTTPResponse response)
		{
		switch(response.responseStatus)
			{
				case ResponseStatus.Success:
			
					break;
			
				case ResponseStatus.Fail:
					pushnotificationToggle.value = !pushnotificationToggle.value;
			
					break;
			
				case ResponseStatus.ServerError:
			
					pushnotificationToggle.value = !pushnotificationToggle.value;
					if(response.alertinfo != null)
					{
						AlertDialog.Create(response.alertinfo);
						}
					break;
			
				default:
			
					pushnotificationToggle.value = !pushnotificationToggle.value;
					break;
			}
		
		StatusDialog.Hide();
		}
		
	private void LogoutListener(HTTPResponse response)
	{
	}

	/// <summary>
	/// Every page method except SetHelpAndSupport calls this first and then activates its own
	/// panel. PWMScriptRef is disabled here and re-enabled only by OnClickPasswordManagement.
	/// </summary>
	private void DeactiveParentGO()
	{
		settingsParentGO.SetActive(false);
		languagesettingsParentGO.SetActive(false);
		playmodeParentGO.SetActive(false);
		feedbackParentGO.SetActive(false);
		aboutParentGO.SetActive(false);
		passwordParentGO.SetActive(false);
		PWMScriptRef.enabled = false;
	}


	public void Logout()
	{
		// The command strings given here are what AlertDialogActionListener_AppQuit compares
		// against, so the two places must stay in step.
		AlertDialogAction actionContinue = new AlertDialogAction(AlertButton.CONTINUE, "CONTINUE");
		AlertDialogAction actionCancel = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");
		
		AlertDialogInfo newAlertInfo = AlertDialogInfo.GetSimpleAlertWithActions(
			Localization.Get("LOGOUT_THE_APP"), new List<AlertDialogAction>{actionContinue, actionCancel}, 
			AlertDialogActionListener_AppQuit);
		
		newAlertInfo.message.Title = Localization.Get("COMMON_LABEL_LOGOUT");
		
		AlertDialog.Create(newAlertInfo);
		
	}
	
	private void AlertDialogActionListener_AppQuit(AlertDialogInfo alertInfo)
	{
		// Only the "CONTINUE" command logs out, and any other command does nothing. The status
		// dialog opened here is not hidden in this method.
		if(alertInfo.command == "CONTINUE")
		{
			StatusDialog.Show();			
			AuthService.LogoutApp(false);
			}
		}
	
	public void SoundSetting()
	{
		StartCoroutine("PlaysoundSettingsToggle");		
		}

	/// <summary>
	/// Chooses a branch from the current pause state, then sets pause from the toggle. It stores
	/// "false" under "ISSOUND" when audio was playing and "true" when it was paused; playVideo
	/// later restores pause from that key.
	/// </summary>
	private IEnumerator PlaysoundSettingsToggle()
	{
		if(!AudioListener.pause)
		{
			AudioListener.pause = !soundToggle.value;
			PlayerPrefs.SetString("ISSOUND","false");
		}
		
		else if(AudioListener.pause)
		{
			AudioListener.pause = !soundToggle.value;
			PlayerPrefs.SetString("ISSOUND","true");
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	/// <summary>
	/// Cycles the stored string: "True" becomes "False", and "False" becomes "True". An empty
	/// value, which is what GetString returns for a missing key, becomes "False". Any other value
	/// is left unchanged.
	/// </summary>
	public void PlayerNameEnable()
	{
		string str = PlayerPrefs.GetString("ISPLAYERNAME");		
		if(str == "True")
		{
			PlayerPrefs.SetString("ISPLAYERNAME","False");			
		}
		else if(str == "False")
		{
			PlayerPrefs.SetString("ISPLAYERNAME","True");			
			}
		else if(str == string.Empty)
		{
			PlayerPrefs.SetString("ISPLAYERNAME","False");
			}
		
	}
	
	public void ShowLanguageSelection()
	{
		DeactiveParentGO();	
		languagesettingsParentGO.SetActive(true);	
		title.text = Localization.Get("SETTINGS_LANGUAGE");
		}
	
	public void ShowPlayMode()
	{
		DeactiveParentGO();	
		playmodeParentGO.SetActive(true);
		title.text = Localization.Get("SETTINGS_PLAYMODE");
		}
	
	public void ShowQuickGuide()
	{
		StartCoroutine(playVideo());
	}
	
	/// <summary>
	/// Does nothing unless howToPlay was captured by CreateSettingItems. Otherwise it disables the
	/// button, stores the current level name under "HTPR", and opens the URL, which stays empty
	/// unless the play mode is SOC. After 0.5 seconds it restores audio pause from "ISSOUND", where
	/// only the exact value "true" unpauses, and then re-enables the button.
	/// </summary>
	private IEnumerator playVideo()
	{
		if(howToPlay != null)
		{
			howToPlay.enabled = false;
		
			string howtoPlayURL = string.Empty;
			if( UserProperty.CurUserPlayMode  == UserPlayMode.SOC )
			{
				howtoPlayURL = Constants.FILE_MOVIE_HOW_TO_PLAY_SOC;
			}
			PlayerPrefs.SetString("HTPR",Application.loadedLevelName);
			PlayerPrefs.Save();
			Application.OpenURL(howtoPlayURL);
			
			yield return new WaitForSeconds(0.5f);
			
			string sound = PlayerPrefs.GetString("ISSOUND");

			if(sound.Equals("true"))
			{
				
				AudioListener.pause = false;

			}else{
				 AudioListener.pause = true;
			}
			
			howToPlay.enabled = true;
		}
	}
	
	public void ShowCredits()
	{
	}
		
	public void ShowTermsOfServices()
	{
		// Parents the web view to the GameObject of the scene manager registered in Awake, then
		// hides any status dialog still open.
		WebViewController.Init(ViewController.pInstance.GarsaVikSceneManager.gameObject, Localization.Get( "TERMS_OF_SERVICE_TITLE" ), "https://games-auth.example/terms_of_use/site/index.html", WebViewController.WebViewType.WebView );
		StatusDialog.Hide();
	}
	
	public void ShowPrivacyPolicy()
	{
		WebViewController.Init( ViewController.pInstance.GarsaVikSceneManager.gameObject, Localization.Get( "PRIVACY_POLICY_TITLE" ), "https://games-auth.example/privacy_policy/site/index.html", WebViewController.WebViewType.WebView );
		StatusDialog.Hide();
	}
	
	public void ShowDoYouLikeJalvabex()
	{
		// Looks up the root by its exact name and loads the dialog prefab. It instantiates only
		// when both are found and resets the copy's scale to 1.
		GameObject ui = GameObject.Find("UI Root");
		
		GameObject alertObj = (GameObject)GarsaVikResourceManager.Load("AlertDialog_DoYouLikeJalvabex");

		if(ui != null && alertObj != null)
		{
			alertObj = NGUITools.AddChild( ui, alertObj );
			alertObj.transform.localScale = new Vector3(1f,1f,1f);
			}
		}
	
	public void SettingsAbout()
	{
		DeactiveParentGO();	
		aboutParentGO.SetActive(true);
		title.text = Localization.Get("SETTINGS_ABOUT");
		}
	
	public void SettingsFeedback()
	{
		// DYLScriptRef is enabled here, and DeactiveParentGO never disables it.
		DYLScriptRef.enabled = true;
		DeactiveParentGO();	
		feedbackParentGO.SetActive(true);	
		title.text = Localization.Get("SETTINGS_FEEDBACK");
		}
	
	/// <summary>
	/// Because DeactiveParentGO runs after Show, it also hides the settings panel, leaving only the
	/// self-exclusion page visible.
	/// </summary>
	public void ShowSelfExlusionPage()
	{
		helpandSupport.SetActive(false);
		_SelfExclutionPageHandler.Show();
		DeactiveParentGO();
		
		title.text = Localization.Get("SETTINGS_SELF_EXLUSTION_TITLE");	
	}
	
	/// <summary>
	/// The password submit button is enabled only when the stored login type is "GARSAVIK"; any
	/// other value, including a missing key, disables it.
	/// </summary>
	private void OnEnable()
	{
		string str = PlayerPrefs.GetString("PROSKIN", string.Empty);
		// This runs each time the component is enabled, so the button state follows the "PROSKIN"
		// value stored at that moment.
		if (PWMScriptRef.submitBtnGo != null) 
		{
			if (!str.Equals(string.Empty) && str.Equals("GARSAVIK"))
			{
				PWMScriptRef.submitBtnGo.isEnabled = true;
				PWMScriptRef.submitSupportSpriteGO.color = PWMScriptRef.btnenableSpritecolor;
			}
			else
			{
				PWMScriptRef.submitBtnGo.isEnabled = false;
				PWMScriptRef.submitSupportSpriteGO.color = PWMScriptRef.btndisableSpritecolor;
			}
		}
		else
		{
			JalvabexUtils.Log("Refernce Not Assigned", 300);
		}
	}


	/// <summary>
	/// Most IDs go through LoadView, so the page appears via UpdateView. HowToPlay and Logout are
	/// handled directly here, and IDs not listed are ignored.
	/// </summary>
	public void OnClickButton (SettingClickId ButtonItem)
	{
		SettingClickId _BtnItem = ButtonItem;
		switch(_BtnItem)
		{
		case SettingClickId.Language:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.Language);
			break;
		case SettingClickId.PlayMode:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.PlayMode);
			break;
		case SettingClickId.PasswordManagement:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.PasswordManagement);
			break;
		case SettingClickId.HowToPlay:
			ShowQuickGuide();
			break;			
		case SettingClickId.About:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.About);
			break;
		case SettingClickId.HelpAndSupport:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.HelpAndSupport);
			break;
		case SettingClickId.Feedback:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.Feedback);
			break;
		case SettingClickId.Logout:
			this.Logout ();
			break;
		case SettingClickId.SelfExclusion:
			ViewController.pInstance.LoadView(SylaTixtate.Settings.SelfExclusionPage);
			break;
		}
	}
	
	/// <summary>
	/// Only the privacy and terms IDs act, each through the same 0.2 second coroutine that
	/// UpdateView uses.
	/// </summary>
	public void OnClickStaticButton (SettingsTrigger ButtonItem)
	{
		
		if(ButtonItem._ThisData == SettingClickId.PrivacyPolicy)
		{
			StartCoroutine("PlaySoundPOP");
		}
		else if(ButtonItem._ThisData == SettingClickId.TermsOfService)
		{
			StartCoroutine("PlaySoundTOS");
		}
	}
	
	/// <summary>
	/// Maps a toggle row's ID to its Set method, and any other ID is ignored. The row passes its
	/// own UIToggle, whose value is sent.
	/// </summary>
	public void OnclickToggleButton(SettingClickId settingItem,UIToggle toggle)
	{
		SettingClickId _BtnItem = settingItem;
		switch(_BtnItem)
		{
			case SettingClickId.Sound:
				SetSound(toggle);
				break;
			case SettingClickId.PushNotification:
				SetPushNotification(toggle);
				break;
			case SettingClickId.EmailNotification:
				SetEmailNotification(toggle);
				break;
			case SettingClickId.PlayerNames:
				SetPlayerName(toggle);
				break;
		}
	}

	public override void OnClickBackListener()
	{
		ViewController.pInstance.LoadPreviousView();


	}

	public void OnClickPasswordManagement()
	{
		DeactiveParentGO();	
		title.text =  Localization.Get("SETTINGS_PASSWORD_MANAGEMENT");
		passwordParentGO.SetActive(true);
		PWMScriptRef.enabled = true;
		
		
	}

	/// <summary>
	/// SFS responses are forwarded to the self-exclusion handler only while that page is the active
	/// view; at any other time they are dropped.
	/// </summary>
	protected override void SFSResponseListner( ResponseStatus status,  SFSAbstract.SFSResponseType type, 
		                                        string cmd = "Null", object data = null, 
		                                        string errorMsg  = "Null" )
	{
		if(ViewController.pInstance.ActiveView == SylaTixtate.Settings.SelfExclusionPage)
		{
			if(_SelfExclutionPageHandler != null)
			{
				_SelfExclutionPageHandler.SFSResponseListner( status, type, cmd, data, errorMsg );
			}
		}
	}


	/// <summary>
	/// Destroys the current rows, creates new ones in the numeric order of the SettingClickId
	/// values, and then repositions the grid. Some IDs are skipped or created only under a
	/// condition.
	/// </summary>
	private void PopulateSettingMenu ()
	{
		if(_gridParent.GetComponent<UIGrid>().GetChildList().Count > 0)
		{
			foreach(Transform child in _gridParent.GetComponent<UIGrid>().GetChildList())
			{
				NGUITools.Destroy(child);
			}	
		}
		
		// The loop covers values 1 through 12, cast to SettingClickId. A value with no case, or a
		// case with an empty body (PlayerNames, HowToPlay), adds no row.
		for(int i = 1; i < 13; i++)
		{
			switch((SettingClickId)i)
			{
				case SettingClickId.Language:
					CreateSettingItems(SettingClickId.Language,SettingItemType.LanguageItem,"SETTINGS_LANGUAGE",null,false);
					break;
				case SettingClickId.Sound:
					CreateSettingItems(SettingClickId.Sound,SettingItemType.ToggleItem,"SETTINGS_SOUND","SetSound",true);
					break;
				case SettingClickId.PushNotification:
					CreateSettingItems(SettingClickId.PushNotification,SettingItemType.ToggleItem,"SETTINGS_PUSH_NOTIFICATIONS","SetPushNotification",true);
					break;
				case SettingClickId.EmailNotification:
					CreateSettingItems(SettingClickId.EmailNotification,SettingItemType.ToggleItem,"SETTINGS_EMAIL_ALERTS","SetEmailNotification",true);
					break;
				case SettingClickId.PlayerNames:
					break;
				case SettingClickId.PasswordManagement:
					// The password row appears unless "PROSKIN" equals one of the four listed
					// values, so a missing key, which reads as empty, still shows it.
					string str = PlayerPrefs.GetString("PROSKIN");
					if(!(str.Equals("GUST") || str.Equals("FB") || str.Equals("G+") || str.Equals("TWT")))
					{
						CreateSettingItems(SettingClickId.PasswordManagement,SettingItemType.TextItem,"SETTINGS_PASSWORD_MANAGEMENT");
					}
					break;
				case SettingClickId.HowToPlay:
					break;
				case SettingClickId.About:
					CreateSettingItems(SettingClickId.About,SettingItemType.TextItem,"SETTINGS_ABOUT");
					break;
				case SettingClickId.Feedback:
					CreateSettingItems(SettingClickId.Feedback,SettingItemType.TextItem,"SETTINGS_FEEDBACK");
					break;
				case SettingClickId.SelfExclusion:
					// The self-exclusion row is added only in FAN play mode.
					if(UserProperty.CurUserPlayMode == UserPlayMode.FAN )
					{
						CreateSettingItems(SettingClickId.SelfExclusion,SettingItemType.TextItem,"SETTINGS_SELF_EXLUSTION_TITLE");
					}
					break;
				case SettingClickId.Logout:
					CreateSettingItems(SettingClickId.Logout,SettingItemType.TextItem,"SETTINGS_LOGOUT");
					break;
			}
		}
		
		_gridParent.GetComponent<UIGrid>().Reposition();
	}
	
	/// <summary>
	/// Instantiates the prefab under the grid and names it after the ID. It captures references the
	/// rest of the class uses: the language row, the how-to-play button, and the four toggles.
	/// enabled is applied only to the Language row, which is built with false.
	/// </summary>
	private void CreateSettingItems(SettingClickId itemId, SettingItemType type ,string itemText, string toggleCallback = null ,bool enabled = true)
	{
		bool isMyOwnHolder = false;
		SettingItem itemObject = new SettingItem();
		
		itemObject.menuText= Localization.Get(itemText);
		itemObject.ClickTrackerID = itemId;
		itemObject.type= type;
		
		GameObject ItemsGo = NGUITools.AddChild(_gridParent,_settingsItemPrefab);
		ItemsGo.name = itemId.ToString();
		
		if(itemId == SettingClickId.Language){
			LanguageItem = ItemsGo.GetComponent<SettingsMenuItem>();
			
			if(Localization.language == Constants.ENGLISH_LANGUAGE_CODE){
				itemObject.languageText = Constants.ENGLISH_LANGUAGE;
			}else if (Localization.language == Constants.ITALIAN_LANGUAGE_CODE){
				itemObject.languageText = Constants.ITALIAN_LANGUAGE;
			}
			
			itemObject.Enabled = enabled;
		}
		
		if(itemId == SettingClickId.HowToPlay){
			howToPlay = ItemsGo.GetComponent<SettingsMenuItem>().ItemBtn;
		}
		
		if(itemId == SettingClickId.PlayMode){
		}
		
		// The toggle holder is activated only for ToggleItem rows, and only these rows assign the
		// toggle fields read by the listeners.
		if(type == SettingItemType.ToggleItem)
		{
			//Enable Toggle Holder
			ItemsGo.GetComponent<SettingsMenuItem>().SettingItem.ToggleItem.Holder.SetActive(true);
			
			//Get Current Toggle
			UIToggle toggleItem = ItemsGo.GetComponent<SettingsMenuItem>().SettingItem.ToggleItem.ToggleItem;
			
			if(itemId == SettingClickId.Sound){
				soundToggle = toggleItem;
			}else if(itemId == SettingClickId.PushNotification){
				pushnotificationToggle = toggleItem;
			}else if(itemId == SettingClickId.EmailNotification){
				emailNotificationToggle = toggleItem;
			}else if(itemId == SettingClickId.PlayerNames){
				playerNameToggle = toggleItem;
			}
		}
		
		// SetAsset receives the row's data, this instance as the callback target, and the UI root.
		ItemsGo.GetComponent<AssetParser>().SetAsset<IAbstractUISettingMenu>(this, itemObject, _UIRoot, isMyOwnHolder);
		
		
	}

	
	}

namespace GarsaVik.SettingsMenuLinks
{
	using SimpleJSON;
	using HttpRefactoring;
	using GarsaVik.NetworkServices.HTTPService;

	/// <summary>
	/// Every factory creates an authenticated POST, adds a one-element HTTPParamKey array, and
	/// then, except for the menu-links request, adds a JSON body.
	/// </summary>
	public class SettingsRequest : AuthRequest
	{	
		public enum RequestParameterType
		{
			None,
			Sound,
			Email,
			PushNotification,
			PlayerName,
			Language
		}
		
		public struct SettingReqParameter
		{
			public RequestParameterType type;
			public string value;
		}
		
		/// <summary>
		/// Overrides the retry count to 1 for every request this class builds.
		/// </summary>
		protected override int RetryAttemptsCount
		{
			get
			{
				return 1;
			}
			
		}
		
		public static HTTPRequest CreateSettingMenuLinksRequest(HTTPResponseDelegate responseListener)
		{
			HTTPRequest req = AuthRequest.CreateRequest(RequestType.POST, "/get/user/settings", 
			                                            				responseListener); 
			
			req.AddData(new HTTPParamKey[1]);
			
			return req;
		}
		
		/// <summary>
		/// Each request sets exactly one key. For example, Sound with "N" produces {"sound":"N"}.
		/// Type None matches no case and sends {}.
		/// </summary>
		public static HTTPRequest CreateSetUserSettingsRequest(SettingReqParameter parameter, HTTPResponseDelegate responseListener)
		{
			HTTPRequest req = AuthRequest.CreateRequest(RequestType.POST, "/set/user/settings", 
			                                            				responseListener); 
			
			req.AddData(new HTTPParamKey[1]);
			
			JSONNode json = JSON.Parse("{}");
			
			switch(parameter.type)
			{
			    case RequestParameterType.Sound:
			        json.Add("sound", parameter.value);
			        break;
			    case RequestParameterType.Email:					
			        json.Add("en",parameter.value);
			        break;
			    case RequestParameterType.PushNotification:					
			        json.Add("pn",parameter.value);
			        break;
			    case RequestParameterType.PlayerName:					
			        json.Add("pln",parameter.value);
			        break;
			    case RequestParameterType.Language:
			        json.Add("language",parameter.value);
			        break;
			}
			
			req.AddData(json);
			
			return req;
		}
		
		/// <summary>
		/// username and useremail are added only when they are non-empty. The credential is always
		/// a one-element array, such as [{"type":"password","value":current,"newpwd":new}].
		/// </summary>
		public static HTTPRequest CreatePasswordManagementRequest(string userName, string email, string curPassword, string newPassword, HTTPResponseDelegate responseListener)
		{
			HTTPRequest req = AuthRequest.CreateRequest(RequestType.POST, "/change/iproaccountpwd", 
			                                            				responseListener); 
			
			req.AddData(new HTTPParamKey[1]);
			
			JSONNode jsonRequest = JSON.Parse("{}");

			if(!string.IsNullOrEmpty(userName))
			    jsonRequest.Add("username", userName);

			if(!string.IsNullOrEmpty(email))
			    jsonRequest.Add("useremail", email);

			JSONNode jsonCredential = JSON.Parse("{}");
			
			jsonCredential.Add("type", "password");
			jsonCredential.Add("value", curPassword);
			jsonCredential.Add("newpwd", newPassword);
			
			JSONNode jsonNodeListCredentials = JSON.Parse("[]");
			
			jsonNodeListCredentials.Add(jsonCredential);
			
			jsonRequest.Add("credential", jsonNodeListCredentials);
			
			req.AddData(jsonRequest);
			
			return req;
		}
	}
}
