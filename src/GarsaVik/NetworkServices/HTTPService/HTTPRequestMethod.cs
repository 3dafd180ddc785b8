/*
 * Holds server endpoint paths as string constants, grouped by feature into nested classes covering
 * account, profile, purchase and funds calls, session validation, gifting and casino slot calls.
 * Nothing here builds or sends a request; each constant is only a path fragment. Because the
 * values are const, they are inlined into any code that reads them, so a changed value takes
 * effect only where that code is recompiled.
 */
namespace GarsaVik.NetworkServices.HTTPService
{
	/// <summary>
	/// The outer class has no fields, so the empty constructor yields instances that carry no
	/// state; the paths are read through the nested classes by name.
	/// </summary>
	public class HTTPRequestMethod
	{
		public HTTPRequestMethod ()
		{
		}

		/// <summary>
		/// Most entries here begin with a slash, but FORGET_PASSWORD, GET_BREAK_THE_BANK_PACKAGE,
		/// SET_PLAYER_RATING and SUBMIT_PLAYER_COMMENTS do not, so keep that in mind when comparing
		/// or joining paths.
		/// </summary>
		public class Auth {
			public const string GET_LOYALTY_MATRIX = "/get/vip/matrix";
			public const string VALIDATE_VERSION = "/app/version";
			public const string LOGIN_GARSAVIK_SIGNUP = "/user/signup";
			public const string LOGIN_SIGNIN = "/user/signin";
			public const string LOGOUT = "/logout";
			public const string VERIFY_USERNAME_EMAIL = "/signup/validate";
			public const string ACCEPT_TERMS_OF_SERVICE = "/termsofservice/accept";
			public const string FORGET_PASSWORD = "user/forgotpassword";
			public const string CHANGE_PASSWORD = "/change/iproaccountpwd";
			public const string VERIFY_FREECHIPS_PROMOCODE = "/cidverification";
			public const string SELF_EXCLUDE = "/selfexclude/set";
			/// <summary>
			/// Holds the same path as UPDATE_PUSHNOTIFICATION_TOKEN below; both must be edited
			/// together to keep them equal.
			/// </summary>
			public const string GET_UPDATE_PUSHNOTIFICATION_TOKEN = "/update/pntoken";
			public const string GET_SFS_LOBBY_DATA = "/get/lobbyconnect";
			public const string GET_REGISTERED_EMAIL_ID = "/user/email";
			/// <summary>
			/// Holds the same path as CONVER_USER; the two are separate constants, so editing one
			/// leaves the other unchanged.
			/// </summary>
			public const string CONVERT_GUEST_USER_TO_REGISTERED_USER = "/user/convert/guest/to/register";
			public const string GUEST_EMAIL_ID = "/guest/storeemail";
			public const string CONVER_USER = "/user/convert/guest/to/register";
			public const string GET_USER_PROFILE = "/userprofile/get";
			public const string GET_ACCOUNT_FUNDS_DETAILS = "/wallet";
			public const string GET_AVATAR_LIST = "/userprofile/avatars";
			public const string GET_SETTINGS_MENU_LINKS = "/get/user/settings";
			public const string SET_USER_PROFILE = "/set/user/settings";
			public const string CHANGE_PLAYMODE = "/change/playmode";
			public const string VERIFY_GARSAVIK_TOCKEN = "/user/verify/token";
			public const string GET_PAYMENT_GATEWAY = "/funds/availablepp";
			public const string GET_BUYCHIPS_PURCHASE_PACKAGES = "/purchase/initiate/buychips";
			public const string GET_BREAKTHEBANK_PURCHASE_PACKAGES = "/purchase/initiate/breakbank";
			public const string GET_SPECIALOFFER_PURCHASE_PACKAGES = "/purchase/initiate/sploffer";
			public const string PURCHASE_SELECT = "/purchase/select";
			public const string PURCHASE_COMPLETE = "/purchase/complete";
			public const string PURCHASE_ACKNOELEDGEMENT = "/purchase/ack";
			public const string PURCHASE_CANCEL = "/purchase/cancel";
			public const string GET_ADD_FUND_PACKAGES = "/funds/add/initiate/purchaselist";
			public const string INIT_ADD_FUNDS_PURCHASE = "/funds/add/initiate";
			public const string ADD_FUNDS_COMPLETE = "/funds/add/complete";
			public const string ADD_FUNDS_ACKNOELEDGEMENT = "/funds/add/ack";
			public const string ADD_FUNDS_CANCEL = "/funds/add/cancel";
			public const string REGISTRATION_COMPLETE = "/funds/add/regcomplete";
			public const string PROMOCODE_VALIDATE = "/purchase/promocode";
			public const string GET_BREAK_THE_BANK_PACKAGE = "purchase/get/breakbank";
			public const string SET_PLAYER_RATING = "set/player/rating";
			public const string SUBMIT_PLAYER_COMMENTS = "set/player/rating/feedback";
			public const string UPDATE_PUSHNOTIFICATION_TOKEN = "/update/pntoken";
		}

		/// <summary>
		/// Neither path in this class starts with a slash.
		/// </summary>
		public class Validation {
			public const string VALIDATE_GARSAVIK_TOKEN = "user/keepsessionalive";
			public const string VALIDATE_GPS = "validategps";
		}

		/// <summary>
		/// These are bare path segments without a leading slash, such as redeem or to/friend,
		/// rather than full routes like most Auth entries.
		/// </summary>
		public class Gifting {
			public const string GET_GIFT_PLAYING_FRIENDS = "get/playing/friends";
			public const string GET_GIFT_SUGGESTED_FRIENDS = "get/suggested/friends";
			public const string GET_GIFT_SUGGESTED_FRIENDS_EMAIL = "get/email/suggested/friends";
			public const string GET_REDEEM_GIFT = "redeem";
			public const string GET_SEND_GIFT = "to/friend";

		}

		/// <summary>
		/// Every path here begins with a slash, like most of the Auth entries.
		/// </summary>
		public class CasinoSlot {
			public const string METHOD_GET_CASINO_SLOT = "/slots/getgame";
			public const string METHOD_GET_CASINO_SLOT_LOBBY = "/casino/getcasinolobby";
			public const string METHOD_GET_CASINO_SLOT_SPIN = "/slots/spin";
			public const string METHOD_COLLECT_HOURLY_BONUS = "/collect/hourlybonus";
			public const string METHOD_TOURNAMENT_START_DETAILS = "/slots/tourney/startdata";
			public const string METHOD_COLLECT_DAILY_BONUS_TRACK = "/dailybonus/tracking";
		}
	}
}
