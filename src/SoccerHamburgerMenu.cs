/*
 * Runs the in-game hamburger menu for the soccer game screen. It fetches the menu list the first
 * time the menu opens, turns clicked items into view loads, dialogs or requests, and enables or
 * disables game-dependent items by game state. Opening an overlay takes two steps. UpdateView,
 * registered with the ViewController in Start, first closes any open overlay and stores a callback
 * for the requested view; OnMenuTweenAniComplete then runs that callback after the menu's position
 * tween finishes with the menu hidden. The pick history, play recap and game info overlays are
 * built under ParentScreenPanel and held in fields so CloseOtherScreen can destroy them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using GarsaVik.Asset;
using SimpleJSON;
using GarsaVik.Payment;
using static GarsaVik.Notifications.DeepLink;
using UnityEngine;

public partial class SoccerHamburgerMenu : AbstractUIHamburgerMenu, IBetHistoryLoader, IWithdrawUserGame
{
    public GameObject ParentScreenPanel;
    public GameObject playerRecapPrefab;
    /// <summary>
    /// Live instance of playerRecapPrefab, created by OnPlayerRecapInstantiate and destroyed by
    /// ClosePlayerRecap.
    /// </summary>
    GameObject PlayerRecap;
    /// <summary>
    /// Guard that stops playVideo from running twice at once; it is set at the start of the
    /// coroutine and cleared at its end.
    /// </summary>
    private bool isHTPPlaying = false;
    public GameObject BetHistoryPrefab;
    /// <summary>
    /// Live instance of BetHistoryPrefab, created in BetHistoryReqListener and destroyed by
    /// CloseBetHistory.
    /// </summary>
    GameObject betHistoryObject;
    public UIButton _PastPicksBtn;
    public UIButton _playRecapBtn;
    public GameObject _GameInfoPrefab;
    private GameObject activeGameInfo;
    // Use this for initialization
    void Start()
    {
        PickitUtils.Log("[SoccerHamburgerMenu]");
        IsVisible = false;
        // Subscribes to view changes so UpdateView can queue the overlay for BetScreen, PlayRecap
        // or GameInfo; OnDestroy removes this listener.
        ViewController.pInstance.AddVewUpdateListner(UpdateView);
        // Hooks the menu slide tween so a queued overlay opens only after the menu has finished
        // moving.
        _panelTweenPosition.AddOnFinished(OnMenuTweenAniComplete);

    }

    void OnDestroy()
    {
        // The ViewController may already be gone at teardown, so the listener is only removed
        // while it is still active.
        if (ViewController.IsActive)
        {
            ViewController.pInstance.RemoveViewUpdateListner(UpdateView);
        }
        // Builds a delegate for the same method so it can be passed to RemoveOnFinished, which
        // takes an EventDelegate rather than a method group.
        EventDelegate mOnFinished = new EventDelegate(OnMenuTweenAniComplete);
        _panelTweenPosition.RemoveOnFinished(mOnFinished);
    }

    public void OnMenuTweenAniComplete()
    {
        // Fires only when the tween ended with the menu hidden and a view change has queued a
        // callback. Clearing it afterwards makes each queued overlay open once, not on every later
        // tween.
        if (!IsVisible && OnMenuTweenCallBack != null)
        {
            OnMenuTweenCallBack();
            OnMenuTweenCallBack = null;
        }
    }

    public virtual void UpdateView(ViewID view, ViewID previousView)
    {
        // Each overlay view needs a game id. Without one, the ViewController's error handler
        // redirects to the soccer default view and nothing is queued; with one, the builder is
        // stored until the menu tween completes.
        if (view == SylaTixtate.SoccerGame.BetScreen)
        {
            CloseOtherScreen();
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.SoccerGame.DefaultView);
                return;
            }
            else
            {
                OnMenuTweenCallBack = OnBetHistoryInstantiate;
            }
        }
        else if (view == SylaTixtate.SoccerGame.PlayRecap)
        {
            CloseOtherScreen();
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.SoccerGame.DefaultView);
                return;
            }
            else
            {
                OnMenuTweenCallBack = OnPlayerRecapInstantiate;
            }
        }
        // This test stands apart from the two branches above, so any view other than GameInfo,
        // BetScreen and PlayRecap included, also reaches the final else branch.
        if (view == SylaTixtate.SoccerGame.GameInfo)
        {
            CloseOtherScreen();
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.SoccerGame.DefaultView);
                return;
            }
            else
            {
                OnMenuTweenCallBack = GetGameInfo;

            }
        }
        else
        {
            // Views with no overlay of their own still close any open overlay.
            CloseOtherScreen();
        }
    }
}
#region PlayerRecap

public partial class SoccerHamburgerMenu
{

    public void OnPlayerRecapInstantiate()
    {
        // In demo play no recap is created, so PlayerRecap stays as it was.
        if (!Constants.IsDemoGamePlay)
        {
            PlayerRecap = NGUITools.AddChild(ParentScreenPanel, playerRecapPrefab);
            SoccerPlayerRecap mPlayerRecaps = PlayerRecap.GetComponent<SoccerPlayerRecap>();
            // The recap component is handed this menu and the game id and loads its own items.
            mPlayerRecaps.RequestPlayerRecapItems(this, mGamePlayInfo.UserGameId);
        }
    }
}
#endregion


#region BetHistory

public partial class SoccerHamburgerMenu
{
    public void OnBetHistoryInstantiate()
    {
        // Starts the history request with this menu as the listener. The overlay itself is built
        // later in BetHistoryReqListener from the returned response.
        BetHistoryLoader BetHistory = new BetHistoryLoader();
        BetHistory.RequestDriveHistory(mGamePlayInfo.UserGameId, this);
    }

    public void BetHistoryReqListener(HTTPResponse response)
    {
        // Creates the history overlay only once a response exists, then passes that response
        // together with the game id to the component to render.
        betHistoryObject = NGUITools.AddChild(ParentScreenPanel, BetHistoryPrefab);
        SoccerBetHistory BetHistory = betHistoryObject.GetComponent<SoccerBetHistory>();
        BetHistory.RequestDriveHistory(this, mGamePlayInfo.UserGameId, response);
    }
}
#endregion

#region GAMEINFO
public partial class SoccerHamburgerMenu
{
    public void GetGameInfo()
    {
        // Both a play info object and a game id are required; without either the call quietly does
        // nothing.
        if (mGamePlayInfo == null || mGamePlayInfo.UserGameId == null)
        {
            return;
        }
        GameInfo gameinfo = new GameInfo();
        gameinfo.ShowGameInfo(mGamePlayInfo.UserGameId, ParentScreenPanel, _GameInfoPrefab, mGamePlayInfo.HomeTeamInfo, mGamePlayInfo.AwayTeamInfo);
    }
}

#endregion
public partial class SoccerHamburgerMenu
{
    /// <summary>
    /// Tears down all three overlays, so only the overlay opened next is on screen.
    /// </summary>
    public override void CloseOtherScreen()
    {
        CloseBetHistory();
        ClosePlayerRecap();
        CloseGameInfo();
    }

    public void CloseBetHistory()
    {
        if(betHistoryObject != null)
        {
            Destroy(betHistoryObject);
        }

    }

    public void ClosePlayerRecap()
    {
        if (PlayerRecap != null)
        {
            // Unlike the other two overlays, the recap is removed at once rather than at the end
            // of the frame. Unity's overloaded null check then reports the destroyed field as
            // null.
            DestroyImmediate(PlayerRecap);
        }

    }
    public void CloseGameInfo()
    {
        if (activeGameInfo != null)
        {
            Destroy(activeGameInfo);
        }
    }
    void Update ()
    {
	}
    /// <summary>
    /// Responsible for set visiblity of
    /// hamburger menu and set its state.
    /// </summary>
    /// <param name="visible"> true if visible, false if wants to hide.</param>
    public override void OnChangeVisiblity(bool visible)
    {
        if (visible)
        {
            // The menu is requested only while MenuList is empty; later openings reuse what was
            // already filled.
            if (string.IsNullOrEmpty(MenuList))
            { 
                // A placeholder menu with a single disabled PLAY NOW entry is drawn first, so the
                // menu has content before the server list arrives.
                FillUI("{\"menu\":[{\"id\":\"plynow\",\"name\":\"PLAY NOW\",\"sts\":\"disabled\"}]}", true);
                if (mGamePlayInfo == null || string.IsNullOrEmpty(mGamePlayInfo.UserGameId))
                {
                    PickitUtils.Log("/!\\ Missing of mGamePlayInfo with UserGameId ");
                    // Without a game id no request is sent, and the placeholder stays.
                    return;
                }
                // The request pairs the stored session token with the current game id; the status
                // dialog stays up until the response handling hides it.
                InGameMenuRequest obj = new InGameMenuRequest(PlayerPrefs.GetString("SESID"), mGamePlayInfo.UserGameId);
                StatusDialog.Show();
                GetMenuList(JsonUtility.ToJson(obj), MenuLisener);
            }
        }

    }

    public override void OnClickMenuItem(HamburgerMenuItem aMenuItem)
    {
        // Items are acted on only while the menu is visible; in every case the menu is marked
        // hidden at the end.
        if (aMenuItem != null && IsVisible)
        {
            // The item ID is parsed by its string form, so a numeric ID such as 5 becomes the
            // MenuItem with value 5. A value with no matching case falls to default, and a string
            // that is neither a member name nor a number throws.
            MenuItem menu = (MenuItem)Enum.Parse(typeof(MenuItem), aMenuItem.ID.ToString());
            switch (menu)
            {

                case MenuItem.PLAY_NOW:
                    ViewController.pInstance.LoadView(SylaTixtate.GameLobby.DefaultView);
                    break;
                case MenuItem.GAME_SELECT:
                    SylaTixtate.SoccerGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadGameSelect("PLAYBYPLAY");
                    break;
                case MenuItem.MY_GAMES:
                    SylaTixtate.SoccerGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;
                case MenuItem.PICK_HISTORY:
                    // Loads BetScreen with the game id. UpdateView then queues
                    // OnBetHistoryInstantiate for when the menu tween finishes.
                    LoadMybetScreen();
                    break;
                case MenuItem.PROP_PICKS:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.");
                    break;
                case MenuItem.GAME_RECAP:
                    StatusDialog.Show();
                    // Loading PlayRecap makes UpdateView queue OnPlayerRecapInstantiate; the game
                    // id travels as switch data.
                    ViewController.pInstance.LoadView(SylaTixtate.SoccerGame.PlayRecap, ViewLoadProperty.ViewSwitchData(mGamePlayInfo.UserGameId));
                    break;
                case MenuItem.INVITE_FRIENDS:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.");
                    break;
                case MenuItem.FRIENDS:
                    Friends.INIT(AppLinkRequestType.GAMEJOIN, ViewController.pInstance.GarsaVikSceneManager.gameObject, ApplinkType.invite, mGamePlayInfo.UserGameId);
                    break;
                case MenuItem.PROFILE:
                    ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
                    break;
                case MenuItem.HOW_TO_PLAY:
                    StartCoroutine(playVideo());
                    break;
                case MenuItem.SETTINGS:
                    StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.Settings.Settings);
                    break;
                case MenuItem.GAME_INFO:
                    StatusDialog.Show();
                    // No switch data is sent; UpdateView queues GetGameInfo, which reads the game
                    // id from mGamePlayInfo.
                    ViewController.pInstance.LoadView(SylaTixtate.SoccerGame.GameInfo);
                    break;
                case MenuItem.HELP_AND_SUPPORT:
                    StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.Settings.HelpAndSupport);
                    // Stores a flag recording that Help and Support was opened from this menu, for
                    // code that reads the fromHelpSupport key.
                    PlayerPrefs.SetInt("fromHelpSupport", 1);
                    break;
                case MenuItem.HELP_AND_SUPPORT_EMAIL:
                    string email = PickitUtils.FormEmailTemplate("support@helpdesk.example", null);
                    Application.OpenURL(email);
                    break;
                case MenuItem.CUR_TOUR:
                    SylaTixtate.SoccerGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;
                case MenuItem.ACIVE_TOUR:
                    SylaTixtate.SoccerGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;
                case MenuItem.ENTER_TOUR:
                    SylaTixtate.SoccerGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadGameSelect("PLAYBYPLAY");
                    break;

                case MenuItem.GAME_HISTORY:
                    StatusDialog.Show();
                    ViewController.pInstance.LoadViewWithRequest.LaodPastTournament();
                    break;
                case MenuItem.BUY_CHIPS:
                    // A purchase starts only after an account type has been cached under ACC_TYPE;
                    // otherwise it is just logged.
                    if (PlayerPrefs.HasKey("ACC_TYPE"))
                    {
                        InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.NONE, null, null, null);

                    }
                    else
                    {
                        PickitUtils.Log("Account type is not cached");
                    }
                    break;
                case MenuItem.ADD_FUNDS:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.");
                    break;
                case MenuItem.REBUY:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.");
                    break;
                case MenuItem.WITHDRAW_GAME:
                    // The withdraw request is given this menu, which implements IWithdrawUserGame.
                    WithdrawUserGame mWithdrawgame = new WithdrawUserGame(this);
                    mWithdrawgame.ReqWithdraw(mGamePlayInfo.UserGameId);
                    break;
                case MenuItem.SELECT_SPORTS:
                    ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
                    break;
                case MenuItem.SELECT_LEAGUE:
                    ViewController.pInstance.LoadViewWithRequest.LoadLeagueSelect(UserProperty.CurrentSportName);
                    break;
                case MenuItem.LOBBY:
                    // Leaving for the lobby ends demo play, so later overlays such as the play
                    // recap are built again.
                    if (Constants.IsDemoGamePlay)
                    {
                        Constants.IsDemoGamePlay = false;
                    }
                    ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
                    break;
                case MenuItem.EXIT:
                    PickitUtils.QuitApp();
                    break;
                case MenuItem.SELECT_TOUR:
                    // A search is possible only when the game has an event id; otherwise the item
                    // does nothing.
                    if (mGamePlayInfo.EventId != null)
                    {
                        // Builds the search request with the session token, event id, a search
                        // flag and the PLAYBYPLAY game type, then sends it as a JSON string.
                        JSONNode requestData = JSONNode.Parse("{}");
                        requestData.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
                        requestData.Add("eventId", mGamePlayInfo.EventId);
                        requestData.Add("search", "true");
                        requestData.Add("gpt", "PLAYBYPLAY");
                        ViewController.pInstance.LoadViewWithRequest.LoadGameSearch(requestData.ToString());
                    }
                    break;

                default:
                    break;
            }
        }
        IsVisible = false;
    }
    public override void MenuResponseLisener(String aJsonResponse)
    {
        // Empty or null responses are ignored, leaving the menu as it was.
        if (!String.IsNullOrEmpty(aJsonResponse))
        {
            FillUI(aJsonResponse);
        }
    }
    public override void FillUI(List<MenuItemResponse> items, string headerStatus)
    {
        // The base class draws the standard items first. This override adds only entries whose ID
        // is "strnt", shown as a Select Tournament item mapped to MenuItem.SELECT_TOUR.
        base.FillUI(items, headerStatus);
        foreach (MenuItemResponse test in items)
        {
            // Entries without an ID are skipped.
            if (!String.IsNullOrEmpty(test.ID))
            {
                HamburgerMenuItem item = null;

                if ("strnt".Equals(test.ID))
                {
                    item = new HamburgerMenuItem(test.DisplayName, LocaleKeys.MENU_ITEM_SELECT_TOURNAMENT, _iconSpriteNameList.SelectTournament.name,
                                            _iconSpriteNameList.SelectTournament.color, _keyLineColor, (int)MenuItem.SELECT_TOUR, test.Status);
                }
                if (item != null)
                {
                    InstentiateMenuItem(item, false, headerStatus);
                }
            }
        }
    }
    public virtual void LoadMybetScreen()
    {
        StatusDialog.Show();
        ViewController.pInstance.LoadView(SylaTixtate.SoccerGame.BetScreen, ViewLoadProperty.ViewSwitchData(mGamePlayInfo.UserGameId));
    }

    /// <summary>
    /// Opens pick history straight away, without a view change or waiting for the menu tween.
    /// </summary>
    public void OnPastPicksButton()
    {
        CloseOtherScreen();
        OnBetHistoryInstantiate();
    
    }
    public void OnWithdrawSuccess()
    {

        // On Success
        ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);

    }
    #region float_menu
    public override void ActivateObjectsOnGameStart(bool mIsGameStarted)
    {
        // Pick history and recap controls are enabled only once the game has started. Withdraw is
        // the reverse, usable only before the start. Each control is null-checked, so missing ones
        // are skipped.
        if (_PastPicksBtn != null)
        {
            _PastPicksBtn.isEnabled = mIsGameStarted;
        }
        if (_playRecapBtn != null)
        {
            _playRecapBtn.isEnabled = mIsGameStarted;
        }
        if (mMyBets != null)
        {
            mMyBets._mainMenuItem.ItemBtn.isEnabled = mIsGameStarted;
        }
        if (mRecap != null)
        {
            mRecap._mainMenuItem.ItemBtn.isEnabled = mIsGameStarted;
        }
        if (mWithdrawGame != null)
        {
            mWithdrawGame._mainMenuItem.ItemBtn.isEnabled = !mIsGameStarted;
        }
    }
    #endregion
    public IEnumerator playVideo()
    {
        if (isHTPPlaying == true)
        {
            yield break;
        }
        isHTPPlaying = true;
        string howtoPlayURL = string.Empty;

        // The URL stays empty unless the play mode is SOC.
        if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
        {
            howtoPlayURL = Constants.FILE_MOVIE_HOW_TO_PLAY_SOC;
        }

        // The loaded level's name is saved under HTPR and written to disk before leaving for the
        // video URL.
        PlayerPrefs.SetString("HTPR", Application.loadedLevelName);
        PlayerPrefs.Save();
        Application.OpenURL(howtoPlayURL);
        // Waits half a second after opening the URL before restoring audio.
        yield return new WaitForSeconds(0.5f);

        string sound = PlayerPrefs.GetString("ISSOUND");
        // Audio resumes only when the stored ISSOUND value is exactly "true". Any other value,
        // including the empty string returned for a missing key, leaves the listener paused.
        if (sound.Equals("true")) { AudioListener.pause = false; } else { AudioListener.pause = true; }
        isHTPPlaying = false;
    }

    /// <summary>
    /// Both failure callbacks show the given alert routed to the network manager's listener, when
    /// one is given. Either way they hide the status dialog opened before the request.
    /// </summary>
    public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
    {
        PickitUtils.Log("called");
        if (aInfo != null)
        {
            aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(aInfo);
        }
        StatusDialog.Hide();
    }
    public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
    {
        PickitUtils.Log("called");
        if (aInfo != null)
        {
            aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(aInfo);
        }
        StatusDialog.Hide();
    }

    public void PaymentCancled(string result)
    {
        PickitUtils.Log("called");

        // A cancel with a non-empty message shows it in a simple alert; an empty or null one only
        // hides the status dialog.
        if (result != null && result.Length > 0)
        {
            AlertDialogInfo alert1 = AlertDialogInfo.GetSimpleAlertDialog(result);
            alert1.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(alert1);
        }

        StatusDialog.Hide();
    }
}
