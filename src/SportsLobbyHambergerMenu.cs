/*
 * Builds a hamburger menu from a JSON description and reacts to taps on its rows. FillUI(string,
 * bool) parses the JSON into a MenuResponse and can append an "exit" entry to the last group. It
 * then clears the old rows and, for each top-level group, adds a header row chosen by the group's
 * ID string, followed by that group's child rows through the list overload. It repositions the
 * table once at the end. OnClickMenuItem turns a row's ID back into a MenuItem value and acts on
 * five of them. The playVideo coroutine is guarded by isHTPPlaying: it records the current scene
 * name, opens the how-to-play URL and then restores the audio pause state from a saved preference.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SportsLobbyHambergerMenu : AbstractUIHamburgerMenu {
	/// <summary>
	/// Stays true while playVideo runs, so extra taps during its half-second wait don't start a
	/// second coroutine.
	/// </summary>
	private bool isHTPPlaying;

	public SportsLobbyHambergerMenu() {}

	/// <summary>
	/// Ignores any response; this menu is filled only through FillUI.
	/// </summary>
	public override void MenuResponseLisener(string aJsonResponse) {
	}

	/// <summary>
	/// Visibility changes need no extra handling in this subclass.
	/// </summary>
	public override void OnChangeVisiblity(bool visible)
	{
	}

	public override void OnClickMenuItem(HamburgerMenuItem aMenuItem) {
		// Taps are ignored while the menu is hidden or when no item is given.
		if (aMenuItem != null && this.IsVisible) {
			// FillUI stores each row's ID as (int)MenuItem.X. Enum.Parse accepts that number as
			// text, so an ID of 3, for example, comes back as the MenuItem whose value is 3.
			MenuItem menuItem = (MenuItem)Enum.Parse (typeof(MenuItem), aMenuItem.ID.ToString ());

			// Only these five values do anything. Other rows, such as MY_GAMES or SPORTS, fall
			// through without any effect.
			switch (menuItem) {
			case MenuItem.PROFILE:
				ViewController.pInstance.LoadViewWithRequest.LoadUserProfile ();
				break;
			case MenuItem.HOW_TO_PLAY:
				// Runs as a coroutine because playVideo waits half a second before it restores
				// audio.
				StartCoroutine (playVideo ());
				break;
			case MenuItem.SETTINGS:
				// Shows the status dialog before the settings view starts loading.
				StatusDialog.Show ();
				ViewController.pInstance.LoadView(SylaTixtate.Settings.Settings);
				break;
			case MenuItem.EXIT:
				PickitUtils.QuitApp ();
				break;
			case MenuItem.LOBBY:
				ViewController.pInstance.LoadView (SylaTixtate.GameLobby.Lobby);
				break;
			}
		}
	}

	/// <summary>
	/// This is the section where you check the player data and show or hide each menu item based on that.
	/// </summary>
	/// <param name="IsExitEnable">If set to <c>true</c> is exit enable.</param>
	public override void FillUI(string mData, bool IsExitEnable = true) {
		// Nothing is rebuilt unless the table and both prefabs are assigned; otherwise the rows
		// already present are left as they are.
		if (MenuTable != null && MenuItemPrefab != null && MenuItemHeaderPrefab != null) {
			MenuResponse menuResponse = null;
			// Parsing and the exit append share one try block. Malformed JSON, or a menu with no
			// groups (where Count - 1 gives index -1), is logged and makes the method return
			// before any old rows are cleared.
			try {
				menuResponse = JsonUtility.FromJson<MenuResponse> (mData);

				// The exit entry goes into the last group's Items, so it shows as the final child
				// row under the last header. For example, with three groups it is added to
				// Menu[2].Items.
				if (IsExitEnable) {
					MenuItemResponse menuItemResponse = new MenuItemResponse ();
					menuItemResponse.id = "exit";
					menuItemResponse.name = string.Empty;
					menuItemResponse.sts = "enabled";
					menuResponse.Menu[menuResponse.Menu.Count - 1].Items.Add (menuItemResponse);
				}
			} catch (Exception e) {
				PickitUtils.Log ("JSON Parsing Failed : " + e.Message + "\nContent : " + mData, 300);
				return;
			}

			// Old rows are removed before the rebuild, so repeated calls don't stack duplicates.
			if (MenuTable.transform.childCount > 0) {
				ClearList ();
			}

			// Rows are added only if the table is really empty. If children remain after
			// ClearList, this call adds nothing.
			if (MenuTable.transform.childCount <= 0) {
				if (menuResponse != null && menuResponse.Menu != null) {
					foreach(var item in menuResponse.Menu) {
						// A group with an empty ID is skipped entirely, including its children.
						if (!string.IsNullOrEmpty (item.ID)) {
							HamburgerMenuItem menuItem = null;
							// The IDs are tested with separate ifs rather than else-if. Each one
							// compares against a different exact literal, so at most one of them
							// matches. The "myaccnt" header is the only one built with the group's
							// own Status.
							if ("myaccnt".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_MY_ACCOUNT", 
									_iconSpriteNameList.MyAccount.name, _iconSpriteNameList.MyAccount.color, 
									_keyLineColor, (int)MenuItem.MY_ACCOUNT, item.Status);
							}
							// Every header except "myaccnt" is built with this fixed "disabled"
							// status. The group's real Status still reaches InstentiateMenuItem
							// and the child rows.
							string headerStatus = "disabled";
							if ("gs".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAME_SELECT", 
									_iconSpriteNameList.GameSelect.name, _iconSpriteNameList.GameSelect.color, 
									_keyLineColor, (int)MenuItem.GAME_SELECT, headerStatus);
							}
							if ("actvgms".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ACTIVE_GAMES", 
									_iconSpriteNameList.MyGames.name, _iconSpriteNameList.MyGames.color, 
									_keyLineColor, (int)MenuItem.MY_GAMES, headerStatus);
							}
							if ("mybts".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PICK_HISTORY", 
									_iconSpriteNameList.PickHistory.name, _iconSpriteNameList.PickHistory.color, 
									_keyLineColor, (int)MenuItem.PICK_HISTORY, headerStatus);
							}
							if ("prppks".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PROP_PICKS", 
									_iconSpriteNameList.PropPicks.name, _iconSpriteNameList.PropPicks.color, 
									_keyLineColor, (int)MenuItem.PROP_PICKS, headerStatus);
							}
							if ("grcap".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAME_RECAP", 
									_iconSpriteNameList.GameRecap.name, _iconSpriteNameList.GameRecap.color, 
									_keyLineColor, (int)MenuItem.GAME_RECAP, headerStatus);
							}
							if ("prfle".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PROFILE", 
									_iconSpriteNameList.Profile.name, _iconSpriteNameList.Profile.color, 
									_keyLineColor, (int)MenuItem.PROFILE, headerStatus);
							}
							if ("htp".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HOW_TO_PLAY", 
									_iconSpriteNameList.HowToPlay.name, _iconSpriteNameList.HowToPlay.color, 
									_keyLineColor, (int)MenuItem.HOW_TO_PLAY, headerStatus);
							}
							if ("stngs".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SETTINGS", 
									_iconSpriteNameList.Settings.name, _iconSpriteNameList.Settings.color, 
									_keyLineColor, (int)MenuItem.SETTINGS, headerStatus);
							}
							if ("ginfo".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAME_INFO", 
									_iconSpriteNameList.GameInfo.name, _iconSpriteNameList.GameInfo.color, 
									_keyLineColor, (int)MenuItem.GAME_INFO, headerStatus);
							}
							if ("invfrds".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_INVITE_FRIENDS", 
									_iconSpriteNameList.InviteFriends.name, _iconSpriteNameList.InviteFriends.color, 
									_keyLineColor, (int)MenuItem.INVITE_FRIENDS, headerStatus);
							}
							if ("frnds".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_FRIENDS", 
									_iconSpriteNameList.Friends.name, _iconSpriteNameList.Friends.color, 
									_keyLineColor, (int)MenuItem.FRIENDS, headerStatus);
							}
							// As a header, "plynow" uses the key MENU_ITEM_PLAY_NOW; the list
							// overload builds the same ID as a child row with MENU_ITEM_PLAY.
							if ("plynow".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PLAY_NOW", 
									_iconSpriteNameList.PlayNow.name, _iconSpriteNameList.PlayNow.color, 
									_keyLineColor, (int)MenuItem.PLAY_NOW, headerStatus);
							}
							if ("cunttrnt".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_CURRENT_TOURNAMENT", 
									_iconSpriteNameList.CurTournament.name, _iconSpriteNameList.CurTournament.color, 
									_keyLineColor, (int)MenuItem.CUR_TOUR, headerStatus);
							}
							if ("etrtrnt".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ENTER_TOURNAMENT", 
									_iconSpriteNameList.EnterTournament.name, _iconSpriteNameList.EnterTournament.color, 
									_keyLineColor, (int)MenuItem.ENTER_TOUR, headerStatus);
							}
							if ("atvtrnt".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ACTIVE_TOURNAMENT", 
									_iconSpriteNameList.ActiveTournament.name, _iconSpriteNameList.ActiveTournament.color, 
									_keyLineColor, (int)MenuItem.ACIVE_TOUR, headerStatus);
							}
							if ("hlpsrt".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", 
									_iconSpriteNameList.HelpAndSupport.name, _iconSpriteNameList.HelpAndSupport.color, 
									      _keyLineColor, (int)MenuItem.HELP_AND_SUPPORT, headerStatus);
							}
							// "hlpsrtel" shares its localisation key with "hlpsrt" but has its own
							// icon and its own MenuItem value.
							if ("hlpsrtel".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", 
									_iconSpriteNameList.HelpAndSupportEmail.name, 
									_iconSpriteNameList.HelpAndSupportEmail.color, 
									_keyLineColor, (int)MenuItem.HELP_AND_SUPPORT_EMAIL, headerStatus);
							}
							if ("adfunds".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ADDFUNDS", 
									_iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, 
									_keyLineColor, (int)MenuItem.ADD_FUNDS, headerStatus);
							}
							if ("psttrnt".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAMEHISTORY", 
									_iconSpriteNameList.GameHistory.name, _iconSpriteNameList.GameHistory.color, 
									_keyLineColor, (int)MenuItem.GAME_HISTORY, headerStatus);
							}
							if ("bychps".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_BUY_CHIPS", 
									_iconSpriteNameList.BuyChips.name, _iconSpriteNameList.BuyChips.color, 
									_keyLineColor, (int)MenuItem.BUY_CHIPS, headerStatus);
							}
							if ("wthdrw".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_WITHDRAW_GAME", 
									_iconSpriteNameList.WithdrawGame.name, _iconSpriteNameList.WithdrawGame.color, 
									_keyLineColor, (int)MenuItem.WITHDRAW_GAME, headerStatus);
							}
							if ("sprts".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SPORTS", 
									_iconSpriteNameList.Sports.name, _iconSpriteNameList.Sports.color, 
									_keyLineColor, (int)MenuItem.SPORTS, headerStatus);
							}
							if ("ssprts".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SELECT_SPORT", 
									_iconSpriteNameList.SelectSports.name, _iconSpriteNameList.SelectSports.color, 
									_keyLineColor, (int)MenuItem.SELECT_SPORTS, headerStatus);
							}
							if ("slegue".Equals (item.ID)) {
								menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SELECT_LEAGUE", 
									_iconSpriteNameList.SelectLeague.name, _iconSpriteNameList.SelectLeague.color, 
									_keyLineColor, (int)MenuItem.SELECT_LEAGUE, headerStatus);
							}
							
							// An unrecognised group ID produces no header row, but its children
							// are still added on the next line.
							if (menuItem != null) {
								// True marks this as a header row, and the group's Status goes
								// with it.
								InstentiateMenuItem (menuItem, true, item.Status);
							}
							// Child rows receive the group's Status as their header status. If a
							// group's Items is null, the foreach in the list overload throws, and
							// that happens outside the try above.
							FillUI (item.Items, item.Status);
						}
					}
					// The table is laid out once, after all headers and children have been added.
					MenuTable.Reposition ();
				}
			}
		}
	}

	/// <summary>
	/// This is the method where we show or hide items doesn't have any child.
	/// </summary>
	/// <param name="headerStatus">Header status.</param>
	public override void FillUI(List<MenuItemResponse> items, string headerStatus)
	{
		// Adds the child rows under one header; items must not be null.
		foreach(var item in items) {
			if (!string.IsNullOrEmpty (item.ID)) {
				HamburgerMenuItem menuItem = null;
				// Only the IDs "exit", "prfle", "htp" and "stngs" keep the item's own Status.
				// Every other recognised child ID is built with "disabled".
				if ("exit".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "COMMON_LABEL_EXIT", 
						_iconSpriteNameList.Exit.name, _iconSpriteNameList.Exit.color, 
						_keyLineColor, (int)MenuItem.EXIT, item.Status);
				}
				if ("prfle".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PROFILE", 
						_iconSpriteNameList.Profile.name, _iconSpriteNameList.Profile.color, 
						_keyLineColor, (int)MenuItem.PROFILE, item.Status);
				}
				if ("htp".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HOW_TO_PLAY", 
						_iconSpriteNameList.HowToPlay.name, _iconSpriteNameList.HowToPlay.color, 
						_keyLineColor, (int)MenuItem.HOW_TO_PLAY, item.Status);
				}
				if ("stngs".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SETTINGS", 
						_iconSpriteNameList.Settings.name, _iconSpriteNameList.Settings.color, 
						_keyLineColor, (int)MenuItem.SETTINGS, item.Status);
				}
				string disabled = "disabled";
				if ("gs".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAME_SELECT", 
						_iconSpriteNameList.GameSelect.name, _iconSpriteNameList.GameSelect.color, 
						_keyLineColor, (int)MenuItem.GAME_SELECT, disabled);
				}
				if ("actvgms".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ACTIVE_GAMES", 
						_iconSpriteNameList.MyGames.name, _iconSpriteNameList.MyGames.color, 
						_keyLineColor, (int)MenuItem.MY_GAMES, disabled);
				}
				if ("mybts".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PICK_HISTORY", 
						_iconSpriteNameList.PickHistory.name, _iconSpriteNameList.PickHistory.color, 
						_keyLineColor, (int)MenuItem.PICK_HISTORY, disabled);
				}
				if ("prppks".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PROP_PICKS", 
						_iconSpriteNameList.PropPicks.name, _iconSpriteNameList.PropPicks.color, 
						_keyLineColor, (int)MenuItem.PROP_PICKS, disabled);
				}
				if ("grcap".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAME_RECAP", 
						_iconSpriteNameList.GameRecap.name, _iconSpriteNameList.GameRecap.color, 
						_keyLineColor, (int)MenuItem.GAME_RECAP, disabled);
				}
				if ("ginfo".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAME_INFO", 
						_iconSpriteNameList.GameInfo.name, _iconSpriteNameList.GameInfo.color, 
						_keyLineColor, (int)MenuItem.GAME_INFO, disabled);
				}
				if ("invfrds".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_INVITE_FRIENDS", 
						_iconSpriteNameList.InviteFriends.name, _iconSpriteNameList.InviteFriends.color, 
						_keyLineColor, (int)MenuItem.INVITE_FRIENDS, disabled);
				}
				if ("frnds".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_FRIENDS", 
						_iconSpriteNameList.Friends.name, _iconSpriteNameList.Friends.color, 
						_keyLineColor, (int)MenuItem.FRIENDS, disabled);
				}
				if ("plynow".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PLAY", 
						_iconSpriteNameList.PlayNow.name, _iconSpriteNameList.PlayNow.color, 
						_keyLineColor, (int)MenuItem.PLAY_NOW, disabled);
				}
				if ("cunttrnt".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_CURRENT_TOURNAMENT", 
						_iconSpriteNameList.CurTournament.name, _iconSpriteNameList.CurTournament.color, 
						_keyLineColor, (int)MenuItem.CUR_TOUR, disabled);
				}
				if ("etrtrnt".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ENTER_TOURNAMENT", 
						_iconSpriteNameList.EnterTournament.name, _iconSpriteNameList.EnterTournament.color, 
						_keyLineColor, (int)MenuItem.ENTER_TOUR, disabled);
				}
				if ("atvtrnt".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ACTIVE_TOURNAMENT", 
						_iconSpriteNameList.ActiveTournament.name, _iconSpriteNameList.ActiveTournament.color, 
						_keyLineColor, (int)MenuItem.ACIVE_TOUR, disabled);
				}
				if ("hlpsrt".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", 
						_iconSpriteNameList.HelpAndSupport.name, _iconSpriteNameList.HelpAndSupport.color, 
						_keyLineColor, (int)MenuItem.HELP_AND_SUPPORT, disabled);
				}
				if ("hlpsrtel".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", 
						_iconSpriteNameList.HelpAndSupportEmail.name, 
						_iconSpriteNameList.HelpAndSupportEmail.color, 
						_keyLineColor, (int)MenuItem.HELP_AND_SUPPORT_EMAIL, disabled);
				}
				if ("adfunds".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_ADDFUNDS", 
						_iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, 
						_keyLineColor, (int)MenuItem.ADD_FUNDS, disabled);
				}
				if ("psttrnt".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_GAMEHISTORY", 
						_iconSpriteNameList.GameHistory.name, _iconSpriteNameList.GameHistory.color, 
						_keyLineColor, (int)MenuItem.GAME_HISTORY, disabled);
				}
				// As a child, "myaccnt" is always disabled, whereas as a header it uses its
				// group's Status.
				if ("myaccnt".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_MY_ACCOUNT", 
						_iconSpriteNameList.MyAccount.name, _iconSpriteNameList.MyAccount.color, 
						_keyLineColor, (int)MenuItem.MY_ACCOUNT, disabled);
				}
				if ("bychps".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_BUY_CHIPS", 
						_iconSpriteNameList.BuyChips.name, _iconSpriteNameList.BuyChips.color, 
						_keyLineColor, (int)MenuItem.BUY_CHIPS, disabled);
				}
				// "dmogp" is recognised only as a child row; the header overload has no case for
				// it. The same holds for "exit".
				if ("dmogp".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_DEMO_GAME_PLAY", 
						_iconSpriteNameList.DemoGamePlay.name, _iconSpriteNameList.DemoGamePlay.color, 
						_keyLineColor, (int)MenuItem.DEMO_GAME_PLAY, disabled);
				}
				if ("wthdrw".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_WITHDRAW_GAME", 
						_iconSpriteNameList.WithdrawGame.name, _iconSpriteNameList.WithdrawGame.color, 
						_keyLineColor, (int)MenuItem.WITHDRAW_GAME, disabled);
				}
				if ("sprts".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SPORTS", 
						_iconSpriteNameList.Sports.name, _iconSpriteNameList.Sports.color, 
						_keyLineColor, (int)MenuItem.SPORTS, disabled);
				}
				if ("ssprts".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SELECT_SPORT", 
						_iconSpriteNameList.SelectSports.name, _iconSpriteNameList.SelectSports.color, 
						_keyLineColor, (int)MenuItem.SELECT_SPORTS, disabled);
				}
				if ("slegue".Equals (item.ID)) {
					menuItem = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SELECT_LEAGUE", 
						_iconSpriteNameList.SelectLeague.name, _iconSpriteNameList.SelectLeague.color, 
						_keyLineColor, (int)MenuItem.SELECT_LEAGUE, disabled);
				}
				// Unrecognised child IDs are dropped without adding a row.
				if (menuItem != null) {
					// False marks a child row. It receives the parent group's status, while the
					// item's own status, where kept, is already inside the HamburgerMenuItem.
					InstentiateMenuItem (menuItem, false, headerStatus);
				}
			}
		}
	}

	private System.Collections.IEnumerator playVideo() {
		// A second call while a video is already being opened returns at once.
		if (isHTPPlaying) yield break;

		isHTPPlaying = true;
		string howtoPlayURL = string.Empty;

		// A URL is chosen only in play mode SOC; in any other mode OpenURL receives an empty string.
		if (UserProperty.CurUserPlayMode == UserPlayMode.SOC) {
			howtoPlayURL = Constants.FILE_MOVIE_HOW_TO_PLAY_SOC;
		} 
		// Stores the current scene name under "HTPR", and Save writes it to disk so it persists
		// after OpenURL hands control to another app.
		PlayerPrefs.SetString ("HTPR", Application.loadedLevelName);
		PlayerPrefs.Save ();
		Application.OpenURL(howtoPlayURL);
		// Waits half a second after opening the URL before restoring the audio state.
		yield return new WaitForSeconds(0.5f);
		// GetString returns an empty string when "ISSOUND" is missing. Anything other than exactly
		// "true" therefore leaves the AudioListener paused.
		string sound = PlayerPrefs.GetString ("ISSOUND");
		if (sound.Equals("true")) {
			AudioListener.pause = false;
		} else {
			AudioListener.pause = true;
		}
		// Clears the guard so the next How To Play tap can run again.
		isHTPPlaying = false;
	}
}
