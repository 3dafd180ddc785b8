/*
 * Holds the app's fixed build settings as compile-time constants. These cover the build version,
 * bundle and deep-link identifiers, and base addresses for the auth, game, gift, log and
 * leaderboard servers. They also cover two how-to-play streams, the policy, terms and rules pages,
 * the skin and campaign codes, the icon set and third-party app IDs.
 */
namespace GarsaVik
{
	public static class AppData
	{
		/// <summary>
		/// Because these are const, their values are baked into every assembly that reads them, so
		/// changing one means rebuilding those assemblies.
		/// </summary>
		public const string APPLICATION_BUILD_VERSION = "1.0.4";
		public const string APPLICATION_BUNDLE_IDENTIFIER = "com.garsavik.evs.casino";
		public const string GARSAVIK_AUTH_SERVER_DEFAULT_URL = "https://games-auth.casino-app.example";
		public const string GARSAVIK_GAME_SERVER_DEFAULT_URL = "https://games-casino.casino-app.example";
		public const string GARSAVIK_GIFT_SERVER_DEFAULT_URL = "https://games-gift.casino-app.example";
		public const string GARSAVIK_LOGS_SERVER_DEFAULT_URL = "https://games-logs.casino-app.example";
		public const string GARSAVIK_LBD_SERVER_DEFAULT_URL = "https://games-lbd.casino-app.example";
		public const string GARSAVIK_HOW_TO_PLAY_MOVIE_URL_SOC = "https://qa01.studio-web.example/howtoplay/htpMedium/prog_index.m3u8";
		public const string GARSAVIK_HOW_TO_PLAY_MOVIE_URL_FAN = "https://qa01.studio-web.example/howtoplay/htpMedium_fan/prog_index.m3u8";
		public const string GARSAVIK_PRIVACY_POLICY_URL = "https://games-auth.casino-app.example/privacy_policy/evs/index.html";
		public const string GARSAVIK_TERMS_OF_SERVICE_URL = "https://games-auth.casino-app.example/terms_of_use/evs/index.html";
		public const string GARSAVIK_CASINO_URL = "http://demo.spingames.net/";
		public const string GARSAVIK_DEEPLINK_ID = "com.garsavik.evs.casino";
		public const string GCM_ID = "YOUR_GCM_SENDER_ID";
		public const string GARSAVIK_GAME_RULES = "https://www.studio-web.example/mapp/game-rules.html";
		public const string SKIN = "EVS";
		public const string DEFAULT_CAMPAIGN_CODE = "GARSAVIK";
		/// <summary>
		/// IconSet is an enum, so this selection can also be a compile-time constant.
		/// </summary>
		public const IconSet ICON_ID = IconSet.Set1;
		public const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
		public const string QUAVAREN_ICON_LINK = "https://www.studio-web.example/";
	}
}
