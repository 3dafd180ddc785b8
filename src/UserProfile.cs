/*
 * Runs a user profile screen: it shows the win-loss-draw record, accuracy, name, balances and
 * recent trophies from a profile response, and lets the user pick a favorite team and an avatar
 * through server requests. The view controller calls UpdateView for either the main profile view
 * or the profile-picture view. The profile is parsed once into upRes, and the team and avatar
 * handlers then read and update that same object, so the profile has to be loaded before they run.
 * Each request shows the status dialog, and its listener hides it after switching on the response
 * status. Team and avatar lists are built the first time their containers are empty, and more
 * avatar pages are requested when the scroll view stops near the last item.
 */
using GarsaVik;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GarsaVik.UserProfileInfo;
using GarsaVik.NetworkServices;
using GarsaVik.Payment;
using GarsaVik.Asset;
using GarsaVik.Auth.Respone;
using GarsaVik.Notifications;
using System.Text;
public class UserProfile : GarsaVik.GarsaVikSceneManager {

	public UILabel record;
	public UILabel acc;
	public UILabel userName;
	public UILabel cb;
	public UILabel pw;
	public UILabel pcb;
	public UILabel social_pcb;

	public GameObject favTeam;
	public UIGrid favTeamGrid;
	public UILabel favTeamName;
	public GameObject favTeamJersy;
	public GameObject favTeamChevron;
	/// <summary>
	/// Label of the team row whose abbreviation matched fTeamAbb when the team list was built.
	/// </summary>
	private UILabel selectedFavteam;

	public GameObject userAvatar;
	public GameObject editAvathars;
	public UITable avatharTable;
	public UIScrollView avatharScrollView;
	public UIPanel avatharUIPanel;
	/// <summary>
	/// Parsed profile, filled by FillUserProfileData; UpdateView parses only while this is null,
	/// and the favorite-team and avatar handlers read and overwrite its FavTeam and
	/// CurrentAvatharUrl.
	/// </summary>
	private UserProfileResponse upRes;
	/// <summary>
	/// Team picked in SetFavTeamReq, held so SetFavTeamListener can apply it once the server
	/// accepts it.
	/// </summary>
	private UserTeam setUserFavTeam;
	/// <summary>
	/// Last avatar page received; its IsNext decides whether OnScrollMoveStopped asks for another
	/// page.
	/// </summary>
	private AvatarRes avRes;
	/// <summary>
	/// Avatar picked in SetAvatharReq, held so SetUserProfileListener can apply it on success.
	/// </summary>
	private AvatarUrlList setAvatharurl;
	
	public UILabel fundsTitle;
	public GameObject funds;
	public GameObject partnerwallet;
	public GameObject pickitchipsBal;
	public GameObject manageFundsBtn;
	public GameObject socialPickitchipsBal;
	public GameObject accountsFundsHeaderGO; 
	public GameObject socialMode;
	private Texture2D tex2d;
	public UI2DSprite userAvatarPic;
	
	public UIScrollView scrollviewSelect;
	public AudioClip scrolSound;
	string pathprefix = "file://";
	/// <summary>
	/// Source path that LoadImage downloads from.
	/// </summary>
	string imagPath = string.Empty;
	
	[Header("Trophy Objects")]
	public GameObject recentTrophyGO;
	public UIGrid recentTrophyGrid;
	public GameObject trophyGO;
	public UIGrid trophyGrid;
	public  GameObject trophyItem_Small;
	public GameObject trophyItem_Large;

	private static AndroidJavaObject activityContext = null;
	private static AndroidJavaClass activityClass = null;

	/// <summary>
	/// Abbreviation of the current favorite team, set by SetAvatarAndJessyPic; SetFavoriteTeamList
	/// compares each row against it to preselect one, so it stays null until the profile view has
	/// been updated once.
	/// </summary>
	private string fTeamAbb = null;

	/// <summary>
	/// Prefab cached in a static field, so every instance of this screen shares one load.
	/// </summary>
	private static GameObject mFavoriteTeamItemPrefab;
	private static GameObject FavoriteTeamItemPrefab
	{
		get
		{
			// When the load fails, the error is logged and null is returned; the field stays null,
			// so the next access tries to load again.
			if(mFavoriteTeamItemPrefab == null)
			{
				mFavoriteTeamItemPrefab = GarsaVik.AssetBundleManagment.ResourceManagment.GarsaVikResourceManager.Load("FavouriteTeam") as GameObject;
				if(mFavoriteTeamItemPrefab == null)
				{
					PickitUtils.Log("Error:FavouriteTeamNot found in Resources Folder",(int)PickitUtils.LogDescription.SEV_HIGH);
					return null;
				}
			}
			return mFavoriteTeamItemPrefab;
		}
	}
	
	private static GameObject mProfileScreenPicture;
	private static GameObject ProfileScreenPicture
	{
		get
		{
			// Same lazy, shared loading as FavoriteTeamItemPrefab, for one avatar gallery item.
			if(mProfileScreenPicture == null)
			{
				mProfileScreenPicture = GarsaVik.AssetBundleManagment.ResourceManagment.GarsaVikResourceManager.Load("UserProfile_EditProfilePicture_Gallery_listItem") as GameObject;
				if(mProfileScreenPicture == null)
				{
					PickitUtils.Log("Error:UserProfile_EditProfilePicture_Gallery_listItemNot found in Resources Folder",(int)PickitUtils.LogDescription.SEV_HIGH);
					return null;
				}
			}
			return mProfileScreenPicture;
		}
	}

	#region ViewManager Functions
	void Awake()
	{

		// Registering here lets the view controller send StartState and UpdateView to this
		// instance.
		ViewController.pInstance.GarsaVikSceneManager =this;
	}
	
	
	void Start()
	{

		ViewController.pInstance.AddVewUpdateListner(OnViewUpdated);
	}
	

	void OnDestroy()
	{

		// Removal is skipped when ViewController.IsActive is false, so destroying this object does
		// not reach pInstance then.
		if(ViewController.IsActive)
		   ViewController.pInstance.RemoveViewUpdateListner(OnViewUpdated);
	}

	/// <summary>
	/// Hooks the scroll callbacks that play the drag sound and page the avatar list, then marks the
	/// level as processed.
	/// </summary>
	public override void StartState(object data)
	{
		if(avatharScrollView != null)
		{
			avatharScrollView.onStoppedMoving = OnScrollMoveStopped;
		}
		if(scrollviewSelect != null)
		{
			scrollviewSelect.onDragStarted = OnScrollStart;
		}

		IsLevelProcessed = true;
	}
	public override UpdateViewStatus UpdateView(ViewID view,object data)
	{
		if(view == SylaTixtate.UserProfile.UserProfile)
		{
			// With no cached profile and no response data, the profile load request is started and
			// Failed is returned; a later call that carries the response fills the screen.
			if(upRes== null && data ==null)
			{
				ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
				return UpdateViewStatus.Failed;
			}
			// Only the first response is parsed; later visits reuse upRes and ignore the data
			// passed in.
			if(upRes== null)
				FillUserProfileData(data as HTTPResponse);
			editAvathars.SetActive(false);
			return UpdateViewStatus.Complete;
		}
		if(view == SylaTixtate.UserProfile.SetProfilePic)
		{
			// The picture view needs the profile, so without one the controller redirects to the
			// main profile view.
			if(upRes== null && data ==null)
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection,SylaTixtate.UserProfile.UserProfile);
				return UpdateViewStatus.Failed;
			}
			editAvathars.SetActive(true);
			ShowAvathar();
			return UpdateViewStatus.Complete;
		}
		return UpdateViewStatus.Failed;
	}
	
	// will be called when a view has been updated
	private void OnViewUpdated(ViewID currView,ViewID PrevView)
	{
		// Images are set after the view has updated, not in UpdateView, and only for the main
		// profile view.
		if(currView == SylaTixtate.UserProfile.UserProfile)
		{
			SetAvatarAndJessyPic (upRes);
		}
	}
	/// <summary>
	/// BackKey
	/// </summary>
	
	public override void OnClickBackListener()
	{
		ViewController.pInstance.LoadPreviousView();
	}
	#endregion

	/// <summary>
	/// Always adds three small trophy items, newest first: slot i shows list[Count - i]. With five
	/// trophies it shows indices 4, 3 and 2; with one it shows index 0 and then two null
	/// placeholders. The grid is not cleared, so each call appends three more items.
	/// </summary>
	private void FillRecentTrophyList(List<TrophyUrl> tropyUrlList)
	{
		for (int i = 1 ; i <= 3; i++) {
			if(tropyUrlList != null && tropyUrlList.Count > 0 && tropyUrlList.Count >= i)
				NGUITools.AddChild(recentTrophyGrid.gameObject, trophyItem_Small).GetComponent<GarsaVik.Asset.AssetParser>().SetData (this, tropyUrlList[tropyUrlList.Count - i],true);
			else
				NGUITools.AddChild(recentTrophyGrid.gameObject, trophyItem_Small).GetComponent<GarsaVik.Asset.AssetParser>().SetData (this, null ,true);
		}
		// Reposition lays out the items that were just added.
		recentTrophyGrid.Reposition();
	}

	/// <summary>
	/// UserProfile Fucntions
	/// </summary>
	#region User Profile Functions
	/// <summary>
	/// Gets the user profile from server
	/// </summary>
	public void GetUserProfile()
	{


		StatusDialog.Show();
		UserProfileRequest upReq = new UserProfileRequest();
		// The session token is read from PlayerPrefs under "SESID" for every request on this
		// screen.
		upReq .garsaVikToken  = PlayerPrefs.GetString("SESID");
		HTTPResponseDelegate handler = GetUserProfileListener;
		SendUserProfileRequest.GetUserProfile (upReq,handler);
	}
	
	/// <summary>
	/// Listener for get user profile
	/// </summary>
	/// <param name="response">HTTPResponse.</param>
	private void GetUserProfileListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:
			FillUserProfileData(response);
			
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(response.alertinfo!= null)
				AlertDialog.Create(response.alertinfo);
			break;
		default:
			PickitUtils.Log("default : "+response.responseData.ToString(),(int)PickitUtils.LogDescription.SEV_HIGH);
			break;
			
		}
		// Set on every status, so the level counts as processed even after a failed request.
		IsLevelProcessed = true;
		StatusDialog.Hide();
	}

	private void FillUserProfileData(HTTPResponse httpResponse)
	{
		if(httpResponse.responseData!= null)
		{
			upRes = UserProfileResponse.JSONToUserProfile(httpResponse.responseData);
			if(record!= null)
			{
				// Record reads win-loss-draw; for example Win 10, Loss 4, Draw 1 gives "10-4-1".
				record.text = upRes.Win.ToString() +"-"+upRes.Loss.ToString() + "-" + upRes.Draw.ToString();
			}
			if(acc!= null && upRes.Accuracy!=null)
			{
				acc.text =upRes.Accuracy+"%";
			}
			if(userName!= null && upRes.UserName!=null)
			{
				userName.text =upRes.UserName.ToUpper();
			}
			cb.text = PickitUtils.ConvertWesternWithTwodigitDecimal(upRes.ChipsBalance);
			if(upRes.PartnerWallet!= null)
			{
				double b = Convert.ToDouble(upRes.PartnerWallet);
				pw.text = PickitUtils.ConvertWesternWithTwodigitDecimal(b);
			}
			if(upRes.PickitChipsBalance!= null)
			{
				double a = Convert.ToDouble(upRes.PickitChipsBalance);
				// Both labels get the same value, formatted with the plain format rather than the
				// two-decimal format used for cb and pw.
				pcb.text = PickitUtils.ConvertWesternFormat(a);
				social_pcb.text =  PickitUtils.ConvertWesternFormat(a);
			}
			FillRecentTrophyList(upRes.TropyUrlList);
		}
	}


	/// <summary>
	/// The "[b]...[/b]" wrappers are NGUI bold markup. GetComponentsInChildren with true also
	/// reaches inactive children, so hidden loaders get the URL too.
	/// </summary>
	private void SetAvatarAndJessyPic(UserProfileResponse pUpRes)
	{
		if (pUpRes != null) {
			if (pUpRes.FavTeam != null && favTeamJersy != null && favTeamName != null) {
				fTeamAbb = pUpRes.FavTeam.Abbrivation;
				favTeamName.text = "[b]" + pUpRes.FavTeam.Abbrivation + "[/b]-" + pUpRes.FavTeam.Location;
				LazyLoader[] loaders = favTeamJersy.GetComponentsInChildren<LazyLoader> (true);
				foreach (LazyLoader loader in loaders) {
					loader.SetData (this, pUpRes.FavTeam.JersyUrl);
				}
			}
			if (pUpRes.CurrentAvatharUrl != null && userAvatar != null) {
				LazyLoader[] loaders = userAvatar.GetComponentsInChildren<LazyLoader> (true);
				foreach (LazyLoader loader in loaders) {
					loader.SetData (this, pUpRes.CurrentAvatharUrl);
				}
			}
		} else {
			PickitUtils.Log("Error : Profile Response not saved in 'upRes' to display image",(int)PickitUtils.LogDescription.SEV_HIGH);
		}
	}
	/// <summary>
	/// Gets the team list.
	/// </summary>
	public void GetTeamList()
	{
		StatusDialog.Show();
		UserProfileRequest upReq = new UserProfileRequest();
		upReq .garsaVikToken  = PlayerPrefs.GetString("SESID");
		HTTPResponseDelegate handler = GetTeamListListener;
		// The request is sent only when Constants.isTestLocal is false.
		if(!Constants.isTestLocal)
			SendUserProfileRequest.GetTeamList (upReq,handler);
	}
	
	/// <summary>
	/// Listener for get Team List
	/// </summary>
	/// <param name="response">HTTPResponse.</param>
	private void GetTeamListListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:
			
			// This local upRes hides the field, so the team list never replaces the cached
			// profile.
			UserProfileResponse upRes = UserProfileResponse.JSONToUserProfile(response.responseData);
			// Both conference lists are required; if either is missing, the panel is closed and
			// "No Teams Found" is shown.
			if(upRes!= null && upRes.AFCTeam!=null && upRes.NFCTeam!=null)
			{
				List<UserTeam> AFCTeam = upRes.AFCTeam;
				List<UserTeam> NFCTeam = upRes.NFCTeam;
				
				SetFavoriteTeamList(AFCTeam,"[b]AFC[/b]");
				SetFavoriteTeamList(NFCTeam,"[b]NFC[/b]");
				
				(favTeamGrid.GetComponent<UIGrid>()).Reposition();
			}
			else
			{
				favTeam.SetActive(false);
				GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog("No Teams Found",null));
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(response.alertinfo!= null)
			{
				favTeam.SetActive(false);
				AlertDialog.Create(response.alertinfo);
			}
			break;
		default:
			PickitUtils.Log("default : "+response.responseData.ToString(),(int)PickitUtils.LogDescription.SEV_HIGH);
			break;
		}
		StatusDialog.Hide();
	}

	/// <summary>
	/// For a non-empty list, adds one header row showing the conference title, then one row per
	/// team. The header's button and collider are turned off so it cannot be picked. Each team
	/// row's buttons call SetFavTeamReq with the team and the button's object.
	/// </summary>
	private void SetFavoriteTeamList(List<UserTeam> TeamList,String Type)
	{
		GameObject TeamItem = FavoriteTeamItemPrefab;
		if(TeamList != null && TeamList.Count > 0)
		{
		if(TeamItem != null && favTeamGrid!= null)
		{
			TeamItem = NGUITools.AddChild(favTeamGrid.gameObject,TeamItem);
			foreach (Transform it in TeamItem.transform)
			{
				if(it.name == "SelectedTeam_txt")
				{
					UILabel label = it.GetComponent<UILabel>();
					UIButton btn = it.GetComponent<UIButton>();
					btn.enabled = false;
					label.text = Type;
					label.color = PickitUtils.HexToColor("5d5d5d");
					label.gameObject.GetComponent<BoxCollider>().enabled = false;
					break;
				}
			}
		}
		// TeamItem was replaced by the header instance, so it is reset to the prefab before the
		// team rows are made.
		TeamItem = FavoriteTeamItemPrefab;
		foreach(UserTeam uteam in TeamList)
		{

			if(TeamItem != null && favTeamGrid!= null)
			{
				TeamItem = NGUITools.AddChild(favTeamGrid.gameObject,TeamItem);
				TeamItem.name = "Team";
				Component[] buttoncomp = TeamItem.GetComponentsInChildren(typeof(UIButton),true);
				foreach(UIButton btnComp in buttoncomp)
				{
					// The delegate is bound to SetFavTeamReq by name, so renaming that method or
					// changing its parameters breaks the click: parameters[0] is the team and
					// parameters[1] is the clicked object.
					EventDelegate tmpEvenetDelegate =new  EventDelegate(this,"SetFavTeamReq");
					tmpEvenetDelegate.parameters[0].value = uteam;
					tmpEvenetDelegate.parameters[1].value = btnComp.gameObject;
					
					EventDelegate.Add(btnComp.onClick,tmpEvenetDelegate);
				}
				
				foreach (Transform it in TeamItem.transform)
				{
					if(it.name == "SelectedTeam_txt")
					{
						UILabel label = it.GetComponent<UILabel>();
						label.text = "[b]"+uteam.Abbrivation+"[/b]-"+uteam.Location;
						label.color = PickitUtils.HexToColor("c0c0c0");
						// A row is preselected only when the saved-behaviour store holds the
						// favorite-team key and its abbreviation equals fTeamAbb.
						if(Constants.UserPreviousBehaviour.ContainsImportantKey(Constants.USER_FAVOURITE_TEAM))
						{
							if(fTeamAbb != null && uteam.Abbrivation.Equals(fTeamAbb))
							{
								selectedFavteam = label;
								label.gameObject.GetComponent<UIToggle>().startsActive = true;
								break;
							}
						}
					}
				}
			}
		}
	}
	}
	
	/// <summary>
	/// setUserFavTeam is stored before the check, but no request or dialog follows when the picked
	/// team has the same abbreviation as the current favorite.
	/// </summary>
	public void SetFavTeamReq(UserTeam uteam,GameObject obj)
	{
		if(uteam!= null)
		{
			setUserFavTeam = uteam;
			SetUserProfileRequest spReq = new SetUserProfileRequest();
			spReq .garsavikToken  = PlayerPrefs.GetString("SESID");
			spReq .ftId = uteam.Id;
			if(upRes.FavTeam != null)
			{
				if(upRes.FavTeam.Abbrivation.Equals(uteam.Abbrivation))
				{
					return;
				}
			}
			StatusDialog.Show();
			HTTPResponseDelegate handler = SetFavTeamListener;
			if(!Constants.isTestLocal)
				SendUserProfileRequest.SetUserProfile(spReq,handler);
		}
	}
	
	/// <summary>
	/// Listener for Set User Profile
	/// </summary>
	/// <param name="response">HTTPResponse.</param>
	private void SetFavTeamListener(HTTPResponse response)
	{

		switch(response.responseStatus)
		{
		case ResponseStatus.Success:
			// On success, the panel is closed, the team is copied into upRes, and the name and
			// jersey are refreshed. The chevron goes back to 90 degrees, the closed angle
			// ShowFavTeam also uses.
			if(setUserFavTeam != null)
			{


				favTeam.SetActive(false);
				upRes.FavTeam = setUserFavTeam;
				if(favTeamName!= null)
				{
					favTeamChevron.transform.localEulerAngles = new Vector3(0,0,90.0f);
					favTeamName.text = "[b]"+setUserFavTeam.Abbrivation+"[/b]-"+setUserFavTeam.Location;
					LazyLoader[] loaders = favTeamJersy.GetComponentsInChildren<LazyLoader> (true);
					foreach (LazyLoader loader in loaders) {
						loader.SetData (this, setUserFavTeam.JersyUrl);
					}
				}
			}
			if(response.alertinfo!= null)
				AlertDialog.Create(response.alertinfo);
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(response.alertinfo!= null)
				AlertDialog.Create(response.alertinfo);
			break;
		default:
			PickitUtils.Log("default : "+response.responseData.ToString(),(int)PickitUtils.LogDescription.SEV_HIGH);
			break;
		}
		StatusDialog.Hide();
	}
	
	/// <summary>
	/// Gets the avatar.
	/// </summary>
	/// <param name="setno">Setno.</param>
	private void AvatarReq(int setno)
	{
		StatusDialog.Show();
		AvatarReq avReq = new AvatarReq();
		avReq.GarsavikToken = PlayerPrefs.GetString("SESID");
		avReq.CurrentSet = setno;
		avReq.ItemsPerSet = 12;
		HTTPResponseDelegate handler = GetAvatarListListener;
		if(!Constants.isTestLocal)
			SendUserProfileRequest.GetAvatarList(avReq,handler);
	}
	
	private void GetAvatarListListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:
			
			// Each avatar becomes a gallery item. Its toggle starts on when its Url equals the
			// current avatar URL, and only loaders tagged "PlyrAvatar" get the avatar path prefix
			// plus that Url.
			avRes = AvatarRes.JSONToAvatarResp(response.responseData);
			List<AvatarUrlList> avatList = avRes.AvatharUrlList;
			if(avatList!= null && avatList.Count >0)
			{
				foreach(AvatarUrlList ava in avatList)
				{
					GameObject AvaItem = ProfileScreenPicture;
					if(AvaItem != null && avatharTable!= null)
					{
						AvaItem = NGUITools.AddChild(avatharTable.gameObject,AvaItem);
						if(ava.Url == upRes.CurrentAvatharUrl)
							AvaItem.GetComponentInChildren<UIToggle>().startsActive = true;

						LazyLoader[] avatarLoaders = AvaItem.GetComponentsInChildren<LazyLoader> (true);
						foreach (LazyLoader avatarLoader in avatarLoaders) {
							if(avatarLoader.CompareTag("PlyrAvatar"))
							{
								string avURL = Constants.GetS3Path(Constants.S3PATH.Avatar)+ava.Url;
								avatarLoader.SetData (this, avURL);
							}
						}
					}
					// Every button in the item calls SetAvatharReq by name with this avatar as its
					// only parameter.
					Component[] buttoncomp = AvaItem.GetComponentsInChildren(typeof(UIButton),true);
					foreach(UIButton btnComp in buttoncomp)
					{
						EventDelegate tmpEvenetDelegate =new  EventDelegate(this,"SetAvatharReq");
						tmpEvenetDelegate.parameters[0].value = ava;
						EventDelegate.Add(btnComp.onClick,tmpEvenetDelegate);
					}
				}
				(avatharTable.gameObject.GetComponent<UITable>()).Reposition();
			}
			break;
		case ResponseStatus.Fail:
			
			if(response.alertinfo!= null)
				AlertDialog.Create(response.alertinfo);
			break;
		// A server error shows no alert here, unlike Fail.
		case ResponseStatus.ServerError:
			
			
			break;
		default:
			PickitUtils.Log("default : "+response.responseData.ToString(),(int)PickitUtils.LogDescription.SEV_HIGH);
			break;
		}
		StatusDialog.Hide();
	}

	public void SetAvatharReq(AvatarUrlList ava)
	{
		// A request is sent only when the picked Url differs from the current avatar URL.
		if (ava != null && upRes.CurrentAvatharUrl != ava.Url)
		{
			setAvatharurl = ava;
			StatusDialog.Show();
			SetUserProfileRequest spReq = new SetUserProfileRequest();
			spReq.garsavikToken = PlayerPrefs.GetString("SESID");
			spReq.avId = ava.Id;
			HTTPResponseDelegate handler = SetUserProfileListener;
			if(!Constants.isTestLocal)
				SendUserProfileRequest.SetUserProfile(spReq,handler);
		}
	}

	private void SetUserProfileListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:
			if (setAvatharurl != null)
			{
				PlayerPrefs.SetString("AV", setAvatharurl.Url);
				// The full S3 path is built from the short Url before it is copied into upRes,
				// so the value saved in "AV" stays the short form. The user-variable update
				// rebuilds the full path from that short form.
				string avFullUrl = Constants.GetS3Path(Constants.S3PATH.Avatar) + setAvatharurl.Url;
				// The profile view is loaded first, and then the avatar loaders get the new full
				// URL.
				ViewController.pInstance.LoadView(SylaTixtate.UserProfile.UserProfile);
				LazyLoader[] loaders = userAvatar.GetComponentsInChildren<LazyLoader> (true);
				foreach (LazyLoader loader in loaders) {
					loader.SetData (this, avFullUrl);
				}
			}
			// upRes keeps the full path, the same form that was passed to the loaders.
			upRes.CurrentAvatharUrl = Constants.GetS3Path(Constants.S3PATH.Avatar) + setAvatharurl.Url;
			//update user variable
			SFSAbstract.SFSManager.RequestHandler.UpdateUserVariables(PlayerPrefs.GetString("UN"), Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV"),"nic");
			
			if(response.alertinfo!= null)
				AlertDialog.Create(response.alertinfo);
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(response.alertinfo!= null)
				AlertDialog.Create(response.alertinfo);
			break;
		}
		StatusDialog.Hide();
	}
	
	private void ShowSelectedTrophy(TrophyUrl uteam)
	{
	}

	/// <summary>
	/// on close click func.
	/// </summary>
	public void CloseFavTeam()
	{
		favTeam.SetActive(false);
	}
	
	public void CloseSelectedTrophy()
	{
	}

	#endregion



	#region Custom Button Fucntions

	public void OnClickAvathar()
	{
		ViewController.pInstance.LoadView(SylaTixtate.UserProfile.SetProfilePic);
	}

	private void ShowAvathar()
	{
		// The scroll view is reset each time the picture view opens. The first page is fetched
		// only while the table has no items; otherwise the existing items are just laid out again.
		avatharScrollView.ResetPosition();
		UITable table = avatharTable.
			gameObject.GetComponent<UITable>();
		if(table!= null)
		{
			List<Transform> Children = table.GetChildList();
			if(Children.Count == 0)
			{
				AvatarReq(1);
			}
			else
			{
				(avatharTable.gameObject.GetComponent<UITable>()).Reposition();
			}
		}
	}

	// transaction history button click
	public void OnClickTransactionHistory()
	{
		// The status dialog is shown before the transaction history for page 1 is loaded with a
		// request.
		StatusDialog.Show();
		ViewController.pInstance.LoadViewWithRequest.LoadTransactionHistory(1);
	}
	
	// buy chips default buy chips from garsavik
	public void OnClickBuyChips()
	{

		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP,TransactionMethod.NONE);
	}
	
	// managed funds button click event
	public void ShowAccountFunds()
	{

		ViewController.pInstance.LoadView(SylaTixtate.AccountFunds.AccountFunds);
	}

	public void OnClickPickHistory()
	{
		// Only social play mode opens the game history; in any other mode the click does nothing.
		if(UserProperty.CurUserPlayMode == UserPlayMode.SOC)
		ViewController.pInstance.LoadView(SylaTixtate.GameHistory.SocialUserGame);
	}
	
	public void ShowFavTeam()
	{
		if(favTeam != null)
		{
			// Toggles the team panel. The chevron turns to -90 degrees when the panel opens and to
			// 90 when it closes, and the team list is requested the first time the panel opens
			// with an empty grid.
			favTeam.SetActive(!favTeam.activeSelf);
			if(favTeam.activeSelf)
			{
				favTeamChevron.transform.localEulerAngles = new Vector3(0,0,-90.0f);
				UIGrid grid = favTeamGrid.GetComponent<UIGrid>();
				if(grid != null)
				{
					List<Transform> Children = grid.GetChildList();
					if(Children.Count == 0)
					{
						GetTeamList();
					}
				}
			}
			else
			{
				favTeamChevron.transform.localEulerAngles = new Vector3(0,0,90.0f);
			}
		}
	}

	#endregion

	private void OnScrollStart()
	{

		  NGUITools.PlaySound(scrolSound);
	}
	void OnScrollMoveStopped()
	{
		// Paging test: the panel top is the scroll view's y plus the panel height, and it is
		// compared with the absolute y of the last item minus 155. For example, y 400 and height
		// 600 give 1000; a last item at -1200 gives 1045, so nothing is sent, while one at -1100
		// gives 945, so the next page is requested.
		float panelTopPos = avatharScrollView.transform.localPosition.y +avatharUIPanel.height;
		
		if(avatharTable!= null)
		{
			List<Transform> Children = avatharTable.GetComponent<UITable>().GetChildList();
			if(Children !=null && Children.Count > 0)
			{
				Transform lastChild = Children[Children.Count-1];
				Vector3 lastChildpos = lastChild.localPosition;
				float max = lastChildpos.y;
				if(max < 0)
				{
					max*=-1;
				}
				max -= 155;
				if(panelTopPos > max)
				{
					if(avRes != null)
					{
						UITable table = avatharTable.
							gameObject.GetComponent<UITable>();
						if(table!= null)
						{
							List<Transform> Children1 = table.GetChildList();
							// A nonzero IsNext is sent as the next page number; zero sends
							// nothing.
							if(avRes.IsNext != 0)
							{
								AvatarReq(avRes.IsNext);
							}
						}
					}
				}
			}
		}
	}
	
	#region IAP Call Back Fucntions
	/// <summary>
	/// Invoked when a payment Init fails
	/// </summary>
	public void PaymentInitFailed(int statusCode, GarsaVik.Notifications.AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called",(int)PickitUtils.LogDescription.SEV_HIGH);
		if(aInfo!= null)
		{
			// The alert uses the network manager's action listener, and the status dialog is
			// hidden whether or not an alert is shown.
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create(aInfo);
		}
		StatusDialog.Hide();
	}

	// payment failed callback from SDK
	public void PaymentFailed(int statusCode, GarsaVik.Notifications.AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called",(int)PickitUtils.LogDescription.SEV_HIGH);
		if(aInfo!= null)
		{
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create(aInfo);
		}
		StatusDialog.Hide();
	}
	
	// payment cancelled callback from SDK
	public void PaymentCancled(string result)
	{
		PickitUtils.Log("called",(int)PickitUtils.LogDescription.SEV_HIGH);

		// A null or empty result shows no alert; the status dialog is still hidden.
		if(result!= null && result.Length >0)
		{
			AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog(result,null);
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create(aInfo);
		}
		StatusDialog.Hide();
	}

	private void SocialResponse(string response)
	{
		if (response != null && response.Length > 0) {
			
			// After parsing, the profile view is loaded and every avatar loader gets the social
			// profile picture URL.
			SocialAuthResponse aRes =  SocialAuthResponse.JSONToSocialAuthResponse (response);
			ViewController.pInstance.LoadView (SylaTixtate.UserProfile.UserProfile);
			
			if(userAvatar != null)
			{
				LazyLoader[] loaders = userAvatar.GetComponentsInChildren<LazyLoader> (true);
				foreach (LazyLoader loader in loaders) {
					loader.SetData (this, aRes.UserProfilePictureURL);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Coroutine: waits for the download of imagPath, then builds a sprite from it for
	/// userAvatarPic.
	/// </summary>
	public IEnumerator LoadImage(){

		// start a download of the given URL
		WWW www = new WWW(imagPath);
		
		// Wait for download to complete
		yield return www;
		
		// assign texture
		tex2d = new Texture2D(1,1);
		// LoadImageIntoTexture resizes the 1x1 texture to the size of the downloaded image.
		www.LoadImageIntoTexture(tex2d);
		// Compress(true) compresses at high quality; it runs after loading, so it acts on the
		// downloaded pixels.
		tex2d.Compress(true);
		// The pivot (0,0) is normalized, so it is the bottom-left corner, and the rect covers the
		// whole texture.
		Sprite spr = Sprite.Create(tex2d, new Rect(0,0,tex2d.width,tex2d.height), new Vector2 (0,0));
		// The download is disposed only once the texture has been filled and the sprite created.
		www.Dispose();
		userAvatarPic.sprite2D = spr;
		yield return null;
		
	}


}
