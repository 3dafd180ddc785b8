/*
 * Scripts sports-picks runs that start in the sports lobby and checks, screen by screen, what was
 * drawn and which requests the server logged on the way. SportsWith builds a Game, optionally with
 * an overrides folder, and runs ToSportsLobby, one show and the test's lines through Logged.
 * Logged gathers program and server output in one buffer, and Screens regroups it so each screen
 * carries the requests made before it. The step arrays build on each other through Then, so a test
 * starts from a named point such as a joined football game; screen 0 is the sports lobby.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The sports-picks jobs as a player reaches them: guest login to the casino lobby, then the game
// server's alert (pushes/sports-lobby-alert.json) whose button carries SPORTSLOBBY opens the sports
// lobby; everything after goes through the start program with typed lines.
public class SportsJobTests
{
	/// <summary>
	/// The pushed alert's OK button is what leaves the casino lobby. The waits cover the guest
	/// login and the loading of the sports lobby.
	/// </summary>
	internal static readonly string[] ToSportsLobby = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10",
		"push pushes/sports-lobby-alert.json", "wait 2", "call AlertDialogItem.OnClickButtonOk", "wait 5" };
	/// <summary>
	/// ToLeagues opens the league list, and ToDemoPrompt then picks a league, which sends the
	/// choice and offers the demo to a new player.
	/// </summary>
	const string ToLeagues = "call SportsLobbyMenuItem.OnButtonClick";
	const string ToDemoPrompt = "call LeagueSelectMenuItem.OnButtonClick";
	/// <summary>
	/// Skipping the demo instead of playing it lands on the player's active games.
	/// </summary>
	internal static readonly string[] ToActiveGames = { ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickSkipDemo", "wait 5" };
	/// <summary>
	/// Static initializers run in the order they are written, so ToActiveGames must be declared
	/// above this line; otherwise Then would receive null.
	/// </summary>
	internal static readonly string[] ToFootballGame = Then(ToActiveGames, "call ActiveGameItem.OnJoinBtnClick", "wait 8");
	// The soccer league's answers come from the overrides folder responses-soccer.
	internal static readonly string[] ToSoccerGame = { "call SportsLobbySceneManager.OnSportButtonClick SOCCER 2", "wait 5", ToDemoPrompt, "wait 8",
		"call StartDemoHandler.OnClickSkipDemo", "wait 5", "call ActiveGameItem.OnJoinBtnClick", "wait 8" };
	/// <summary>
	/// From the active games, back goes to the game lobby, whose main menu button then opens its
	/// side menu.
	/// </summary>
	internal static readonly string[] ToGameLobbyMenu = Then(ToActiveGames, "call ActiveGames.OnClickBackListener", "wait 5", "call LobbyManager.OnClickMainMenu", "wait 2");
	/// <summary>
	/// Playing the demo leads to game select, where the featured game's header and then the
	/// available game's join button open the demo.
	/// </summary>
	internal static readonly string[] ToDemoGame = { ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickPlayDemo", "wait 5",
		"call GameSelect/FeatureGameSelectPagination/Prefab(Clone)/TeamHeaderItem.OnBtnClick", "wait 5",
		"call GameSelect/AvailableUserGamePagination/Prefab(Clone)/ActiveGameItem.OnJoinBtnClick", "wait 5" };
	/// <summary>
	/// First ring of the first band on the football play field. Pick tests press it and look for
	/// chips drawn on it.
	/// </summary>
	const string Ring = "FootballGamePlay/parGoPlayField/prefabPlayField(Clone)/tableBands/1/tableForRings/1.1";
	/// <summary>
	/// The pick popup that a ring opens. Its preset and submit buttons are pressed by path.
	/// </summary>
	const string PickPopup = "FootballGamePlay/CoreScreen_panel/SubmitPicksPopup(Clone)";
	/// <summary>
	/// Opens the in-game side menu before a MenuRow press on FootBallHamburgerMenu.
	/// </summary>
	const string GameMenu = "call FootBallHamburgerMenu.OnClickMenuButton";

	/// <summary>A row of a side menu, pressed: "Menu/Path", "MENU_ITEM_...".</summary>
	internal static string MenuRow(string menu, string row) { return "call " + menu + "/menuTable/" + row + "/HamburgerMenuItemHandler.OnClickMenuItem"; }

	/// <summary>The screens that `show` prints from the sports lobby on, each with the server's log of the requests
	/// that came before it.</summary>
	internal static string[] Sports(params string[] lines) { return SportsWith(null, lines); }

	/// <summary>Sports with the server's answers of an overrides folder beside responses/ first.</summary>
	internal static string[] SportsWith(string overrides, params string[] lines)
	{
		// A null overrides leaves the Game with responses/ alone; otherwise the folder is taken
		// from the test output directory. The using disposes the Game once the output has been cut
		// into screens.
		using (Game game = new Game(null, null, overrides == null ? null : Path.Combine(AppContext.BaseDirectory, overrides)))
			return Screens(Logged(game, JobTests.Data(), ToSportsLobby.Concat(new[] { "show" }).Concat(lines).ToArray()));
	}

	/// <summary>
	/// Regroups the flat output so that each screen begins with the request lines logged since the
	/// previous DeepLink. Request lines are held back and never added to the current screen, so a
	/// request logged after a show moves into the next screen. Example: POST a, DeepLink, X, POST
	/// b, DeepLink, Y, POST c gives two screens, POST a + DeepLink + X and POST b + DeepLink + Y +
	/// POST c. Other lines before the first DeepLink are dropped, and output without a DeepLink
	/// gives an empty array.
	/// </summary>
	internal static string[] Screens(string output)
	{
		List<string> screens = new List<string>();
		string requests = "", screen = null;
		foreach (string line in output.Split('\n'))
		{
			// The match is anchored at the line start, so only a line that begins with GET / or
			// POST / counts as a request, not a label that mentions a path.
			if (Regex.IsMatch(line, "^(GET|POST) /")) requests += line + "\n";
			else if (line == "DeepLink")
			{
				// A DeepLink closes the screen in progress, if there is one, and opens the next
				// screen with the held requests.
				if (screen != null) screens.Add(screen);
				screen = requests + line + "\n";
				requests = "";
			}
			else if (screen != null) screen += line + "\n";
		}
		// Only the last screen also keeps the requests that came after it, so calls made after the
		// final show still land somewhere.
		if (screen != null) screens.Add(screen + requests);
		return screens.ToArray();
	}

	/// <summary>JobTests.Play with the lines of the start program and of the server stand-in of this process in one output.</summary>
	internal static string Logged(Game game, string data, params string[] lines)
	{
		// The underlying buffer; its text is returned after Console has been restored.
		StringWriter all = new StringWriter();
		// Synchronized locks each write, which keeps lines whole if output arrives from more than
		// one thread. The same writer goes to Console and to JobTests.Run.
		TextWriter output = TextWriter.Synchronized(all), old = Console.Out;
		// Console is swapped so that lines written through Console land in the same buffer, in
		// order with the program's lines.
		Console.SetOut(output);
		try
		{
			// Run gets this Game's server URL, the data and the writer for the program's own
			// lines.
			JobTests.Run(game.Url, data, output, lines);
		}
		finally
		{
			// Restoring in finally keeps later tests off this buffer even when the run throws.
			Console.SetOut(old);
		}
		return all.ToString();
	}

	/// <summary>
	/// Returns a new array, so the shared step arrays are never changed by a test.
	/// </summary>
	internal static string[] Then(string[] first, params string[] more) { return first.Concat(more).ToArray(); }


	[Fact]
	public void TheServersAlertOpensTheSportsLobbyWithTheSportsOfTheServer()
	{
		// Screen 0 comes from the show after ToSportsLobby and holds every request since login,
		// including the sports list.
		string screen = Sports()[0];
		Assert.Contains("POST /telnera-sports/game/available/sports/get/V2.0 -> 200", screen);
		// The casino lobby is gone once the alert's button has switched scenes.
		Assert.DoesNotContain("CasinoLobby", screen);
		Assert.Contains("SportsLobbySceneManager/gridParentObj/sportsItemPrefab(Clone)/SportName  UILabel.text=\"Football\"", screen);
		Assert.Contains("SportsLobbySceneManager/gridParentObj/sportsItemPrefab(Clone)/SportName  UILabel.text=\"Soccer\"", screen);
	}

	[Fact]
	public void ASportOpensItsLeaguesAndALeagueIsSentThenANewPlayerIsOfferedTheDemo()
	{
		// Three screens: the lobby, the league list, and then the demo prompt after a league is
		// picked.
		string[] screens = Sports(ToLeagues, "wait 5", "show", ToDemoPrompt, "wait 8", "show");
		Assert.Equal(3, screens.Length);
		Assert.Contains("LeagueSelectSceneManger/gridParentObj/leagueItemPrefab(Clone)/SportName  UILabel.text=\"NFL\"", screens[1]);
		Assert.DoesNotContain("\"ITA\"", screens[1]);
		Assert.Contains("POST /telnera-auth/auth/sports/select -> 200", screens[2]);
		Assert.Contains("\nLeagueSelectSceneManger/demoConfirmPrefab(Clone)\n", screens[2]);
	}

	[Fact]
	public void SkippingTheDemoListsThePlayersActiveGames()
	{
		string screen = Sports(Then(ToActiveGames, "show"))[1];
		Assert.Contains("POST /telnera-sports/game/player/activegames/V2.0 -> 200", screen);
		// Exactly one active game row is drawn. It is matched as a whole line, so child paths
		// under it do not count.
		Assert.Single(Regex.Matches(screen, @"^ActiveGames/AcitveGamePagination/Prefab\(Clone\)$", RegexOptions.Multiline));
		Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"SUNDAY PLAY BY PLAY\"", screen);
		Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"7 / 20\"", screen);
		Assert.Contains("Prefab(Clone)/Label  UILabel.text=\"COMMON_BUTTON_REJOIN\"", screen);
		Assert.Contains("Prefab(Clone)/Label  UILabel.text=\"MENU_ITEM_WITHDRAW_GAME\"", screen);
	}

	[Fact]
	public void WithdrawAsksFirstThenSendsTheGameAndTheServersRefreshReloadsTheActiveGames()
	{
		// Three shows: the withdraw confirmation, the server's answer after the first OK, and the
		// list after the second OK.
		string[] screens = Sports(Then(ToActiveGames, "call ActiveGameItem.OnWithDrawBtnClick", "wait 2", "show",
			"call AlertDialogItem.OnClickButtonOk", "wait 3", "show", "call AlertDialogItem.OnClickButtonOk", "wait 5", "show"));
		Assert.Contains("ActiveGames/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"POPUP_WITHDRAW_MESSEGE\"", screens[1]);
		// Nothing is sent before the player confirms.
		Assert.DoesNotContain("usergame/user/cancel", screens[1]);
		Assert.Contains("POST /telnera-sports/game/usergame/user/cancel -> 200", screens[2]);
		Assert.Contains("UILabel.text=\"You have left Sunday Play by Play. Your entry fee of 500 chips is back in your balance.\"", screens[2]);
		// The second OK reloads the active games and closes the dialog.
		Assert.Contains("POST /telnera-sports/game/player/activegames/V2.0 -> 200", screens[3]);
		Assert.DoesNotContain("AlertDialog(Clone)", screens[3]);
	}

	[Fact]
	public void WithdrawCancelledSendsNothing()
	{
		string[] screens = Sports(Then(ToActiveGames, "call ActiveGameItem.OnWithDrawBtnClick", "wait 2", "call AlertDialogItem.OnClickButtonCancel", "wait 3", "show"));
		Assert.DoesNotContain("usergame/user/cancel", screens[1]);
		Assert.DoesNotContain("AlertDialog(Clone)", screens[1]);
	}

	[Fact]
	public void TheGameLobbysGameSelectListsTheMatchesOfTheServer()
	{
		// Back from the active games reaches the game lobby, whose GameSelect entry asks the
		// server for the match list.
		string screen = Sports(Then(ToActiveGames, "call ActiveGames.OnClickBackListener", "wait 5", "call LobbyManager.OnclickGame GameSelect", "wait 5", "show"))[1];
		Assert.Contains("POST /telnera-sports/game/list/V2.0 -> 200", screen);
		// Two featured matches come back, each drawn once as a whole-line path.
		Assert.Equal(2, Regex.Matches(screen, @"^GameSelect/FeatureGameSelectPagination/Prefab\(Clone\)$", RegexOptions.Multiline).Count);
		Assert.Contains("Prefab(Clone)/MainHeading  UILabel.text=\"RVR\"", screen);
		Assert.Contains("Prefab(Clone)/SubHeading  UILabel.text=\"Northgate\"", screen);
		Assert.Contains("GameSelect/ScreenTitle  UILabel.text=\"COMMON_TITLE_AVAILABLE_GAMES\"", screen);
	}

	[Fact]
	public void TheSportsAndGameLobbyMenusHoldTheLoginDatasRowsAndARowWorksOnlyWhileItsMenuIsOpen()
	{
		const string Menu = "SportsLobbySceneManager/hamburgerMenu";
		// The first row press comes before the menu is opened, so screen 1 still shows the sports
		// lobby. After OnClickMenuButton, the same press opens Settings.
		string[] screens = Sports(Then(new[] { MenuRow(Menu, "MENU_ITEM_SETTINGS"), "wait 3", "show", "call SportsLobbyHambergerMenu.OnClickMenuButton",
			MenuRow(Menu, "MENU_ITEM_SETTINGS"), "wait 5", "show" }));
		// Screen 0, taken before the menu was opened, already holds its rows.
		Assert.Contains("\n" + Menu + "/menuTable/MENU_ITEM_MY_ACCOUNT\n", screens[0]);
		Assert.Contains("\n" + Menu + "/menuTable/MENU_ITEM_PROFILE\n", screens[0]);
		Assert.Contains("\n" + Menu + "/menuTable/MENU_ITEM_SELECT_LEAGUE\n", screens[0]);
		Assert.Contains("\nSportsLobbySceneManager\n", screens[1]);
		Assert.Contains("\nSettings\n", screens[2]);

		// A second run starts from the game lobby's open menu: lobby 1 shows its rows, and lobby 2
		// shows the league list reached through its select-league row.
		string[] lobby = Sports(Then(ToGameLobbyMenu, "show", MenuRow("LobbyManager/LobbyMenu", "MENU_ITEM_SELECT_LEAGUE"), "wait 5", "show"));
		Assert.Contains("\nLobbyManager/LobbyMenu/menuTable/MENU_ITEM_GAMEHISTORY\n", lobby[1]);
		Assert.Contains("\nLobbyManager/LobbyMenu/menuTable/MENU_ITEM_PROFILE\n", lobby[1]);
		Assert.Contains("POST /telnera-sports/game/available/league/get -> 200", lobby[2]);
		Assert.Contains("LeagueSelectSceneManger/gridParentObj/leagueItemPrefab(Clone)/SportName  UILabel.text=\"NFL\"", lobby[2]);
	}

	[Fact]
	public void JoiningAFootballGameShowsItsHeaderPicksAndLeaderboardAndLiveEventsChangeThem()
	{
		// Screen 1 follows the join, and screen 2 follows the two pushes: game info, then a bet
		// resolution.
		string[] screens = Sports(Then(ToFootballGame, "show", "push pushes/football-game-info.json", "wait 1", "push pushes/football-bet-resolution.json", "wait 2", "show"));
		Assert.Contains("POST /sfs/extension/GameJoin -> 200", screens[1]);
		Assert.Contains("POST /telnera-sports/game/picks/get/V3.0 -> 200", screens[1]);
		// The balance is 4,500 before the resolution and 4,700 after it, a rise of 200 chips.
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"4,500\"", screens[1]);
		Assert.Contains("FootballGameScreenFooterHandler/gameEventNotificationHandler/lblTournamentName  UILabel.text=\"Sunday Play by Play\"", screens[1]);
		Assert.Contains("tableBands/1/labelBandTitle  UILabel.text=\"Drive outcome\"", screens[1]);
		Assert.Contains(Ring + "/e1  UILabel.text=\"Touchdown\"", screens[1]);
		Assert.Contains("SoccerLeaderBoardHandler/LeaderBoardTable/LeaderboardItemPrefab(Clone)/PlayerName  UILabel.text=\"Ridgeback\"", screens[1]);
		Assert.Contains("SoccerLeaderBoardHandler/LeaderBoardTable/LeaderboardItemPrefab(Clone)/PlayerName  UILabel.text=\"TEXT_YOU\"", screens[1]);
		Assert.Contains("FootballGameScreenFooterHandler/gameTime  UILabel.text=\"Q2 08:30\"", screens[2]);
		Assert.Contains("FootballGameScreenFooterHandler/teamScore  UILabel.text=\"7\"", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/lblCurrentPlayerScore  UILabel.text=\"320\"", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"4,700\"", screens[2]);
		// The resolution draws a reward animation on ring 3.1.
		Assert.Contains("tableForRings/3.1/coinGameObject/rewardAnimationPrefab(Clone)", screens[2]);
	}

	[Fact]
	public void ALiveEventOfAnotherGameLeavesTheGameScreenAsItWas()
	{
		// A push for a soccer game reaches the football screen but changes neither the player's
		// score nor the team score.
		string screen = Sports(Then(ToFootballGame, "push pushes/soccer-game-info.json", "wait 2", "show"))[1];
		Assert.Contains("GameScreenHeaderHandler/lblCurrentPlayerScore  UILabel.text=\"120\"", screen);
		Assert.Contains("FootballGameScreenFooterHandler/teamScore  UILabel.text=\"0\"", screen);
		Assert.DoesNotContain("teamScore  UILabel.text=\"1\"", screen);
	}

	[Fact]
	public void JoiningASoccerGameShowsItsQuickPicksAndLiveEventsChangeThem()
	{
		// The responses-soccer answers serve the soccer league, and the pushes then update the
		// clock, the score and the rings as in the football test.
		string[] screens = SportsWith("responses-soccer", Then(ToSoccerGame, "show", "push pushes/soccer-game-info.json", "wait 1", "push pushes/soccer-bet-resolution.json", "wait 2", "show"));
		Assert.Contains("\nSoccerGamePlay\n", screens[1]);
		Assert.Contains("POST /telnera-sports/game/picks/get/V3.0 -> 200", screens[1]);
		Assert.Contains("SoccerGamePlay/soccerGameScreenHeaderStandalone/lblChipsBal  UILabel.text=\"6,000\"", screens[1]);
		Assert.Contains("SoccerGamePlay/quickPicksPlayField/tableBands/1/tableForRings/1.1/e1  UILabel.text=\"Portovento\"", screens[1]);
		Assert.Contains("GameScreenFooterHandler/gameEventNotificationHandler/lblTournamentName  UILabel.text=\"Derby Quick Picks\"", screens[1]);
		Assert.Contains("GameScreenFooterHandler/gameTime  UILabel.text=\"61:12\"", screens[2]);
		Assert.Contains("SoccerGamePlay/soccerGameScreenHeaderStandalone/lblCurrentPlayerScore  UILabel.text=\"240\"", screens[2]);
		Assert.Contains("SoccerGamePlay/quickPicksPlayField/tableBands/1/tableForRings/3.1/coinGameObject/rewardAnimationPrefab(Clone)", screens[2]);
	}

	[Fact]
	public void ADriveOpensThePicksAndAPickIsSubmittedAndShownOnItsSpot()
	{
		// After the drive-open push, the ring press asks for odds, the preset fills the popup, and
		// submit sends the pick.
		string[] screens = Sports(Then(ToFootballGame, "push pushes/football-drive-open.json", "wait 2", "press " + Ring + "/ringBtn", "wait 2",
			"press " + PickPopup + "/tablePresetItems/presetItemPrefab(Clone)/btnPreset", "wait 1", "show", "press " + PickPopup + "/btnSubmitPicks", "wait 2", "show"));
		Assert.Contains("IndeterminateProgressPickCounter/lblClockStatus  UILabel.text=\"PICK_WINDOW\"", screens[1]);
		Assert.Contains("POST /telnera-sports/game/picks/odds/get -> 200", screens[1]);
		Assert.Contains(PickPopup + "/tablePickItems/prefabPickItem(Clone)/lblPickType  UILabel.text=\"Touchdown in 3 plays\"", screens[1]);
		// A 50-chip pick with a potential score of 150, three times the stake.
		Assert.Contains(PickPopup + "/lblPickAmount  UILabel.text=\"50\"", screens[1]);
		Assert.Contains(PickPopup + "/lblPotentialScore  UILabel.text=\"150\"", screens[1]);
		Assert.Contains("POST /telnera-sports/game/picks/add -> 200", screens[2]);
		Assert.DoesNotContain("SubmitPicksPopup(Clone)", screens[2]);
		Assert.Contains(Ring + "/coinGameObject/coinBetAnimationPrefab(Clone)/betAmountLabel  UILabel.text=\"50\"", screens[2]);
		// The 4,500 balance on joining, minus the 50-chip pick, gives 4,450.
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"4,450\"", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/lblPicksLeft  UILabel.text=\"24\"", screens[2]);
	}

	[Fact]
	public void WhileNoDriveIsOpenAPickSpotAsksNoOdds()
	{
		// No drive-open push came first, so the ring press sends no odds request and opens no
		// popup.
		string screen = Sports(Then(ToFootballGame, "press " + Ring + "/ringBtn", "wait 2", "show"))[1];
		Assert.DoesNotContain("picks/odds/get", screen);
		Assert.DoesNotContain("SubmitPicksPopup(Clone)", screen);
	}

	[Fact]
	public void TheGameResultPopupShowsTheFinalStandings()
	{
		// The result push opens the result popup inside the football scene.
		string screen = Sports(Then(ToFootballGame, "push pushes/football-game-result.json", "wait 2", "show"))[1];
		const string Result = "FootballGamePlay/gameResultPrefab(Clone)";
		Assert.Contains(Result + "/MsgHeaderSubtext  UILabel.text=\"You finished 2nd of 20\"", screen);
		Assert.Contains(Result + "/HomeTeamname  UILabel.text=\"Harbor City Gulls\"", screen);
		Assert.Contains(Result + "/LeaderBoardTable/LeaderBoarditemPrefab(Clone)/Name  UILabel.text=\"TEXT_YOU\"", screen);
		Assert.Contains(Result + "/LeaderBoardTable/LeaderBoarditemPrefab(Clone)/Pays  UILabel.text=\"3000\"", screen);
	}

	[Fact]
	public void TheGameMenuShowsTheBonusPicksOfTheGame()
	{
		string screen = Sports(Then(ToFootballGame, GameMenu, "wait 2", MenuRow("FootBallHamburgerMenu", "MENU_ITEM_BONUS_PICKS"), "wait 5", "show"))[1];
		Assert.Contains("POST /telnera-sports/game/menu -> 200", screen);
		// After the menu request, the bonus picks are fetched by GET with the user game id in the
		// path.
		Assert.Contains("GET /telnera-sports/game/list/tournaments/ug-5501 -> 200", screen);
		Assert.Contains("BonusPicksPrefab(Clone)/Pagination/Prefab(Clone)/betPosition  UILabel.text=\"HGL to win\"", screen);
		Assert.Contains("BonusPicksPrefab(Clone)/Message  UILabel.text=\"Bonus picks settle at the final whistle\"", screen);
	}

	[Fact]
	public void TheGameMenuShowsThePickHistoryOfTheLatestDrive()
	{
		string screen = Sports(Then(ToFootballGame, GameMenu, "wait 2", MenuRow("FootBallHamburgerMenu", "MENU_ITEM_PICK_HISTORY"), "wait 5", "show"))[1];
		const string History = "FootBallHamburgerMenu/ParentScreenPanel/BetHistoryPrefab(Clone)";
		// Pick history is requested per drive, and the label shows that drive with its clock
		// range.
		Assert.Contains("POST /telnera-sports/game/playhistory/drive -> 200", screen);
		Assert.Contains(History + "/DriveLable  UILabel.text=\"VFX drive 2 - [05:00 - 09:00 ]\"", screen);
		Assert.Contains(History + "/pagination/Prefab(Clone)/outcome  UILabel.text=\"WON\"", screen);
		Assert.Contains(History + "/pagination/Prefab(Clone)/amount  UILabel.text=\"100\"", screen);
	}

	[Fact]
	public void TheLeaderboardsViewAllListsEveryPlayer()
	{
		// Pressing the leaderboard menu item opens the full board, which comes from the
		// leaderboard service.
		string screen = Sports(Then(ToFootballGame, "press SoccerLeaderBoardHandler/LeaderboardMenuItemPrefab/LeaderBoardMenu", "wait 3", "show"))[1];
		const string Board = "FootballGamePlay/CoreScreen_panel/ScoreTrackPopUp(Clone)/ContentTable/LeaderBoardItemPrefab(Clone)";
		Assert.Contains("POST /ringitgames-leaderboard/leaderboard/usergame -> 200", screen);
		Assert.Contains(Board + "/Name  UILabel.text=\"Lowtide\"", screen);
		Assert.Contains(Board + "/Pays  UILabel.text=\"5000\"", screen);
	}

	[Fact]
	public void PastTournamentsOpenFromTheGameLobbyMenuEachTimeAndShowAGamesResultAndItsPickHistory()
	{
		// History is opened, left and opened again before any show, so screen 1 holds the requests
		// of both openings.
		string[] screens = Sports(Then(ToGameLobbyMenu, MenuRow("LobbyManager/LobbyMenu", "MENU_ITEM_GAMEHISTORY"), "wait 5",
			"call PastTournamentSceneManger.OnClickBackListener", "wait 5", MenuRow("LobbyManager/LobbyMenu", "MENU_ITEM_GAMEHISTORY"), "wait 5",
			"call PastTournamentSceneManger/paginationPastTournamentsFeatureGames/Prefab(Clone)/TeamHeaderItem.OnBtnClick", "wait 5", "show",
			"call PastTournamentListItem.OnViewBtnClick", "wait 5", "show", "call PastTournamentSceneManger/SwipeHandler/SwipeViewHandler.OnClickNext", "wait 5", "show"));
		// Two featuregames requests show that the list is reloaded on each opening rather than
		// reused.
		Assert.Equal(2, Regex.Matches(screens[1], "^POST /telnera-sports/game/gamehistory/featuregames -> 200", RegexOptions.Multiline).Count);
		Assert.Contains("POST /telnera-sports/game/gamehistory/V2.1 -> 200", screens[1]);
		Assert.Contains("PastTournamentSceneManger/paginationPastTournaments/Prefab(Clone)/gameName  UILabel.text=\"Opening Night\"", screens[1]);
		Assert.Contains("POST /telnera-sports/game/gamehistoryresult -> 200", screens[2]);
		Assert.Contains("GameResult_History_Parent/gameResultPrefab(Clone)/MsgHeaderSubtext  UILabel.text=\"You finished 2nd of 10\"", screens[2]);
		Assert.Contains("PastTournamentSceneManger/TournamentName  UILabel.text=\"Opening Night\"", screens[2]);
		// Swiping next asks for the play history from index 1 to 10.
		Assert.Matches("POST /telnera-sports/game/playhistory/V2.0 -> 200 .*\"fromIndx\":\"1\",\"toIndx\":\"10\"", screens[3]);
		Assert.Contains("GameResult_History_Parent/gameHistoryPrefab(Clone)/pagination/Prefab(Clone)/betPosition  UILabel.text=\"Punt-Punt\"", screens[3]);
	}

	[Fact]
	public void TheGameMenuShowsTheGamesRecap()
	{
		string screen = Sports(Then(ToFootballGame, GameMenu, "wait 2", MenuRow("FootBallHamburgerMenu", "MENU_ITEM_GAME_RECAP"), "wait 5", "show"))[1];
		Assert.Contains("POST /telnera-sports/game/recap -> 200", screen);
		Assert.Contains("playerRecapPrefab(Clone)/pagination/Prefab(Clone)/desc  UILabel.text=\"Harbor City run in from the 12, 7-3\"", screen);
		Assert.Contains("playerRecapPrefab(Clone)/pagination/Prefab(Clone)/time  UILabel.text=\"Q1 15:00\"", screen);
	}

	[Fact]
	public void AnActiveGameShowsItsProjectedPayoutsAndItsPlayers()
	{
		// Payout schedule and then players, each followed by a show; both fill the same popup
		// path.
		string[] screens = Sports(Then(ToActiveGames, "call ActiveGameItem.OnClickPayoutSchedule", "wait 3", "show", "call ActiveGameItem.OnClickPlayers", "wait 3", "show"));
		const string Popup = "ActiveGames/projectedPayoutPopUp(Clone)";
		Assert.Contains("POST /telnera-sports/game/payout -> 200", screens[1]);
		Assert.Contains(Popup + "/payOutTableScrollView/payOutTable/payoutListItem(Clone)/currencyValueTxt  UILabel.text=\"3K\"", screens[1]);
		Assert.Contains(Popup + "/description  UILabel.text=\"The top 3 players share the prize pool\"", screens[1]);
		Assert.Contains("GET /telnera-sports/game/users/list/ug-5501 -> 200", screens[2]);
		Assert.Contains(Popup + "/playerTableScrollView/playerTable/playerListItem(Clone)/playerName  UILabel.text=\"Lowtide\"", screens[2]);
		// The players list comes up without an error dialog.
		Assert.DoesNotContain("AlertDialog(Clone)", screens[2]);
	}

	[Fact]
	public void ChatMessagesOfTheGameServerAppearInTheChat()
	{
		// A public and a private message push each add a bubble to the main chat.
		string screen = Sports(Then(ToFootballGame, "push pushes/chat-public-message.json", "wait 1", "push pushes/chat-private-message.json", "wait 1", "show"))[1];
		const string Bubble = "ChatFunctionality/mainChatItem/mainchatGrid/userBubblePrefab(Clone)";
		Assert.Contains(Bubble + "/chatUserTxt  UILabel.text=\"Great drive, Gulls!\"", screen);
		Assert.Contains(Bubble + "/chatUserTxt  UILabel.text=\"Good luck on the next drive\"", screen);
		Assert.Contains(Bubble + "/chatProfilename_user  UILabel.text=\"RIDGEBACK\"", screen);
	}

	[Fact]
	public void TheFootballDemoPlaysFromItsLocalDataThroughAPickToItsResult()
	{
		// Demo run: the first show on joining, the second after a 500-chip pick, and the third
		// after 15 more seconds for the demo to resolve the pick.
		string[] screens = Sports(Then(ToDemoGame, "show", "press " + Ring + "/ringBtn", "wait 2", "press " + PickPopup + "/tablePresetItems/presetItemPrefab(Clone)/btnPreset",
			"wait 1", "press " + PickPopup + "/btnSubmitPicks", "wait 2", "show", "wait 15", "show"));
		Assert.Equal(4, screens.Length);
		// The demo plays from local data, so none of its screens log a sports service request.
		Assert.DoesNotContain("/telnera-sports/", screens[1] + screens[2] + screens[3]);
		Assert.Contains("\nDemoGame\n", screens[1]);
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"800,000\"", screens[1]);
		Assert.Contains("PlayFieldButtonBarHandler/lbl  UILabel.text=\"FOOTBALL_TAB_PLAYER_PICKS\"", screens[1]);
		Assert.Contains("tableBands/1/labelBandTitle  UILabel.text=\"FOOTBALL_PASS\"", screens[1]);
		Assert.Contains("IndeterminateProgressPickCounter/lblClockStatus  UILabel.text=\"PICK_WINDOW\"", screens[1]);
		Assert.Contains(Ring + "/coinGameObject/coinBetAnimationPrefab(Clone)/betAmountLabel  UILabel.text=\"500\"", screens[2]);
		// 800,000 minus the 500-chip pick gives 799,500.
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"799,500\"", screens[2]);
		Assert.Contains(Ring + "/coinGameObject/rewardAnimationPrefab(Clone)", screens[3]);
		Assert.DoesNotContain("lblCurrentPlayerScore  UILabel.text=\"0\"", screens[3]);
		// The clock status is empty once the pick window has closed and the pick has resolved.
		Assert.Contains("IndeterminateProgressPickCounter/lblClockStatus  UILabel.text=\"\"", screens[3]);
	}

	[Fact]
	public void TheSoccerDemoPlaysFromItsLocalDataUpToItsQuickPicks()
	{
		// The lines go straight to SportsWith. The soccer path follows ToSoccerGame but plays the
		// demo instead of skipping it.
		string screen = SportsWith("responses-soccer", "call SportsLobbySceneManager.OnSportButtonClick SOCCER 2", "wait 5", ToDemoPrompt, "wait 8",
			"call StartDemoHandler.OnClickPlayDemo", "wait 5", "call GameSelect/FeatureGameSelectPagination/Prefab(Clone)/TeamHeaderItem.OnBtnClick", "wait 5",
			"call GameSelect/AvailableUserGamePagination/Prefab(Clone)/ActiveGameItem.OnJoinBtnClick", "wait 5", "show")[1];
		// The soccer demo sends no sports game requests either.
		Assert.DoesNotContain("/telnera-sports/game/", screen);
		Assert.Contains("\nDemoGame\n", screen);
		Assert.Contains("SoccerGamePlay/soccerGameScreenHeaderStandalone/lblChipsBal  UILabel.text=\"800,000\"", screen);
		Assert.Contains("SoccerGamePlay/quickPicksPlayField/tableBands/1/labelBandTitle  UILabel.text=\"COMMON_BAND_GOAL\"", screen);
		Assert.Contains("SoccerGamePlay/quickPicksPlayField/tableBands/1/tableForRings/2.1/e1  UILabel.text=\"Northgate\"", screen);
	}
}
