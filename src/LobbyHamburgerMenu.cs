/*
 * Runs the lobby's hamburger menu: it builds menu rows from a JSON menu description, sends taps on
 * those rows to views, purchases or external links, and handles payment callbacks. FillUI parses
 * the text with JsonUtility and can append an exit entry to the last section. It then clears the
 * old rows and adds a header row for each section whose short ID it knows, passing each section's
 * Items to the two-argument FillUI overload. OnClickMenuItem turns a row's ID back into a MenuItem
 * value and dispatches on it, but only while the menu is visible. playVideo opens the how-to-play
 * link, then restores the audio pause state from the saved sound preference.
 */
using GarsaVik;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using static GarsaVik.Notifications.DeepLink;
using GarsaVik.Payment;
using SFSAbstract;
using System.Collections;
using System;

public class LobbyHamburgerMenu : AbstractUIHamburgerMenu
{
    /// <summary>
    /// The scene's LobbyManager, asked to refill the menu when it opens with no rows.
    /// </summary>
    public LobbyManager Lobby;
    /// <summary>
    /// True while playVideo runs, so taps during its half-second wait don't start a second run.
    /// </summary>
    protected bool isHTPPlaying = false;

    public override void MenuResponseLisener(string aJsonResponse) { }

    /// <summary>
    /// Refills only when the menu becomes visible with an empty MenuTable; hiding the menu, or
    /// showing one that already has rows, does nothing.
    /// </summary>
    public override void OnChangeVisiblity(bool visible)
    {
        if (visible && MenuTable.transform.childCount <= 0)
            Lobby.FillLobbyMenuList();
    }

    /// <summary>
    /// Ignores null items and taps while the menu is hidden. FillUI creates rows from (int)MenuItem
    /// values, and Enum.Parse also accepts the decimal text of an underlying value, so an ID of 5
    /// parses to the MenuItem whose value is 5. A number with no named member falls through to
    /// default.
    /// </summary>
    public override void OnClickMenuItem(HamburgerMenuItem aMenuItem)
    {
        if (aMenuItem != null && IsVisible)
        {
            switch ((MenuItem)Enum.Parse(typeof(MenuItem), aMenuItem.ID.ToString()))
            {
                case MenuItem.GAME_SELECT:
                case MenuItem.DEMO_GAME_PLAY:
                  {
                        // GAME_SELECT and DEMO_GAME_PLAY share the same game-select load, and only
                        // the demo entry sets the global demo flag first.
                        if ((MenuItem)Enum.Parse(typeof(MenuItem), aMenuItem.ID.ToString()) == MenuItem.DEMO_GAME_PLAY)
                        {
                            PickitUtils.Log("Entered Demo game play");
                            Constants.IsDemoGamePlay = true;
                        }

                      ViewController.pInstance.LoadViewWithRequest.LoadGameSelect("PLAYBYPLAY");
                      break;
                  }
                case MenuItem.MY_GAMES:
                    ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
                    break;

                case MenuItem.SIDE_BET_MARKET:
                    break;

                case MenuItem.BUY_CHIPS:
                    {
                        // A purchase starts only when an account type has been cached in
                        // PlayerPrefs under ACC_TYPE; otherwise the tap is only logged.
                        if (UnityEngine.PlayerPrefs.HasKey("ACC_TYPE"))
                            InAppPurchase.Instance.Init(TransactionType.BUY_CHIP);
                        else
                            PickitUtils.Log("Account type is not cached");
                        break;
                    }

                case MenuItem.ADD_FUNDS:
                    {
                        // Uses the same check and the same BUY_CHIP transaction as BUY_CHIPS.
                        if (UnityEngine.PlayerPrefs.HasKey("ACC_TYPE"))
                            InAppPurchase.Instance.Init(TransactionType.BUY_CHIP);
                        else
                            PickitUtils.Log("Account type is not cached");
                        break;
                    }

                case MenuItem.PROFILE:
                    ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
                    break;

                case MenuItem.FRIENDS:
                    // Sends the invite through the current scene manager's GameObject with an
                    // empty extra argument.
                    Friends.INIT(AppLinkRequestType.INSTALLAPP, ViewController.pInstance.GarsaVikSceneManager.gameObject, ApplinkType.invite, string.Empty);
                    break;

                case MenuItem.SETTINGS:
                    UnityEngine.StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.Settings.Settings);
                    break;

                case MenuItem.HOW_TO_PLAY:
                    // Runs as a coroutine because playVideo waits after it opens the link.
                    StartCoroutine(playVideo());
                    break;

                case MenuItem.GAME_RULES:
                    UnityEngine.StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.GameLobby.GameRules);
                    break;
                case MenuItem.HELP_AND_SUPPORT:
                    UnityEngine.StatusDialog.Show();
                    ViewController.pInstance.LoadView(SylaTixtate.Settings.HelpAndSupport);
                    // Records in PlayerPrefs that Help and Support was opened from this menu.
                    UnityEngine.PlayerPrefs.SetInt("fromHelpSupport", 1);
                    break;
                case MenuItem.HELP_AND_SUPPORT_EMAIL:
                    // Builds a mail link with only a recipient and opens it with the platform's
                    // mail handler.
                    string mailURL = PickitUtils.FormEmailTemplate("support@helpdesk.example", null, null);
                    UnityEngine.Application.OpenURL(mailURL);
                    break;
                case MenuItem.CUR_TOUR:
                    // The tournament entries clear the soccer game's stored view data before
                    // loading, so the next view starts without data from an earlier game.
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
                    SylaTixtate.SoccerGame.ViewData = null;
                    ViewController.pInstance.LoadViewWithRequest.LaodPastTournament();
                    break;
                case MenuItem.EXIT:
                    PickitUtils.QuitApp();
                    break;
                case MenuItem.SELECT_SPORTS:
                    ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
                    break;
                case MenuItem.SELECT_LEAGUE:
                    // Passes the current sport name so the league picker lists that sport's
                    // leagues.
                    ViewController.pInstance.LoadViewWithRequest.LoadLeagueSelect(UserProperty.CurrentSportName);
                    break;
                case MenuItem.LOBBY:
                     ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
                    break ;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Does nothing unless MenuTable and both prefabs are assigned. A parse failure, or an
    /// exception while appending the exit item, logs the error together with the raw content and
    /// returns without touching the existing rows. For example, an empty Menu list makes Count - 1
    /// equal -1, which throws.
    /// </summary>
    public override void FillUI(string mData, bool IsExitEnable = true)
    {
        if (MenuTable != null && MenuItemPrefab != null && MenuItemHeaderPrefab != null)
        {
            MenuResponse menuResponse = null;
            try
            {
                menuResponse = UnityEngine.JsonUtility.FromJson<MenuResponse>(mData);
                // The exit entry goes at the end of the last section's items, so it is listed
                // last; LobbyManager passes false.
                if (IsExitEnable)
                {
                    MenuItemResponse exitItem = new MenuItemResponse();
                    exitItem.id = "exit";
                    exitItem.name = string.Empty;
                    exitItem.sts = "enabled";
                    menuResponse.Menu[menuResponse.Menu.Count - 1].Items.Add(exitItem);
                }
            }
            catch (Exception e)
            {
                PickitUtils.Log("JSON Parsing Failed : " + e.Message + "\nContent : " + mData);
                return;
            }

            // Rows are cleared only after a successful parse, so an unparsable payload keeps the
            // previous menu on screen.
            if (MenuTable.transform.childCount > 0)
                ClearList();

            if (MenuTable.transform.childCount <= 0 && menuResponse != null && menuResponse.Menu != null)
            {
                foreach (MenuItemParentResponse itemTemp in menuResponse.Menu)
                {
                    // Sections with a null or empty ID are skipped entirely, including their
                    // Items.
                    if (!string.IsNullOrEmpty(itemTemp.ID))
                    {

                        // Each known short ID maps to a localization key, an icon from
                        // _iconSpriteNameList and a MenuItem value. The checks are separate ifs
                        // with distinct IDs, so at most one matches, and an unknown ID leaves item
                        // null.
                        HamburgerMenuItem item = null;

                        if ("gs".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_GAME_SELECT", _iconSpriteNameList.GameSelect.name, _iconSpriteNameList.GameSelect.color, _keyLineColor, (int)MenuItem.GAME_SELECT, itemTemp.Status);

                        if ("actvgms".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_ACTIVE_GAMES", _iconSpriteNameList.MyGames.name, _iconSpriteNameList.MyGames.color, _keyLineColor, (int)MenuItem.MY_GAMES, itemTemp.Status);

                        if ("mybts".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_PICK_HISTORY", _iconSpriteNameList.PickHistory.name, _iconSpriteNameList.PickHistory.color, _keyLineColor, (int)MenuItem.PICK_HISTORY, itemTemp.Status);

                        if ("prppks".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_PROP_PICKS", _iconSpriteNameList.PropPicks.name, _iconSpriteNameList.PropPicks.color, _keyLineColor, (int)MenuItem.PROP_PICKS, itemTemp.Status);

                        if ("grcap".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_GAME_RECAP", _iconSpriteNameList.GameRecap.name, _iconSpriteNameList.GameRecap.color, _keyLineColor, (int)MenuItem.GAME_RECAP, itemTemp.Status);

                        if ("prfle".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_PROFILE", _iconSpriteNameList.Profile.name, _iconSpriteNameList.Profile.color, _keyLineColor, (int)MenuItem.PROFILE, itemTemp.Status);

                        if ("htp".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_HOW_TO_PLAY", _iconSpriteNameList.HowToPlay.name, _iconSpriteNameList.HowToPlay.color, _keyLineColor, (int)MenuItem.HOW_TO_PLAY, itemTemp.Status);

                        if ("stngs".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_SETTINGS", _iconSpriteNameList.Settings.name, _iconSpriteNameList.Settings.color, _keyLineColor, (int)MenuItem.SETTINGS, itemTemp.Status);

                        if ("grule".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_GAME_RULES", _iconSpriteNameList.GameRules.name, _iconSpriteNameList.GameRules.color, _keyLineColor, (int)MenuItem.GAME_RULES, itemTemp.Status);

                        if ("ginfo".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_GAME_INFO", _iconSpriteNameList.GameInfo.name, _iconSpriteNameList.GameInfo.color, _keyLineColor, (int)MenuItem.GAME_INFO, itemTemp.Status);

                        if ("invfrds".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_INVITE_FRIENDS", _iconSpriteNameList.InviteFriends.name, _iconSpriteNameList.InviteFriends.color, _keyLineColor, (int)MenuItem.INVITE_FRIENDS, itemTemp.Status);

                        if ("frnds".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_FRIENDS", _iconSpriteNameList.Friends.name, _iconSpriteNameList.Friends.color, _keyLineColor, (int)MenuItem.FRIENDS, itemTemp.Status);

                        if ("plynow".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_PLAY_NOW", _iconSpriteNameList.PlayNow.name, _iconSpriteNameList.PlayNow.color, _keyLineColor, (int)MenuItem.PLAY_NOW, itemTemp.Status);

                        if ("cunttrnt".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_CURRENT_TOURNAMENT", _iconSpriteNameList.CurTournament.name, _iconSpriteNameList.CurTournament.color, _keyLineColor, (int)MenuItem.CUR_TOUR, itemTemp.Status);

                        if ("etrtrnt".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_ENTER_TOURNAMENT", _iconSpriteNameList.EnterTournament.name, _iconSpriteNameList.EnterTournament.color, _keyLineColor, (int)MenuItem.ENTER_TOUR, itemTemp.Status);

                        if ("atvtrnt".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_ACTIVE_TOURNAMENT", _iconSpriteNameList.ActiveTournament.name, _iconSpriteNameList.ActiveTournament.color, _keyLineColor, (int)MenuItem.ACIVE_TOUR, itemTemp.Status);

                        if ("hlpsrt".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", _iconSpriteNameList.HelpAndSupport.name, _iconSpriteNameList.HelpAndSupport.color, _keyLineColor, (int)MenuItem.HELP_AND_SUPPORT, itemTemp.Status);

                        if ("hlpsrtel".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", _iconSpriteNameList.HelpAndSupportEmail.name, _iconSpriteNameList.HelpAndSupportEmail.color, _keyLineColor, (int)MenuItem.HELP_AND_SUPPORT_EMAIL, itemTemp.Status);

                        if ("adfunds".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_ADDFUNDS", _iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, _keyLineColor, (int)MenuItem.ADD_FUNDS, itemTemp.Status);

                        if ("psttrnt".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_GAMEHISTORY", _iconSpriteNameList.GameHistory.name, _iconSpriteNameList.GameHistory.color, _keyLineColor, (int)MenuItem.GAME_HISTORY, itemTemp.Status);

                        if ("myaccnt".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_MY_ACCOUNT", _iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, _keyLineColor, (int)MenuItem.MY_ACCOUNT, itemTemp.Status);

                        if ("bychps".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_BUY_CHIPS", _iconSpriteNameList.BuyChips.name, _iconSpriteNameList.BuyChips.color, _keyLineColor, (int)MenuItem.BUY_CHIPS, itemTemp.Status);

                        if ("wthdrw".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_WITHDRAW_GAME", _iconSpriteNameList.WithdrawGame.name, _iconSpriteNameList.WithdrawGame.color, _keyLineColor, (int)MenuItem.WITHDRAW_GAME, itemTemp.Status);

                        if ("sprts".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_SPORTS", _iconSpriteNameList.Sports.name, _iconSpriteNameList.Sports.color, _keyLineColor, (int)MenuItem.SPORTS, itemTemp.Status);

                        if ("ssprts".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_SELECT_SPORT", _iconSpriteNameList.SelectSports.name, _iconSpriteNameList.SelectSports.color, _keyLineColor, (int)MenuItem.SELECT_SPORTS, itemTemp.Status);

                        if ("slegue".Equals(itemTemp.ID))
                            item = new HamburgerMenuItem(itemTemp.DisplayName, "MENU_ITEM_SELECT_LEAGUE", _iconSpriteNameList.SelectLeague.name, _iconSpriteNameList.SelectLeague.color, _keyLineColor, (int)MenuItem.SELECT_LEAGUE, itemTemp.Status);

                        // An unknown ID gets no header row, but its Items are still passed on with
                        // the section's Status.
                        if (item != null)
                            InstentiateMenuItem(item, true, itemTemp.Status);
                        FillUI(itemTemp.Items, itemTemp.Status);
                    }
                }
                // Repositions once, after all rows have been added.
                MenuTable.Reposition();
            }
        }
    }

    //Payment related listeners
    public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
    {
        PickitUtils.Log("called");

        if (aInfo != null)
        {
            aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(aInfo);
        }
        UnityEngine.StatusDialog.Hide();
    }

    /// <summary>
    /// Handled the same way as PaymentInitFailed; statusCode is not read.
    /// </summary>
    public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
    {
        PickitUtils.Log("called");

        if (aInfo != null)
        {
            aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(aInfo);
        }
        UnityEngine.StatusDialog.Hide();
    }

    /// <summary>
    /// A cancel message is shown only when it is non-empty; the status dialog is hidden either way.
    /// </summary>
    public void PaymentCancled(string result)
    {
        PickitUtils.Log("called");

        if (result != null && result.Length > 0)
        {
            AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog(result);
            aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
            AlertDialog.Create(aInfo);
        }

        UnityEngine.StatusDialog.Hide();
    }

    /// <summary>
    /// Returns at once if a run is already in progress. The flag is cleared only after the
    /// half-second wait, so a second tap during that wait is ignored.
    /// </summary>
    IEnumerator playVideo()
    {
        if (isHTPPlaying)
            yield break;

        isHTPPlaying = true;

        // Only social (SOC) mode has a video URL; in other modes an empty string is passed to OpenURL.
        string howtoPlayURL = string.Empty;
        if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
            howtoPlayURL = Constants.FILE_MOVIE_HOW_TO_PLAY_SOC;

        // Saves the current scene name under HTPR and flushes PlayerPrefs before OpenURL hands
        // control to another app.
        UnityEngine.PlayerPrefs.SetString("HTPR", UnityEngine.Application.loadedLevelName);
        UnityEngine.PlayerPrefs.Save();

        UnityEngine.Application.OpenURL(howtoPlayURL);
        yield return new UnityEngine.WaitForSeconds(.5f);
        // A missing ISSOUND key reads as an empty string, so only the exact text "true" unpauses
        // audio and any other value pauses it.
        string sound = UnityEngine.PlayerPrefs.GetString("ISSOUND");
        if (sound.Equals("true"))
            UnityEngine.AudioListener.pause = false;
        else
            UnityEngine.AudioListener.pause = true;

        isHTPPlaying = false;
    }

    /// <summary>
    /// UI entry point for the same how-to-play flow as the HOW_TO_PLAY menu item.
    /// </summary>
    public void OnClickHowToPlay()
    {
        StartCoroutine(playVideo());
    }
}

/// <summary>
/// Plain holder for one menu row's display data; mItem is nullable and starts null, so a row can
/// exist with no MenuItems value.
/// </summary>
public class LobbyMenuList
{
    public string dispName;
    public string spriteName;
    public int spriteId;
    public MenuItems? mItem = null;
}
