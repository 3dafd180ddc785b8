using System;
using System.IO;
using System.Text.RegularExpressions;
using GarsaVik.HTTPService;
using UnityEngine;
using Xunit;

// The sports-picks jobs, in the player of this process. The start stores --server only under the
// ACTIVE*URL keys, which the old HTTPManager (the sports requests) never reads; so each test first
// does what a tester does on the config screen (TempConfig.ChangeInstance), then guest login reaches
// the casino lobby, and the SPORTSLOBBY command of a server alert's button
// (GarsaVikNetworkManager.AlertDialogActionListener) opens the sports product.
public class SportsJobTests
{
	static string Sports(params string[] lines)
	{
		string auth = HTTPManager.GARSAVIK_AUTH_SERVER_DEFAULT_URL, gameUrl = HTTPManager.GARSAVIK_GAME_SERVER_DEFAULT_URL;
		StringWriter output = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(output);
		try
		{
			using (Game game = new Game())
			{
				// A player run of this process before this one left its SmartFox request handler on the destroyed manager.
				typeof(SFSAbstract.SFSManager).GetField("mRequestHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
				SFSAbstract.SFSManager.IsBusy = false;
				game.Start(TempConfig.SceneName);
				foreach (string line in new[] { "set TempConfig.authURLInputField " + game.Url, "set TempConfig.gameURLInputField " + game.Url,
					"call TempConfig.ChangeInstance", "call TempConfig.OnClickBackListener", "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10" })
					output.Write(game.Do(line));
				Assert.NotNull(Player.Find<CasinoLobby>());
				GarsaVik.Notifications.AlertDialogInfo button = new GarsaVik.Notifications.AlertDialogInfo();
				button.command = "SPORTSLOBBY";
				GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener(button);
				output.Write("\n== sports\n");
				foreach (string line in lines)
					output.Write(game.Do(line));
			}
		}
		finally
		{
			Console.SetOut(old);
			HTTPManager.GARSAVIK_AUTH_SERVER_DEFAULT_URL = auth;
			HTTPManager.GARSAVIK_GAME_SERVER_DEFAULT_URL = gameUrl;
			HTTPManager.ChangeInstance();
			if (Constants.IsDemoGamePlay) Constants.IsDemoGamePlay = false;
			UserProperty.CurrentSportName = UserProperty.CurrentLeagueName = string.Empty;
		}
		string all = output.ToString();
		return all.Substring(all.IndexOf("\n== sports\n"));
	}

	static string[] Screens(string output) { return output.Split("\nDeepLink\n"); }

	const string ToLeagues = "call SportsLobbyMenuItem.OnButtonClick";
	const string ToDemoPrompt = "call LeagueSelectMenuItem.OnButtonClick";

	[Fact]
	public void TheSportsLobbyListsTheSportsOfTheServer()
	{
		string screen = Sports("wait 5", "show");
		Assert.Contains("POST /telnera-sports/game/available/sports/get/V2.0 -> 200", screen);
		Assert.Contains("SportsLobbySceneManager/gridParentObj/sportsItemPrefab(Clone)/SportName  UILabel.text=\"Football\"", screen);
		Assert.Contains("SportsLobbySceneManager/gridParentObj/sportsItemPrefab(Clone)/SportName  UILabel.text=\"Soccer\"", screen);
	}

	[Fact]
	public void ASportOpensItsLeaguesAndALeagueIsSentThenANewPlayerIsOfferedTheDemo()
	{
		string[] screens = Screens(Sports("wait 5", ToLeagues, "wait 5", "show", ToDemoPrompt, "wait 8", "show"));
		Assert.Equal(3, screens.Length);
		Assert.Contains("LeagueSelectSceneManger/gridParentObj/leagueItemPrefab(Clone)/SportName  UILabel.text=\"NFL\"", screens[1]);
		Assert.DoesNotContain("\"ITA\"", screens[1]);
		Assert.Contains("POST /telnera-auth/auth/sports/select -> 200", screens[1] + screens[2]);
		Assert.Contains("\nLeagueSelectSceneManger/demoConfirmPrefab(Clone)\n", screens[2]);
	}

	[Fact]
	public void SkippingTheDemoListsThePlayersActiveGames()
	{
		string screen = Sports("wait 5", ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickSkipDemo", "wait 5", "show");
		Assert.Contains("POST /telnera-sports/game/player/activegames/V2.0 -> 200", screen);
		Assert.Single(Regex.Matches(screen, @"^ActiveGames/AcitveGamePagination/Prefab\(Clone\)$", RegexOptions.Multiline));
		Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"SUNDAY PLAY BY PLAY\"", screen);
		Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"7 / 20\"", screen);
		Assert.Contains("Prefab(Clone)/Label  UILabel.text=\"COMMON_BUTTON_REJOIN\"", screen);
	}

	[Fact]
	public void TheGameLobbysGameSelectListsTheMatchesOfTheServer()
	{
		string screen = Sports("wait 5", ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickSkipDemo", "wait 5",
			"call ActiveGames.OnClickBackListener", "wait 5", "call LobbyManager.OnclickGame GameSelect", "wait 5", "show");
		Assert.Contains("POST /telnera-sports/game/list/V2.0 -> 200", screen);
		Assert.Equal(2, Regex.Matches(screen, @"^GameSelect/FeatureGameSelectPagination/Prefab\(Clone\)$", RegexOptions.Multiline).Count);
		Assert.Contains("Prefab(Clone)/MainHeading  UILabel.text=\"RVR\"", screen);
		Assert.Contains("Prefab(Clone)/SubHeading  UILabel.text=\"Northgate\"", screen);
		Assert.Contains("GameSelect/ScreenTitle  UILabel.text=\"COMMON_TITLE_AVAILABLE_GAMES\"", screen);
	}

	[Fact]
	public void TheDemoPlaysFromItsLocalDataUpToTheFootballGameScreen()
	{
		string[] screens = Screens(Sports("wait 5", ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickPlayDemo", "wait 5",
			"call GameSelect/FeatureGameSelectPagination/Prefab(Clone)/TeamHeaderItem.OnBtnClick", "wait 5", "show",
			"call GameSelect/AvailableUserGamePagination/Prefab(Clone)/ActiveGameItem.OnJoinBtnClick", "wait 5", "show"));
		Assert.Equal(3, screens.Length);
		Assert.DoesNotContain("/telnera-sports/game/list", screens[0] + screens[1]);
		Assert.Contains("GameSelect/FeatureGameSelectPagination/Prefab(Clone)/MainHeading  UILabel.text=\"HGL\"", screens[1]);
		Assert.Contains("GameSelect/AvailableUserGamePagination/Prefab(Clone)/CustomLabelItem  UILabel.text=\"DEMO PLAY BY PLAY\"", screens[1]);
		Assert.Contains("\nDemoGame\n", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"800,000\"", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/gameStartCounterHandler/lblGameBeginDetail  UILabel.text=\"COMMON_LABEL_GAME_WILL_BEGIN", screens[2]);
		Assert.Contains("PlayFieldButtonBarHandler/lbl  UILabel.text=\"FOOTBALL_TAB_PLAYER_PICKS\"", screens[2]);
		Assert.Contains("FootballGamePlay/parGoPlayField/prefabPlayField(Clone)\n", screens[2]);
	}
}
