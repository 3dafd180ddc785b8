/*
 * Runs the user profile screen. When the view controller passes in the profile HTTP response, the
 * screen parses it into profileRes, fills the name, avatar and play-mode funds panel, and builds
 * the favorite-sports list. The nested serializable classes group the inspector references for
 * each panel, and the avatar and favorites groups keep a back reference to this Profile. Both
 * pickers work the same way: a list request fills a table, and a click records a pending choice. A
 * set-profile request then sends that choice, and the success listener applies it locally.
 * StatusDialog is shown before each request and hidden in the listeners.
 */
using System.Collections.Generic;
using System.IO;
using SFSAbstract;
using UnityEngine;
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.Pagination;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;

public class Profile : GarsaVikSceneManager
{

    [SerializeField]
    private AccountFunds _AccountFunds;

    /// <summary>
    /// Tab buttons: the button of the tab being shown is disabled to mark it, and the other stays
    /// clickable (see OnClickFunds and OnClickFavortes).
    /// </summary>
    [SerializeField]
    private UIButton FundsHighLight;
    [SerializeField]
    private UIButton FavortesHighLight;

    [System.Serializable]
    public class ProfileCommonProperties
    {
        public UILabel userName;
        public LazyLoader userAvatar;
    }
    [SerializeField]
    private ProfileCommonProperties ProfileCommon;

    [System.Serializable]
    public class ProfileSocialProperties
    {
        public GameObject parent;
        public UILabel chipBalance;
    }
    [SerializeField]
    private ProfileSocialProperties ProfileSocial;

    [System.Serializable]
    public class ProfileFantasyProperties
    {
        public GameObject parent;
        public UILabel funds;
        public UILabel bonusFunds;
    }
    [SerializeField]
    private ProfileFantasyProperties ProfileFantasy;


    /// <summary>
    /// Avatar picker: loads avatar sets into avatharTable and keeps the clicked avatar in
    /// setAvatharurl until the update button sends it. After the server accepts it, every avatar
    /// image under userAvatar is refreshed.
    /// </summary>
    [System.Serializable]
    public class AvtharProperties
    {
        //Avthar Variables
        public GameObject avtharWindow;
        public GarsaVik.UserProfileInfo.AvatarRes avtharRes;
        public UITable avatharTable;
        public UIScrollView avatharScrollView;

        /// <summary>
        /// Static cache of the list-item prefab, shared by every instance and loaded by
        /// ProfileScreenPicture.
        /// </summary>
        public static GameObject mProfileScreenPicture;
        /// <summary>
        /// Avatar chosen in the picker but not yet confirmed by the server; set only by
        /// SelectAvathar and read by AvatharReq and SetUserProfileListener.
        /// </summary>
        private GarsaVik.UserProfileInfo.AvatarUrlList setAvatharurl;
        public GameObject userAvatar;


        public Profile _Profile;
        public UITable _ProfilePicSelectionTable;

        public GameObject _ProfilePicListItem;

        public UIButton takePhotoButton;
        public UIButton galleryButton;
        public UIButton importButton;

        public UIButton UpdateProfileButton;

        /// <summary>
        /// Hides the camera and import buttons and keeps the update button disabled until
        /// SelectAvathar picks an avatar different from the current one; the gallery button is left
        /// as it is.
        /// </summary>
        public void SetInitPopupSelection()
        {

            takePhotoButton.isEnabled = false;
            takePhotoButton.gameObject.SetActive(false);
            importButton.isEnabled = false;
            importButton.gameObject.SetActive(false);
            UpdateProfileButton.isEnabled = false;
        }

        public static GameObject ProfileScreenPicture
        {
            get
            {
                // Loads the prefab on first use. When loading fails the field stays null, so the
                // error is logged and the load is attempted again on the next access.
                if (mProfileScreenPicture == null)
                {
                    mProfileScreenPicture = GarsaVik.AssetBundleManagment.ResourceManagment.GarsaVikResourceManager.Load("UserProfile_EditProfilePicture_Gallery_listItem") as GameObject;
                    if (mProfileScreenPicture == null)
                    {
                        PickitUtils.Log("Error:UserProfile_EditProfilePicture_Gallery_listItemNot found in Resources Folder", 300);
                        return null;
                    }
                }
                return mProfileScreenPicture;
            }
        }

        /// <summary>
        /// Asks for avatar set number setno with 12 avatars per set; the reply arrives in
        /// GetAvatarListListener.
        /// </summary>
        private void AvatarReq(int setno)
        {
            StatusDialog.Show();
            var avar = UserProfileRequestHandler.CreateAvatarListRequest(setno, 12, GetAvatarListListener);
            avar.SendReq();
        }

        public void ShowAvathar()
        {
            avtharWindow.SetActive(true);
            avatharScrollView.ResetPosition();

            UITable uitable = avatharTable.GetComponent<UITable>();

            if (uitable != null)
            {
                List<Transform> plist = uitable.GetChildList();

                // The list is requested only when the table has no children; later openings reuse
                // the loaded items and just reposition them.
                if (plist.Count == 0)
                    AvatarReq(1);
                else
                    avatharTable.gameObject.GetComponent<UITable>().Reposition();
            }

        }

        public void DisableAvathar()
        {
            avtharWindow.SetActive(false);
        }

        public void GetAvatarListListener(HTTPResponse response)
        {
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    avtharRes = GarsaVik.UserProfileInfo.AvatarRes.JSONToAvatarResp(response.responseData);
                    List<GarsaVik.UserProfileInfo.AvatarUrlList> avatharList = avtharRes.AvatharUrlList;
                    if (avatharList != null && avatharList.Count > 0)
                    {

                        // Each item's click calls Profile.SetAvatharReq by method name, so
                        // renaming that method breaks the binding; its single parameter is filled
                        // with the item's avatar.
                        EventDelegate del = new EventDelegate(_Profile, "SetAvatharReq");
                        foreach (GarsaVik.UserProfileInfo.AvatarUrlList ava in avatharList)
                        {
                            GameObject workingObject = ProfileScreenPicture;
                            if (workingObject != null && avatharTable != null)
                            {
                                workingObject = NGUITools.AddChild(avatharTable.gameObject, workingObject);

                                GarsaVik.Asset.AssetParser parser = workingObject.GetComponent<GarsaVik.Asset.AssetParser>();

                                del.parameters[0].value = null;
                                del.parameters[0].value = ava;
                                // The avatar whose Url equals the profile's current avatar URL is
                                // set up with true as the last argument, and every other one with
                                // false. The image path is the avatar S3 folder joined with the
                                // relative Url.
                                if (ava.Url == _Profile.profileRes.CurrentAvatharUrl)
                                    parser.SetAsset(this, Path.Combine(Constants.GetS3Path(Constants.S3PATH.Avatar), ava.Url), del, true);
                                else
                                    parser.SetAsset(this, Path.Combine(Constants.GetS3Path(Constants.S3PATH.Avatar), ava.Url), del, false);

                            }
                        }
                        // Lays out the table once, after all new children have been added.
                        avatharTable.Reposition();
                    }
                    break;
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                        AlertDialog.Create(response.alertinfo);
                    break;
                default:
                    PickitUtils.Log("default : " + response.responseData.ToString(), 300);
                    break;
            }
            // Reached for every status, so the dialog opened in AvatarReq is closed whether or not
            // the request succeeded.
            StatusDialog.Hide();
        }

        //Set profile pic url
        public void AvatharReq()
        {

            StatusDialog.Show();
            GarsaVik.UserProfileInfo.SetUserProfileRequest setUserProfileRequest = new GarsaVik.UserProfileInfo.SetUserProfileRequest();
            // The session token saved under "SESID" goes with the request; only avId is filled, so
            // only the avatar is changed.
            setUserProfileRequest.garsavikToken = PlayerPrefs.GetString("SESID");
            setUserProfileRequest.avId = setAvatharurl.Id;
            HTTPResponseDelegate onResponce = new HTTPResponseDelegate(SetUserProfileListener);
            // The request is sent only when Constants.isTestLocal is false.
            if (Constants.isTestLocal == false)
            {
                GarsaVik.UserProfileInfo.SendUserProfileRequest.SetUserProfile(setUserProfileRequest, onResponce);
            }
        }

        public void SelectAvathar(GarsaVik.UserProfileInfo.AvatarUrlList ava)
        {
            // Picking null or the avatar that is already current leaves the earlier choice and the
            // update button state untouched.
            if (ava != null && _Profile.profileRes.CurrentAvatharUrl != ava.Url)
            {
                setAvatharurl = ava;
                UpdateProfileButton.isEnabled = true;
            }

        }


        private void SetUserProfileListener(HTTPResponse response)
        {
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    if (setAvatharurl != null)
                    {

                        // The relative avatar URL is stored under "AV" and read back below to
                        // build the full URL published to the user variables.
                        PlayerPrefs.SetString("AV", setAvatharurl.Url);
                        string avFullUrl = Constants.GetS3Path(Constants.S3PATH.Avatar) + setAvatharurl.Url;
                        // The true argument includes inactive children, so avatar images on hidden
                        // objects are refreshed too.
                        LazyLoader[] assets = userAvatar.GetComponentsInChildren<LazyLoader>(true);
                        foreach (LazyLoader lazy in assets)
                            lazy.SetAsset(this, avFullUrl);
                        avtharWindow.SetActive(false);
                    }
                    // Keeps profileRes in step, so OnViewUpdated and later SelectAvathar
                    // comparisons see the new avatar.
                    _Profile.profileRes.CurrentAvatharUrl = Constants.GetS3Path(Constants.S3PATH.Avatar) + setAvatharurl.Url;
                    // Publishes the saved user name and the full avatar URL through
                    // SFSManager.RequestHandler.UpdateUserVariables.
                    SFSManager.RequestHandler.UpdateUserVariables(PlayerPrefs.GetString("UN"), Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV"), "nic");
                    if (response.alertinfo != null)
                        AlertDialog.Create(response.alertinfo);
                    break;
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                        AlertDialog.Create(response.alertinfo);
                    break;
            }
            StatusDialog.Hide();
        }
    }

    [SerializeField]
    private AvtharProperties ProfileAvthar;


    /// <summary>
    /// Favorite teams: builds one ProfileFavoritesIterm per sport from the profile, opens a paged
    /// team popup for a sport, and sends the picked team as that sport's favorite.
    /// </summary>
    [System.Serializable]
    public class ProfileFavoritesProperties
    {
        public Profile _Profile;

        public GameObject parent;

        public GameObject favPopUp;
        public UITable favSportsTable;
        public GameObject favSportsPrefab;
        public PaginationHandler _TeamListPagenation;
        /// <summary>
        /// Team and highlight object queued by SetFavTeamReq. They are applied only in
        /// SetFavTeamListener after the server accepts the change, at which point
        /// queHighlightSelectedTeam becomes HighlightSelectedTeam.
        /// </summary>
        private GarsaVik.UserProfileInfo.UserTeam SelectedUserTeam;
        /// <summary>
        /// Sport whose teams are shown in the popup; it also decides which favorites item is
        /// updated after a successful change.
        /// </summary>
        private string SelectedSportsID;

        private GameObject HighlightSelectedTeam;
        private GameObject queHighlightSelectedTeam;

        public UILabel PopUpTitleName;
        public LazyLoader PopUpTitleImage;

        public ScrollIconFeatures _ScrollIconSportsList;
        public ScrollIconFeatures _ScrollIconTeamList;

        public void SetInitPopupSelection()
        {
        }

        /// <summary>
        /// Items created by SetFavoritesSportsList; SetFavTeamListener searches them by SportsID.
        /// </summary>
        public List<ProfileFavoritesIterm> loadedFavList = new List<ProfileFavoritesIterm>();

        public void SetFavoritesSportsList(GarsaVik.UserProfileInfo.UserProfileResponse pProfileRes)
        {
            // Items get scroll IDs 0 to Count-1, and the scroll icon end is Count-1. For example,
            // with three sports the last item has ID 2, which is at the end and greys the icon.
            if (favSportsTable != null && pProfileRes.FavTeamList != null )
            {

                // The panel is active while items are added and the table is repositioned, then
                // hidden again; OnClickFavortes shows it when that tab is chosen.
                parent.SetActive(true);
                if (_ScrollIconSportsList != null)
                    _ScrollIconSportsList.SetEndID(pProfileRes.FavTeamList.Count - 1);
                int i = 0;
                foreach (GarsaVik.UserProfileInfo.FavoritesTeamList gInfo in pProfileRes.FavTeamList)
                {
                    GameObject workingObject = favSportsTable.gameObject.AddChild(favSportsPrefab);
                    workingObject.AddComponent<ScrollIconID>().SetID(i) ; 
                    i++;
                    ProfileFavoritesIterm iterm = workingObject.GetComponent<ProfileFavoritesIterm>();
                    iterm.SetAsset(_Profile, gInfo);
                    loadedFavList.Add(iterm);
                }
                favSportsTable.Reposition();
                parent.SetActive(false);
            }

        }

        /// <summary>
        /// Opens the popup and sets its header every time, but sends a new request only when the
        /// sport changes. For a new sport the paginator is reset and items 1 to 20 are requested.
        /// </summary>
        public void GetTeamList(string pSportsID)
        {
            SetActiveFavTeamSelectPopup(true);
            SetFavPopupHeader(pSportsID);
            if (SelectedSportsID == pSportsID)
                return;
            SelectedSportsID = pSportsID;
            _TeamListPagenation.DeInit();
            SetGameListItems(1, 20);
        }

        /// <summary>
        /// Called for the first page by GetTeamList and for later pages through
        /// Profile.RequestGameListItems. The indexes are sent as strings and the reply goes to
        /// GetTeamListListener.
        /// </summary>
        public void SetGameListItems(int fromIndex, int toIndex)
        {
            StatusDialog.Show();
            if (fromIndex <= 0)
                return;
            GarsaVik.UserProfileInfo.UserProfileRequest userProfileRequest = new GarsaVik.UserProfileInfo.UserProfileRequest();
            userProfileRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
            userProfileRequest.SportsId = SelectedSportsID;
            userProfileRequest.FromIndex = fromIndex.ToString();
            userProfileRequest.ToIndex = toIndex.ToString();
            HTTPResponseDelegate onResponce = new HTTPResponseDelegate(GetTeamListListener);
            GarsaVik.UserProfileInfo.SendUserProfileRequest.GetTeamList(userProfileRequest, onResponce);
        }


        public void GetTeamListListener(HTTPResponse response)
        {
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    GarsaVik.UserProfileInfo.UserProfileResponse userProfileTeam = GarsaVik.UserProfileInfo.UserProfileResponse.JSONToUserProfile(response.responseData);
                    // A reply without a team list closes the popup and shows a "No Teams Found"
                    // alert.
                    if (userProfileTeam != null && userProfileTeam.Teams != null)
                    {
                        SetFavoriteTeamList(userProfileTeam);
                    }
                    else
                    {
                        SetActiveFavTeamSelectPopup(false);
                        AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("No Teams Found", null));
                        StatusDialog.Hide();
                    }
                    break;
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                    {
                        SetActiveFavTeamSelectPopup(false); 
                        AlertDialog.Create(response.alertinfo);
                        StatusDialog.Hide();
                    }
                    break;
                default:
                    PickitUtils.Log("default : " + response.responseData.ToString(), 300);
                    StatusDialog.Hide();
                    break;
            }
        }

        private void SetFavoriteTeamList(GarsaVik.UserProfileInfo.UserProfileResponse pUserProfileTeam)

        {
            // The first page initialises the paginator with this Profile as its owner, which is
            // how later page requests reach RequestGameListItems; later pages only update its page
            // data.
            if (!_TeamListPagenation.IsIniated)
            {
                _TeamListPagenation.Init(_Profile, pUserProfileTeam.PageData);
            }
            else
            {
                _TeamListPagenation.UpdatePageData(pUserProfileTeam.PageData, -1);
            }

            // Item IDs start at the page's FromIndex, so a page with FromIndex 21 and 20 teams
            // fills IDs 21 to 40. The team scroll icon end is TotalItems - 1.
            int pItemID = pUserProfileTeam.PageData.FromIndex;
            if (pUserProfileTeam.Teams.Count > 0)
            {
                if (_ScrollIconTeamList != null)
                    _ScrollIconTeamList.SetEndID(pUserProfileTeam.PageData.TotalItems - 1);
                foreach (GarsaVik.UserProfileInfo.UserTeam team in pUserProfileTeam.Teams)
                { 
                    _TeamListPagenation.SetDataAt(pItemID, -1, _Profile, team);
                    pItemID++;
                }
            }
            // Clearing the busy flag lets the paginator ask for further pages.
            _TeamListPagenation.SetBusy(false);
            StatusDialog.Hide();
        }

        /// <summary>
        /// The highlight object comes from the clicked ProfileTeamListIterm. ftId and SportsId name
        /// the team that becomes the favorite and its sport, and the request is sent only when
        /// isTestLocal is false.
        /// </summary>
        public void SetFavTeamReq(GarsaVik.UserProfileInfo.UserTeam uteam, GameObject pHighLightSelected)
        {
            if (uteam != null)
            {
                StatusDialog.Show();
                SelectedUserTeam = uteam;
                queHighlightSelectedTeam = pHighLightSelected;
                GarsaVik.UserProfileInfo.SetUserProfileRequest setUserProfileRequest = new GarsaVik.UserProfileInfo.SetUserProfileRequest();
                setUserProfileRequest.garsavikToken = PlayerPrefs.GetString("SESID");
                setUserProfileRequest.ftId = uteam.Id;
                setUserProfileRequest.SportsId = SelectedSportsID;
                HTTPResponseDelegate onResponce = new HTTPResponseDelegate(SetFavTeamListener);
                if (Constants.isTestLocal == false)
                {
                    GarsaVik.UserProfileInfo.SendUserProfileRequest.SetUserProfile(setUserProfileRequest, onResponce);
                }
            }
        }
        private void SetFavTeamListener(HTTPResponse response)
        {
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    // Moves the highlight from the previous team to the queued one, closes the
                    // popup and shows the new team name on the favorites item of the selected
                    // sport. This happens only when favorites items exist.
                    if (loadedFavList.Count > 0)
                    {
                        if (HighlightSelectedTeam != null)
                            HighlightSelectedTeam.SetActive(false);
                        HighlightSelectedTeam = queHighlightSelectedTeam;
                        HighlightSelectedTeam.SetActive(true);
                        SetActiveFavTeamSelectPopup(false);
                        foreach(ProfileFavoritesIterm iterm in loadedFavList)
                        {
                            if (iterm.SportsID.Equals(SelectedSportsID))
                            {
                                iterm.SetAsset(_Profile, SelectedUserTeam); 
                            }
                        }
                    }
                    if (response.alertinfo != null)
                        AlertDialog.Create(response.alertinfo);
                    break;
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                        AlertDialog.Create(response.alertinfo);
                    break;
                default:
                    PickitUtils.Log("default : " + response.responseData.ToString(), 300);
                    break;
            }
            StatusDialog.Hide();
        }

        public void SetActiveFavTeamSelectPopup(bool pState)
        {
            favPopUp.SetActive(pState);
        }

        /// <summary>
        /// The header uses the favorites entry whose GameId equals the sport ID; if none matches,
        /// it keeps its previous text and image.
        /// </summary>
        private void SetFavPopupHeader(string pSportsID)
        {
            if (_Profile.profileRes.FavTeamList != null)
            {
                foreach (GarsaVik.UserProfileInfo.FavoritesTeamList item in _Profile.profileRes.FavTeamList)
                {
                    if (pSportsID.Equals(item.GameId))
                    {
                        PopUpTitleName.text = item.SportsName;
                        PopUpTitleImage.SetAsset(_Profile, item.ImageURL);
                    }
                }
            }
        }


    }
    [SerializeField]
    private ProfileFavoritesProperties ProfileFavorites;

    //profile variable
    public GarsaVik.UserProfileInfo.UserProfileResponse profileRes;

    /// <summary>
    /// Registers this screen as the view controller's current scene manager during Awake, before
    /// Start adds the view listener.
    /// </summary>
    private void Awake()
    {
        ViewController.pInstance.GarsaVikSceneManager = this;
    }
    private void Start()
    {
        ViewController.pInstance.AddVewUpdateListner(OnViewUpdated);
        ProfileAvthar.SetInitPopupSelection();
        ProfileFavorites.SetInitPopupSelection();
    }

    /// <summary>
    /// The listener is removed only while ViewController reports IsActive.
    /// </summary>
    void OnDestroy()
    {
        if (ViewController.IsActive)
        {

            ViewController.pInstance.RemoveViewUpdateListner(OnViewUpdated);
        }
    }

    /// <summary>
    /// Each time the user profile view becomes current, the avatar image is reloaded from
    /// profileRes.
    /// </summary>
    private void OnViewUpdated(ViewID currView, ViewID PrevView)
    {
        if (currView == SylaTixtate.UserProfile.UserProfile)
        {
            SetAvatarAndJessyPic(profileRes);

        }
    }


    #region GarsaVik Background Functions

    /// <summary>
    /// The account funds component gets the view first; when it reports Complete, this screen does
    /// nothing more.
    /// </summary>
    public override UpdateViewStatus UpdateView(ViewID view, object data)
    {
        if (_AccountFunds.UpdateView(view, data) == UpdateViewStatus.Complete)
        {
            return UpdateViewStatus.Complete;
        }
        if (view == SylaTixtate.UserProfile.UserProfile)
        {
            // With nothing cached and no data, the profile load request is started and Failed is
            // returned. With data but nothing cached, the funds request starts and the response is
            // parsed. Once profileRes is set, later calls return Complete without parsing again.
            if (profileRes == null && data == null)
            {
                ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
                return UpdateViewStatus.Failed;
            }
            else if (profileRes == null)
            {
                _AccountFunds.SetInitRequest();
                FillUserProfileData((HTTPResponse)data);
            }

            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.UserProfile.SetProfilePic)
        {
            // Without profile data the controller is redirected to the user profile view;
            // otherwise the avatar picker opens.
            if (profileRes == null && data == null)
            {

                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.UserProfile.UserProfile);
                return UpdateViewStatus.Failed;
            }
            else
            {
                ProfileAvthar.ShowAvathar();
            }


            return UpdateViewStatus.Complete;
        }

        return UpdateViewStatus.Failed;
    }

    public override void OnClickBackListener()
    {

        StatusDialog.Show();
        ViewController.pInstance.LoadPreviousView();
    }

    public void OnClickBackAvthar()
    {

        ProfileAvthar.DisableAvathar();
    }

    #region Set Profile Avatar And Jessy Picture

    /// <summary>
    /// A null profile is only logged; otherwise the avatar URL is passed unchanged to the loader.
    /// </summary>
    private void SetAvatarAndJessyPic(GarsaVik.UserProfileInfo.UserProfileResponse pUpRes)
    {
        if (pUpRes != null)
        {
            if (ProfileCommon.userAvatar != null)
            {

                ProfileCommon.userAvatar.SetAsset(this, pUpRes.CurrentAvatharUrl);
            }

        }
        else
        {
            PickitUtils.Log("Error : Profile Response not saved in 'profileRes' to display image", 300);
        }
    }

    #endregion
    #region Fill IUser Profile Details 
    /// <summary>
    /// Fills the screen from a profile response; a null responseData leaves everything untouched.
    /// The panel comes from UserProperty.CurUserPlayMode: SOC shows the chip balance, FAN and RMG
    /// show funds and bonus funds, and any other mode shows neither.
    /// </summary>
    private void FillUserProfileData(HTTPResponse httpResponse)
    {

        if (httpResponse.responseData != null)
        {
            profileRes = GarsaVik.UserProfileInfo.UserProfileResponse.JSONToUserProfile(httpResponse.responseData);
            if (!string.IsNullOrEmpty(profileRes.CurrentAvatharUrl))
                SetAvatarAndJessyPic(profileRes);
            if (ProfileCommon.userName != null && !string.IsNullOrEmpty(profileRes.UserName))
            {
                ProfileCommon.userName.text = profileRes.UserName;
            }
            if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
            {
                ProfileSocial.parent.SetActive(true);
                if (ProfileSocial.chipBalance != null && !string.IsNullOrEmpty(profileRes.PickitChipsBalance))
                {
                    ProfileSocial.chipBalance.text = PickitUtils.ConvertWesternFormat(System.Convert.ToDouble(profileRes.PickitChipsBalance));
                }
            }
            else if (UserProperty.CurUserPlayMode == UserPlayMode.FAN || UserProperty.CurUserPlayMode == UserPlayMode.RMG)
            {
                ProfileFantasy.parent.SetActive(true);

                if (ProfileFantasy.funds != null)
                {
                    ProfileFantasy.funds.text = PickitUtils.ConvertWesternWithTwodigitDecimal(profileRes.ChipsBalance);
                }
                if (ProfileFantasy.bonusFunds != null)
                {
                    ProfileFantasy.bonusFunds.text = PickitUtils.ConvertWesternWithTwodigitDecimal(profileRes.BonusFund);
                }
            }
            if (profileRes.FavTeamList != null)
            {
                ProfileFavorites.SetFavoritesSportsList(profileRes);
            }
            // Ends on the funds tab, which also hides the favorites panel.
            OnClickFunds();
        }
    }
    #endregion


    #endregion

    #region Avthar Background Functions
    public void OnClickAvathar()
    {
        ProfileAvthar.ShowAvathar();
    }


    #endregion

    #region Profile Views Calls
    /// <summary>
    /// Hides all panels, shows the one for the play mode and marks Funds as current by disabling
    /// its button.
    /// </summary>
    public void OnClickFunds()
    {
        ResetProfileUI();
        FundsHighLight.isEnabled = false;
        FavortesHighLight.isEnabled = true;
        if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
        {
            ProfileSocial.parent.SetActive(true);
        }
        else if (UserProperty.CurUserPlayMode == UserPlayMode.FAN || UserProperty.CurUserPlayMode == UserPlayMode.RMG)
        {
            ProfileFantasy.parent.SetActive(true);
        }
    }
    public void OnClickFavortes()
    {
        ResetProfileUI();
        FundsHighLight.isEnabled = true;
        FavortesHighLight.isEnabled = false;
        ProfileFavorites.parent.SetActive(true);
    }
    #endregion


    #region FAV_TEAM_SELECTION_PAGE_CALLS

    public void OnClickCloseFavTeamPopup()
    {
        ProfileFavorites.SetActiveFavTeamSelectPopup(false);
    }


    #endregion

    #region FavteamSportsIteam_Calls

    /// <summary>
    /// Each tab handler calls this first so only one content panel is visible.
    /// </summary>
    private void ResetProfileUI()
    {
        ProfileSocial.parent.SetActive(false);
        ProfileFantasy.parent.SetActive(false);
        ProfileFavorites.parent.SetActive(false);

    }

    //called by 'ProfileFavoritesIterm.cs'
    private void ShowTeamList(string pSportsID)
    {

        // Reached by name from each favorites item's button EventDelegate with the item's GameId,
        // so renaming this method breaks those buttons.
        ProfileFavorites.GetTeamList(pSportsID);
    }



    #endregion

    #region Favoritte Profile Request Calls
    /// <summary>
    /// Bound by name from ProfileTeamListIterm buttons, with the team and its highlight object as
    /// the two parameters; null teams are ignored.
    /// </summary>
    private void SetFavTeamOnSports(GarsaVik.UserProfileInfo.UserTeam pUserTeam, GameObject pHighLightSelected)
    {
        if (pUserTeam != null)
            ProfileFavorites.SetFavTeamReq(pUserTeam, pHighLightSelected);
    }
    /// <summary>
    /// Bound by name to each avatar item. It only records the choice; the server request waits for
    /// OnClickUpdateProfile.
    /// </summary>
    public void SetAvatharReq(GarsaVik.UserProfileInfo.AvatarUrlList ava)
    {
        ProfileAvthar.SelectAvathar(ava);

    }




    public void OnClickUpdateProfile()
    {
        ProfileAvthar.AvatharReq();
    }
    #endregion

    #region GameList Listener delegate
    /// <summary>
    /// Called by the team paginator, which was initialised with this Profile, to fetch the
    /// requested index range.
    /// </summary>
    public virtual void RequestGameListItems(PageData data)
    {
        ProfileFavorites.SetGameListItems(data.FromIndex, data.ToIndex);
    }
    #endregion

    #region ERROR_HANDLER

    /// <summary>
    /// Routes the alert's action to GarsaVikNetworkManager.AlertDialogActionListener and hides the
    /// status dialog even when there is no alert.
    /// </summary>
    public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
    {
        if (aInfo != null)
        {
            aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(aInfo);
        }
        StatusDialog.Hide();
    }

    /// <summary>
    /// A null or empty result only hides the status dialog; otherwise the text is shown as a simple
    /// alert with the network manager's action listener.
    /// </summary>
    public void PaymentCancled(string result)
    {
        if (result != null && result.Length > 0)
        {
            AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertDialog(result, null);
            info.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(info);
        }
        StatusDialog.Hide();
    }
    #endregion
}
