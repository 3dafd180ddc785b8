/// <summary>
/// String constants used as shared identifiers for UI elements and data fields across scenes. The
/// constant name is only for code; lookups match on the string value. Values must stay exactly as
/// they are, while a constant can be renamed freely. Groups cover transaction fields, game-scene
/// widgets, leaderboard rows, list items, buttons, form errors, popups, team and game labels,
/// side-bet items and paging controls.
/// </summary>
public class Tag
{
    /// <summary>
    /// Transaction field identifiers all share the "Txn" prefix on their values.
    /// </summary>
    public const string TRANSACTION_REFERENCE_ID = "TxnRefId";
    public const string TRANSACTION_DATE = "TxnDate";
    public const string TRANSACTION_TYPE = "TxnType";
    public const string TRANSACTION_AMOUNT = "TxnAmount";
    public const string TRANSACTION_TIME = "TxnTime";
    public const string TRANSACTION_TRANSFERED_ACCOUNT = "TxnTransAccount";

	/// <summary>
	/// Game-scene identifiers; the two GAME_ entries that follow belong with them even though their
	/// prefix differs.
	/// </summary>
	public const string GAMESCENE_SIDE_BET_ODD_ITEM_NO_CIRCLE_SPRITE = "SBOddItemNoCircleSprt";
	public const string GAMESCENE_SCORE_BOARD_GRID = "ScoreBoardGrid";
	public const string GAMESCENE_PLAY_IN_PROGRESS = "PlayInProgress";
	public const string GAMESCENE_NO_MORE_PICKS_ANIMATION = "NoMorePicksAnimation";
	public const string GAMESCENE_HEADER_USER_SCORE_TEXT = "HeaderCPScoreTxt";
	public const string GAME_HEADER_TOOLTIP = "GameHeaderTooltip";
	public const string GAME_NOTIFICATION_POPUP = "GameNotificationPopup";

    public const string GAME_PROMOTION_POPUP = "PromotionPopup";
    
    public const string GETPICKS_STATUS_POPUP = "GetPicksProgressStatus";

	/// <summary>
	/// Per-player leaderboard fields, all prefixed "Plyr", with LBGrid holding the rows.
	/// </summary>
	public const string LEADERS_GRID = "LBGrid";
	public const string PLAYER_AVATAR = "PlyrAvatar";
	public const string PLAYER_RANK = "PlyrRank";
	public const string PLAYER_NAME = "PlyrName";
	public const string PLAYER_LEVEL = "PlyrLevel";
	public const string PLAYER_SCORE = "PlyrScore";
	public const string PLAYER_ACCURACY = "PlyrAccuracy";
	public const string PLAYER_RECORD = "PlyrRecord";

	/// <summary>
	/// List item identifiers are numbered from 0, so the first item is "Item0".
	/// </summary>
	public const string LIST_ITEM0 = "Item0";
	public const string LIST_ITEM1 = "Item1";
	public const string LIST_ITEM2 = "Item2";

	public const string BUTTON_FUND_LIST = "FundBtn";
	public const string BUTTON_EMAIL = "EmailBtn";
	public const string BUTTON_SMS = "SMSBtn";

	public const string LABEL_CHIPS = "ChipsLbl";

	public const string SCORE_HIGHLIGHT = "HighlightScoreSprite";

	/// <summary>
	/// The trailing comments give an alternate name; the value in quotes is what lookups use.
	/// </summary>
	public const string MIN_PICK_VALUE_BUTTON = "SBMinusPickAmtBtn";//SideBetMinusValueBtn
	public const string ADD_PICK_VALUE_BUTTON = "SBAddPickAmtBtn";//SideBetAddValueBtn

    public const string PROP_PICK_DESC = "PropPickDesc";
    public const string PROP_PICK_VAL = "PropPickVal";

	/// <summary>
	/// FIELD_ERR_EMAIL maps to "FieldErrUserEmail", which does not follow its constant name; any
	/// lookup must use that value.
	/// </summary>
	public const string FIELD_ERR_USER_NAME = "FieldErrUserName";//FieldErrUserName
	public const string FIELD_ERR_EMAIL = "FieldErrUserEmail";//FieldErrUserEmail
	public const string FIELD_ERR_USER_PWD = "FieldErrUserPwd";//FieldErrUserPwd
	public const string FIELD_ERR_CONFIRM_PWD = "FieldErrConfirmPwd";//FieldErrConfirmPwd

	public const string POPUP_TITLE = "PopupTitle";
	public const string POPUP_BODY = "PopupBody";

	public const string CLOSE_BUTTON = "CloseBtn";

	public const string UICONTROLS = "UIControls";
    public const string NFLScoreBoardGo = "NFLScoreBoardGo";
    public const string PropPicksRingGo = "PropPicksRingGo";
	public const string NFL_GAME_SCREEN_COMMON_ELEMENTS = "NFLGameCommonElements";
	public const string LABEL_GAME_TYPE = "GameTypeTxt";
	public const string LABEL_GAME_TYPE_DESCRIPTION = "GameTypeDescTxt";
	public const string LABEL_USER_GAME_DETAIL = "UserGameDet";
	public const string LABEL_USER_GAME_NAME = "UserGameName";
	public const string LABEL_USER_GAME_SEATS = "UserGameSC";
	public const string LABEL_USER_GAME_ENTRY_FEE = "UserGameEF";
	public const string LABEL_USER_GAME_PAYOUT_VALUE = "UserGamePP";
	public const string LABEL_USER_GAME_PAYOUT = "UserGamePPLblTxt";
	public const string BUTTON_GAME_PAYOUT = "GamePayout";

	/// <summary>
	/// HomeTeam/AwayTeam and HomeTeamName/AwayTeamName are separate values, so each refers to a
	/// different element.
	/// </summary>
	public const string LABEL_HOME_TEAM = "HomeTeam";
	public const string LABEL_AWAY_TEAM = "AwayTeam";
    public const string LABEL_HOME_TEAM_NAME = "HomeTeamName";
    public const string LABEL_AWAY_TEAM_NAME = "AwayTeamName";
	public const string LABEL_GAME_BEGIN_TIME = "GameBeginTime";
	public const string LABEL_BUTTON_VALUE = "ButtonText";
	public const string GRID_FEATURED_GAME_LIST = "FeaturedGL";//FeaturedGameItem
	public const string GAME_PLAYER_AVATAR_IMAGE = "HeaderCPProfilePic";
	public const string GAME_OTHERPLAYER_AVATAR_IMAGE = "HeaderOPProfilePic";

	public const string GAME_RESULT_PAYOUT_LIST = "GRPayoutList";
	public const string GAME_RESULT_SCORE_LIST = "GRScoreList";

	public const string OTHER_GAME_NOTIFICATION_POPUP = "OtherGameNotifPopup";
	
	public const string PANEL_DISABLED_WINDOW = "DisableWindow";

	public const string POPUP_SIDEBET_HISTORY = "SBHistoryPopup";

	/// <summary>
	/// Uses the value "Pagination_sprite", with an underscore and lowercase, unlike most values
	/// here.
	/// </summary>
	public const string PaginationSprt = "Pagination_sprite";

	public const string ACTIVE_PICKS_GO = "ActivePicksGo";

	/// <summary>
	/// Side-bet identifiers: the market item, the picks grid, the active bets grid and the expiry
	/// countdown.
	/// </summary>
	public const string SIDEBET_MARKET_ITEM = "SideBetMarket_BettingItem";
    public const string SIDEBET_MARKET_GRID = "SideBetsPicksGrid";
	public const string ACTIVE_SIDEBET_GRID = "SideBetsGrid";
	public const string SIDEBET_EXPIRED_TIME_COUNTER = "SideBetExpiredTimeCounter";

    public const string ADD_CHIPS_POPUP = "AddChipsPopUp";

    public const string PROGRESS_STATUS_POPUP = "ProgressStatus";

    public const string DRIVE_PICKS_CLOSE_POPUP = "DrivePicksClosePopup";

    public const string PICKS_COUNTER = "RegularPicksCounter";
    public const string PICKS_COUNTER_STATUS_TXT = "PickCounterStatusTxt";

    /// <summary>
    /// Has the same value as PLAY_RECAP_HISTORY_EXPANDED_VIEW below, so both constants find the
    /// same element.
    /// </summary>
    public const string GAME_RECAP_EXPAND_VIEW_POPUP = "PlayRecapOrHistoryExpandView";
    public const string PLAY_RECAP_HISTORY_BTN = "PlayRecapOrHistoryBtn";
    public const string PLAY_RECAP_HISTORY_BTN_TXT = "PlayRecapOrHistoryBtnTxt";
    /// <summary>
    /// Paging controls: previous and next buttons, page list button, title and page number text.
    /// </summary>
    public const string PREV_PAGE_BTN = "PrevPageBtn";
    public const string NEXT_PAGE_BTN = "NextPageBtn";
    public const string PAGE_LIST_BTN = "PageListBtn";
    public const string PAGE_TITLE_TXT = "PageTitleTxt";
    public const string PAGE_NO_TXT = "PageNoTxt";
    public const string PLAY_RECAP_HISTORY_EXPANDED_VIEW = "PlayRecapOrHistoryExpandView";

    public const string MAKE_PICKS_BTN = "MakePicksBtn";
}
