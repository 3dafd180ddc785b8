	/// <summary>
	/// No member is 0, 1 or 6, so a default MenuItems matches none; BUY_CHIPS is 502.
	/// </summary>
	public enum MenuItems
	{
		GAME_SELECT = 2,
		SIDE_BETS_MARKET = 3,
		ACTIVE_GAMES = 4,
		LEAGUE_PLAY = 5,
		ACTIVE_PICKS = 7,
		PROFILE = 8,
		LEADERS = 9,
		FRIENDS = 10,
		HOW_TO_PLAY = 11,
		SETTINGS = 12,
		HELP_AND_SUPPORT = 13,
		HELP_AND_SUPPORT_EMAIL = 14,
		GAME_RULES = 15,
		BUY_CHIPS = 502,
	}
