/// <summary>
/// Locale keys used for creating app terminology lookup.
/// </summary>

public class LocaleKeys {

    #region Common Constants
    
	/// <summary>
	/// Each const here is a compile-time constant, so the compiler copies its string into every
	/// call site. A changed value therefore reaches only the assemblies that are rebuilt against
	/// this class. Callers refer to the identifier, not the value. Renaming an identifier breaks
	/// those callers at compile time, while editing a value quietly changes which lookup entry they
	/// ask for.
	/// </summary>
	public const string ABBREVIATION_FIRST = "ABBREVIATION_FIRST";	
    public const string ABBREVIATION_SECOND = "ABBREVIATION_SECOND";
    public const string ABBREVIATION_THIRD = "ABBREVIATION_THIRD";
    public const string ABBREVIATION_FOURTH = "ABBREVIATION_FOURTH";
	public const string ABBREVIATION_QUARTER = "ABBREVIATION_QUARTER";
    
    #region COMMON_LABEL
    /// <summary>
    /// The value keeps the COMMON_LABEL_ prefix that the identifier drops. When you search the
    /// lookup data, search for the value and not the identifier.
    /// </summary>
    public const string KICKOFF = "COMMON_LABEL_KICKOFF";
    public const string UNLIMITED = "COMMON_LABEL_UNLIMITED";
    #endregion

    #region Common_Buttons
    /// <summary>
    /// Regions only fold code in the editor and have no effect on the compiled class. In this block
    /// most values start with COMMON_BUTTON_, but PAYS through PLAYER and ODDS through CASH_CAPS
    /// use COMMON_LABEL_, and TEXT_YOU and BUY_COINS have no prefix. Read each value rather than
    /// guessing it from the region.
    /// </summary>
    public const string CREATE = "COMMON_BUTTON_CREATE";
    public const string JOIN = "COMMON_BUTTON_JOIN";
    public const string VIEW = "COMMON_BUTTON_VIEW";
    public const string REJOIN = "COMMON_BUTTON_REJOIN";
    public const string SEARCH = "COMMON_BUTTON_SEARCH";
    public const string PEOPLE = "COMMON_BUTTON_PEOPLE";
    /// <summary>
    /// REBUYS and REBUY point to two separate entries, so text for one form does not cover the
    /// other. ADDCHIPS_REBUY and ADDCHIPS_REBUYS further down are two more entries, unrelated to
    /// these.
    /// </summary>
    public const string REBUYS = "COMMON_BUTTON_REBUYS";
    public const string REBUY = "COMMON_BUTTON_REBUY";
    public const string PICKS = "COMMON_BUTTON_PICKS";
    public const string PAYS = "COMMON_LABEL_PAYS";
    public const string RANK = "COMMON_LABEL_RANK";
    /// <summary>
    /// The value is identical to COMMON_LABEL_SCORE further down, so both identifiers resolve to
    /// the same entry. If you edit the value of one, the two no longer match.
    /// </summary>
    public const string SCORE = "COMMON_LABEL_SCORE";
    public const string PLAYER = "COMMON_LABEL_PLAYER";
    public const string RESULT_TITLE = "COMMON_BUTTON_RESULT_TITLE";
    /// <summary>
    /// These two values match their identifiers exactly and carry none of the prefixes their
    /// neighbours use.
    /// </summary>
    public const string TEXT_YOU = "TEXT_YOU";
    public const string BUY_COINS = "BUY_COINS";
    public const string ODDS = "COMMON_LABEL_ODDS";
    public const string LEVEL = "COMMON_LABEL_LEVEL";
    public const string PRIZES = "COMMON_LABEL_PRIZES";
    public const string PAYOUTS = "COMMON_LABEL_PAYOUTS";
    public const string PRIVATE = "COMMON_LABEL_PRIVATE";
    public const string PUBLIC = "COMMON_LABEL_PUBLIC";
    public const string PASSWORD = "COMMON_LABEL_PASSWORD";
    public const string CHIPS = "COMMON_LABEL_CHIPS";
    public const string CASH = "COMMON_LABEL_CASH";
    /// <summary>
    /// The identifier ends in _CAPS, but the value ends in _TXT, so searching the lookup data by
    /// the identifier's suffix will not find it.
    /// </summary>
    public const string CASH_CAPS = "COMMON_LABEL_CASH_TXT";

    #endregion

    #region Action_Buttons
    /// <summary>
    /// The two _CAPS keys use the COMMON_BUTTON_ prefix, while the two picks-button keys that
    /// follow have values equal to their identifiers.
    /// </summary>
    public const string CANCEL_CAPS = "COMMON_BUTTON_CANCEL_CAPS";
    public const string CLEAR_CAPS = "COMMON_BUTTON_CLEAR_CAPS";
    public const string CLEAR_PICKS_BUTTON = "CLEAR_PICKS_BUTTON";
    public const string CANCEL_PICKS_BUTTON = "CANCEL_PICKS_BUTTON";
    #endregion
    
    /// <summary>
    /// SUCCESS is the one value in this stretch that uses COMMON_TITLE_.
    /// </summary>
    public const string SUCCESS = "COMMON_TITLE_SUCCESS";
    /// <summary>
    /// This field and the next are static fields, not consts. They are read at run time instead of
    /// being copied into callers. Because they are public and not readonly, any code can assign
    /// them, and every later reader then sees the new value. They also cannot appear in switch case
    /// labels, attribute arguments or default parameter values, unlike the consts around them.
    /// </summary>
    public static string ERROR_LOGIN_AS_GARSAVIK_TO_ACCEPT_INVITATION = "ERROR_LOGIN_AS_GARSAVIK_TO_ACCEPT_INVITATION";    
    public static string ERROR_LOGIN_INVALID_CREDENTIALS = "ERROR_LOGIN_INVALID_CREDENTIALS";

    /// <summary>
    /// The value begins with ACTIVE_GAMES_ and includes a popup segment that the identifier does
    /// not show. The lookup matches the value string, so every character must stay as written.
    /// </summary>
    public const string FREE = "ACTIVE_GAMES_FANTANSY_POPUP_FREE";
    public const string PICK_AMOUNT = "COMMON_LABEL_PICK_AMOUNT";
	/// <summary>
	/// PAYOUT and PAYOUTS point to two separate entries.
	/// </summary>
	public const string PAYOUT = "COMMON_LABEL_PAYOUT";

    /// <summary>
    /// Exit is written in mixed case, unlike the upper-case identifiers around it. C# identifiers
    /// are case-sensitive, so callers must spell it exactly this way.
    /// </summary>
    public const string COMMON_BUTTON_LOBBY = "COMMON_BUTTON_LOBBY";
    public const string COMMON_BUTTON_BACK = "COMMON_BUTTON_BACK";
    public const string Exit = "COMMON_LABEL_EXIT";

    #region Common Button Labels
    /// <summary>
    /// These button values differ from the ALERT_BUTTON_* values further down, so a retry, reload
    /// or OK label has two independent entries, depending on which constant the caller picks.
    /// </summary>
    public const string BUTTON_RETRY = "BUTTON_RETRY";
    public const string BUTTON_RELOAD = "BUTTON_RELOAD";
    public const string BUTTON_OK = "BUTTON_OK";
    /// <summary>
    /// LOGOUT, SETTINGS_LOGOUT_TITLE and LOGOUT_THE_APP have three different values, so each needs
    /// its own entry.
    /// </summary>
    public const string LOGOUT = "COMMON_LABEL_LOGOUT";
    #endregion


    /// <summary>
    /// The colon forms are separate entries from CHIPS and CASH. A new language therefore needs
    /// both the plain text and the colon text.
    /// </summary>
    public const string CHIPS_COLON = "COMMON_LABEL_CHIPS_COLON";
    public const string CASH_COLON = "COMMON_LABEL_CASH_COLON";

    #region Football band
    /// <summary>
    /// Each of these six info keys has a value equal to its identifier.
    /// </summary>
    public const string FOOTBALL_BAND_TD_INFO = "FOOTBALL_BAND_TD_INFO";
    public const string FOOTBALL_BAND_TO_INFO = "FOOTBALL_BAND_TO_INFO";
    public const string FOOTBALL_BAND_PUNT_FG_INFO = "FOOTBALL_BAND_PUNT_FG_INFO";
    public const string FOOTBALL_BAND_QB_INFO = "FOOTBALL_BAND_QB_INFO";
    public const string FOOTBALL_BAND_RB_INFO = "FOOTBALL_BAND_RB_INFO";
    public const string FOOTBALL_BAND_WR_TE_INFO = "FOOTBALL_BAND_WR_TE_INFO";
    #endregion

    #region Football Band Headers
	/// <summary>
	/// Header values mix a FOOTBALL_ prefix with GAMEPLAY_LABEL_, so the identifier alone does not
	/// tell you which prefix the value carries.
	/// </summary>
	public const string FOOTBALL_PUNT = "FOOTBALL_PUNT";
	public const string FOOTBALL_FG = "FOOTBALL_FG";
	public const string FOOTBALL_FGA = "FOOTBALL_FGA";
	public const string FOOTBALL_NFG = "FOOTBALL_NFG";
	public const string FOOTBALL_RUN = "FOOTBALL_RUN";
	public const string FOOTBALL_PASS = "FOOTBALL_PASS";
	public const string FOOTBALL_WR_TE = "FOOTBALL_WR_TE";
    public const string INTERCEPTION = "GAMEPLAY_LABEL_INTERCEPTION";
    public const string PASS = "GAMEPLAY_LABEL_PASS";
    /// <summary>
    /// The value drops PASS and keeps only GAMEPLAY_LABEL_COMPLETED. The next key follows the same
    /// pattern with ATTEMPTED.
    /// </summary>
    public const string PASS_COMPLETED = "GAMEPLAY_LABEL_COMPLETED";
    public const string PASS_ATTEMPTED = "GAMEPLAY_LABEL_ATTEMPTED";
    public const string CATCH = "GAMEPLAY_LABEL_CATCH";
    public const string RUN = "GAMEPLAY_LABEL_RUN";
    public const string TD = "FOOTBALL_TD";
    public const string FUMBLE = "GAMEPLAY_LABEL_FUMBLE";
    public const string SACK = "GAMEPLAY_LABEL_SACK";
    public const string TACKLE = "GAMEPLAY_LABEL_TACKLE";
    public const string PUNT_FG = "FOOTBALL_PUNT_FG";
	/// <summary>
	/// The identifier is a full word, but the value ends in _TO. This is the same segment used in
	/// FOOTBALL_BAND_TO_INFO above.
	/// </summary>
	public const string TURNOVER = "FOOTBALL_TO";
    public const string TDDEFENSE = "GAMEPLAY_LABEL_TDDEFENSE";
    public const string TDOFFENSE = "GAMEPLAY_LABEL_TDOFFENSE";
    public const string FDGAINED = "GAMEPLAY_LABEL_FDGAINED";
	/// <summary>
	/// FD and FDGAINED are separate keys with different values. NFDGAINED is a third.
	/// </summary>
	public const string FD = "GAMEPLAY_LABEL_FIRST_DOWN";
    public const string NFDGAINED = "GAMEPLAY_LABEL_NFDGAINED";
    public const string GOOD = "GAMEPLAY_LABEL_GOOD";
    public const string NOGOOD = "GAMEPLAY_LABEL_NOGOOD";
    /// <summary>
    /// Both the identifier and the value are spelled DEFENCE, while the keys around it use DEFENSE.
    /// Callers and the lookup data must each use the spelling exactly as written.
    /// </summary>
    public const string SAFETYDEFENCE = "GAMEPLAY_LABEL_SAFETYDEFENCE";
    /// <summary>
    /// The value spells out TURNOVERDEFENSE, while the identifier shortens it to TODEFENSE.
    /// </summary>
    public const string TODEFENSE = "GAMEPLAY_LABEL_TURNOVERDEFENSE";
    #endregion

    #region Titles
    public const string ENTER_PASSWORD = "COMMON_LABEL_ALERT_TITLE_ENTER_PASSWORD";
    /// <summary>
    /// Callers must use the identifier exactly as it is spelled here. The value it resolves to
    /// reads GAME_CREATE_TITLE.
    /// </summary>
    public const string GAME_CREAE_TITLE = "GAME_CREATE_TITLE";   
    public const string GAME_SELECT_TITLE = "GAMESELECT_TITLE";
    /// <summary>
    /// The key sits among titles, but its value has a GAMESELECT_BUTTON_ prefix, the same style as
    /// SUBMIT_SEARCH further down.
    /// </summary>
    public const string GAME_SEARCH_TITLE = "GAMESELECT_BUTTON_GAME_SEARCH";
    public const string AVAILABLE_GAMES_TITLE = "AVAILABLE_GAMES_TITLE";
    
    public const string PENDING_PICKS = "GAMEPLAY_LABEL_PENDINGPICKS";    
    public const string GAMEPLAY_LABEL_CURRENT_PICKS = "GAMEPLAY_LABEL_CURRENT_PICKS";
    public const string GAMEPLAY_LABEL_NEXT_PICKS = "GAMEPLAY_LABEL_NEXT_PICKS";
    public const string GAME_BEGIN = "COMMON_LABEL_GAME_WILL_BEGIN";
    public const string GAME_INFO_HINT = "GAME_INFO_HINT";
    public const string WINDOW_OPEN = "WINDOW_OPEN";
    public const string PICK_WINDOW = "PICK_WINDOW";
    public const string GAME_NAME_MIN_MAX = "GAME_NAME_MIN_MAX";
    /// <summary>
    /// The loading title here is a different entry from TITLE_LOADING further down.
    /// </summary>
    public const string STATUS_DIALOG_TITLE_LOADING = "STATUS_DIALOG_TITLE_LOADING";
    public const string COMMON_MESSAGE_PLEASE_WAIT = "COMMON_MESSAGE_PLEASE_WAIT";
    public const string SERVER_MAINTENANCE = "COMMON_LABEL_SERVER_MAINTENANCE";
    public const string ERROR_INVALID_EMAIL = "COMMON_ERROR_INVALID_EMAIL";
    public const string ERROR_NO_ACTIVE_GAMES = "COMMON_ERROR_NO_ACTIVE_GAMES";
    public const string ERROR_NOT_SUPPORTED = "ERROR_NOT_SUPPORTED";
    public const string MESSAGE_ENTER_EMAIL = "COMMON_MESSAGE_ENTER_EMAIL";
    /// <summary>
    /// MESSAGE_GAME_STARTED and GAME_STARTED further down have different values, so they point to
    /// two separate entries.
    /// </summary>
    public const string MESSAGE_GAME_STARTED = "COMMON_MESSAGE_GAME_STARTED";
    public const string MESSAGE_RECAP_NOT_AVAILABLE = "COMMON_MESSAGE_RECAP_NOT_AVAILABLE";
    public const string INFO_MATCH_NOT_FOUND = "COMMON_INFO_MATCH_NOT_FOUND";
    public const string INFO_RETRY_PLAY_FIELD = "INFO_RETRY_PLAY_FIELD";

    #endregion

    #region Alert Messages
    /// <summary>
    /// The header and message for the game-join password alert form a pair. The sidebet variant on
    /// the line after next supplies only a message key.
    /// </summary>
    public const string ALERT_PWD_HEADER = "COMMON_LABEL_ALERT_HEADER_GAMEJOIN_PWD";
    public const string ALERT_PWD_MSG = "COMMON_LABEL_ALERT_MSG_GAMEJOIN_PWD";
    public const string ALERT_ACCEPT_SIDEBET_PWD_MSG = "COMMON_LABEL_ALERT_MSG_ACCEPT_SIDEBET_PWD";
    public const string NFL_PICKIT_SETTINGS_ALERT_INFO_PASSWORD_CHANGE = "NFL_PICKIT_SETTINGS_ALERT_INFO_PASSWORD_CHANGE";
    /// <summary>
    /// The value is spelled SUCCESSFULL. The lookup data must use the same spelling, or the key
    /// will not be found.
    /// </summary>
    public const string NFL_PICKIT_SETTINGS_ALERT_INFO_SUCCESSFULL = "NFL_PICKIT_SETTINGS_ALERT_INFO_SUCCESSFULL";
    public const string NFL_PICKIT_SETTINGS_ALERT_INFO_PASSWORD_CHANGE_SUCCESS = "NFL_PICKIT_SETTINGS_ALERT_INFO_PASSWORD_CHANGE_SUCCESS";
    public const string PLEASE_TURN_ON_LOCATION = "PLEASE_TURN_ON_LOCATION";
    public const string LOCATION_REQUEST_MESSAGE = "LOCATION_REQUEST_MESSAGE";
    public const string LOCATION_REQUEST_TITLE = "LOCATION_REQUEST_TITLE" ;
    #endregion

    #region Account creation
    /// <summary>
    /// The value shares no words with the identifier. The next key's value is this one with PRO
    /// appended, and each needs its own entry.
    /// </summary>
    public const string CREATE_RINGIT_ACCOUNT = "NFL_SIGNUP_HINT1";
    public const string CREATE_RINGIT_PRO_ACCOUNT = "NFL_SIGNUP_HINT1PRO";
    public const string VALIDATE_GAME_NAME = "COMMON_LABEL_VALIDATE_GAME_NAME";
    /// <summary>
    /// The value for VALIDATE_SIDE_BET_NAME carries COMMON_LABEL_, while IN_VALIDATE_SIDE_BET_NAME
    /// on the next line has no prefix.
    /// </summary>
    public const string VALIDATE_SIDE_BET_NAME = "COMMON_LABEL_VALIDATE_SIDE_BET_NAME";
	public const string IN_VALIDATE_SIDE_BET_NAME = "IN_VALIDATE_SIDE_BET_NAME";
    /// <summary>
    /// Despite GAME in the identifier, the value is COMMON_LABEL_VALIDATE_PWD, with no
    /// game-specific segment.
    /// </summary>
    public const string VALIDATE_GAME_PWD = "COMMON_LABEL_VALIDATE_PWD";
    public const string VALIDATE_CURRENT_PWD = "COMMON_LABEL_VALIDATE_CURRENT_PWD";
    public const string VALIDATE_NEW_PWD = "COMMON_LABEL_VALIDATE_NEW_PWD";
    public const string VALIDATE_CONFIRM_PWD = "COMMON_LABEL_VALIDATE_CONFIRM_PWD";
    public const string VALIDATE_GAME_PWD_MISMATCH = "COMMON_LABEL_VALIDATE_PWD_MISMATCHED";
    /// <summary>
    /// The withdraw validation keys come in two parallel sets with different values. This line and
    /// the five after it use COMMON_VALIDATE_ or WITHDRAW_FUNDS_VALIDATE_, while the
    /// VALIDATE_WITHDRAW_* keys further down use COMMON_LABEL_VALIDATE_WITHDRAW_. Check which set a
    /// screen uses before you edit either one.
    /// </summary>
    public const string VALIDATE_WITHDRAW_AMOUNT = "COMMON_VALIDATE_WITHDRAW_AMOUNT";
	public const string VALIDATE_FULLNAME = "WITHDRAW_FUNDS_VALIDATE_FULLNAME";
	public const string VALIDATE_ADDRESS = "WITHDRAW_FUNDS_VALIDATE_ADDRESS";
	public const string VALIDATE_CITY = "WITHDRAW_FUNDS_VALIDATE_CITY";
	public const string VALIDATE_POSTAL = "WITHDRAW_FUNDS_VALIDATE_POSTAL";
	public const string VALIDATE_PHONE_NO = "WITHDRAW_FUNDS_VALIDATE_PHONE_NO";

    /// <summary>
    /// These username and email checks have values prefixed COMMON_LABEL_ that their identifiers
    /// omit.
    /// </summary>
    public const string VALIDATE_USERNAME_CHAR = "COMMON_LABEL_VALIDATE_USERNAME_CHAR";
    public const string VALIDATE_USERNAME_ISNULL = "COMMON_LABEL_VALIDATE_USERNAME_ISNULL";
    public const string VALIDATE_FIRST_CHAR_NO = "COMMON_LABEL_VALIDATE_FIRST_CHAR_OR_NO";
    public const string VALIDATE_LAST_CHAR_NO = "COMMON_LABEL_VALIDATE_LAST_CHAR_OR_NO";
    public const string VALIDATE_EMAIL_OR_USERNAME = "COMMON_LABEL_VALIDATE_EMAIL_USERNAME";
    public const string INVALID_EMAIL_USERNAME = "COMMON_LABEL_INVALID_EMAIL_USERNAME";
    public const string VALIDATE_STRING_LENGTH = "COMMON_LABEL_VALIDATE_INPUT_FIELD_6T16";
	public const string VALIDATE_STATE_NAME = "COMMON_LABEL_VALIDATE_STATE";
	public const string VALIDATE_COUNTRY_NAME = "COMMON_LABEL_VALIDATE_COUNTRY";

    /// <summary>
    /// These four INVALID_ keys mix two forms: the first three carry COMMON_LABEL_, and the two
    /// password rules that follow have values equal to their identifiers.
    /// </summary>
    public const string INVALID_USERNAME = "COMMON_LABEL_INVALID_USERNAME";
    public const string INVALID_PASSWORD = "COMMON_LABEL_INVALID_PASSWORD";
    public const string INVALID_AMOUNT = "COMMON_LABEL_INVALID_AMOUNT";
    public const string INVALID_PASSWORD_ATLEAST_ONE_CHAR = "INVALID_PASSWORD_ATLEAST_ONE_CHAR";
    public const string INVALID_PASSWORD_ATLEAST_ONE_NUM = "INVALID_PASSWORD_ATLEAST_ONE_NUM";

    /// <summary>
    /// Both promo-code values contain a double underscore after SIGNUP. The lookup data must match
    /// that spacing character for character.
    /// </summary>
    public const string VALIDATE_FREECHIPS_PROMOCODE = "NFL_PICKIT_SIGNUP__FREECHIPS_PROMO_CODE_VALIDATE";
    public const string INVALID_FREECHIPS_PROMOCODE = "NFL_PICKIT_SIGNUP__FREECHIPS_PROMO_CODE_INVALID";
    
    /// <summary>
    /// The age-check values all share the segment spelled VERFICATION, so that spelling must be
    /// kept.
    /// </summary>
    public const string INVALID_AGE = "NFL_PICKIT_AGE_VERFICATION_INVALID_AGE";
    public const string INVALID_DATE = "NFL_PICKIT_AGE_VERFICATION_INVALID_DATE";
    public const string ACCEPT_TERMS = "NFL_PICKIT_AGE_VERFICATION_ACCEPT_TERMS";
    /// <summary>
    /// NFL_ACCEPT_TERMS and ACCEPT_TERMS point to two different entries.
    /// </summary>
    public const string NFL_ACCEPT_TERMS = "NFL_ACCEPT_TERMS";
    public const string VALIDATE_WITHDRAW_AMT = "COMMON_LABEL_VALIDATE_WITHDRAW_AMT";
    public const string VALIDATE_WITHDRAW_FULLNAME = "COMMON_LABEL_VALIDATE_WITHDRAW_FULLNAME";
    public const string VALIDATE_WITHDRAW_STREET_ADDRESS = "COMMON_LABEL_VALIDATE_WITHDRAW_STREET_ADDRESS";
    public const string VALIDATE_WITHDRAW_CITY = "COMMON_LABEL_VALIDATE_WITHDRAW_CITY";
    public const string VALIDATE_WITHDRAW_ZIP = "COMMON_LABEL_VALIDATE_WITHDRAW_ZIP";
    public const string VALIDATE_WITHDRAW_PHONNO = "COMMON_LABEL_VALIDATE_VALIDATE_WITHDRAW_PHONNO";
    public const string VALIDATE_WITHDRAW_PHONENO_LENGTH = "COMMON_LABEL_VALIDATE_WITHDRAW_PHONENO_LENGTH";
    public const string VALIDATE_WITHDRAW_EXIT_AMOUNT = "COMMON_LABEL_VALIDATE_WITHDRAW_PHONENO_LENGTH";
    #endregion

    #region GAME_LOBBY_COMPONENTS
    /// <summary>
    /// The three lobby keys have values with different prefixes: HEADER_, GAMESELECT_BUTTON_ and
    /// COMMON_LABEL_.
    /// </summary>
    public const string HEADER_TITLE_CREATE_OPTIONS = "HEADER_TITLE_CREATE_OPTIONS";
    public const string SUBMIT_SEARCH = "GAMESELECT_BUTTON_SUBMIT_SEARCH";
    public const string SUBMIT = "COMMON_LABEL_SUBMIT";
    #endregion

    #region GAMEPLAY SCREEN
    public const string NO_PICKS_LEFT_CANT_ADD_CHIPS = "NO_PICKS_LEFT_CANT_ADD_CHIPS";
	/// <summary>
	/// These gameplay menu keys are separate from the MENU_ITEM_ACTIVE_GAMES and MENU_ITEM_LOBBY
	/// entries further down.
	/// </summary>
	public const string GAMEPLAY_MENU_ITEM_ACTIVE_GAMES = "GAMEPLAY_MENU_ITEM_ACTIVE_GAMES";
	public const string GAMEPLAY_MENU_ITEM_HOME_LOBBY = "GAMEPLAY_MENU_ITEM_HOME_LOBBY";

    /// <summary>
    /// The identifiers start with GAME_HEADER_, but the values start with GAMEPLAY_HEADER_.
    /// </summary>
    public const string GAME_HEADER_PLAY_IN_PROGRESS = "GAMEPLAY_HEADER_PLAY_IN_PROGRESS";
	public const string GAME_HEADER_MAKE_YOUR_PICKS = "GAMEPLAY_HEADER_MAKE_YOUR_PICKS";
	public const string GAME_HEADER_HINT_CANT_PICK = "GAMEPLAY_HEADER_HINT_CANT_PICK";
    public const string NFL_GAME_PLAY_HEADER_TITLE_PICKS_LOCKED = "NFL_GAME_PLAY_HEADER_TITLE_PICKS_LOCKED";
    public const string NFL_GAME_PLAY_HEADER_HINT_PICKS_LOCKED = "NFL_GAME_PLAY_HEADER_HINT_PICKS_LOCKED";
    /// <summary>
    /// The value appends _PROGRESS, which the identifier leaves out.
    /// </summary>
    public const string NFL_GAME_PLAY_HEADER_HINT_DRIVE_PICKS = "NFL_GAME_PLAY_HEADER_HINT_DRIVE_PICKS_PROGRESS";   
	public const string FOOTBALL_TAB_DRIVE_OUTCOME = "FOOTBALL_TAB_DRIVE_OUTCOME";   
	public const string FOOTBALL_TAB_PLAYER_PICKS = "FOOTBALL_TAB_PLAYER_PICKS";
    public const string NFL_GAME_PLAY_NOTIFICATION_HINT_POPUP_TITLE = "NFL_GAME_PLAY_NOTIFICATION_HINT_POPUP_TITLE";
    public const string NFL_GAME_PLAY_NOTIFICATION_HINT_POPUP_MSG = "NFL_GAME_PLAY_NOTIFICATION_HINT_POPUP_MSG";
    /// <summary>
    /// The identifier is grouped with the GAME_HEADER_ keys, but its value uses a shorter PICK_OPEN
    /// form.
    /// </summary>
    public const string GAME_HEADER_HINT_PICKS_OPEN = "NFL_GAME_PLAY_PICK_OPEN";

    /// <summary>
    /// Each alert identifier drops the GAMEPLAY_ prefix that its value carries. The NO_GAME_BALANCE
    /// pair also drops MSG from the value.
    /// </summary>
    public const string ALERT_MSG_REACHED_MAX_PICKS = "GAMEPLAY_ALERT_MSG_REACHED_MAX_PICKS";
    public const string ALERT_MSG_NO_GAME_BALANCE = "GAMEPLAY_ALERT_NO_GAME_BALANCE";
    public const string ALERT_MSG_NO_GAME_BALANCE_NO_ADD_CHIPS = "GAMEPLAY_ALERT_NO_GAME_BALANCE_NO_ADD_CHIPS";
    public const string ALERT_MSG_ADD_PICK_AMOUNT_TO_SUBMIT = "GAMEPLAY_ALERT_MSG_ADD_PICK_AMOUNT_TO_SUBMIT";
    public const string ALERT_MSG_NO_PREVIOUS_PICKS = "GAMEPLAY_ALERT_MSG_NO_PREVIOUS_PICKS";
    public const string ALERT_MSG_BET_AMOUNT_GREATER = "GAMEPLAY_ALERT_MSG_BET_AMOUNT_GREATER";
    public const string ALERT_MSG_FANTASY_BET_AMOUNT_GREATER = "GAMEPLAY_ALERT_MSG_FANTASY_BET_AMOUNT_GREATER";


    public const string ALERT_MSG_FAIL_TO_SUBMIT_PICK = "GAMEPLAY_ALERT_MSG_FAIL_TO_SUBMIT_PICK";
    public const string ALERT_MSG_FAIL_TO_SUBMIT_REPEAT_PICK = "GAMEPLAY_ALERT_MSG_FAIL_TO_SUBMIT_REPEAT_PICK";
    /// <summary>
    /// The identifiers on this line, the three after the next one, and the two game-mode keys below
    /// begin with COMMONE_, while their values begin with COMMON_. Callers must type the E.
    /// COMMON_LABEL_WIN_EXCLAMATION, in between, has no E.
    /// </summary>
    public const string COMMONE_LABEL_WIN = "COMMON_LABEL_WIN";
    public const string COMMON_LABEL_WIN_EXCLAMATION = "COMMON_LABEL_WIN_EXCLAMATION";
    public const string COMMONE_LABEL_WON = "COMMON_LABEL_WON";
    public const string COMMONE_LABEL_LOSE = "COMMON_LABEL_LOSE";
    public const string COMMONE_LABEL_CANCELLED = "COMMON_LABEL_CANCELLED";
    
    /// <summary>
    /// These capitalised game-mode keys are separate entries from PRIVATE and PUBLIC near the top.
    /// </summary>
    public const string COMMONE_GAMEMODE_PRIVATE_CAPS = "COMMON_LABEL_GAME_MODE_PRIVATE_CAPS";
    public const string COMMONE_GAMEMODE_PUBLIC_CAPS = "COMMON_LABEL_GAME_MODE_PUBLIC_CAPS";

    public const string COMMON_LABEL_ST = "COMMON_LABEL_ST";
    /// <summary>
    /// The value adds a COMMON_ prefix that the identifier lacks.
    /// </summary>
    public const string ALERT_MSG_ENTER_BET_AMOUNT = "COMMON_ALERT_MSG_ENTER_BET_AMOUNT";    
    #endregion

    #region GAMEPLAY_BETSCREEN
    /// <summary>
    /// The three SUBBET headers are separate from the three *_GAME_PLAY_*_PICKS keys a few lines
    /// below, even though they share the same team, player and prop split.
    /// </summary>
    public const string GAMEPLAY_SUBBET_HEADER_PLAYER_PICKS = "GAMEPLAY_SUBBET_HEADER_PLAYER_PICKS";
    public const string GAMEPLAY_SUBBET_HEADER_TEAM_PICKS = "GAMEPLAY_SUBBET_HEADER_TEAM_PICKS";
    public const string GAMEPLAY_SUBBET_HEADER_PROP_PICKS = "GAMEPLAY_SUBBET_HEADER_PROP_PICKS";
    public const string GAMEPLAY_ALERT_MSG_NO_PICK = "GAMEPLAY_ALERT_MSG_NO_PICK";
    public const string GAMEPLAY_ALERT_HEADER_NO_PICK = "GAMEPLAY_ALERT_HEADER_NO_PICK";
    public const string NFL_GAME_PLAY_TEAM_PICKS = "NFL_GAME_PLAY_TEAM_PICKS";
    public const string NFL_GAME_PLAY_PLAYER_PICKS = "NFL_GAME_PLAY_PLAYER_PICKS";
    public const string NFL_GAME_PLAY_PROP_PICKS = "NFL_GAME_PLAY_PROP_PICKS";
    public const string GAMEPLAY_REJOIN_MSG = "GAMEPLAY_REJOIN_MSG";
    public const string GAME_STARTED = "GAME_STARTED";

    #endregion

    #region GAMEJOIN_MSGS
    /// <summary>
    /// Each message family here lists its own keys. The two game-join and sidebet families each
    /// have a mail subject, mail body, text body, and a _DEF mail body and _DEF text body, which
    /// gives them no _DEF subject. The suffixed game-join family and both app-install families have
    /// three keys each, with no _DEF variants.
    /// </summary>
    public const string GAMEJOIN_MAIL_SUBJECT = "GAMEJOIN_MAIL_SUBJECT";
    public const string GAMEJOIN_MAIL_BODY = "GAMEJOIN_MAIL_BODY";
    public const string GAMEJOIN_SMS_BODY = "GAMEJOIN_SMS_BODY";
    public const string GAMEJOIN_MAIL_BODY_DEF = "GAMEJOIN_MAIL_BODY_DEF";
    public const string GAMEJOIN_SMS_BODY_DEF = "GAMEJOIN_SMS_BODY_DEF";

    public const string SIDEBET_MAIL_SUBJECT = "SIDEBET_MAIL_SUBJECT";
    public const string SIDEBET_MAIL_BODY = "SIDEBET_MAIL_BODY";
    public const string SIDEBET_SMS_BODY = "SIDEBET_SMS_BODY";
    public const string SIDEBET_MAIL_BODY_DEF = "SIDEBET_MAIL_BODY_DEF";
    public const string SIDEBET_SMS_BODY_DEF = "SIDEBET_SMS_BODY_DEF";

    public const string GAMEJOIN_MAIL_SUBJECT_RINGITGOLD = "GAMEJOIN_MAIL_SUBJECT_RINGITGOLD";
    public const string GAMEJOIN_MAIL_BODY_RINGITGOLD = "GAMEJOIN_MAIL_BODY_RINGITGOLD";
    public const string GAMEJOIN_SMS_BODY_RINGITGOLD = "GAMEJOIN_SMS_BODY_RINGITGOLD";

    public const string APP_INSTALL_MAIL_SUBJECT  = "APP_INSTALL_MAIL_SUBJECT";
    public const string APP_INSTALL_MAIL_BODY = "APP_INSTALL_MAIL_BODY";
    public const string APP_INSTALL_SMS_BODY = "APP_INSTALL_SMS_BODY";

    public const string APP_INSTALL_MAIL_SUBJECT_RINGITGOLD = "APP_INSTALL_MAIL_SUBJECT_RINGITGOLD";
    public const string APP_INSTALL_MAIL_BODY_RINGITGOLD = "APP_INSTALL_MAIL_BODY_RINGITGOLD";
    public const string APP_INSTALL_SMS_BODY_RINGITGOLD = "APP_INSTALL_SMS_BODY_RINGITGOLD";

    #endregion

    #region GAME_RECAP_GAME_HISTORY
    /// <summary>
    /// The recap and history buttons, titles and empty-state alerts come in matching pairs. Only
    /// the play recap title also has a _COLON variant.
    /// </summary>
    public const string GAMEPLAY_RECAP_BUTTON_LABEL_RECAP = "GAMEPLAY_RECAP_BUTTON_LABEL_RECAP";
    public const string GAMEPLAY_RECAP_BUTTON_LABEL_HISTORY = "GAMEPLAY_RECAP_BUTTON_LABEL_HISTORY";
    public const string GAMEPLAY_RECAP_TITLE_PLAY_RECAP = "GAMEPLAY_RECAP_TITLE_PLAY_RECAP";
    public const string GAMEPLAY_RECAP_TITLE_PLAY_RECAP_COLON = "GAMEPLAY_RECAP_TITLE_PLAY_RECAP_COLON";
    public const string GAMEPLAY_RECAP_TITLE_PICK_HISTORY = "GAMEPLAY_RECAP_TITLE_PICK_HISTORY";
    public const string GAMEPLAY_RECAP_ALERT_MSG_NO_RECAP = "GAMEPLAY_RECAP_ALERT_MSG_NO_RECAP";
    public const string GAMEPLAY_RECAP_ALERT_MSG_NO_HISTORY = "GAMEPLAY_RECAP_ALERT_MSG_NO_HISTORY";

    /// <summary>
    /// The identifiers add a GAMEHISTORY_ prefix that their values do not have.
    /// </summary>
    public const string GAMEHISTORY_SIDE_BET_HISTORY_PANEL_TITLE = "SIDE_BET_HISTORY_PANEL_TITLE";
    public const string GAMEHISTORY_PROP_PICK_HISTORY_PANEL_TITLE= "PROP_PICK_HISTORY_PANEL_TITLE";
    public const string COMMON_STATUS_PENDING = "COMMON_STATUS_PENDING";
    #endregion

    /// <summary>
    /// These three pick-counter states sit outside every inner region, inside the outer one only.
    /// Each value equals its identifier.
    /// </summary>
    public const string GAMEPLAY_PICK_COUNTER_STATUS_SAFE = "GAMEPLAY_PICK_COUNTER_STATUS_SAFE";
    public const string GAMEPLAY_PICK_COUNTER_STATUS_RISKY = "GAMEPLAY_PICK_COUNTER_STATUS_RISKY";
    public const string GAMEPLAY_PICK_COUNTER_STATUS_DANGER = "GAMEPLAY_PICK_COUNTER_STATUS_DANGER";

    #region GAMEPLAY_MOD_B_C_D
    public const string GAMEPLAY_DRIVE_PICKS_HEADER_BRIEF = "GAMEPLAY_DRIVE_PICKS_HEADER_BRIEF";
    /// <summary>
    /// The switch popup has separate keys for an ended match and a started match, plus a shared
    /// title.
    /// </summary>
    public const string NFL_GAME_SWITCH_POPUP_HAS_END = "NFL_GAME_SWITCH_POPUP_HAS_END";
    public const string NFL_GAME_SWITCH_POPUP_HAS_STARTED = "NFL_GAME_SWITCH_POPUP_HAS_STARTED";
    public const string NFL_GAME_SWITCH_TITLE = "NFL_GAME_SWITCH_TITLE";
    #endregion
    
    /// <summary>
    /// The promotional keys include a header and a ribbon-text and body-message pair for each of
    /// three features.
    /// </summary>
    public const string PROMOTIONAL_HEADER = "PROMOTIONAL_HEADER";
    public const string PROMOTIONAL_PROPPICKS_RIBBON_TXT = "PROMOTIONAL_PROPPICKS_RIBBON_TXT";
    public const string PROMOTIONAL_PROPPICKS_BODY_MSG = "PROMOTIONAL_PROPPICKS_BODY_MSG";
    public const string PROMOTIONAL_SIDEBET_MARKET_RIBBON_TXT = "PROMOTIONAL_SIDEBET_MARKET_RIBBON_TXT";
    public const string PROMOTIONAL_SIDEBET_MARKET_BODY_MSG = "PROMOTIONAL_SIDEBET_MARKET_BODY_MSG";
    public const string PROMOTIONAL_RECAP_RIBBON_TXT = "PROMOTIONAL_RECAP_RIBBON_TXT";
    public const string PROMOTIONAL_RECAP_MARKET_BODY_MSG = "PROMOTIONAL_RECAP_MARKET_BODY_MSG";

    
    #region ERROR_KEYS
    /// <summary>
    /// The three HTTP keys start with ERR_. On the fourth line, the value carries ERR_ although its
    /// identifier starts with SFS_, and the key after it uses ERROR_.
    /// </summary>
    public const string ERR_HTTP_SERVER_INTERNAL = "ERR_HTTP_SERVER_INTERNAL";
	public const string ERR_HTTP_SERVER_UNABLE_TO_REACH = "ERR_HTTP_SERVER_UNABLE_TO_REACH";
	public const string ERR_HTTP_SERVER_LOGIN = "ERR_HTTP_SERVER_LOGIN";
	public const string SFS_CONNECTION_AND_LOGIN_FAILED = "ERR_SFS_CONNECTION_AND_LOGIN_FAILED";
    public const string ERROR_SFS_UNABLE_TO_JOIN_GAME = "ERROR_SFS_UNABLE_TO_JOIN_GAME";

    #endregion 

    #region SideBetScreen
	/// <summary>
	/// The sidebet popup has a generic confirm title, confirm titles for create and accept, and
	/// matching confirm messages for each. Both actions also have a later message and a later popup
	/// title.
	/// </summary>
	public const string SIDEBET_CONFIRM_POPUP_TITLE = "SIDEBET_CONFIRM_POPUP_TITLE";
	public const string SIDEBET_CREATE_CONFIRM_POPUP_TITLE = "SIDEBET_CREATE_CONFIRM_POPUP_TITLE";
	public const string SIDEBET_ACCEPT_CONFIRM_POPUP_TITLE = "SIDEBET_ACCEPT_CONFIRM_POPUP_TITLE";
	public const string SIDEBET_CONFIRM_POPUP_MSG_CREATE = "SIDEBET_CONFIRM_POPUP_MSG_CREATE";
	public const string SIDEBET_CONFIRM_POPUP_MSG_ACCEPT = "SIDEBET_CONFIRM_POPUP_MSG_ACCEPT";
	public const string SIDEBET_CREATE_MSG = "SIDEBET_CREATE_MSG";
	public const string SIDEBET_ACCEPT_MSG = "SIDEBET_ACCEPT_MSG";
	public const string SIDEBET_CREATED_POPUP_TITLE = "SIDEBET_CREATED_POPUP_TITLE";
	public const string SIDEBET_ACCEPT_POPUP_TITLE = "SIDEBET_ACCEPT_POPUP_TITLE";
	public const string SIDEBET_MARKET_TITLE = "SIDEBET_MARKET_TITLE";
	/// <summary>
	/// The value COMMON_LABEL_SIDEBET shares none of the identifier's wording.
	/// </summary>
	public const string ACTIVE_SIDEBETS_TITLE = "COMMON_LABEL_SIDEBET";
	public const string SIDEBET_CREATE_TITLE = "SIDEBET_CREATE_TITLE";
	public const string SIDEBET_BUTTON_ACCEPT = "SIDEBET_BUTTON_ACCEPT";
    #endregion

	#region Play Mode
	/// <summary>
	/// Each of the three modes has a name key, a _DESC key and a _NOTE key. For one mode the name
	/// key says BETTING, while its description and note say REALMONEY.
	/// </summary>
	public const string PLAYMODE_TITLE = "PLAYMODE_TITLE";
	public const string PLAYMODE_BETTING = "PLAYMODE_BETTING";
	public const string PLAYMODE_REALMONEY_DESC = "PLAYMODE_REALMONEY_DESC";
    public const string PLAYMODE_REALMONEY_NOTE = "PLAYMODE_REALMONEY_NOTE";	
	public const string PLAYMODE_FANTASY = "PLAYMODE_FANTASY";
	public const string PLAYMODE_FANTASY_DESC = "PLAYMODE_FANTASY_DESC";	
    public const string PLAYMODE_FANTASY_NOTE = "PLAYMODE_FANTASY_NOTE";
	public const string PLAYMODE_SOCIAL = "PLAYMODE_SOCIAL";
	public const string PLAYMODE_SOCIAL_DESC = "PLAYMODE_SOCIAL_DESC";	
    public const string PLAYMODE_SOCIAL_NOTE = "PLAYMODE_SOCIAL_NOTE";
	#endregion

	#region HomeMenu
	/// <summary>
	/// Every home-menu key's value equals its identifier, so you can search for either one.
	/// </summary>
	public const string MENU_ITEM_ACTIVE_GAMES = "MENU_ITEM_ACTIVE_GAMES";
	public const string MENU_ITEM_ACTIVE_PICKS = "MENU_ITEM_ACTIVE_PICKS";
	public const string MENU_ITEM_BUY_CHIPS = "MENU_ITEM_BUY_CHIPS";
	public const string MENU_ITEM_FRIENDS = "MENU_ITEM_FRIENDS";
	public const string MENU_ITEM_GAME_SELECT = "MENU_ITEM_GAME_SELECT";
	public const string MENU_ITEM_HOW_TO_PLAY = "MENU_ITEM_HOW_TO_PLAY";
	public const string MENU_ITEM_LEADERS = "MENU_ITEM_LEADERS";
	public const string MENU_ITEM_LEAGUE_PLAY = "MENU_ITEM_LEAGUE_PLAY";
	public const string MENU_ITEM_PROFILE = "MENU_ITEM_PROFILE";
	public const string MENU_ITEM_SETTINGS = "MENU_ITEM_SETTINGS";
	public const string MENU_ITEM_SIDE_BETS_MARKET = "MENU_ITEM_SIDE_BETS_MARKET";
	public const string MENU_ITEM_HELP_AND_SUPPORT = "MENU_ITEM_HELP_AND_SUPPORT";
	public const string MENU_ITEM_GAME_RULES = "MENU_ITEM_GAME_RULES";
	public const string MENU_ITEM_PICK_HISTORY = "MENU_ITEM_PICK_HISTORY";
	public const string MENU_ITEM_PROP_PICKS = "MENU_ITEM_PROP_PICKS";
	public const string MENU_ITEM_GAME_RECAP = "MENU_ITEM_GAME_RECAP";
	public const string MENU_ITEM_GAME_INFO = "MENU_ITEM_GAME_INFO";
	public const string MENU_ITEM_INVITE_FRIENDS = "MENU_ITEM_INVITE_FRIENDS";
	public const string MENU_ITEM_PLAY_NOW = "MENU_ITEM_PLAY_NOW";
	public const string MENU_ITEM_CURRENT_TOURNAMENT = "MENU_ITEM_CURRENT_TOURNAMENT";
	public const string MENU_ITEM_ACTIVE_TOURNAMENT = "MENU_ITEM_ACTIVE_TOURNAMENT";
	public const string MENU_ITEM_ENTER_TOURNAMENT = "MENU_ITEM_ENTER_TOURNAMENT";
	public const string MENU_ITEM_ADDFUNDS = "MENU_ITEM_ADDFUNDS";
	public const string MENU_ITEM_GAMEHISTORY = "MENU_ITEM_GAMEHISTORY";
	public const string MENU_ITEM_MY_ACCOUNT = "MENU_ITEM_MY_ACCOUNT";
    public const string MENU_ITEM_DEMO_GAME_PLAY = "MENU_ITEM_DEMO_GAME_PLAY";
    public const string MENU_ITEM_WITHDRAW_GAME = "MENU_ITEM_WITHDRAW_GAME";
    public const string MENU_ITEM_SPORTS = "MENU_ITEM_SPORTS";
    public const string MENU_ITEM_SELECT_SPORT = "MENU_ITEM_SELECT_SPORT";
    public const string MENU_ITEM_SELECT_LEAGUE = "MENU_ITEM_SELECT_LEAGUE";
    public const string MENU_ITEM_LOBBY = "MENU_ITEM_LOBBY";
	public const string MENU_ITEM_SELECT_TOURNAMENT = "MENU_ITEM_SELECT_TOURNAMENT";
	public const string MENU_ITEM_BONUS_PICKS = "MENU_ITEM_BONUS_PICKS";
    #endregion

	#region Profile
	public const string PROFILE_FAVORITE_TEAM = "PROFILE_FAVORITE_TEAM";
	public const string PROFILE_EDIT = "PROFILE_EDIT";
	public const string PROFILE_ACCOUNT_CHIPS = "PROFILE_ACCOUNT_CHIPS";
	public const string PROFILE_CHOOSE_FROM_DEFAULT = "PROFILE_CHOOSE_FROM_DEFAULT";
	public const string PROFILE_PHOTO_LIBRARY = "PROFILE_PHOTO_LIBRARY";
	public const string PROFILE_IMPORT_FROM = "PROFILE_IMPORT_FROM";
	public const string PROFILE_TAKE_PHOTO = "PROFILE_TAKE_PHOTO";
	public const string PROFILE_VIEW_ALL = "PROFILE_VIEW_ALL";
	public const string PROFILE_FUNDS = "PROFILE_FUNDS";
	public const string PROFILE_CHIP_BALANCE = "PROFILE_CHIP_BALANCE";
	public const string PROFILE_RECENT_TROPHIES = "PROFILE_RECENT_TROPHIES";
	public const string PROFILE_SELECT = "PROFILE_SELECT";

	#endregion

	#region "Transaction History"
	/// <summary>
	/// The quoted region name is only editor text. The compiler ignores it, and the same is true of
	/// the quoted region names that follow.
	/// </summary>
	public const string TRANSACTION_HISTORY_TITLE = "TRANSACTION_HISTORY_TITLE";
	public const string TRANSACTION_HISTORY_BALANCE = "TRANSACTION_HISTORY_BALANCE";
	#endregion

	#region "addfunds"
	/// <summary>
	/// The thanks messages for funds, chips and the chip store are three separate entries. Their
	/// values share the THANKS_POPUP_LABEL_PURCHASED ending but have different leading segments.
	/// </summary>
	public const string ADDFUNDS_THANKSMESSAGE= "ADDFUNDS_THANKS_POPUP_LABEL_PURCHASED";
	/// <summary>
	/// This value uses ADD_FUNDS_, with an underscore, while the other funds keys use ADDFUNDS_.
	/// </summary>
	public const string ADD_FUNDS_ACCOUNT_FUNDS = "ADD_FUNDS_ACCOUNT_FUNDS";
	public const string ADDFUNDS_NOTAPPLICABLE= "ADDFUNDS_NOTAPPLICABLE";
	public const string ADDFUNDS_EMPTY_CASH= "ADDFUNDS_EMPTY_CASH";
	public const string ADDFUNDS_POLICY_TITLE = "ADDFUNDS_POLICY_TITLE"; 
	public const string ADDFUNDS_PACKAGE_DESCRIPTION = "ADDFUNDS_PACKAGE_DESCRIPTION";
	public const string ADDFUNDS_MIN_MAX = "ADDFUNDS_MIN_MAX";
	public const string ACTIVE_PICKS_WINDOW_TITLE = "ACTIVE_PICKS_WINDOW_TITLE";
    public const string ACTIVE_PICKS_WINDOW_TITLE_SIDEBET = "ACTIVE_PICKS_WINDOW_TITLE_SIDEBET";
	#endregion

	#region "Add chips"
	/// <summary>
	/// The identifiers drop the POPUP_LABEL_ segment that their values contain. The last key in the
	/// group keeps it in both.
	/// </summary>
	public const string ADDCHIPS_CHIP_BALANCE = "ADDCHIPS_POPUP_LABEL_CHIP_BALANCE";
	public const string ADDCHIPS_REBUY = "ADDCHIPS_POPUP_LABEL_REBUY";
	public const string ADDCHIPS_REBUYS = "ADDCHIPS_POPUP_LABEL_REBUYS";
	public const string ADDCHIPS_FULLREBUY = "ADDCHIPS_POPUP_LABEL_FULLREBUY";
	public const string ADDCHIPS_THANKSMESSAGE = "ADDCHIPS_THANKS_POPUP_LABEL_PURCHASED";
	public const string ADDCHIPS_POPUP_LABEL_FULL = "ADDCHIPS_POPUP_LABEL_FULL";
	#endregion

	#region "buy chips"
	public const string BUYCHIPS_THANKSMESSAGE= "BUYCHIPS_THANKS_POPUP_LABEL_PURCHASED";
	/// <summary>
	/// The value starts with ERROR_ and says PACKAGES. ERROR_PRODUCT_NOT_AVAILABLE further down
	/// resolves to a different, plural PRODUCTS value.
	/// </summary>
	public const string BUYCHIPS_PACKAGES_NOT_AVAILABLE = "ERROR_PACKAGES_NOT_AVAILABLE";
	/// <summary>
	/// In-progress and pending purchase errors are two entries. They are separate again from
	/// ERROR_PAYMENT_IN_PROGRESS and from the plain-text ERROR_LOG_PAYMENT_IN_PROGRESS further
	/// down.
	/// </summary>
	public const string BUYCHIPS_ERROR_PURCHASE_IS_PROGRESS = "ERROR_PURCHASE_IS_PROGRESS";
	public const string BUYCHIPS_ERROR_PURCHASE_IS_PENDING = "ERROR_PURCHASE_IS_PENDING";
	public const string BUYCHIPS_THANKS_ALERT_TITLE = "BUYCHIPS_THANKS_ALERT_TITLE";
	public const string BUYCHIPS_THANKS_ALERT_DESCRIPTION = "BUYCHIPS_THANKS_ALERT_DESCRIPTION";
	public const string BUYCHIPS_NO_GOOGLE_ACCOUNT_FOUND = "BUYCHIPS_NO_GOOGLE_ACCOUNT_FOUND";
	#endregion

	#region PAYMENTS
	public const string PAYMENT_PROVIDER_NOT_SUPPORTED = "PAYMENT_PROVIDER_NOT_SUPPORTED";
    public const string ERROR_PURCHASE_REQUEST_FAIL = "ERROR_PURCHASE_REQUEST_FAIL";
    public const string INFO_TXN_CANCEL_BY_USER = "INFO_TXN_CANCEL_BY_USER";
	public const string INFO_TXT_GAME_SET_TO_SOCIAL_MODE = "INFO_TXT_GAME_SET_TO_SOCIAL_MODE";
    public const string BETSCREEN_STATUS_UPDATING_PLAY_FIELD = "BETSCREEN_STATUS_UPDATING_PLAY_FIELD";
    /// <summary>
    /// The value shortens TRANSACTION to TXN and FAILED to FAIL.
    /// </summary>
    public const string ERROR_TRANSACTION_FAILED = "ERROR_TXN_FAIL";
    public const string ERROR_PAYMENT_IN_PROGRESS = "ERROR_PAYMENT_PROGRESS";
    /// <summary>
    /// The value is spelled CANCELE_CONTINUE, and the funds variant on the next line is spelled
    /// CANCELED. Each must match its entry exactly.
    /// </summary>
    public const string ERROR_PAYMENT_CANCELED_CONTINUE = "ERROR_PAYMENT_CANCELE_CONTINUE";
    public const string ERROR_ADD_FUNDS_PAYMENT_CANCELED_CONTINUE = "ERROR_ADD_FUNDS_PAYMENT_CANCELED_CONTINUE";
    public const string ERROR_PRODUCT_NOT_AVAILABLE = "ERROR_PRODUCTS_NOT_AVAILABLE";
    /// <summary>
    /// The identifier says INPROGRESS, but the value ends at UPDATE. On the next line, COMPLETED
    /// maps to COMPLETE. Both values keep the RECIPT spelling.
    /// </summary>
    public const string INFO_TXN_RECIPT_UPDATE_INPROGRESS = "INFO_TXN_RECIPT_UPDATE";
    public const string INFO_TXN_RECIPT_UPDATE_COMPLETED = "INFO_TXN_RECIPT_UPDATE_COMPLETE";
    public const string ERROR_TXN_INVALID_PACKAGE = "ERROR_TXN_INVALID_PACKAGE";
	public const string ERROR_UNABLE_TO_PROCESS = "ERROR_UNABLE_TO_PROCESS";
	#endregion

	#region PREFERENCES
	/// <summary>
	/// Although this region is labelled preferences, it holds login, payment, mode and invitation
	/// errors.
	/// </summary>
	public const string ERROR_LOGIN_FAILED = "ERROR_LOGIN_FAILED";
	public const string ERROR_INVALID_PAYMENT = "ERROR_INVALID_PAYMENT";
	public const string ERROR_APPLE_PAYMENT_NOT_ALLOWED ="ERROR_APPLE_PAYMENT_NOT_ALLOWED";
	public const string ERROR_PAYMENT_NOT_ALLOWED = "ERROR_PAYMENT_NOT_ALLOWED";
	public const string ERROR_PLAY_MODE_NOT_SUPPORTED = "ERROR_PLAY_MODE_NOT_SUPPORTED";
	/// <summary>
	/// These login errors for invitations and notifications are consts. They are separate from the
	/// static login-invitation field near the top.
	/// </summary>
	public const string ERROR_LOGIN_TO_ACCEPT_INVITATION = "ERROR_LOGIN_TO_ACCEPT_INVITATION";
    public const string ERROR_LOGIN_TO_ACCEPT_NOTIFICATION = "ERROR_LOGIN_TO_ACCEPT_NOTIFICATION";
    public const string ERROR_BET_NOT_VALID = "ERROR_BET_NOT_VALID";

    public const string ERROR_ACTIVE_GAMES_NOT_AVAILABLE = "ERROR_ACTIVE_GAMES_NOT_AVAILABLE";
	#endregion

	#region ERRORLOGS
	/// <summary>
	/// This value is a phrase with spaces rather than an underscore key. If it goes through the
	/// same lookup as the other keys, it can only match an entry with exactly this text.
	/// </summary>
	public const string ERROR_LOG_PAYMENT_IN_PROGRESS = "ERROR PAYMENT IN PROGRESS";
	public const string ERROR_DECLINE_TERMS_OF_SERVICE = "ERROR_DECLINE_TERMS_OF_SERVICE";
	/// <summary>
	/// The value is an ordinary sentence that ends with a period. An entry that matches it must
	/// include that period and the exact capitalisation.
	/// </summary>
	public const string ERROR_LOG_UNABLE_TO_GET_PRODUCTS_PROVIDER = "Unable to get products from provider.";
    public const string ERROR_NETWORK_OFFLINE = "ERROR_NETWORK_OFFLINE";
   
	#endregion
	
	#region GameList
	/// <summary>
	/// Unlike the two phrase values above, these log keys use the usual underscore form, with the
	/// value equal to the identifier.
	/// </summary>
	public const string ERROR_LOG_GETTING_GAMESLIST = "ERROR_LOG_GETTING_GAMESLIST";
	#endregion

	#region SportsMenu
	public const string ERROR_LOG_SELECTING_SPORT = "ERROR_LOG_SELECTING_SPORT";
	#endregion
	
	#region Messages

    #region General Messages
    /// <summary>
    /// This inner region sits inside the larger messages region, so it closes before
    /// ERROR_CHANGE_MODE_TO_ACCEPT_INVITE, which belongs only to the outer one.
    /// </summary>
    public const string ERROR_NO_USERS_FORCHAT = "ERROR_NO_USERS_FORCHAT";
	public const string ERROR_NO_ACTIVE_USERS_FORCHAT = "ERROR_NO_ACTIVE_USERS_FORCHAT";
	/// <summary>
	/// Both the identifier and the value mix case in All and Left. Identifiers are case-sensitive,
	/// so callers must copy that casing.
	/// </summary>
	public const string ERROR_All_USERS_Left_FORCHAT = "ERROR_All_USERS_Left_FORCHAT";
	public const string ERROR_SFS_RELOGIN_FORCHAT = "ERROR_SFS_RELOGIN_FORCHAT";
	public const string INFORMATION_FOR_GROUP_CHAT_SELECTION = "INFORMATION_FOR_GROUP_CHAT_SELECTION";
	public const string INFORMATION_FOR_SINGLE_CHAT_SELECTION = "INFORMATION_FOR_SINGLE_CHAT_SELECTION";
	public const string INFORMATION_FOR_EMPTY_MESSAGE = "INFORMATION_FOR_EMPTY_MESSAGE";
	public const string INFORMATION_FOR_NO_SELECTION_USER = "INFORMATION_FOR_NO_SELECTION_USER";
	public const string SELECTIONFORALL_NEWCHAT = "SELECTIONFORALL_NEWCHAT";
    public const string SELECTIONFOR_NEWCHAT = "SELECTIONFOR_NEWCHAT";
    public const string NOSELECTIONFOR_CHAT = "NOSELECTIONFOR_CHAT";
	/// <summary>
	/// The three screen keys and the group key add a CHAT_ prefix to their values that their
	/// identifiers lack.
	/// </summary>
	public const string NEWCHATSCREEN = "CHAT_NEWCHATSCREEN";
	public const string ACTIVECHATSCREEN = "CHAT_ACTIVECHATSCREEN";
	public const string ADDTOCHATSCREEN = "CHAT_ADDTOCHATSCREEN";
	/// <summary>
	/// CHATTYPE_GROUP and CHAT_GROUPCHAT_TITLE share one value, so they always show the same text.
	/// Giving one a new value splits them.
	/// </summary>
	public const string CHATTYPE_GROUP = "CHAT_CHATTYPE_GROUP";
	public const string CHAT_GROUPCHAT_TITLE = "CHAT_CHATTYPE_GROUP";
    #endregion

    public const string ERROR_CHANGE_MODE_TO_ACCEPT_INVITE = "ERROR_CHANGE_MODE_TO_ACCEPT_INVITE";
	#endregion

	#region Setting
	/// <summary>
	/// Most settings identifiers end in _TITLE, but their values drop it and some reword the rest,
	/// such as PUSH_NOTIFICATIONS and EMAIL_ALERTS. The self-exclusion key keeps _TITLE in its
	/// value.
	/// </summary>
	public const string SETTINGS_MAIN_TITLE = "SETTINGS_TITLE";
	public const string SETTINGS_LANGUAGE_TITLE =  "SETTINGS_LANGUAGE";
	public const string SETTINGS_PLAYMODE_TITLE = "SETTINGS_PLAYMODE";
	public const string SETTINGS_SOUND_TITLE = "SETTINGS_SOUND";
	public const string SETTINGS_PUSHNOTIFICATION_TITLE = "SETTINGS_PUSH_NOTIFICATIONS";
	public const string SETTINGS_EMAILNOTIFICATION_TITLE = "SETTINGS_EMAIL_ALERTS";
	public const string SETTINGS_PLAYERNAME_TITLE =  "SETTINGS_PLAYERNAMES";
	public const string SETTINGS_PASSWORD_TITLE =  "SETTINGS_PASSWORD_MANAGEMENT";
	public const string SETTINGS_HOWTOPLAY_TITLE =  "SETTINGS_HOWTOPLAY";
	public const string SETTINGS_ABOUT_TITLE =  "SETTINGS_ABOUT";
	public const string SETTINGS_FEEDBACK_TITLE =  "SETTINGS_FEEDBACK";
	public const string SETTINGS_SELF_EXLUSTION_TITLE = "SETTINGS_SELF_EXLUSTION_TITLE";

	public const string SETTINGS_LOGOUT_TITLE = "SETTINGS_LOGOUT";
    
    /// <summary>
    /// The identifier ends at GARSAVIK, while the value adds "_RINGIT".
    /// </summary>
    public const string QUIT_THE_GARSAVIK = "QUIT_THE_GARSAVIK_RINGIT";
    /// <summary>
    /// LOGOUT_THE_APP and EXIT_THE_APP, two lines below, are separate entries.
    /// </summary>
    public const string LOGOUT_THE_APP = "LOGOUT_THE_APP";
    public const string ERROR_CANNOT_CREATE_PUBLIC_GAME = "ERROR_CANNOT_CREATE_PUBLIC_GAME";
    
    public const string EXIT_THE_APP = "EXIT_THE_APP";
	/// <summary>
	/// This value adds a suffix that its identifier does not show, while the review key on the next
	/// line matches its identifier.
	/// </summary>
	public const string REVIEW_FOR_ITUNES = "REVIEW_FOR_ITUNES_RINGIT";
	public const string REVIEW_FOR_PLAYSTORE = "REVIEW_FOR_PLAYSTORE";
	
	/// <summary>
	/// The share message, the share prompt and the share title are three independent entries.
	/// </summary>
	public const string RINGIT_FB_SHARE_MSG = "RINGIT_FB_SHARE_MSG";
    public const string DO_YOU_WANT_TOSHARE_ONFB="DO_YOU_WANT_TOSHARE_ONFB";

    public const string FB_SHARE_TITLE = "FB_SHARE_TITLE";
	#endregion

	/// <summary>
	/// These two play-mode keys are outside the play mode region above, but regions do not affect
	/// how they compile or resolve.
	/// </summary>
	public const string PLAY_MODE_DRIVE_PICKS_ONLY = "PLAY_MODE_DRIVE_PICKS_ONLY";
	public const string PLAY_MODE_PLAY_BY_PLAY = "PLAY_MODE_PLAY_BY_PLAY";

	#region Withdraw Funds
    /// <summary>
    /// The empty and invalid prompts for the postal field are two entries.
    /// </summary>
    public const string PIN_ZIP_ENTER_VALUE = "PIN_ZIP_ENTER_VALUE";
    public const string PIN_ZIP_ENTER_VALID_VALUE = "PIN_ZIP_ENTER_VALID_VALUE";
	#endregion

	#region NFL Special 
	public const string TEAM_HEADER_LABEL_WEEK = "TEAM_HEADER_LABEL_WEEK";

    #endregion

	
	#region New App Name
	/// <summary>
	/// There are two app-name entries, one with a _GOLD suffix. A caller must pick the constant
	/// itself, because nothing in this class chooses between them.
	/// </summary>
	public const string APP_NAME_RINGIT = "APP_NAME_RINGIT";
	public const string APP_NAME_RINGIT_GOLD = "APP_NAME_RINGIT_GOLD";
    #endregion

    public const string LOCKED_TROPHY = "LOCKED_TROPHY";
	#region GameWarning
	/// <summary>
	/// The reconnecting warning is split into a title key and a message key.
	/// </summary>
	public const string WARNING_RECONNECTING = "WARNING_RECONNECTING";
	public const string WARNING_RECONNECTING_MSG = "WARNING_RECONNECTING_MSG";
    #endregion  

	#region Loading
	public const string TITLE_LOADING = "TITLE_LOADING";
	#endregion

	#region search popup
	public const string GAMESELECT_SEARCHING_POPUP_TITLE = "GAMESELECT_SEARCHING_POPUP_TITLE";
	public const string  GAMESELECT_SEARCHING_POPUP_LABEL_DESCRIPTION = "GAMESELECT_SEARCHING_POPUP_LABEL_DESCRIPTION";
    #endregion

    #region Tournament header label common 
    /// <summary>
    /// The value spells LOWERCASE_VS, so it names a separate entry from any upper-case form.
    /// </summary>
    public const string COMMON_LABEL_LOWERCASE_VS  = "COMMON_LABEL_LOWERCASE_VS";
    /// <summary>
    /// The value is COMMON_BUTTON_CLOSE, even though the identifier begins with BUTTON_LABEL_.
    /// </summary>
    public const string BUTTON_LABEL_CLOSE = "COMMON_BUTTON_CLOSE"; 
    #endregion

   
	/// <summary>
	/// The switch-mode title and fantasy description are consts outside any inner region, as are
	/// the withdraw-minimum and store keys after them.
	/// </summary>
	public const string SWITCHMODE_TITLE = "SWITCHMODE_TITLE";
	public const string SWITCHMODE_FANTASY_DESC = "SWITCHMODE_FANTASY_DESC";
	public const string WITHDRAW_MINIMUM_AMOUNT = "WITHDRAW_MINIMUM_AMOUNT";
	public const string GETFANTASY_APPSTORE = "GETFANTASY_APPSTORE";

    /// <summary>
    /// Withdraw keys
    /// </summary>
    public const string FIRST_NAME = "COMMON_BUTTON_FIRST_NAME";
    /// <summary>
    /// The name and address keys carry COMMON_BUTTON_ values. The city and postal keys that follow
    /// use WITHDRAW_FUNDS_, the same prefix as the withdraw validation keys near the top.
    /// </summary>
    public const string LAST_NAME = "COMMON_BUTTON_LAST_NAME";
    public const string ADDRESS_LINE_ONE = "COMMON_BUTTON_ADDRESS_ONE";
    public const string ADDRESS_LINE_TWO = "COMMON_BUTTON_ADDRESS_TWO";
    public const string WITHDRAW_CITY = "WITHDRAW_FUNDS_CITY";
    public const string WITHDRAW_POSTAL =  "WITHDRAW_FUNDS_POSTAL";

    public const string NFL_GAME_SWITCH_TOLOBBY_TITLE = "NFL_GAME_SWITCH_TOLOBBY_TITLE";
    /// <summary>
    /// This jurisdiction error has an _AUTH variant in the autologin region further down, and each
    /// resolves to its own entry.
    /// </summary>
    public const string ERROR_NOT_IN_LEGAL_JURISDICTION = "ERROR_NOT_IN_LEGAL_JURISDICTION";
    public const string TERMS_OF_SERVICE_TITLE = "TERMS_OF_SERVICE_TITLE";
    public const string PRIVACY_POLICY_TITLE = "PRIVACY_POLICY_TITLE";
   

    /// <summary>
    /// The three download-failure keys and four progress keys have values equal to their
    /// identifiers. The VERIFIYING spelling appears in both the identifier and the value.
    /// </summary>
    public const string RESOURCE_DOWNLOAD_FAILED_GAME_SCENES = "RESOURCE_DOWNLOAD_FAILED_GAME_SCENES";
    public const string RESOURCE_DOWNLOAD_FAILED_AUX_SCENES = "RESOURCE_DOWNLOAD_FAILED_AUX_SCENES";
    public const string RESOURCE_DOWNLOAD_FAILED_GET_VARIANT = "RESOURCE_DOWNLOAD_FAILED_GET_VARIANT";
    public const string DOWNLOADING_STRING = "DOWNLOADING_STRING";
    public const string VERIFIYING_STRING = "VERIFIYING_STRING";
    public const string VERIFIYING_ASSETS_STRING = "VERIFIYING_ASSETS_STRING";
    public const string DOWNLOADING_ASSETS_STRING = "DOWNLOADING_ASSETS_STRING";

    /// <summary>
    /// The region-change popup has a general header and description. It then has four keys for the
    /// SOC_TO_FAN direction and a description split into parts 1 and 2 for FAN_TO_SOC.
    /// </summary>
    public const string POPUP_REGION_CHANGE_HEADER = "POPUP_REGION_CHANGE_HEADER";
    public const string POPUP_REGION_CHANGE_DESCRIPTION = "POPUP_REGION_CHANGE_DESCRIPTION";

    public const string POPUP_REGION_CHANGE_DESCRIPTION_SOC_TO_FAN = "POPUP_REGION_CHANGE_DESCRIPTION_SOC_TO_FAN";
    public const string POPUP_REGION_CHANGE_HINT_SOC_TO_FAN = "POPUP_REGION_CHANGE_HINT_SOC_TO_FAN";
    public const string POPUP_REGION_CHANGE_ALERT_SOC_TO_FAN = "POPUP_REGION_CHANGE_ALERT_SOC_TO_FAN";
    public const string POPUP_REGION_CHANGE_SWITCH_ITEM_SOC_TO_FAN = "POPUP_REGION_CHANGE_SWITCH_ITEM_SOC_TO_FAN";

    public const string POPUP_REGION_CHANGE_DESCRIPTION_1_FAN_TO_SOC = "POPUP_REGION_CHANGE_DESCRIPTION_1_FAN_TO_SOC";
    public const string POPUP_REGION_CHANGE_DESCRIPTION_2_FAN_TO_SOC = "POPUP_REGION_CHANGE_DESCRIPTION_2_FAN_TO_SOC";

    public const string SOCIAL_MODE_ENABLED = "SOCIAL_MODE_ENABLED";

	#region Common 
    /// <summary>
    /// The value ends in _CAPS, which the identifier omits.
    /// </summary>
    public const string COMMON_BUTTON_CONTINUE = "COMMON_BUTTON_CONTINUE_CAPS";
	#endregion

    #region Toggle Buttons 
    /// <summary>
    /// The six popup descriptions are separate from the COMMON_ select, recap and tournament labels
    /// below them, even where the wording overlaps.
    /// </summary>
    public const string POPUP_DESCRIPTION_SPORTS_LOBBY = "POPUP_DESCRIPTION_SPORTS_LOBBY";
    public const string POPUP_DESCRIPTION_SELECT_MATCH = "POPUP_DESCRIPTION_SELECT_MATCH";
    public const string POPUP_DESCRIPTION_SELECT_TOURNAMENT = "POPUP_DESCRIPTION_SELECT_TOURNAMENT";
    public const string POPUP_DESCRIPTION_MY_TOURNAMENTS = "POPUP_DESCRIPTION_MY_TOURNAMENTS";
    public const string POPUP_DESCRIPTION_MATCH_RECAP = "POPUP_DESCRIPTION_MATCH_RECAP";
    public const string POPUP_DESCRIPTION_TOURNAMENT_RESULTS = "POPUP_DESCRIPTION_TOURNAMENT_RESULTS";

	public const string GAMERESULT_MSG_WON = "GAMERESULT_MSG_WON";
	public const string GAMERESULT_MSG_LOST = "GAMERESULT_MSG_LOST";


    public const string COMMON_SELECT_MATCH = "COMMON_SELECT_MATCH";
    public const string COMMON_SELECT_TOURNAMENT = "COMMON_SELECT_TOURNAMENT";
    public const string COMMON_MATCH_RECAP = "COMMON_MATCH_RECAP";
    public const string COMMON_MY_TOURNAMENTS = "COMMON_MY_TOURNAMENTS";

	/// <summary>
	/// The value keeps the MESSEGE spelling of its identifier.
	/// </summary>
	public const string POPUP_WITHDRAW_MESSEGE = "POPUP_WITHDRAW_MESSEGE";
		
    #endregion

    #region Tournament 
    /// <summary>
    /// Tournament keys have values equal to their identifiers. The last one belongs with the
    /// available-games keys in wording but is kept in this region.
    /// </summary>
    public const string COMMON_SPORTS_LOBBY_DESCRIPTION = "COMMON_SPORTS_LOBBY_DESCRIPTION"; 
    public const string COMMON_LEAGUE_DESCRIPTION = "COMMON_LEAGUE_DESCRIPTION";    
	public const string COMMON_MAX_PRIZE_POOL = "COMMON_MAX_PRIZE_POOL";
	public const string COMMON_LEADERBOARD_HEADER = "COMMON_LEADERBOARD_HEADER";
	public const string COMMON_TITLE_PAST_TOURNAMENTS = "COMMON_TITLE_PAST_TOURNAMENTS";
    public const string COMMON_LABEL_WITHDRAWN = "COMMON_LABEL_WITHDRAWN";
    public const string AVAILABLE_GAMES_PRIZE_POOL = "AVAILABLE_GAMES_PRIZE_POOL";
    #endregion	

    #region Alert Button Label keys 
    /// <summary>
    /// These alert button keys do not share values with BUTTON_OK, BUTTON_RETRY or BUTTON_RELOAD
    /// near the top, so each pair can show different text.
    /// </summary>
    public const string ALERT_BUTTON_OK = "ALERT_BUTTON_OK";
    public const string ALERT_BUTTON_CANCEL = "ALERT_BUTTON_CANCEL";
    public const string ALERT_BUTTON_CONTINUE = "ALERT_BUTTON_CONTINUE";
    public const string ALERT_BUTTON_RETRY = "ALERT_BUTTON_RETRY";
    public const string ALERT_BUTTON_DONE = "ALERT_BUTTON_DONE";
    public const string ALERT_BUTTON_BACKGROUND = "ALERT_BUTTON_BACKGROUND";
    public const string ALERT_BUTTON_BACK = "ALERT_BUTTON_BACK";
    public const string ALERT_BUTTON_EXIT = "ALERT_BUTTON_EXIT";
    public const string ALERT_BUTTON_RELOAD = "ALERT_BUTTON_RELOAD";
    public const string ALERT_BUTTON_CHANGE_INSTANCE= "ALERT_BUTTON_CHANGE_INSTANCE"; 
    #endregion


    /// <summary>
    /// The value appends _BTN, which the identifier omits.
    /// </summary>
    public const string CONTINUE_AS_GUEST = "CONTINUE_AS_GUEST_BTN";
    /// <summary>
    /// The COMMON_BAND_ labels and the SOCCER_BAND_*_INFO keys form parallel sets for goal, team
    /// picks and player picks, alongside a no-goal label.
    /// </summary>
    public const string COMMON_BAND_GOAL = "COMMON_BAND_GOAL";
    public const string COMMON_BAND_TEAM_PICKS = "COMMON_BAND_TEAM_PICKS";
    public const string COMMON_BAND_PLAYER_PICKS = "COMMON_BAND_PLAYER_PICKS";
    public const string COMMON_NO_GOAL = "COMMON_NO_GOAL";
    public const string SOCCER_BAND_GOAL_INFO = "SOCCER_BAND_GOAL_INFO";
    public const string SOCCER_BAND_TEAM_PICKS_INFO = "SOCCER_BAND_TEAM_PICKS_INFO";
    public const string SOCCER_BAND_PLAYER_PICKS_INFO = "SOCCER_BAND_PLAYER_PICKS_INFO";
	/// <summary>
	/// The soccer event labels that follow have values equal to their identifiers.
	/// </summary>
	public const string SOCCER_CORNER_KICK = "SOCCER_CORNER_KICK";
	public const string SOCCER_ASSIST = "SOCCER_ASSIST";
    public const string SOCCER_SHOTON_TARGET = "SOCCER_SHOTON_TARGET";
    public const string SOCCER_PENALTY_CARD = "SOCCER_PENALTY_CARD";
    public const string SOCCER_OFFSIDE = "SOCCER_OFFSIDE";
	public const string SOCCER_SHOTOFF_TARGET = "SOCCER_SHOTOFF_TARGET";
	public const string SOCCER_EVEN = "SOCCER_EVEN";
	public const string SOCCER_SAVE = "SOCCER_SAVE";

	#region Soccer : Game Picks Tab Labels 
    /// <summary>
    /// Although this region is labelled soccer tab labels, its values use a COMMON_ prefix and
    /// include drive wording.
    /// </summary>
    public const string COMMON_CURRENT_DRIVE = "COMMON_CURRENT_DRIVE";
    public const string COMMON_PICK_WINDOW_OPEN = "COMMON_PICK_WINDOW_OPEN";
    public const string COMMON_ADM_ID = "COMMON_ADM_ID";
    public const string COMMON_ENTRY_FEE = "COMMON_ENTRY_FEE";
    public const string COMMON_PICK_WINDOW_OPEN_SHORTLY = "COMMON_PICK_WINDOW_OPEN_SHORTLY";
    #endregion
	#region past picks no picks 
    public const string PAST_PICKS_NO_PICKS_AVAILABLE = "PAST_PICKS_NO_PICKS_AVAILABLE";
    #endregion
	#region gameselect match label common 
    public const string GAMELOBBY_PLAY_NOW = "GAMELOBBY_PLAY_NOW";
    public const string MENU_ITEM_PLAY = "MENU_ITEM_PLAY";    
    #endregion
    public const string PAST_TOURNAMENT_DES = "PAST_TOURNAMENT_DES";
    public const string PAST_PICKS_NO_DRIVE_AVAILABLE = "PAST_PICKS_NO_DRIVE_AVAILABLE";

    /// <summary>
    /// The demo messages include one common start message and two soccer-specific ones. The
    /// pick-history drive key after them is unrelated.
    /// </summary>
    public const string COMMON_DEMO_GAME_BEGINS_MSG = "COMMON_DEMO_GAME_BEGINS_MSG";
    public const string SOCCER_DEMO_GAMESTART_MSG = "SOCCER_DEMO_GAMESTART_MSG";
    public const string SOCCER_DEMO_DRIVE_DURATION_MSG = "SOCCER_DEMO_DRIVE_DURATION_MSG";
    public const string PICK_HISTORY_DRIVE = "PICK_HISTORY_DRIVE";

    #region withdraw policy :
    public const string WITHDRAW_POLICY = "WITHDRAW_POLICY";
    #endregion

    #region autologin
    public const string ERROR_NOT_IN_LEGAL_JURISDICTION_AUTH = "ERROR_NOT_IN_LEGAL_JURISDICTION_AUTH";

    #endregion
		
	#region bet history popup title:
    /// <summary>
    /// The two bet history titles are distinct entries, and the second ends in _VAR_C.
    /// </summary>
    public const string POP_UP_BET_HISTORY_TITLE = "POP_UP_BET_HISTORY_TITLE";
	public const string POP_UP_BET_HISTORY_TITLE_VAR_C = "POP_UP_BET_HISTORY_TITLE_VAR_C";
    #endregion


    public const string ONBOARD_GAME_RESULT_TITLE = "ONBOARD_GAME_RESULT_TITLE";

    #region ADD CAHS POPUPS MESSAGES:
    /// <summary>
    /// The text after the closing directive of this region is ignored by the compiler. The four
    /// alert keys keep their spellings, including RETYR, in both the identifier and the value.
    /// </summary>
    public const string YOUR_IN_FANTASY_MODE_ALERT = "YOUR_IN_FANTASY_MODE_ALERT";
    public const string ENABLE_LOCATION_SERVICE_ALERT = "ENABLE_LOCATION_SERVICE_ALERT";
    public const string ENABLE_LOCATION_SERVICE_RETYR_ALERT = "ENABLE_LOCATION_SERVICE_RETYR_ALERT";
    public const string YOUR_NOT_IN_LEGAL_JURISDUCTION_ALERT = "YOUR_NOT_IN_LEGAL_JURISDUCTION_ALERT";
    #endregion ADD CAHS POPUPS MESSAGES

    /// <summary>
    /// The three update labels and the two available-list titles have values equal to their
    /// identifiers.
    /// </summary>
    public const string COMMON_LABEL_UPDATE_PLAYERFIELD = "COMMON_LABEL_UPDATE_PLAYERFIELD";
    public const string COMMON_LABEL_UPDATE_ROSTER = "COMMON_LABEL_UPDATE_ROSTER";
    public const string COMMON_LABEL_UPDATE_LIVE_STATUS = "COMMON_LABEL_UPDATE_LIVE_STATUS";
    public const string COMMON_TITLE_AVAILABLE_GAMES = "COMMON_TITLE_AVAILABLE_GAMES";
    public const string COMMON_LABEL_AVAILABLE_TOURNAMENTS = "COMMON_LABEL_AVAILABLE_TOURNAMENTS";

    /// <summary>
    /// The identifier INVALID_RESPONSE maps to a value prefixed ERROR_, and REQUEST_TIMEOUT maps to
    /// ERROR_NETWORK_FAILER. Neither value can be found by searching for its identifier.
    /// </summary>
    public  const string INVALID_RESPONSE = "ERROR_INVALID_RESPONSE";
    public  const string REQUEST_TIMEOUT = "ERROR_NETWORK_FAILER" ;

    /// <summary>
    /// The three self-exclusion keys share the SELF_EXCLUSUIN spelling and are separate from the
    /// settings self-exclusion title.
    /// </summary>
    public const string SELF_EXCLUSUIN_STRING = "SELF_EXCLUSUIN_STRING";
    public const string SELF_EXCLUSUIN_DISCLAIMER = "SELF_EXCLUSUIN_DISCLAIMER";
    public const string SELF_EXCLUSUIN_BRIEF = "SELF_EXCLUSUIN_BRIEF";
    /// <summary>
    /// Bonus-pick title and brief keys each come in a base form and a _SOCIAL form, so each mode
    /// needs its own entry.
    /// </summary>
    public const string BONUS_PICKS_TITLE_BREIF = "BONUS_PICKS_TITLE_BREIF";
    public const string BONUS_PICKS_TITLE_BREIF_SOCIAL = "BONUS_PICKS_TITLE_BREIF_SOCIAL";
    public const string BONUS_PICKS_BREIF = "BONUS_PICKS_BREIF";
    public const string BONUS_PICKS_BREIF_SOCIAL = "BONUS_PICKS_BREIF_SOCIAL";
    public const string COMMON_LABEL_SELECTION = "COMMON_LABEL_SELECTION";
	public const string COMMON_LABEL_BET_AMOUNT_CAPS = "COMMON_LABEL_BET_AMOUNT_CAPS";
	public const string COMMON_LABEL_SCORE = "COMMON_LABEL_SCORE";
    /// <summary>
    /// The two mode-switch keys and SWITCH_TO are three independent entries.
    /// </summary>
    public const string SWITCH_TO_FANTASY_MODE = "SWITCH_TO_FANTASY_MODE";
    public const string SWITCH_TO_SOCIAL_MODE = "SWITCH_TO_SOCIAL_MODE";
    public const string ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION = "ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION";
    public const string SWITCH_TO = "SWITCH_TO";
	public const string TO_PROCESS_NOTIFICATION = "TO_PROCESS_NOTIFICATION";
	public const string SLOT_NO_BALANCE = "SLOT_NO_BALANCE";
	public const string BREAK_NOW_FOR = "BREAK_NOW_FOR";
	public const string VALUE = "VALUE";
    #region Gifting 
    /// <summary>
    /// The gifting example and validation keys sit next to a general alert header in the same
    /// region.
    /// </summary>
    public const string GIFTING_EMAIL_SUGGEST_FRIENDS_EXAMPLE = "GIFTING_EMAIL_SUGGEST_FRIENDS_EXAMPLE";
    public const string GIFTING_EMAIL_VALIDATE_EMAIL = "GIFTING_EMAIL_VALIDATE_EMAIL";
	public const string ALERT_DIAG_HEADER = "ALERT_DIAG_HEADER";

    #endregion

    #region like us alert message
    /// <summary>
    /// These two titles end the file. The closing directives after them end this region, then the
    /// messages-free outer region that began at the top of the class.
    /// </summary>
    public const string LIKE_US_FB_TITLE = "LIKE_US_FB_TITLE";
    public const string LIKE_US_STORE_TITLE = "LIKE_US_STORE_TITLE";
    #endregion

    #endregion
}
