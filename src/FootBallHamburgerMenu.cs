/*
 * Routes football-game hamburger-menu actions to views, dialogs and purchase flows, and adds a
 * bonus-picks screen on top of the soccer menu it extends. UpdateView first tears down any open
 * sub-screen through CloseOtherScreen. For the four game-specific views it then checks that
 * mGamePlayInfo.UserGameId is set and stores the matching builder in OnMenuTweenCallBack instead
 * of building the screen at once. The bonus-picks instance is held here in mBonusPicksObject, so
 * CloseOtherScreen destroys it before deferring to the base class. OnClickMenuItem maps a clicked
 * item to a MenuItem by name and hides the menu after every click.
 */
using System;
using GarsaVik.GamePlay;
using UnityEngine;
using SimpleJSON;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.Payment;

public class FootBallHamburgerMenu : SoccerHamburgerMenu
{
    /// <summary>
    /// Prefab cloned under ParentScreenPanel when the bonus-picks view is built; it must carry a
    /// BonusPicksHandler component, or the GetComponent result is null and the history request
    /// throws NullReferenceException.
    /// </summary>
    public GameObject _BonusPicksPrefab;
    /// <summary>
    /// Current bonus-picks instance, or null; kept so CloseBonusPicks can destroy it later.
    /// </summary>
    private GameObject mBonusPicksObject;

    public override void UpdateView(ViewID view, ViewID previousView)
    {
        if (view == SylaTixtate.FootBallGame.PlayHistory)
        {
            // The teardown runs before the id check, so even a rejected request leaves no
            // sub-screen open.
            CloseOtherScreen();
            // A game-specific screen cannot be built without the user's game id, so the request is
            // redirected to the football default view; returning here leaves OnMenuTweenCallBack
            // unassigned by this call.
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.FootBallGame.DefaultView);
                return;
            }
            // Only the builder is chosen here; the history screen is created when
            // OnMenuTweenCallBack is invoked, not during this call.
            OnMenuTweenCallBack = OnBetHistoryInstantiate;
        }
        else if (view == SylaTixtate.FootBallGame.PlayRecap)
        {
            CloseOtherScreen();
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.FootBallGame.DefaultView);
                return;
            }
            OnMenuTweenCallBack = OnPlayerRecapInstantiate;
        }
        else if (view == SylaTixtate.FootBallGame.GameInfo)
        {
            CloseOtherScreen();
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.FootBallGame.DefaultView);
                return;
            }
            OnMenuTweenCallBack = GetGameInfo;
        }
        else if (view == SylaTixtate.FootBallGame.BonusPicks)
        {
            CloseOtherScreen();
            if (mGamePlayInfo.UserGameId == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, SylaTixtate.FootBallGame.DefaultView);
                return;
            }
            // OnBonusPicksInstantiate records the instance it creates, which is what lets
            // CloseBonusPicks find and remove it.
            OnMenuTweenCallBack = OnBonusPicksInstantiate;
        }
        else
        {
            CloseOtherScreen();
        }

    }

    /// <summary>
    /// Shows the status dialog before switching to the bonus-picks view, the same order
    /// LoadMybetScreen uses for pick history.
    /// </summary>
    public void LoadBonusPicksScreen()
    {
        StatusDialog.Show();
        UpdateView(SylaTixtate.FootBallGame.BonusPicks, ViewController.pInstance.PrevoiusView);
    }

    public override void LoadMybetScreen()
    {
        StatusDialog.Show();
        UpdateView(SylaTixtate.FootBallGame.PlayHistory, ViewController.pInstance.PrevoiusView);
    }
    public void OnBonusPicksInstantiate()
    {
        // NGUITools.AddChild instantiates the prefab as a child of the panel; the reference is
        // stored so the next CloseOtherScreen can remove it.
        mBonusPicksObject = NGUITools.AddChild(ParentScreenPanel, _BonusPicksPrefab);
        // The history request is keyed by the same UserGameId that UpdateView checked for null
        // before choosing this builder.
        mBonusPicksObject.GetComponent<BonusPicksHandler>().RequestBonusPicksHistory(mGamePlayInfo.UserGameId);
    }

    public override void CloseOtherScreen()
    {
        // The bonus-picks instance is owned by this class, so it is destroyed here before the base
        // teardown runs.
        CloseBonusPicks();
        base.CloseOtherScreen();
    }

    public void CloseBonusPicks()
    {
        // Unity's overloaded == treats a destroyed object as null, so the field does not need
        // clearing for later calls to skip it.
        if (mBonusPicksObject != null)
            Destroy(mBonusPicksObject);
    }

    /// <summary>
    /// Acts only on a non-null item while the menu is visible, yet the final line hides the menu in
    /// all cases, including ignored clicks.
    /// </summary>
    public override void OnClickMenuItem(HamburgerMenuItem aMenuItem)
    {
        if (aMenuItem != null && IsVisible)
        {
            // The item's ID is matched by its text name. If no MenuItem member has that name,
            // Enum.Parse throws ArgumentException before any action runs.
            MenuItem item = (MenuItem)Enum.Parse(typeof(MenuItem), aMenuItem.ID.ToString());
            switch (item)
            {
                case MenuItem.PLAY_NOW:
                    ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
                    break;
                case MenuItem.GAME_SELECT:
                    SylaTixtate.FootBallGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadGameSelect("PLAYBYPLAY");
                    break;
                case MenuItem.MY_GAMES:
                    SylaTixtate.FootBallGame.ViewData = null; //Resetting stale ViewData
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;
                case MenuItem.PICK_HISTORY:
                    LoadMybetScreen();
                    break;
                case MenuItem.PROP_PICKS:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.", PickitUtils.LogColor.yellow);
                    break;
                case MenuItem.GAME_RECAP:
                    StatusDialog.Show();
                    UpdateView(SylaTixtate.FootBallGame.PlayRecap, ViewController.pInstance.PrevoiusView);
                    break;
                case MenuItem.INVITE_FRIENDS:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.", PickitUtils.LogColor.yellow);
                    break;
                case MenuItem.FRIENDS:
                    // Opens the friends flow as a game-join invite tied to the current UserGameId,
                    // attached to the scene manager's GameObject.
                    Friends.INIT(GarsaVik.Notifications.DeepLink.AppLinkRequestType.GAMEJOIN, ViewController.pInstance.GarsaVikSceneManager.gameObject, GarsaVik.Notifications.DeepLink.ApplinkType.invite, mGamePlayInfo.UserGameId);
                    break;
                case MenuItem.PROFILE:
                    ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
                    break;
                case MenuItem.HOW_TO_PLAY:
                    // playVideo runs as a coroutine owned by this component, so it stops if this
                    // GameObject is deactivated or destroyed.
                    StartCoroutine(playVideo());
                    break;
                case MenuItem.SETTINGS:
                    StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.Settings.Settings);
                    break;
                case MenuItem.GAME_RULES:
                    // The title comes from localization and the page opens in the in-app web view
                    // type.
                    WebViewController.Init(ViewController.pInstance.GarsaVikSceneManager.gameObject, Localization.Get("MENU_ITEM_GAME_RULES"), "https://portal.example/mapp/game-rules.html", WebViewController.WebViewType.WebView, false);
                    break;
                case MenuItem.GAME_INFO:
                    StatusDialog.Show();
                    UpdateView(SylaTixtate.FootBallGame.GameInfo, ViewController.pInstance.PrevoiusView);
                    break;
                case MenuItem.HELP_AND_SUPPORT:
                    StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.Settings.HelpAndSupport);
                    // Records under the fromHelpSupport key in PlayerPrefs that this route was
                    // taken; the value persists until something overwrites it.
                    PlayerPrefs.SetInt("fromHelpSupport", 1);
                    break;
                case MenuItem.HELP_AND_SUPPORT_EMAIL:
                    // The support address is turned into a URL by FormEmailTemplate and handed to
                    // the platform's URL handler.
                    string emailTo = PickitUtils.FormEmailTemplate("support@operator.example");
                    Application.OpenURL(emailTo);
                    break;
                case MenuItem.CUR_TOUR:
                    SylaTixtate.FootBallGame.ViewData = null; //Resetting stale ViewData
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;
                case MenuItem.ACIVE_TOUR:
                    SylaTixtate.FootBallGame.ViewData = null; //Resetting stale ViewData
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;
                case MenuItem.ENTER_TOUR:
                    SylaTixtate.FootBallGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LoadGameSelect("PLAYBYPLAY");
                    break;
                case MenuItem.GAME_HISTORY:
                    StatusDialog.Show();
                    ViewController.pInstance.LoadViewWithRequest.LaodPastTournament();
                    break;
                case MenuItem.BUY_CHIPS:
                    // A purchase starts only when an account type is cached in PlayerPrefs;
                    // otherwise the click just logs and InAppPurchase is not touched.
                    if (PlayerPrefs.HasKey("ACC_TYPE"))
                    {
                        InAppPurchase.Instance.Init(TransactionType.BUY_CHIP);
                    }
                    else
                    {
                        PickitUtils.Log("Account type is not cached", PickitUtils.LogColor.yellow);
                    }
                    break;
                case MenuItem.ADD_FUNDS:
                    if (PlayerPrefs.HasKey("ACC_TYPE"))
                    {
                        InAppPurchase.Instance.Init(TransactionType.BUY_CHIP);
                    }
                    else
                    {
                        PickitUtils.Log("Account type is not cached", PickitUtils.LogColor.yellow);
                    }
                    break;
                case MenuItem.REBUY:
                    AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog("Implementation is in progress."));
                    PickitUtils.Log("/\\ Not yet implemented.", PickitUtils.LogColor.yellow);
                    break;
                case MenuItem.WITHDRAW_GAME:
                    // A new WithdrawUserGame is created on each click and given this menu, then
                    // asked to withdraw the current user game.
                    WithdrawUserGame mWithdrawUserGame = new WithdrawUserGame(this);
                    mWithdrawUserGame.ReqWithdraw(mGamePlayInfo.UserGameId);
                    break;
                case MenuItem.SELECT_SPORTS:
                    ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
                    break;
                case MenuItem.SELECT_LEAGUE:
                    ViewController.pInstance.LoadViewWithRequest.LoadLeagueSelect(UserProperty.CurrentSportName);
                    break;
                case MenuItem.LOBBY:
                    // Any demo-play flag is cleared before returning to the lobby.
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
                    // Without an event id the click does nothing beyond hiding the menu.
                    if (mGamePlayInfo.EventId != null)
                    {
                        // The search request carries the session token from the SESID pref, the
                        // event id, the search flag as the string true and the PLAYBYPLAY game
                        // type, and is passed on as JSON text.
                        JSONNode response = JSONNode.Parse("{}");
                        response.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
                        response.Add("eventId", mGamePlayInfo.EventId);
                        response.Add("search", "true");
                        response.Add("gpt", "PLAYBYPLAY");
                        ViewController.pInstance.LoadViewWithRequest.LoadGameSearch(response.ToString());
                    }
                    break;
                case MenuItem.BONUS_PICKS:
                    LoadBonusPicksScreen();
                    break;
            }
        }
        // Runs after every click, handled or not, so the menu is hidden even when the item was
        // null.
        IsVisible = false;
    }
}
