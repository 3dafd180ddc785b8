// The scene table: what the game's scenes (not written here) hold at their root, scene name ->
// the scene's root component types, what their prefabs hold, the ScriptableObject assets under
// Resources that the jobs load, and the plain values the scenes set. The host hands them to the player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static readonly Dictionary<string, Type[]> Table = new Dictionary<string, Type[]>
	{
		{ SylaTixtate.SCENE_SPLASH, new[] { typeof(SplashSceneManager) } },
		{ SylaTixtate.SCENE_LOGIN_LANDING_SCREEN, new[] { typeof(LoginSceneManager) } },
		{ SylaTixtate.SCENE_GAME_LOBBY, new[] { typeof(LobbyManager) } },
		{ SylaTixtate.SCENE_LAUNCHER, new[] { typeof(MultiProductLobbyManager) } },
		{ SylaTixtate.SCENE_BUY_CHIPS, new[] { typeof(GarsaVik.Payment.Buychips) } },
		{ SylaTixtate.SCENE_ACCOUNT_FUNDS, new[] { typeof(AccountFunds) } },
		{ SylaTixtate.SCENE_WITHDRAW_FUNDS, new[] { typeof(WithdrawFunds) } },
		{ SylaTixtate.SCENE_TRANSACTION_HISTORY, new[] { typeof(TransactionHistory) } },
		{ SylaTixtate.SCENE_USER_PROFILE, new[] { typeof(UserProfile) } },
		{ SylaTixtate.SCENE_SETTINGS, new[] { typeof(Settings) } },
		{ SylaTixtate.SCENE_ADD_FUNDS, new[] { typeof(AddFunds) } },
		{ SylaTixtate.SCENE_SLOT_MACHINE_3X5, new[] { typeof(SlotGamePlayScene), typeof(SlotGameUnityController), typeof(SlotGameControls), typeof(SlotGamePlayField), typeof(SoundManager), typeof(UIRoot) } },
		{ SylaTixtate.SCENE_SLOT_MACHINE_3X1, new[] { typeof(SlotGamePlayScene) } },
		{ SylaTixtate.SCENE_SLOT_MACHINE_3X3, new[] { typeof(SlotGamePlayScene) } },
		{ SylaTixtate.SCEME_SLOT_LOBBY, new[] { typeof(CasinoLobby), typeof(UIRoot), typeof(HourlyBonusCollector), typeof(GiftManager), typeof(SoundManager) } },
		{ SylaTixtate.SCENE_WEB_CASINO, new[] { typeof(WebCasinoGame) } },
		{ SylaTixtate.SCENE_GAME_SELECT, new[] { typeof(GameSelect) } },
		{ SylaTixtate.SCENE_ACTIVE_GAMES, new[] { typeof(ActiveGames) } },
		{ SylaTixtate.SCENE_COMMON_SPORTS_LOBBY, new[] { typeof(SportsLobbySceneManager) } },
		{ SylaTixtate.SCENE_COMMON_LEAGUE_SELECT, new[] { typeof(LeagueSelectSceneManger) } },
		{ SylaTixtate.SCENE_FOOTBALL_GAMEPLAY, new[] { typeof(FootballGamePlay), typeof(GameScreenHeaderHandler), typeof(FootballGameScreenFooterHandler),
			typeof(SoccerLeaderBoardHandler), typeof(PlayFieldButtonBarHandler), typeof(FootBallHamburgerMenu), typeof(IndeterminateProgressPickCounter),
			typeof(ChatFunctionality) } },
		{ SylaTixtate.SCENE_SOCCER_GAMEPLAY, new[] { typeof(SoccerGamePlay), typeof(GameScreenFooterHandler), typeof(SoccerHamburgerMenu), typeof(IndeterminateProgressPickCounter), typeof(ChatFunctionality) } },
		{ SylaTixtate.SCENE_COMMON_PAST_TOURNAMENTS, new[] { typeof(PastTournamentSceneManger) } },
		{ SylaTixtate.SCENE_GAME_HISTORY, new[] { typeof(GameHistorySceneManager) } },
		{ TempConfig.SceneName, new[] { typeof(TempConfig) } },
	};

	/// <summary>The components of the prefabs that the scenes' fields ("Type.field") and Resources paths reference.</summary>
	public static readonly Dictionary<string, Type[]> Prefabs = new Dictionary<string, Type[]>
	{
		{ "CasinoLobby.slotGameItem", new[] { typeof(SlotGameItem) } },
		{ "CasinoLobby._FeatureGameItem", new[] { typeof(SlotGameItem) } },
		{ "EVS_PopUp_VersionUpdate", new[] { typeof(AlertPopupAssetParser) } },
		{ "Settings._settingsItemPrefab", new[] { typeof(SettingsMenuItem) } },
		{ "AlertDialog", new[] { typeof(AlertDialogItem), typeof(GarsaVik.Notifications.AlertDialog) } },
		{ "StatusDialog", new[] { typeof(StatusDialog) } },
		{ "SportsLobbySceneManager._sportsItemPrefab", new[] { typeof(SportsLobbyMenuItem) } },
		{ "LeagueSelectSceneManger._leagueItemPrefab", new[] { typeof(LeagueSelectMenuItem) } },
		{ "LeagueSelectSceneManger._demoConfirmPrefab", new[] { typeof(StartDemoHandler) } },
		{ "ActiveGames/AcitveGamePagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(ActiveGameItem) } },
		{ "GameSelect/FeatureGameSelectPagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(TeamHeaderItem) } },
		{ "GameSelect/AvailableUserGamePagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(ActiveGameItem) } },
		{ "FootballGamePlay.prefabPlayField", new[] { typeof(FootballPlayField) } },
		{ "UIDOBValidator._DobPrefab", new[] { typeof(DOBHandler) } },
		{ "EVS_PopUp_TOS", new[] { typeof(WebViewController) } },
		{ "EVS_PopUp_Feedback", new[] { typeof(FeedbackPopUpHandler) } },
		{ "EVS_PopUp_LikeUs", new[] { typeof(FeedbackPopUpHandler) } },
		{ "EVS_PopUp_DailyBonus", new[] { typeof(DailyBonusPopupHandler) } },
		{ "EVS_PopUp_BreakTheBank", new[] { typeof(BreakTheBankPopUpHandler) } },
		{ "EVS_PopUp_Settings", new[] { typeof(SlotGameSettings), typeof(SlotGameSettingsHandler) } },
		{ "SlotGameSettingsHandler._MenuItemPrefab", new[] { typeof(SlotGameSettingsItemHandler) } },
		{ "SlotGameSettingsHandler._RadioItemPrefab", new[] { typeof(SlotGameSettingsItemHandler) } },
		{ "EVS_PopUp_ChipPackages", new[] { typeof(PurchasePackageListHandler) } },
		{ "PurchasePackageItemAsset._DefaultPackage", new[] { typeof(BuyChipsPackageEVS) } },
		{ "PurchasePackageItemAsset._BonusPackage", new[] { typeof(BuyChipsPackageEVS) } },
		{ GarsaVik.Notifications.Notification.Resources.GiftPopUp, new[] { typeof(GiftHandler) } },
		{ "GiftManager/UIParent/EVS_PopUp_Gifts(Clone)/paginationCollectGift._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(CollectGiftItem) } },
		{ "GiftManager/UIParent/EVS_PopUp_Gifts(Clone)/paginationGiftInvite._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(FriendsInviteSendGiftItem) } },
		{ GarsaVik.Notifications.Notification.Resources.AchivementsPopUp, new[] { typeof(AchivementsPopupHandler) } },
		{ LobbySceneHandler.TOURNAMENT_RESULT_PATH, new[] { typeof(SlotTournamentResultHandler) } },
		{ "LeaderBoardControls.prefabLeaderBoardItem", new[] { typeof(GarsaVik.Tournament.LeaderBoard.LeaderBoardItemHandler) } },
		{ "LeaderBoardControls.prefabMoneyLineItem", new Type[0] },
		{ "LevelSlider._loyaltyMatrix", new[] { typeof(LoyaltyPopupHandler) } },
		{ "LoyaltyPopupHandler._lyltItemPrefab", new[] { typeof(LoyaltyItemHandler) } },
		{ "SwipeViewHandler._prefabScrollItem", new[] { typeof(SwipeItemHandler) } },
		{ "SwipeViewHandler._prefabPageItem", new[] { typeof(PlayfieldTypePagination) } },
		{ "PlayFieldComponents.prefabReel", new[] { typeof(ReelHandler) } },
		{ "ReelComponents.prefabSymbol", new[] { typeof(SymbolHandler) } },
		{ "MarketingPopUp", new[] { typeof(MarketingPopupHandler) } },
		{ "EVS_PopUp_GuestConversion", new[] { typeof(MarketingPopupHandler) } },
		// The rows of the hamburger menus (from the SmartFox login data), and the rows of the profile and money screens.
		{ "AbstractUIHamburgerMenu._menuItemParentPrefab", new[] { typeof(HamburgerMenuItemHandler) } },
		{ "AbstractUIHamburgerMenu._menuItemPrefab", new[] { typeof(HamburgerMenuItemHandler) } },
		{ "UserProfile.trophyItem_Small", new[] { typeof(TrophyItem) } },
		// The profile scene's bundle: a favourite-team row (its label is its button) and an avatar of the gallery.
		{ "FavouriteTeam", new Type[0] },
		{ "FavouriteTeam/SelectedTeam_txt", new[] { typeof(UILabel), typeof(UIButton), typeof(UIToggle) } },
		{ "UserProfile_EditProfilePicture_Gallery_listItem", new[] { typeof(UIToggle), typeof(UIButton) } },
		{ "TransactionHistory/transactionHistoryPagination.itemPrefab", new[] { typeof(PaginationItemSupportHandler), typeof(TranactionHistory_Handler) } },
		{ "WithdrawFunds/countryPagination.itemPrefab", new[] { typeof(PaginationItemSupportHandler), typeof(StateAndCountryItem_Handler) } },
		{ "WithdrawFunds.state_item", new[] { typeof(UILabel), typeof(UIButton), typeof(UISprite) } },
		{ "AddFunds._GOPackageItem", new[] { typeof(AddFundPackageHandler) } },
		{ "GameHistorySceneManager/AcitveGamePagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(ActiveGameItem) } },
		{ "PasswordManagement.confirmationpopupPrefab", new[] { typeof(PasswordChangeConfirmation_Popup) } },
		{ "DropDownMenu._ListItemPrefab", new[] { typeof(DateItem) } },
		// The past tournaments' matches and games, and the result shown for one.
		{ "PastTournamentSceneManger/paginationPastTournamentsFeatureGames._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(TeamHeaderItem) } },
		{ "PastTournamentSceneManger/paginationPastTournaments._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(PastTournamentListItem) } },
		{ "PastTournamentSceneManger._gameResultPrefab", new[] { typeof(GameResultPopUpVarB) } },
		{ "PastTournamentSceneManger/SwipeHandler._prefabScrollItem", new[] { typeof(SwipeItemHandler) } },
		{ "PastTournamentSceneManger/SwipeHandler._prefabPageItem", new[] { typeof(PlayfieldTypePagination) } },
		// A game's pick history, by drive, in the past tournaments and in the game's menu.
		{ "PastTournamentSceneManger._gameHistoryPrefab", new[] { typeof(SoccerBetHistory) } },
		{ "PastTournamentSceneManger/GameResult_History_Parent/gameHistoryPrefab(Clone)/pagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(BetHistoryItem) } },
		{ "SoccerHamburgerMenu.BetHistoryPrefab", new[] { typeof(SoccerBetHistory) } },
		{ "SoccerHamburgerMenu.playerRecapPrefab", new[] { typeof(SoccerPlayerRecap) } },
		{ "FootBallHamburgerMenu._BonusPicksPrefab", new[] { typeof(BonusPicksHandler) } },
		{ "FootBallHamburgerMenu/ParentScreenPanel/BonusPicksPrefab(Clone)/Pagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(BetHistoryItem) } },
		{ "FootBallHamburgerMenu/ParentScreenPanel/playerRecapPrefab(Clone)/pagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(PlayerRecapItems) } },
		{ "FootBallHamburgerMenu/ParentScreenPanel/BetHistoryPrefab(Clone)/pagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(BetHistoryItem) } },
		{ "SoccerHamburgerMenu/ParentScreenPanel/BetHistoryPrefab(Clone)/pagination._Prefab", new[] { typeof(GarsaVik.Pagination.Internal.PaginationItem), typeof(BetHistoryItem) } },
		// A game's projected payouts and its players.
		{ "projectedPayoutPopUp", new[] { typeof(ProjectedPayoutPopupHandler) } },
		{ "PayOutPopUpContents.payoutListItem", new[] { typeof(ProjectedPayoutsItem) } },
		{ "PayOutPopUpContents.playerListItem", new[] { typeof(ProjectedPayoutsItem) } },
		// The chat's message bubbles and the rows of its users.
		{ "ChatFunctionality.userBubblePrefab", new[] { typeof(Chat_UserGuestBubbleItemhandle) } },
		{ "ChatFunctionality.newChatItemPrefab", new[] { typeof(ChatNewChat_PrefabItems) } },
		// A game's play field: its band and the band's pick spot, the soccer quick picks field, the pick popup with its
		// pick items and stake presets; the game result popup and its rows; the game's leaderboard rows.
		{ "FootballBand", new[] { typeof(PlayFieldBandHandler) } },
		{ "FootballPickSpot", new[] { typeof(PlayFieldRingHandler) } },
		{ "quickPicksPlayField", new[] { typeof(SoccerQuickPicksPlayField) } },
		{ "SubmitPicksPopup", new[] { typeof(GarsaVik.AddPicks.SubmitPicksPopup) } },
		{ "PickItemControls.prefabPickItem", new[] { typeof(SoccerPickItemHandler) } },
		{ "PickCalloutControls.presetItemPrefab", new[] { typeof(GarsaVik.AddPicks.PresetItemHandler) } },
		{ "AbstractGamePlay._gameResultPrefab", new[] { typeof(GameResultPopUpVarB) } },
		{ "ResultPopUp.LeaderBoarditemPrefab", new[] { typeof(LeaderBoardExpandedItemHandler) } },
		{ "ResultPopUp.MoneyLineSprite", new[] { typeof(LeaderBoardExpandedItemHandler) } },
		{ "LeaderBoardComponents.LeaderboardItemPrefab", new[] { typeof(LeaderBoardItemHandler) } },
		{ "LeaderBoardComponents.MoneyLineSprite", new[] { typeof(UILabel) } },
		{ "LeaderBoardComponents.ScoreTrackPopUp", new[] { typeof(SoccerLeaderBoardExpandedHandler) } },
		{ "ScoreTrackPopupComponents.LeaderBoardItemPrefab", new[] { typeof(LeaderBoardExpandedItemHandler) } },
		{ "ScoreTrackPopupComponents.MoneyLine", new[] { typeof(LeaderBoardExpandedItemHandler) } },
	};

	/// <summary>The ScriptableObject assets under Resources that the jobs load: path -> the asset as it is set up.</summary>
	public static readonly Dictionary<string, Func<ScriptableObject>> Assets = new Dictionary<string, Func<ScriptableObject>>
	{
		{ "GarsaVikCasinoApplicationConfig", () =>
			{
				GarsaVikCasinoApplicationConfig config = ScriptableObject.CreateInstance<GarsaVikCasinoApplicationConfig>();
				config._AlertDialougeConfig = Resources.Load<AlertDialougeConfig>("AlertDialougeConfig");
				config._StatusDialougeConfig = Resources.Load<StatusDialougeConfig>("StatusDialougeConfig");
				config._CommonAlerts = Resources.Load<SlotPopupConfig>("SlotPopupConfig");
				config._PurchaseConfig = Resources.Load<PurchaseAssetConfig>("PurchaseAssetConfig");
				config._NotificationConfig = Resources.Load<NotificationConfig>("NotificationConfig");
				return config;
			} },
		{ "SlotPopupConfig", () =>
			{
				SlotPopupConfig config = ScriptableObject.CreateInstance<SlotPopupConfig>();
				config.AssetName = "SlotPopupConfig";
				config._TOSPopup = Resources.Load<GameObject>("EVS_PopUp_TOS");
				config._FeedbackPopup = Resources.Load<GameObject>("EVS_PopUp_Feedback");
				config._LikeUsPopup = Resources.Load<GameObject>("EVS_PopUp_LikeUs");
				config._DailyBonus = Resources.Load<GameObject>("EVS_PopUp_DailyBonus");
				config._EvsSettings = Resources.Load<GameObject>("EVS_PopUp_Settings");
				config._GiftPopup = Resources.Load<GameObject>(GarsaVik.Notifications.Notification.Resources.GiftPopUp);
				config._GuestConversion = Resources.Load<GameObject>("EVS_PopUp_GuestConversion");
				return config;
			} },
		{ "PurchaseAssetConfig", () =>
			{
				PurchaseAssetConfig config = ScriptableObject.CreateInstance<PurchaseAssetConfig>();
				config.AssetName = "PurchaseAssetConfig";
				config.BreakTheBankChipPurchasePackageListPopup = Resources.Load<GameObject>("EVS_PopUp_BreakTheBank");
				config.GeneralChipPurchasePackageListPopup = Resources.Load<GameObject>("EVS_PopUp_ChipPackages");
				return config;
			} },
		{ "NotificationConfig", () =>
			{
				// A notification key's popup for each of its view types.
				NotificationConfig config = ScriptableObject.CreateInstance<NotificationConfig>();
				config.AssetName = "NotificationConfig";
				config._Types = new List<NotificationItem> { new NotificationItem { _Category = "LVL",
					_Type = new List<NotificationType> { new NotificationType { _TypeID = "T1", _PrefabRef = Resources.Load<GameObject>("MarketingPopUp") } } } };
				config._Types.Add(new NotificationItem { _Category = "TOURNEND",
					_Type = new List<NotificationType> { new NotificationType { _TypeID = "T1", _PrefabRef = Resources.Load<GameObject>(LobbySceneHandler.TOURNAMENT_RESULT_PATH) } } });
				return config;
			} },
		{ "AlertDialougeConfig", () =>
			{
				AlertDialougeConfig config = ScriptableObject.CreateInstance<AlertDialougeConfig>();
				config.AssetName = "AlertDialougeConfig";
				config._Types = new List<AlertDialougeItem> { new AlertDialougeItem { _PrefabRef = Resources.Load<GameObject>("AlertDialog") } };
				return config;
			} },
		{ "StatusDialougeConfig", () =>
			{
				StatusDialougeConfig config = ScriptableObject.CreateInstance<StatusDialougeConfig>();
				config.AssetName = "StatusDialougeConfig";
				config._Types = new List<StatusDialougeItem> { new StatusDialougeItem { _Type = StatusDialougeType.Default, _PrefabRef = Resources.Load<GameObject>("StatusDialog") } };
				return config;
			} },
	};

	/// <summary>The plain values that the scenes set on their components ("Type.field").</summary>
	public static readonly Dictionary<string, object> Values = new Dictionary<string, object>
	{
		{ "PaginationHandler._MaxItemsPerPage", 10 },
		// The status dialog's prefab is blank: it holds no asset parser for a title or message.
		{ "StatusDialog._AssetParser", null },
		// The daily bonus popup's strip of ten days.
		{ "DailyBonusPopupHandler.daysList", 10 },
		{ "DaysInfo._otherDay", new[] { typeof(UILabel) } },
		{ "TeamHeaderItem._TeamList", 1 },
		{ "TeamHeaderData.AdmID", null },
		{ "TeamHeaderData.EntryFee", null },
		{ "PlayFieldButtonBarHandler.buttonBar", 2 },
		// The sign-up screen's fields, each with its own check.
		{ "GarsavikSighUpScreen/Email._InputType", InputType.EmailField },
		{ "GarsavikSighUpScreen/Password._InputType", InputType.PasswordField },
		{ "GarsavikSighUpScreen/ConfirmPassword._InputType", InputType.PasswordField },
		{ "GarsavikSighUpScreen/Couponcode._InputType", InputType.CouponField },
		{ "GarsavikSighUpScreen/DOBField._InputType", InputType.DOBField },
		// Objects that a scene names under two fields: the swipe table centres on its child; the history's grid is its pagination's table, inside it.
		{ "SwipeViewHandler._centeronChild", (Func<GameObject, object>)(g => Up<SwipeViewHandler>(g)._tableSwipeView.GetComponent<UICenterOnChild>()) },
		{ "TransactionHistory/transactionHistoryPagination.table", TableInside<TransactionHistory>(h => h.TransactionHistoryGrid) },
		// The game header's drive notice is a scene object with its handler.
		{ "AbstractGameScreenHeaderHandler._driveGo", new[] { typeof(DriveNotificationHandler) } },
		// The date-of-birth drop-downs start closed, each holding its table of rows.
		{ "UIDOBValidator._YearDropDown", Hidden("YearDropDown") },
		{ "UIDOBValidator._MonthDropDown", Hidden("MonthDropDown") },
		{ "UIDOBValidator._DayDropDown", Hidden("DayDropDown") },
		{ "UIDOBValidator._YearTable", (Func<GameObject, object>)(g => Inside(Up<UIDOBValidator>(g)._YearDropDown, "YearTable").AddComponent<UITable>()) },
		{ "UIDOBValidator._MonthTable", (Func<GameObject, object>)(g => Inside(Up<UIDOBValidator>(g)._MonthDropDown, "MonthTable").AddComponent<UITable>()) },
		{ "UIDOBValidator._DayTable", (Func<GameObject, object>)(g => Inside(Up<UIDOBValidator>(g)._DayDropDown, "DayTable").AddComponent<UITable>()) },
		// A settings row's toggle is also its button, which calls the row with the toggle once it has flipped.
		{ "SettingsToggleFieldItem.ButtonItem", (Func<GameObject, object>)(g => g.transform.Find("ToggleItem").GetComponent<UIButton>()) },
		{ "settingsItemPrefab(Clone)/ToggleItem.onClick", Wire<SettingsMenuItem>("OnClickToggleBtn", typeof(UIToggle)) },
		// The lobby's hourly bonus is the lobby's own.
		{ "HourlyBonusCollector._lobby", (Func<GameObject, object>)(g => UnityEngine.Object.FindObjectOfType<CasinoLobby>()) },
		// The slot game's header sits in the scene's UI, under the game controller.
		{ "SlotGameUnityController._GameHeaderHandler", new[] { typeof(SlotGameHeaderHandler) } },
		// A slot settings row: its toggle is also its button; the support, sound and logout icons.
		{ "SlotGameSettingsItemHandler._Toggle", new[] { typeof(UIToggle), typeof(UIButton) } },
		{ "SlotGameSettingsItemHandler.iconSprites", (Func<GameObject, object>)(g => new List<Sprite> { null, null, null }) },
		// The slot tournament board listens to the leaderboard and tournament notifications.
		{ "LeaderBoardControls.broadcastKeys", (Func<GameObject, object>)(g => new List<GarsaVik.BroadcastKeys> { GarsaVik.BroadcastKeys.LeaderBoard, GarsaVik.BroadcastKeys.TournamentStart, GarsaVik.BroadcastKeys.TournamentEnd }) },
		// The slot machine: its theme's timings, the symbol table and payline data it holds as text assets, one payline
		// container per payline and one win animation per symbol, and reels that show three rows of their symbols, each row
		// with a spot for a payline and one for an animation.
		{ "ConfigureSlotTheme.reelCount", 5 },
		{ "ConfigureSlotTheme.startDelayBetweenReels", 0.1f },
		{ "ConfigureSlotTheme.reelStopDelay", 0.5f },
		{ "ConfigureSlotTheme.stopDelayBetweenReels", 0.2f },
		{ "ConfigureSlotTheme.animationDelayBetweenPaylines", 1f },
		{ "ConfigureSlotTheme.defaultSpinSpeed", 0.25f },
		{ "ConfigureSlotTheme.boostSpinSpeed", 0.5f },
		{ "ConfigureSlotTheme.defaultAnticipateWaitSeconds", 1f },
		{ "ConfigPlayfield.paylineData", (Func<GameObject, object>)(g => Resources.Load<TextAsset>("Slots/paylines")) },
		{ "ReelComponents.symbolTextAsset", (Func<GameObject, object>)(g => Resources.Load<TextAsset>("Slots/symbols")) },
		{ "SlotGamePlayField._PaylineContainersList", (Func<GameObject, object>)(g => new[] { new SlotGamePlayField.PaylineDataContainer { id = 1 },
			new SlotGamePlayField.PaylineDataContainer { id = 2 }, new SlotGamePlayField.PaylineDataContainer { id = 3 } }) },
		{ "SlotGamePlayField._SymbolData", (Func<GameObject, object>)(g => Array.ConvertAll(new[] { "S01", "S02", "S03", "S04", "S05", "S06", "S07", "S08", "WL1", "SC1" },
			id => new SlotGamePlayField.SymbolData { id = id, prefab = Resources.Load<GameObject>("Slots/" + id) })) },
		{ "DrawLines._brickPrefab", new[] { typeof(UISprite) } },
		{ "ReelComponents.scrollView", (Func<GameObject, object>)(g =>
			{
				UIScrollView reel = Inside(g, "scrollView").AddComponent<UIScrollView>();
				reel.movement = UIScrollView.Movement.Vertical;
				reel.panel.SetRect(-50f, -150f, 100f, 300f);
				return reel;
			}) },
		{ "ReelComponents.table", (Func<GameObject, object>)(g =>
			{
				UITable symbols = Inside(g.transform.Find("scrollView").gameObject, "table").AddComponent<UITable>();
				symbols.columns = 1;
				return symbols;
			}) },
		{ "ReelComponents.centerOnChildTable", (Func<GameObject, object>)(g => g.transform.Find("scrollView/table").gameObject.AddComponent<UICenterOnChild>()) },
		{ "ReelComponents.tablePayline", Rows("tablePayline", 3) },
		{ "ReelComponents.tableSymbolAnimation", Rows("tableSymbolAnimation", 3) },
		// The profile's favourite-team list starts closed; the withdraw screen's country grid is its pagination's table, inside it.
		{ "UserProfile.favTeam", Hidden("favTeam") },
		{ "WithdrawFunds/countryPagination.table", TableInside<WithdrawFunds>(w => w.countryGrid) },
		// The withdraw amount is typed into an input that shows it and tells the screen when it changes; the submit button sends.
		{ "WithdrawFunds.amountTowd", (Func<GameObject, object>)(g =>
			{
				UIInput input = Inside(g, "amountTowd").AddComponent<UIInput>();
				input.label = input.gameObject.AddComponent<UILabel>();
				input.onChange.Add(new EventDelegate(Up<WithdrawFunds>(g), "OnAmountTextUpdate"));
				return input.label;
			}) },
		{ "WithdrawFunds/submitBtn.onClick", Wire<WithdrawFunds>("OnClickSubmit") },
		// The sign-up screen carries the sign-up form and starts hidden; the form's date of birth has no text input.
		{ "LoginSceneManager._GarsavikSighUpScreen", new[] { typeof(GarsaVikSignUp) } },
		{ "LoginSceneManager._SignUpScreen", (Func<GameObject, object>)(g => Shown(Up<LoginSceneManager>(g)._GarsavikSighUpScreen, false).GetComponent<GarsaVikSignUp>()) },
		{ "GarsavikSighUpScreen/DOBField._InputField", null },
		// Check boxes: the date of birth's certify box tells its field when it changes; the terms box and the
		// remember-password box tell their screens before they flip; the sign-up button signs up.
		{ "DOBField/TermsButton.onChange", Wire<UIDOBValidator>("OnClickCertifyBtnChanged", typeof(UIToggle)) },
		{ "GarsaVikSignUp._tOsToggle", (Func<GameObject, object>)(g => CheckBox(Inside(g, "tOsToggle"), Up<GarsaVikSignUp>(g), "OnClickTosToggle")) },
		{ "LoginSceneManager._SavePwdToggle", (Func<GameObject, object>)(g => CheckBox(Inside(g, "SavePwdToggle"), Up<LoginSceneManager>(g), "OnClickDoRememberPwd")) },
		{ "GarsavikSighUpScreen/OnClickSignUpBtn.onClick", Wire<GarsaVikSignUp>("OnSignUpBtnClick") },
		// The forgot-password panel carries its form, whose one field takes an e-mail or a user name.
		{ "LoginSceneManager._ForgotPassword", new[] { typeof(ResetPassword) } },
		{ "ForgotPassword/EmailOrUserNameField._InputType", InputType.UserName_EmailField },
		// The settings page's buttons to the terms of service and the privacy policy.
		{ "Settings.settingsParentGO", (Func<GameObject, object>)(g => Trigger(Trigger(Inside(g, "settingsParentGO"), SettingClickId.TermsOfService), SettingClickId.PrivacyPolicy)) },
		// The feedback page carries the review links and the five rating stars.
		{ "Settings.feedbackParentGO", new[] { typeof(DoYouLikePikit), typeof(RateUsTable) } },
		{ "Settings.DYLScriptRef", (Func<GameObject, object>)(g => Up<Settings>(g).feedbackParentGO.GetComponent<DoYouLikePikit>()) },
		{ "RateUsTable._RateItems", (Func<GameObject, object>)(g => Enumerable.Range(1, 5).Select(i => Star(g, i)).ToList()) },
		// The self-exclusion lists: break lengths of 1 to 6 months, 1 to 4 weeks and 1 to 7 days, each a table of rows.
		{ "DropDownMenu._PaginationHandler", null },
		{ "SelfExclutionPageHandler._NoOfMonths", 6 },
		{ "SelfExclutionPageHandler._NoOfWeeks", 4 },
		{ "SelfExclutionPageHandler._NoOfDays", 7 },
		// The language panel starts hidden and carries the language list: a row for each language the game names, each with its tick.
		{ "Settings.languagesettingsParentGO", new[] { typeof(Language) } },
		{ "Settings.LanguageScript", (Func<GameObject, object>)(g => Shown(Up<Settings>(g).languagesettingsParentGO, false).GetComponent<Language>()) },
		{ "Language.selectionGo", (Func<GameObject, object>)(g => new[] { LanguageRow(g, 0, "English", Constants.ENGLISH_LANGUAGE_CODE),
			LanguageRow(g, 1, "Italiano", Constants.ITALIAN_LANGUAGE_CODE) }) },
		{ "Language.languageList", (Func<GameObject, object>)(g => Array.ConvertAll(Up<Language>(g).selectionGo, t => t.transform.parent.GetComponent<UIToggleItem>())) },
		// The games' play fields: quick picks in bands of variant B, one column of pick spots; the leaderboard's menu row.
		{ "PlayFieldComponents.pickCategory", GarsaVik.GamePlay.PickCategory.QP },
		{ "PlayFieldComponents.variant", "B" },
		{ "PlayFieldComponents.bandPrefabList", PrefabList("FootballBand") },
		{ "PlayFieldComponents.submitPicksPrefab", PrefabList("SubmitPicksPopup") },
		{ "BandComponents.tableForRings", (Func<GameObject, object>)(g => new[] { Inside(g, "tableForRings").AddComponent<UITable>() }) },
		{ "BandComponents.bandColumns", 1 },
		{ "BandColumn.prefab", PrefabList("FootballPickSpot") },
		{ "LeaderBoardComponents.LeaderboardMenuItemPrefab", new[] { typeof(LeaderBoardItemHandler) } },
		// The projected payouts popup of a game row, a prefab of its own.
		{ "ProjectedPayout._projectedPayoutPopUp", (Func<GameObject, object>)(g => Resources.Load<GameObject>("projectedPayoutPopUp")) },
		{ "PayOutPopUpContents.payOutTable", TableInScrollView("payOutTable") },
		{ "PayOutPopUpContents.playerTable", TableInScrollView("playerTable") },
		// The game screen's panel for popups, which the leaderboard finds by name.
		{ "AbstractGamePlay._coreScreenPanelGo", (Func<GameObject, object>)(g => Inside(g, "CoreScreen_panel")) },
		// The soccer game's quick picks field starts hidden: showing it asks for the picks.
		{ "SoccerGamePlay._quickPicksPlayField", HiddenPrefab<SoccerQuickPicksPlayField>("quickPicksPlayField") },
	};

	/// <summary>The component of that type on the object or the nearest object above it, active or not (none is added).</summary>
	static T Up<T>(GameObject g) where T : Component
	{
		for (Transform t = g.transform; t != null; t = t.parent)
		{
			T[] c = t.gameObject.GetComponents<T>();
			if (c.Length > 0) return c[0];
		}
		return null;
	}

	/// <summary>A list's grid (a field of the screen T) that is also its pagination's table, inside the pagination.</summary>
	static Func<GameObject, object> TableInside<T>(Func<T, UITable> grid) where T : Component
	{
		return g =>
		{
			UITable table = grid(Up<T>(g));
			table.transform.parent = g.transform;
			return table;
		};
	}

	/// <summary>A new object of the scene under parent.</summary>
	static GameObject Inside(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>An object of the scene under the field's holder that starts hidden.</summary>
	static Func<GameObject, object> Hidden(string name)
	{
		return g => Shown(Inside(g, name), false);
	}

	/// <summary>A table of the scene under the field's holder with one object per row, named by its number from 1.</summary>
	static Func<GameObject, object> Rows(string name, int rows)
	{
		return g =>
		{
			GameObject table = Inside(g, name);
			for (int i = 1; i <= rows; i++) Inside(table, i.ToString());
			return table.AddComponent<UITable>();
		};
	}

	/// <summary>The scene object, set shown or hidden as the scene starts it.</summary>
	static GameObject Shown(GameObject g, bool shown)
	{
		g.SetActive(shown);
		return g;
	}

	/// <summary>Adds to the page a button that says which settings page it opens; returns the page.</summary>
	static GameObject Trigger(GameObject page, SettingClickId id)
	{
		Inside(page, id.ToString()).AddComponent<SettingsTrigger>()._ThisData = id;
		return page;
	}

	/// <summary>The rating star for i stars, with the sprite it lights.</summary>
	static RateItem Star(GameObject table, int i)
	{
		GameObject star = Inside(table, "Star" + i);
		RateItem item = star.AddComponent<RateItem>();
		item.id = i;
		item.RateEnableObj = Inside(star, "On");
		return item;
	}

	/// <summary>A row of the language list (its toggle item carries the list index and the language code); returns its tick.</summary>
	static GameObject LanguageRow(GameObject list, int index, string name, string code)
	{
		GameObject row = Inside(list, name);
		row.AddComponent<UIToggleItem>()._ThisData = new GarsaVik.Asset.ToggleData { IntValue = index, StringValue = code };
		return Inside(row, "Selected");
	}

	/// <summary>A check box whose button runs target's method with the box before the box flips.</summary>
	static UIToggle CheckBox(GameObject g, MonoBehaviour target, string method)
	{
		UIButton button = g.AddComponent<UIButton>();
		UIToggle box = g.AddComponent<UIToggle>();
		EventDelegate d = new EventDelegate(target, method);
		d.parameters[0].obj = box;
		button.onClick.Add(d);
		return box;
	}

	/// <summary>A table of the scene under the field's holder, inside its scroll view.</summary>
	static Func<GameObject, object> TableInScrollView(string name)
	{
		return g =>
		{
			GameObject view = Inside(g, name + "ScrollView");
			view.AddComponent<UIScrollView>();
			return Inside(view, name).AddComponent<UITable>();
		};
	}

	/// <summary>An object of the scene under the field's holder that starts hidden, as the prefab of that path holds it.</summary>
	static Func<GameObject, object> HiddenPrefab<T>(string path) where T : Component
	{
		return g =>
		{
			GameObject prefab = Resources.Load<GameObject>(path);
			prefab.SetActive(false);
			GameObject hidden = UnityEngine.Object.Instantiate(prefab, g.transform);
			hidden.name = path;
			return hidden.GetComponent<T>();
		};
	}

	/// <summary>A list of prefabs (assets, not scene objects), each with the components Prefabs names for its path.</summary>
	static Func<GameObject, object> PrefabList(params string[] paths)
	{
		return g => Array.ConvertAll(paths, p => Resources.Load<GameObject>(p));
	}

	/// <summary>A widget's delegate list as a scene wires it: a method of the component T on or above the widget,
	/// given for each parameter the component of that type on the widget's object (e.g. the toggle itself).</summary>
	static Func<GameObject, object> Wire<T>(string method, params Type[] args) where T : MonoBehaviour
	{
		return g =>
		{
			EventDelegate d = new EventDelegate(Up<T>(g), method);
			for (int i = 0; i < args.Length; i++) d.parameters[i].obj = g.GetComponents(args[i])[0];
			return new List<EventDelegate> { d };
		};
	}
}
