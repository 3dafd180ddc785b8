/*
 * Groups string constants under readable names so callers use an identifier instead of typing the
 * literal. The constants are grouped by screen or feature, such as popups, pick items, game
 * results, animations, chat and side bets. Being const, each value is compiled into every caller,
 * so code in another assembly keeps the old text until it is rebuilt. GameObjectName does the same
 * for one object name.
 */
using UnityEngine;

/// <summary>
/// Only holds constants. Nothing creates an instance or sets a value at run time.
/// </summary>
public class Prefab {

	public const string ACCOUNT_RECOVERED_POPUP						= "RecoveriProAccountConfirmation_PopUp";
	
	public const string APP_MAINTENANCE								= "EVS_PopUp_Maintanence";
	
	public const string STATUS_DIALOG								= "StatusDialog";
	
    /// <summary>
    /// Constants for game selection and play-field updates. Values and names do not always match in
    /// wording, so search by constant name, not by the text.
    /// </summary>
    public const string GAME_SEARCH_POPUP							= "GameSelect_SearchingPopup";

    public const string UPDATING_PLAYFIELD							= "UpdatingPlayField";

    public const string FAN_GAME_JOIN_HINT_POPUP					= "FantasyMode_JoinBothGames_PopUp";

	/// <summary>
	/// List items and animations shown while picks are played, with header tooltip and start
	/// counter entries.
	/// </summary>
	public const string PROP_PICKS_LIST_ITEM						= "PropPicks_Item";
	public const string NO_MORE_PICKS_ANIMATION						= "NoMorePicksAnimation";
	public const string PLAY_IN_PROGRESS							= "PlayInProgress";
	public const string HEADER_NOTIFICATION_TOOLTIP					= "HeaderNotificationTooltip";
	public const string GAME_START_COUNTER							= "GameStartCounter";
	
	/// <summary>
	/// Result popup and the payout and score rows it lists.
	/// </summary>
	public const string GAME_RESULT_POPUP							= "GameResultsPopUp";
	public const string GAME_RESULT_PAYOUT_ITEM						= "GameResultsPayouts_Item";
	public const string GAME_RESULT_SCORE_ITEM						= "GameResultsScores_Item";
	
	// For track score table field
	public const string USER_GAME_SCORE_TRACK_POPUP 				= "BetScreenHeader_ScoreTrackPopUp";
	public const string PLAYER_SCORE_TRACK_ITEM						= "PlayerScoreTrack_Item";
	public const string TEAM_HELMET_ATLAS							= "TeamHelmetsAtlas";
    public const string WINNER_ANIMATION							= "WinnerAnimation";
    public const string TEAM_AND_PLAYER_PICKS_LOST_ANIMATION		= "TeamPicksAndPlayerPicks_LostAnimation";
    public const string LOST_ANIMATION								= "BetLostAnimation";

    /// <summary>
    /// The two bet animation constants differ only in whether animation plays. Pick the one whose
    /// value fits the case.
    /// </summary>
    public const string BET_ANIMATION								= "BetAnimation";
    public const string BET_NO_ANIMATION                            = "BetCoin_NoAnimation";

    public const string INVITE_FRIENDS_POPUP						= "InviteFriendsPopup";
    
	public const string INGAME_INVITE_FRIENDS_POPUP					= "Ingame_InviteFriends_PopUp";

	// Deposit and chips
	public const string ADD_CHIPS_POPUP								= "AddChipsPopUp";
	public const string ADD_CHIPS_PACKAGE							= "AddChipPackage";

	public const string OTHER_GAME_POPUP							= "FantasyMode_DrivePicks_OtherGame_Notification_PopUp";

	/// <summary>
	/// The picks popup and the two row types it holds, one for player picks and one for prop picks.
	/// </summary>
	public const string POPUP_PICKS									= "Popup_Picks";
	public const string POPUP_PICKS_PLAYER_PICKS_ITEM				= "PopupPicks_PlayerPicksItem";
    public const string POPUP_PICKS_PROP_PICKS_ITEM					= "PopupPicks_PropPicksItem";

	// TP - Drive Picks Popup
	public const string DRIVE_PICKS_HEADER							= "DrivePicksHeader";
	public const string DRIVE_PICKS_CLOSE_POPUP						= "DrivePicks_Close_PopUp";

	//Game Type PopUp paths
	public const string GAME_TYPE_POPUP								= "SelectPlayMode_PopUp";
	/// <summary>
	/// Three ring entries for the team band and the left and right player bands.
	/// </summary>
	public const string RING_FOR_TEAM_BAND_SOCCER					= "Ring_TeamPicksOddItem";
	public const string RING_FOR_PLAYER_BAND_SOCCER_LEFT			= "Ring_PlayerPicksOddItem_Left";
	public const string RING_FOR_PLAYER_BAND_SOCCER_RIGHT			= "Ring_PlayerPicksOddItem_Right";

	/// <summary>
	/// Three game information popups, one per play mode: fantasy, social and real.
	/// </summary>
	public const string GAMEINFO_FANTASY							= "FantasyMode_GameInformation_PopUp";
	public const string GAMEINFO_SOCIAL								= "GameInformation_PopUp";
	public const string GAMEINFO_REAL								= "Soccer_GameInformation_PopUp";

	public const string PAT_POPUP									= "PAT_PopUp";
	
	// Play recap and history Prefabs
	public const string PLAY_RECAP_SUMMARY_BOARD					= "TeamPicks_PlayRecapScoreboard";
	public const string PLAY_RECAP_HISTORY_EXPANDED					= "PlayRecapOrHistory_ExpandedView";
	public const string PLAY_RECAP_HISTORY_ITEM						= "PlayRecapOrHistory_Item";

	//chat
	public const string CHATMAINPARENT								= "Chat_Window";
	public const string NEWCHATITEM									= "NewChat_Item";
	public const string MAINCHATSCROLLVIEW							= "MainChat_Window";
	public const string USERCHATBUBBLE								= "User_ChatBubble_Item";
	public const string GUESTCHATBUBBLE								= "Guest_ChatBubble_Item";
	public const string ACTIVECHATITEM 								= "ActiveChat_Item";

	// TransactionExpiry
	public const string TRANSACTION_HISTORY_ITEM         			= "TransactionHistoryItems";

    //Change Region
    public const string REGION_CHANGE_POPUP                         = "RegionChange_PopUp";

    //SideBets
    public const string AVAILABLE_SIDEBET_ITEM                      = "AvailableSideBets_Item";
    /// <summary>
    /// Confirmation popups for side bets and chip purchases, and below them age check and deposit
    /// success.
    /// </summary>
    public const string SIDEBET_CONFIRM_POPUP                       = "SideBetConfirmation_PopUp";
    public const string BUYCHIPS_CONFIRMATION_POPUP                 = "BuyChipsConfimation_PopUp";

    public const string VERIFY_AGE_POPUP                             = "VerifyAge_PopUp";
    public const string DEPOSIT_SUCCESS_POPUP                        = "DepositSucessful_PopUp";

    // Projected Payouts
    public const string PROJECTEDPAYOUT_ITEM                         = "ProjectedPayoutsItem";

    // AutoJoin
    public const string FAVORITE_TEAM_ITEM                           = "FavouriteTeam";
    public const string PROFILE_PICTURE_ITEM                         = "UserProfile_EditProfilePicture_Gallery_listItem";

    //Share And Rate
    public const string DO_YOU_LIKE_PICKIT_ALERT                     = "AlertDialog_DoYouLikePickit";

}


/// <summary>
/// A separate holder for the name of the root UI object.
/// </summary>
public class GameObjectName {
	public const string UI_ROOT = "UI Root";
}
