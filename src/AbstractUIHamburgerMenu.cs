/*
 * Builds a slide-in menu whose rows come from a JSON menu description fetched over HTTP, and
 * leaves what each row does to subclasses. GetMenuList posts the request, and MenuLisener stores
 * the reply in MenuList before passing it to the subclass's MenuResponseLisener. FillUI parses
 * such text and adds, in order, a header for each top-level group followed by that group's rows to
 * the menu table, then lays the table out once. Each known short string ID maps to a key string,
 * an icon from the inspector-assigned IconList and a numeric ID equal to a MenuItem value.
 * IsVisible plays the panel tween and swaps the open and close buttons, and IsGameStarted enables
 * or disables the cached pick-history, recap and withdraw rows.
 */
using GarsaVik;
using System;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.HTTPService;
using UnityEngine;

/// <summary>
/// Subclasses supply MenuResponseLisener, OnChangeVisiblity and OnClickMenuItem; each spawned row
/// receives this instance through AssetParser.SetAsset.
/// </summary>
public abstract class AbstractUIHamburgerMenu : MonoBehaviour, IAbstractUIHamburgerMenu
{
	/// <summary>
	/// Inspector-filled icon settings, one entry per kind of menu row; FillUI reads the name and
	/// color of the matching entry when it builds each row.
	/// </summary>
	[Serializable]
	public class IconList
	{
		public IconSpriteInfo GameSelect;
		public IconSpriteInfo MyGames;
		public IconSpriteInfo PickHistory;
		public IconSpriteInfo PropPicks;
		public IconSpriteInfo GameRecap;
		public IconSpriteInfo Profile;
		public IconSpriteInfo HowToPlay;
		public IconSpriteInfo InviteFriends;
		public IconSpriteInfo Settings;
		public IconSpriteInfo GameInfo;
		public IconSpriteInfo PlayNow;
		public IconSpriteInfo EnterTournament;
		public IconSpriteInfo ActiveTournament;
		public IconSpriteInfo CurTournament;
		public IconSpriteInfo SideBetMarket;
		public IconSpriteInfo ActivePicks;
		public IconSpriteInfo BuyChips;
		public IconSpriteInfo Friends;
		public IconSpriteInfo GameRules;
		public IconSpriteInfo HelpAndSupport;
		public IconSpriteInfo HelpAndSupportEmail;
		public IconSpriteInfo Exit;
		public IconSpriteInfo AddFunds;
		public IconSpriteInfo GameHistory;
		public IconSpriteInfo MyAccount;
		public IconSpriteInfo DemoGamePlay;
		public IconSpriteInfo WithdrawGame;
		public IconSpriteInfo Sports;
		public IconSpriteInfo SelectSports;
		public IconSpriteInfo SelectLeague;
		public IconSpriteInfo Lobby;
		public IconSpriteInfo SelectTournament;
		public IconSpriteInfo BonusPicks;
	}

	/// <summary>
	/// A sprite name and a colour string, passed unchanged into the HamburgerMenuItem constructor.
	/// </summary>
	[Serializable]
	public class IconSpriteInfo
	{
		public string name;

		public string color;
	}

	/// <summary>
	/// Values count up from 1001 in declaration order, so PICK_HISTORY is 1003, EXIT is 1015 and
	/// WITHDRAW_GAME is 1028. FillUI and InstentiateMenuItem write these numbers as literals, so
	/// inserting or reordering members here would make the enum disagree with them.
	/// </summary>
	public enum MenuItem
	{
		GAME_SELECT = 1001,
		MY_GAMES,
		PICK_HISTORY,
		PROP_PICKS,
		GAME_RECAP,
		PROFILE,
		HOW_TO_PLAY,
		INVITE_FRIENDS,
		PLAY_NOW,
		CUR_TOUR,
		ENTER_TOUR,
		ACIVE_TOUR,
		SIDE_BET_MARKET,
		ACTIVE_PICKS,
		EXIT,
		SETTINGS,
		GAME_INFO,
		GAME_HISTORY,
		MY_ACCOUNT,
		ADD_FUNDS,
		REBUY,
		BUY_CHIPS,
		FRIENDS,
		GAME_RULES,
		HELP_AND_SUPPORT,
		HELP_AND_SUPPORT_EMAIL,
		DEMO_GAME_PLAY,
		WITHDRAW_GAME,
		SPORTS,
		SELECT_SPORTS,
		SELECT_LEAGUE,
		LOBBY,
		SELECT_TOUR,
		BONUS_PICKS
	}

	public delegate void ReciverCallBackMenuTween();

	/// <summary>
	/// Passed to every row FillUI builds, alongside that row's own icon colour.
	/// </summary>
	[Header("UI Reference")]
	public string _keyLineColor;

	public IconList _iconSpriteNameList;

	/// <summary>
	/// Reset to its start each time the menu opens; it may be left unassigned.
	/// </summary>
	public UIScrollView _ScrollView;

	public GameObject _MenuNormalButton;

	public GameObject _MenuCloseButton;

	public GameObject _MenuNormalButtonEmbedded;

	public GameObject _MenuCloseButtonEmbedded;

	/// <summary>
	/// Optional overlay that is active only while the menu is visible.
	/// </summary>
	public GameObject _Menu_disabled_panel;

	public ReciverCallBackMenuTween OnMenuTweenCallBack;

	/// <summary>
	/// Starts false, so the assignment in Start changes nothing unless IsVisible was already set to
	/// true before then.
	/// </summary>
	private bool mVisible;

	/// <summary>
	/// Raw JSON of the last menu reply, written through MenuList.
	/// </summary>
	protected string mMenuListData;

	/// <summary>
	/// Handlers of the rows with IDs 1003, 1005 and 1028, captured in InstentiateMenuItem so
	/// ActivateObjectsOnGameStart can toggle their buttons; each stays null until its row has been
	/// spawned.
	/// </summary>
	protected HamburgerMenuItemHandler mMyBets;

	protected HamburgerMenuItemHandler mRecap;

	protected HamburgerMenuItemHandler mWithdrawGame;

	/// <summary>
	/// Written only through the GamePlayInfo setter and left for subclasses to read.
	/// </summary>
	protected IGamePlayInfo mGamePlayInfo;

	[Header("Panel UI Components")]
	public TweenPosition _panelTweenPosition;

	[Header("Menu UI Components")]
	public UITable _menuTable;

	public GameObject _menuItemParentPrefab;

	public GameObject _menuItemPrefab;

	/// <summary>
	/// Kept so rows spawned after the game-start state changes still get the matching enabled
	/// state.
	/// </summary>
	private bool mIsGameStarted;

	/// <summary>
	/// Write-only; the value is only stored.
	/// </summary>
	public IGamePlayInfo GamePlayInfo
	{
		set
		{
			mGamePlayInfo = value;
		}
	}

	public bool IsVisible
	{
		get
		{
			return mVisible;
		}
		// Only a real change does any work, so assigning the current value again does not restart
		// the tween. OnChangeVisiblity runs first, then the overlay follows the new state. The
		// tween plays forward on show and in reverse on hide, and the scroll view resets only on
		// show. The normal and close buttons are swapped only when both are assigned.
		set
		{
			if (mVisible != value)
			{
				mVisible = value;
				OnChangeVisiblity(mVisible);
				if (_Menu_disabled_panel != null)
				{
					_Menu_disabled_panel.SetActive(mVisible);
				}
				if (mVisible)
				{
					_panelTweenPosition.PlayForward();
					if (_ScrollView != null)
					{
						_ScrollView.ResetPosition();
					}
				}
				else
				{
					_panelTweenPosition.PlayReverse();
				}
				if (_MenuNormalButton != null && _MenuCloseButton != null)
				{
					_MenuNormalButton.SetActive(!mVisible);
					_MenuCloseButton.SetActive(mVisible);
				}
			}
		}
	}

	public string MenuList
	{
		get
		{
			return mMenuListData;
		}
		// The value is stored even when it is null or empty; the log is only a warning.
		set
		{
			if (string.IsNullOrEmpty(value))
			{
				PickitUtils.Log("/!\\ Null value set as menu list.", 300);
			}
			mMenuListData = value;
		}
	}

	/// <summary>
	/// Each of these accessors logs when its inspector reference is missing and still returns null,
	/// so callers must check the result.
	/// </summary>
	protected UITable MenuTable
	{
		get
		{
			if (_menuTable == null)
			{
				PickitUtils.Log("Reference missing for _menuGrid", 300);
			}
			return _menuTable;
		}
	}

	protected GameObject MenuItemPrefab
	{
		get
		{
			if (_menuItemPrefab == null)
			{
				PickitUtils.Log("Reference missing for _menuItemPrefab", 300);
			}
			return _menuItemPrefab;
		}
	}

	protected GameObject MenuItemHeaderPrefab
	{
		get
		{
			if (_menuItemParentPrefab == null)
			{
				PickitUtils.Log("Reference missing for _menuItemPrefab", 300);
			}
			return _menuItemParentPrefab;
		}
	}

	/// <summary>
	/// Setting this reapplies the row enable state straight away, not only for rows spawned later.
	/// </summary>
	public bool IsGameStarted
	{
		get
		{
			return mIsGameStarted;
		}
		set
		{
			mIsGameStarted = value;
			ActivateObjectsOnGameStart(mIsGameStarted);
		}
	}

	/// <summary>
	/// Pick history and recap become clickable only once the game has started, and withdraw only
	/// before it starts. A row that has not been spawned is skipped. The parameter hides the field
	/// of the same name, so the value passed in is what gets applied.
	/// </summary>
	public virtual void ActivateObjectsOnGameStart(bool mIsGameStarted)
	{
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

	/// <summary>
	/// Requests the hidden state on the first frame; see mVisible for when this has any effect.
	/// </summary>
	private void Start()
	{
		IsVisible = false;
	}

	public abstract void MenuResponseLisener(string aJsonResponse);

	/// <summary>
	/// Does nothing unless the table and both prefabs are assigned. It parses the JSON, can append
	/// an exit row, clears the old rows and then adds each group's header and rows in order.
	/// Finally it repositions the table once.
	/// </summary>
	public virtual void FillUI(string mData, bool IsExitEnable = true)
	{
		if (!(MenuTable != null) || !(MenuItemPrefab != null) || !(MenuItemHeaderPrefab != null))
		{
			return;
		}
		MenuResponse menuResponse = null;
		try
		{
			menuResponse = JsonUtility.FromJson<MenuResponse>(mData);
			// The exit row goes at the end of the last group's Items. An empty or null Menu makes
			// this throw, and the catch below logs it and returns without touching the current
			// rows.
			if (IsExitEnable)
			{
				MenuItemResponse item = new MenuItemResponse
				{
					id = "exit",
					name = string.Empty,
					sts = "enabled"
				};
				menuResponse.Menu[menuResponse.Menu.Count - 1].Items.Add(item);
			}
		}
		catch (Exception ex)
		{
			// Any parse or append failure leaves the existing rows in place.
			PickitUtils.Log("JSON Parsing Failed : " + ex.Message + "\nContent : " + mData, 300);
			return;
		}
		// Old rows are cleared first. The rebuild below runs only if the table then reports no
		// children, so children that are still attached after destruction block the rebuild.
		if (MenuTable.transform.childCount > 0)
		{
			ClearList();
		}
		if (MenuTable.transform.childCount <= 0 && menuResponse != null && menuResponse.Menu != null)
		{
			foreach (MenuItemParentResponse item2 in menuResponse.Menu)
			{
				// A group without an ID is skipped as a whole, child rows included.
				if (string.IsNullOrEmpty(item2.ID))
				{
					continue;
				}
				// Each ID check is independent, but the IDs all differ, so at most one matches.
				// For example "gs" gives a GAME_SELECT header with ID 1001. An unknown group ID
				// gives no header, yet its child rows are still added below. "exit" and "dmogp"
				// have no header mapping here.
				HamburgerMenuItem hamburgerMenuItem = null;
				if ("gs".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_GAME_SELECT", _iconSpriteNameList.GameSelect.name, _iconSpriteNameList.GameSelect.color, _keyLineColor, 1001, item2.Status);
				}
				if ("actvgms".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_ACTIVE_GAMES", _iconSpriteNameList.MyGames.name, _iconSpriteNameList.MyGames.color, _keyLineColor, 1002, item2.Status);
				}
				if ("mybts".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_PICK_HISTORY", _iconSpriteNameList.PickHistory.name, _iconSpriteNameList.PickHistory.color, _keyLineColor, 1003, item2.Status);
				}
				if ("prppks".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_PROP_PICKS", _iconSpriteNameList.PropPicks.name, _iconSpriteNameList.PropPicks.color, _keyLineColor, 1004, item2.Status);
				}
				if ("grcap".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_GAME_RECAP", _iconSpriteNameList.GameRecap.name, _iconSpriteNameList.GameRecap.color, _keyLineColor, 1005, item2.Status);
				}
				if ("prfle".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_PROFILE", _iconSpriteNameList.Profile.name, _iconSpriteNameList.Profile.color, _keyLineColor, 1006, item2.Status);
				}
				if ("htp".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_HOW_TO_PLAY", _iconSpriteNameList.HowToPlay.name, _iconSpriteNameList.HowToPlay.color, _keyLineColor, 1007, item2.Status);
				}
				if ("stngs".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_SETTINGS", _iconSpriteNameList.Settings.name, _iconSpriteNameList.Settings.color, _keyLineColor, 1016, item2.Status);
				}
				if ("ginfo".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_GAME_INFO", _iconSpriteNameList.GameInfo.name, _iconSpriteNameList.GameInfo.color, _keyLineColor, 1017, item2.Status);
				}
				if ("invfrds".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_INVITE_FRIENDS", _iconSpriteNameList.InviteFriends.name, _iconSpriteNameList.InviteFriends.color, _keyLineColor, 1008, item2.Status);
				}
				if ("frnds".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_FRIENDS", _iconSpriteNameList.Friends.name, _iconSpriteNameList.Friends.color, _keyLineColor, 1023, item2.Status);
				}
				if ("grule".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_GAME_RULES", _iconSpriteNameList.GameRules.name, _iconSpriteNameList.GameRules.color, _keyLineColor, 1024, item2.Status);
				}
				if ("plynow".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_PLAY", _iconSpriteNameList.PlayNow.name, _iconSpriteNameList.PlayNow.color, _keyLineColor, 1009, item2.Status);
				}
				if ("cunttrnt".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_CURRENT_TOURNAMENT", _iconSpriteNameList.CurTournament.name, _iconSpriteNameList.CurTournament.color, _keyLineColor, 1010, item2.Status);
				}
				if ("etrtrnt".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_ENTER_TOURNAMENT", _iconSpriteNameList.EnterTournament.name, _iconSpriteNameList.EnterTournament.color, _keyLineColor, 1011, item2.Status);
				}
				if ("atvtrnt".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_ACTIVE_TOURNAMENT", _iconSpriteNameList.ActiveTournament.name, _iconSpriteNameList.ActiveTournament.color, _keyLineColor, 1012, item2.Status);
				}
				if ("hlpsrt".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", _iconSpriteNameList.HelpAndSupport.name, _iconSpriteNameList.HelpAndSupport.color, _keyLineColor, 1025, item2.Status);
				}
				if ("hlpsrtel".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", _iconSpriteNameList.HelpAndSupportEmail.name, _iconSpriteNameList.HelpAndSupportEmail.color, _keyLineColor, 1026, item2.Status);
				}
				if ("adfunds".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_ADDFUNDS", _iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, _keyLineColor, 1020, item2.Status);
				}
				if ("psttrnt".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_GAMEHISTORY", _iconSpriteNameList.GameHistory.name, _iconSpriteNameList.GameHistory.color, _keyLineColor, 1018, item2.Status);
				}
				if ("myaccnt".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_MY_ACCOUNT", _iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, _keyLineColor, 1019, item2.Status);
				}
				if ("bychps".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_BUY_CHIPS", _iconSpriteNameList.BuyChips.name, _iconSpriteNameList.BuyChips.color, _keyLineColor, 1022, item2.Status);
				}
				if ("wthdrw".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_WITHDRAW_GAME", _iconSpriteNameList.WithdrawGame.name, _iconSpriteNameList.WithdrawGame.color, _keyLineColor, 1028, item2.Status);
				}
				if ("sprts".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_SPORTS", _iconSpriteNameList.Sports.name, _iconSpriteNameList.Sports.color, _keyLineColor, 1029, item2.Status);
				}
				if ("ssprts".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_SELECT_SPORT", _iconSpriteNameList.SelectSports.name, _iconSpriteNameList.SelectSports.color, _keyLineColor, 1030, item2.Status);
				}
				if ("slegue".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_SELECT_LEAGUE", _iconSpriteNameList.SelectLeague.name, _iconSpriteNameList.SelectLeague.color, _keyLineColor, 1031, item2.Status);
				}
				if ("bpicks".Equals(item2.ID))
				{
					hamburgerMenuItem = new HamburgerMenuItem(item2.DisplayName, "MENU_ITEM_BONUS_PICKS", _iconSpriteNameList.BonusPicks.name, _iconSpriteNameList.BonusPicks.color, _keyLineColor, 1034, item2.Status);
				}
				if (hamburgerMenuItem != null)
				{
					// The header is set up with its group's status.
					InstentiateMenuItem(hamburgerMenuItem, true, item2.Status);
				}
				// Outside the game lobby scene, a play-now group gets an always-enabled lobby row
				// (ID 1032). It is added as a child row directly after the header and before the
				// group's own rows.
				if ("plynow".Equals(item2.ID) && !(ViewController.pInstance.ActiveView.Scene.SceneId == SylaTixtate.GameLobby.SceneId))
				{
					hamburgerMenuItem = new HamburgerMenuItem(string.Empty, "MENU_ITEM_LOBBY", _iconSpriteNameList.Lobby.name, _iconSpriteNameList.Lobby.color, _keyLineColor, 1032, "enabled");
					InstentiateMenuItem(hamburgerMenuItem, false, "enabled");
				}
				// Child rows take the group's status, so a disabled group disables every row under
				// it.
				FillUI(item2.Items, item2.Status);
			}
			// Layout runs once, after all rows exist, so the table stacks them in the order they
			// were added.
			MenuTable.Reposition();
		}
	}

	/// <summary>
	/// Maps each child ID to a row and adds it under the table; empty IDs and IDs with no mapping
	/// are skipped.
	/// </summary>
	public virtual void FillUI(List<MenuItemResponse> items, string headerStatus)
	{
		foreach (MenuItemResponse item in items)
		{
			if (string.IsNullOrEmpty(item.ID))
			{
				continue;
			}
			HamburgerMenuItem hamburgerMenuItem = null;
			// The exit row is left out while the active scene is SylaTixtate.SoccerGame.
			if ("exit".Equals(item.ID) && !(ViewController.pInstance.ActiveView.Scene.SceneId == SylaTixtate.SoccerGame.SceneId))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "COMMON_LABEL_EXIT", _iconSpriteNameList.Exit.name, _iconSpriteNameList.Exit.color, _keyLineColor, 1015, item.Status);
			}
			if ("gs".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_GAME_SELECT", _iconSpriteNameList.GameSelect.name, _iconSpriteNameList.GameSelect.color, _keyLineColor, 1001, item.Status);
			}
			if ("actvgms".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_ACTIVE_GAMES", _iconSpriteNameList.MyGames.name, _iconSpriteNameList.MyGames.color, _keyLineColor, 1002, item.Status);
			}
			if ("mybts".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_PICK_HISTORY", _iconSpriteNameList.PickHistory.name, _iconSpriteNameList.PickHistory.color, _keyLineColor, 1003, item.Status);
			}
			if ("prppks".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_PROP_PICKS", _iconSpriteNameList.PropPicks.name, _iconSpriteNameList.PropPicks.color, _keyLineColor, 1004, item.Status);
			}
			if ("grcap".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_GAME_RECAP", _iconSpriteNameList.GameRecap.name, _iconSpriteNameList.GameRecap.color, _keyLineColor, 1005, item.Status);
			}
			if ("prfle".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_PROFILE", _iconSpriteNameList.Profile.name, _iconSpriteNameList.Profile.color, _keyLineColor, 1006, item.Status);
			}
			if ("htp".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_HOW_TO_PLAY", _iconSpriteNameList.HowToPlay.name, _iconSpriteNameList.HowToPlay.color, _keyLineColor, 1007, item.Status);
			}
			if ("stngs".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_SETTINGS", _iconSpriteNameList.Settings.name, _iconSpriteNameList.Settings.color, _keyLineColor, 1016, item.Status);
			}
			if ("grule".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_GAME_RULES", _iconSpriteNameList.GameRules.name, _iconSpriteNameList.GameRules.color, _keyLineColor, 1024, item.Status);
			}
			if ("ginfo".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_GAME_INFO", _iconSpriteNameList.GameInfo.name, _iconSpriteNameList.GameInfo.color, _keyLineColor, 1017, item.Status);
			}
			if ("invfrds".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_INVITE_FRIENDS", _iconSpriteNameList.InviteFriends.name, _iconSpriteNameList.InviteFriends.color, _keyLineColor, 1008, item.Status);
			}
			if ("frnds".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_FRIENDS", _iconSpriteNameList.Friends.name, _iconSpriteNameList.Friends.color, _keyLineColor, 1023, item.Status);
			}
			if ("plynow".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_PLAY", _iconSpriteNameList.PlayNow.name, _iconSpriteNameList.PlayNow.color, _keyLineColor, 1009, item.Status);
			}
			if ("cunttrnt".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_CURRENT_TOURNAMENT", _iconSpriteNameList.CurTournament.name, _iconSpriteNameList.CurTournament.color, _keyLineColor, 1010, item.Status);
			}
			if ("etrtrnt".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_ENTER_TOURNAMENT", _iconSpriteNameList.EnterTournament.name, _iconSpriteNameList.EnterTournament.color, _keyLineColor, 1011, item.Status);
			}
			if ("atvtrnt".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_ACTIVE_TOURNAMENT", _iconSpriteNameList.ActiveTournament.name, _iconSpriteNameList.ActiveTournament.color, _keyLineColor, 1012, item.Status);
			}
			if ("hlpsrt".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", _iconSpriteNameList.HelpAndSupport.name, _iconSpriteNameList.HelpAndSupport.color, _keyLineColor, 1025, item.Status);
			}
			if ("hlpsrtel".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_HELP_AND_SUPPORT", _iconSpriteNameList.HelpAndSupportEmail.name, _iconSpriteNameList.HelpAndSupportEmail.color, _keyLineColor, 1026, item.Status);
			}
			if ("adfunds".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_ADDFUNDS", _iconSpriteNameList.AddFunds.name, _iconSpriteNameList.AddFunds.color, _keyLineColor, 1020, item.Status);
			}
			if ("psttrnt".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_GAMEHISTORY", _iconSpriteNameList.GameHistory.name, _iconSpriteNameList.GameHistory.color, _keyLineColor, 1018, item.Status);
			}
			if ("myaccnt".Equals(item.ID))
			{
				// Unlike the header mapping, the account row here uses the MyAccount icon entry.
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_MY_ACCOUNT", _iconSpriteNameList.MyAccount.name, _iconSpriteNameList.MyAccount.color, _keyLineColor, 1019, item.Status);
			}
			if ("bychps".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_BUY_CHIPS", _iconSpriteNameList.BuyChips.name, _iconSpriteNameList.BuyChips.color, _keyLineColor, 1022, item.Status);
			}
			if ("dmogp".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_DEMO_GAME_PLAY", _iconSpriteNameList.DemoGamePlay.name, _iconSpriteNameList.DemoGamePlay.color, _keyLineColor, 1027, item.Status);
			}
			if ("wthdrw".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_WITHDRAW_GAME", _iconSpriteNameList.WithdrawGame.name, _iconSpriteNameList.WithdrawGame.color, _keyLineColor, 1028, item.Status);
			}
			if ("sprts".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_SPORTS", _iconSpriteNameList.Sports.name, _iconSpriteNameList.Sports.color, _keyLineColor, 1029, item.Status);
			}
			if ("ssprts".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_SELECT_SPORT", _iconSpriteNameList.SelectSports.name, _iconSpriteNameList.SelectSports.color, _keyLineColor, 1030, item.Status);
			}
			if ("slegue".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_SELECT_LEAGUE", _iconSpriteNameList.SelectLeague.name, _iconSpriteNameList.SelectLeague.color, _keyLineColor, 1031, item.Status);
			}
			if ("bpicks".Equals(item.ID))
			{
				hamburgerMenuItem = new HamburgerMenuItem(item.DisplayName, "MENU_ITEM_BONUS_PICKS", _iconSpriteNameList.BonusPicks.name, _iconSpriteNameList.BonusPicks.color, _keyLineColor, 1034, item.Status);
			}
			// The row's own Status goes into the item, but whether it is set up enabled is decided
			// by headerStatus.
			if (hamburgerMenuItem != null)
			{
				InstentiateMenuItem(hamburgerMenuItem, false, headerStatus);
			}
		}
	}

	/// <summary>
	/// Destroys every child of the table, header rows included, and does nothing when the table is
	/// unassigned.
	/// </summary>
	public void ClearList()
	{
		if (MenuTable != null)
		{
			foreach (Transform child in MenuTable.GetChildList())
			{
				NGUITools.Destroy(child);
			}
		}
	}

	/// <summary>
	/// Sends mReqData as a POST body with request method GET_INGAME_MENU. The reply is delivered to
	/// aResponseCB, such as MenuLisener.
	/// </summary>
	public void GetMenuList(string mReqData, HTTPResponseDelegate aResponseCB)
	{
		HTTPRequest hTTPRequest = new HTTPRequest();
		hTTPRequest.jsonData = mReqData;
		hTTPRequest.requestMethod = HTTPRequestMethod.GET_INGAME_MENU;
		hTTPRequest.requestType = HTTPRequestType.POST;
		hTTPRequest.responseCB = aResponseCB;
		HTTPManager.Instance.PostRequest(hTTPRequest, 50, true);
	}

	/// <summary>
	/// A successful reply with data is stored in MenuList and forwarded to MenuResponseLisener. A
	/// successful reply without data only hides the dialog. Fail, ServerError and any other status
	/// reach the log below. The status dialog is hidden on every path.
	/// </summary>
	public void MenuLisener(HTTPResponse response)
	{
		switch (response.responseStatus)
		{
		case ResponseStatus.Success:
			if (response.responseData != null)
			{
				MenuList = response.responseData;
				MenuResponseLisener(MenuList);
			}
			StatusDialog.Hide();
			return;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			break;
		}
		PickitUtils.Log("failed" + response.httpErrorText, 300);
		StatusDialog.Hide();
	}

	/// <summary>
	/// Header rows use the header prefab and are always set up with false. Child rows use the item
	/// prefab and get true for "enabled" and false for "disabled". For any other status string
	/// SetAsset is not called, but the row is still named and added.
	/// </summary>
	public void InstentiateMenuItem(HamburgerMenuItem mMenuItem, bool isParent, string parentStatus)
	{
		if (isParent)
		{
			if (MenuTable != null && MenuItemHeaderPrefab != null)
			{
				GameObject gameObject = NGUITools.AddChild(MenuTable.gameObject, MenuItemHeaderPrefab);
				gameObject.GetComponent<AssetParser>().SetAsset<IAbstractUIHamburgerMenu>(this, mMenuItem, false);
				gameObject.name = mMenuItem.DisplayName;
			}
		}
		else if (MenuTable != null && MenuItemPrefab != null)
		{
			GameObject gameObject2 = NGUITools.AddChild(MenuTable.gameObject, MenuItemPrefab);
			if (parentStatus.Equals("enabled"))
			{
				gameObject2.GetComponent<AssetParser>().SetAsset<IAbstractUIHamburgerMenu>(this, mMenuItem, true);
			}
			else if (parentStatus.Equals("disabled"))
			{
				gameObject2.GetComponent<AssetParser>().SetAsset<IAbstractUIHamburgerMenu>(this, mMenuItem, false);
			}
			gameObject2.name = mMenuItem.DisplayName;
			// The handlers are cached by numeric ID, so the most recently spawned row with that ID
			// is the one that gets toggled.
			if (mMenuItem.ID == 1003)
			{
				mMyBets = gameObject2.GetComponent<HamburgerMenuItemHandler>();
			}
			else if (mMenuItem.ID == 1005)
			{
				mRecap = gameObject2.GetComponent<HamburgerMenuItemHandler>();
			}
			else if (mMenuItem.ID == 1028)
			{
				mWithdrawGame = gameObject2.GetComponent<HamburgerMenuItemHandler>();
			}
			// Runs after every child row is added, so a row spawned after IsGameStarted was set
			// already matches that state.
			ActivateObjectsOnGameStart(mIsGameStarted);
		}
	}

	public abstract void OnChangeVisiblity(bool visible);

	/// <summary>
	/// Flips visibility and runs the full IsVisible sequence.
	/// </summary>
	public void OnClickMenuButton()
	{
		IsVisible = !IsVisible;
	}

	public abstract void OnClickMenuItem(HamburgerMenuItem aMenuItem);

	/// <summary>
	/// Empty hook that subclasses can override.
	/// </summary>
	public virtual void CloseOtherScreen()
	{
	}
}
