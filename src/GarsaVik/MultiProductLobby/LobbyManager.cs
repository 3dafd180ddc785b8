/*
 * Turns lobby JSON into plain data objects and runs the lobby scene's view switching, menu
 * filling, play-now routing, payment-failure dialogs and registered-user lookup.
 * MultiProductGameItems builds a list from an object's "sports" array by parsing each element on
 * its own, while SelectSports reads one flat object. LobbyManager registers itself with
 * ViewController.pInstance in Awake and picks the menu tween for the current sport. It fills
 * LobbyMenu on StartState, after a successful mode switch and after a successful Login response.
 * Requests that show the StatusDialog rely on their listeners to hide it again.
 */
using GarsaVik;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using GarsaVik.Payment;
using SFSAbstract;
using System.Collections;
using System;
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
//Multi Product Lobby
namespace GarsaVik.MultiProductLobby
    {
    public class MultiProductGameItems
    {
        private string leagueId;
        private string sportsName;
        private string leagueName;
        private string desc;

        public string LeagueId
        {
            get { return leagueId; }
            set { leagueId = value; }
        }
        public string SportsName
        {
            get { return sportsName; }
            set { sportsName = value; }
        }
        public string LeagueName
        {
            get { return leagueName; }
            set { leagueName = value; }
        }
        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }
        /// <summary>
        /// Returns null for null or empty text, so callers must check the result; otherwise each of
        /// the four properties is read from its own key of the parsed object.
        /// </summary>
        public static MultiProductGameItems JSONToMpGIResponse(string jsonData)
        {
            MultiProductGameItems response = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode node = JSONNode.Parse(jsonData);
                response = new MultiProductGameItems();
                response.LeagueId = node["sportsId"].Value;
                response.SportsName = node["sportsName"].Value;
                response.LeagueName = node["leagueName"].Value;
                response.Desc = node["desc"].Value;
            }
            return response;
        }

        /// <summary>
        /// Returns null for null or empty text, otherwise a list with one entry per element of the
        /// "sports" array, in array order.
        /// </summary>
        public static List<MultiProductGameItems> JSONToMultiProductGameItems(string jsonData)
        {
            List<MultiProductGameItems> response = null;

            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode node = JSONNode.Parse(jsonData);
                JSONArray trArr = node["sports"].AsArray;
                response = new List<MultiProductGameItems>();
                for (int i = 0; i < trArr.Count; i++)
                {
                    JSONNode trNode = trArr[i];
                    // Writes the element back out as text so the single-object parser can be
                    // reused, which means each element is parsed twice.
                    MultiProductGameItems mpgRes = JSONToMpGIResponse(trNode.ToString());
                    response.Add(mpgRes);
                }
            }
            return response;
        }
    }
    public class SelectSports
    {
        private string iProtoken;
        private string sports;
        private string league;
        public string IProtoken
        {
            get { return iProtoken; }
            set { iProtoken = value; }
        }
        public string Sports
        {
            get { return sports; }
            set { sports = value; }
        }
        public string League
        {
            get { return league; }
            set { league = value; }
        }
        /// <summary>
        /// Returns null for null or empty text; otherwise the three strings are read from the keys
        /// garsaVikToken, sports and league.
        /// </summary>
        public static SelectSports JSONToSSResponse(string jsonData)
        {
            SelectSports response = null;
            if (jsonData != null && jsonData.Length > 0)
            {
                JSONNode node = JSONNode.Parse(jsonData);
                response = new SelectSports();
                response.iProtoken = (string)node["garsaVikToken"];
                response.Sports = (string)node["sports"];
                response.League = (string)node["league"];
            }
            return response;
        }
    }
 }


public class LobbyManager : GarsaVikSceneManager
{
    //lobby related components
    public GameObject animatedPlayNowControlsGo;
    public GameObject nonanimatedPlayNowControlsGo;
    public GameObject coinAnimationGo;
    public GameObject UIrootparent;
    public UILabel loginModeNotification;
    public UIButton _multiProductLobbyButton;
    public GameObject registeredUser;
    public GameObject buyChipsBtn;
    public GameObject addFundsBtn;
    public LobbyHamburgerMenu LobbyMenu;

    [HeaderAttribute("Tween Setup")]
    public GameObject NFLElements;
    public GameObject SoccerElements;

    /// <summary>
    /// Optional; when it is assigned, Awake wires its success callback to FillLobbyMenuList.
    /// </summary>
    public ModeSwitchManager _ModeSwitchManager;

    /// <summary>
    /// Registers this manager with the view controller before any Start, so view updates and
    /// back-button calls are routed here. Only FOOTBALL and SOCCER assign a tween; for any other
    /// sport LobbyMenu keeps the _panelTweenPosition it already had.
    /// </summary>
    void Awake()
    {
        ViewController.pInstance.GarsaVikSceneManager = this;

        if ("FOOTBALL".Equals(UserProperty.CurrentSportName))
            LobbyMenu._panelTweenPosition = NFLElements.GetComponent<TweenPosition>();
        else if ("SOCCER".Equals(UserProperty.CurrentSportName))
            LobbyMenu._panelTweenPosition = SoccerElements.GetComponent<TweenPosition>();

        // The null check lets the scene run without a mode switcher.
        if(_ModeSwitchManager != null)
            _ModeSwitchManager._CallBackOnSucess = FillLobbyMenuList;
    }

    public override void StartState(object data)
    {
        FillLobbyMenuList();
    }

    /// <summary>
    /// Settings shows the hamburger menu, while Lobby and GameTypePopup hide it. GameRules opens a
    /// web page and leaves the menu as it is. Any other view returns Failed.
    /// </summary>
    public override UpdateViewStatus UpdateView(ViewID view, object data)
    {
        if (view == SylaTixtate.GameLobby.Lobby)
        {
            TweenMainMenu(false);
            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.GameLobby.Settings)
        {
            TweenMainMenu(true);
            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.GameLobby.GameTypePopup)
        {
            TweenMainMenu(false);
            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.GameLobby.GameRules)
        {
            // Opens the rules page under UIrootparent with a localized title.
            WebViewController.Init(UIrootparent, Localization.Get("MENU_ITEM_GAME_RULES"), "https://rules.example/mapp/game-rules.html");
            return UpdateViewStatus.Complete;
        }

        return UpdateViewStatus.Failed;
    }

    /// <summary>
    /// Runs after every switch and clears the controller's stored state unless there is no previous
    /// view or the previous view belongs to the Login scene.
    /// </summary>
    public override void OnViewSwitchComplete(ViewID currView, ViewID prevView)
    {
        if (ViewController.pInstance.PrevoiusView != null
            && ViewController.pInstance.PrevoiusView.Scene != SylaTixtate.Login)
            ViewController.pInstance.ClearStateCollection();
    }

    /// <summary>
    /// On the Lobby root view the back button quits the app; on any other view it returns one view
    /// back.
    /// </summary>
    public override void OnClickBackListener()
    {
        if (ViewController.pInstance.ActiveView == SylaTixtate.GameLobby.Lobby)
            PickitUtils.QuitApp();
        else
            ViewController.pInstance.LoadPreviousView();
    }

    #region HELPER METHODS
    //UI event handlers
    public void OnclickRegister()
    {
        OnClickRegisteredUser();
    }

    public void OnclickBuyChips()
    {
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.BUY_CHIP);
    }

    public void OnclickAddFunds()
    {
    }

    /// <summary>
    /// Toggles between Lobby and Settings; from any other active view the click does nothing.
    /// UpdateView then sets menu visibility for the view that was loaded.
    /// </summary>
    public void OnClickMainMenu()
    {
        if (ViewController.pInstance.ActiveView == SylaTixtate.GameLobby.Lobby)
            ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Settings);
        else if (ViewController.pInstance.ActiveView == SylaTixtate.GameLobby.Settings)
            ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
    }

    void TweenMainMenu(bool doEnable)
    {
        if (doEnable)
            LobbyMenu.IsVisible = true;
        else
            LobbyMenu.IsVisible = false;
    }

    /// <summary>
    /// Method to send request to Multi Product Game Options Screen 
    /// </summary>
    public void MultiProductLobbyOnClick()
    {
        ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
    }
    #endregion

    #region EVENT LISTENERS
    //Individual UGUI Button Call Back Methods
    public void OnclickPlayNowBtn()
    {
        OnclickGame(PickTypePopup.GameTypePopup.PlayNow);
    }
    /// <summary>
    /// Stores the chosen filter in the static PickTypePopup.pFilterType, then routes with a null
    /// type, so Constants.GameModeType becomes null.
    /// </summary>
    public void OnclickGame(PickTypePopup.GameTypePopup filterTypeCB)
    {
        PickTypePopup.pFilterType = filterTypeCB;
        OnClickPlayNow(null, filterTypeCB);
    }
    #endregion

    #region NETWORK RESPONSE LISTENERS
    //lobby response listeners
    public void OnClickPlayNow(string type, PickTypePopup.GameTypePopup gtPP)
    {
        UnityEngine.StatusDialog.Show();
        Constants.GameModeType = type;
        switch (gtPP)
        {
            case PickTypePopup.GameTypePopup.PlayNow:
                ViewController.pInstance.LoadViewWithRequest.LoadActiveGames(type, true);
                break;
            case PickTypePopup.GameTypePopup.ActiveGames:
                ViewController.pInstance.LoadViewWithRequest.LoadActiveGames(type);
                break;
            case PickTypePopup.GameTypePopup.GameSelect:
                ViewController.pInstance.LoadViewWithRequest.LoadGameSelect(type);
                break;
        }
    }

    /// <summary>
    /// Runs only when SFSManager.LobbyData is non-null and its string form is non-empty. The text
    /// handed to FillUI is SFSManager.SettingsData, with the exit item turned off.
    /// </summary>
    public void FillLobbyMenuList()
    {
        if (SFSManager.LobbyData != null && ((string)SFSManager.LobbyData).Length > 0)
        {
            try
            {
                LobbyMenu.FillUI((string)SFSManager.SettingsData, false);
            }
            catch (Exception ex)
            {
                PickitUtils.Log(ex.StackTrace);
                if (Constants.DEBUG_LOG == true)
                {
                    JSONNode errNode = JSONNode.Parse("{}");
                    errNode.Add("err", ex.Message);
                    errNode.Add("scene", SceneManager.GetActiveScene().name);
                    global::Logger.Error(errNode);
                }

            }
        }
    }
    //Payment related
    public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called");
		
		if (aInfo != null) {
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create (aInfo);
		}
        UnityEngine.StatusDialog.Hide();
	}
	
	/// <summary>
	/// Handled the same way as PaymentInitFailed; statusCode is not read.
	/// </summary>
	public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called");
		
		if (aInfo != null) {
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create (aInfo);
		}
        UnityEngine.StatusDialog.Hide();
	}
	
	/// <summary>
	/// Shows a simple alert only when the cancel text is non-empty; the status dialog is hidden
	/// either way.
	/// </summary>
	public void PaymentCancled(string result)
	{
		PickitUtils.Log("called");
		
		if (result != null && result.Length > 0) 
		{
			AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog(result);
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create (aInfo);
		}
		
		UnityEngine.StatusDialog.Hide();
	}
	#endregion

	#region HTTP RESPONSE LISTENERS
	/// <summary>
	/// Static, so it can be called without a lobby instance. The status dialog shown here is hidden
	/// by RegisteredUserLisener when the reply arrives.
	/// </summary>
	public static void OnClickRegisteredUser()
    {
        UnityEngine.StatusDialog.Show();
        HTTPRequest apiData = new HTTPRequest();
        apiData.requestMethod = HTTPRequestMethod.GET_REGISTERED_EMAIL_ID;
        apiData.responseCB = RegisteredUserLisener;
        HTTPManager.Instance.GetRequest(apiData, 50, true);
        PickitUtils.Log(apiData.requestMethod.ToString());
    }

    /// <summary>
    /// Sets the guest flag on every reply before branching. Success opens signup pre-filled with
    /// the returned userEmail. Fail and ServerError open signup empty. Any other status only logs
    /// and stays on the current view. The status dialog is hidden in every case.
    /// </summary>
    static void RegisteredUserLisener(HTTPResponse response)
    {
        Constants.isGuestUser = true;
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                JSONNode node = JSONNode.Parse(response.responseData);
                ViewController.pInstance.LoadView(SylaTixtate.Login.GARSAVIKSignup, 
                    ViewLoadProperty.ViewSwitchData(node["userEmail"].Value));
                break;
            case ResponseStatus.Fail:
                ViewController.pInstance.LoadView(SylaTixtate.Login.GARSAVIKSignup);
                break;
            case ResponseStatus.ServerError:
                ViewController.pInstance.LoadView(SylaTixtate.Login.GARSAVIKSignup);
                break;
            default:
                PickitUtils.Log("default : " + response.responseData.ToString());
                break;
        }
        UnityEngine.StatusDialog.Hide();
    }
    #endregion

    #region HELPER METHODS

    /// <summary>
    /// Waits 3.5 seconds, then hides the login mode notification.
    /// </summary>
    IEnumerator LoginModeNotificationTimer()
    {
        yield return new UnityEngine.WaitForSeconds(3.5f);
        loginModeNotification.gameObject.SetActive(false);
    }
    #endregion

    #region SFS RESPONSE LISTENERS

    /// <summary>
    /// Refills the menu only for a successful Login response while LobbyData is non-null; every
    /// other status or response type is ignored.
    /// </summary>
    protected override void SFSResponseListner(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
    {
        if (status == ResponseStatus.Success && type == SFSResponseType.Login
			&& SFSManager.LobbyData != null)
            FillLobbyMenuList();
    }

    public override void LoadViewFailed(LoadViewError errorType, AlertDialogInfo alert, object pResponseData)
    {
        
    }
    #endregion
}
