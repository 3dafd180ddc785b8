using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The sports-picks jobs as a player reaches them: guest login to the casino lobby, then the game
// server's alert (pushes/sports-lobby-alert.json) whose button carries SPORTSLOBBY opens the sports
// lobby; everything after goes through the start program with typed lines.
public class SportsJobTests
{
	internal static readonly string[] ToSportsLobby = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10",
		"push pushes/sports-lobby-alert.json", "wait 2", "call AlertDialogItem.OnClickButtonOk", "wait 5" };
	const string ToLeagues = "call SportsLobbyMenuItem.OnButtonClick";
	const string ToDemoPrompt = "call LeagueSelectMenuItem.OnButtonClick";
	internal static readonly string[] ToActiveGames = { ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickSkipDemo", "wait 5" };

	/// <summary>The screens that `show` prints from the sports lobby on, each with the server's log of the requests
	/// that came before it.</summary>
	internal static string[] Sports(params string[] lines)
	{
		using (Game game = new Game())
			return Screens(Logged(game, JobTests.Data(), ToSportsLobby.Concat(new[] { "show" }).Concat(lines).ToArray()));
	}

	internal static string[] Screens(string output)
	{
		List<string> screens = new List<string>();
		string requests = "", screen = null;
		foreach (string line in output.Split('\n'))
		{
			if (Regex.IsMatch(line, "^(GET|POST) /")) requests += line + "\n";
			else if (line == "DeepLink")
			{
				if (screen != null) screens.Add(screen);
				screen = requests + line + "\n";
				requests = "";
			}
			else if (screen != null) screen += line + "\n";
		}
		if (screen != null) screens.Add(screen + requests);
		return screens.ToArray();
	}

	/// <summary>JobTests.Play with the lines of the start program and of the server stand-in of this process in one output.</summary>
	internal static string Logged(Game game, string data, params string[] lines)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GarsaVikStart.dll") + "\" --server " + game.Url);
		info.RedirectStandardInput = info.RedirectStandardOutput = true;
		info.UseShellExecute = false;
		info.WorkingDirectory = AppContext.BaseDirectory;
		info.Environment["GARSAVIK_DATA"] = data;
		StringWriter all = new StringWriter();
		TextWriter output = TextWriter.Synchronized(all), old = Console.Out;
		Console.SetOut(output);
		try
		{
			using (Process p = new Process { StartInfo = info })
			{
				p.OutputDataReceived += (s, e) => { if (e.Data != null) output.WriteLine(e.Data); };
				p.Start();
				p.BeginOutputReadLine();
				foreach (string line in lines) p.StandardInput.WriteLine(line);
				p.StandardInput.WriteLine("quit");
				Assert.True(p.WaitForExit(120000));
				p.WaitForExit();
			}
		}
		finally
		{
			Console.SetOut(old);
		}
		return all.ToString();
	}

	internal static string[] Then(string[] first, params string[] more) { return first.Concat(more).ToArray(); }

	[Fact]
	public void TheServersAlertOpensTheSportsLobbyWithTheSportsOfTheServer()
	{
		string screen = Sports()[0];
		Assert.Contains("POST /telnera-sports/game/available/sports/get/V2.0 -> 200", screen);
		Assert.DoesNotContain("CasinoLobby", screen);
		Assert.Contains("SportsLobbySceneManager/gridParentObj/sportsItemPrefab(Clone)/SportName  UILabel.text=\"Football\"", screen);
		Assert.Contains("SportsLobbySceneManager/gridParentObj/sportsItemPrefab(Clone)/SportName  UILabel.text=\"Soccer\"", screen);
	}

	[Fact]
	public void ASportOpensItsLeaguesAndALeagueIsSentThenANewPlayerIsOfferedTheDemo()
	{
		string[] screens = Sports(ToLeagues, "wait 5", "show", ToDemoPrompt, "wait 8", "show");
		Assert.Equal(3, screens.Length);
		Assert.Contains("LeagueSelectSceneManger/gridParentObj/leagueItemPrefab(Clone)/SportName  UILabel.text=\"NFL\"", screens[1]);
		Assert.DoesNotContain("\"ITA\"", screens[1]);
		Assert.Contains("POST /telnera-auth/auth/sports/select -> 200", screens[1] + screens[2]);
		Assert.Contains("\nLeagueSelectSceneManger/demoConfirmPrefab(Clone)\n", screens[2]);
	}

	[Fact]
	public void SkippingTheDemoListsThePlayersActiveGames()
	{
		string screen = Sports(Then(ToActiveGames, "show"))[1];
		Assert.Contains("POST /telnera-sports/game/player/activegames/V2.0 -> 200", screen);
		Assert.Single(Regex.Matches(screen, @"^ActiveGames/AcitveGamePagination/Prefab\(Clone\)$", RegexOptions.Multiline));
		Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"SUNDAY PLAY BY PLAY\"", screen);
		Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"7 / 20\"", screen);
		Assert.Contains("Prefab(Clone)/Label  UILabel.text=\"COMMON_BUTTON_REJOIN\"", screen);
		Assert.Contains("Prefab(Clone)/Label  UILabel.text=\"MENU_ITEM_WITHDRAW_GAME\"", screen);
	}

	[Fact]
	public void WithdrawAsksFirstThenSendsTheGameAndTheServersRefreshReloadsTheActiveGames()
	{
		string[] screens = Sports(Then(ToActiveGames, "call ActiveGameItem.OnWithDrawBtnClick", "wait 2", "show",
			"call AlertDialogItem.OnClickButtonOk", "wait 3", "show", "call AlertDialogItem.OnClickButtonOk", "wait 5", "show"));
		Assert.Contains("ActiveGames/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"POPUP_WITHDRAW_MESSEGE\"", screens[1]);
		Assert.DoesNotContain("usergame/user/cancel", screens[1]);
		Assert.Contains("POST /telnera-sports/game/usergame/user/cancel -> 200", screens[2]);
		Assert.Contains("UILabel.text=\"You have left Sunday Play by Play. Your entry fee of 500 chips is back in your balance.\"", screens[2]);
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
		string screen = Sports(Then(ToActiveGames, "call ActiveGames.OnClickBackListener", "wait 5", "call LobbyManager.OnclickGame GameSelect", "wait 5", "show"))[1];
		Assert.Contains("POST /telnera-sports/game/list/V2.0 -> 200", screen);
		Assert.Equal(2, Regex.Matches(screen, @"^GameSelect/FeatureGameSelectPagination/Prefab\(Clone\)$", RegexOptions.Multiline).Count);
		Assert.Contains("Prefab(Clone)/MainHeading  UILabel.text=\"RVR\"", screen);
		Assert.Contains("Prefab(Clone)/SubHeading  UILabel.text=\"Northgate\"", screen);
		Assert.Contains("GameSelect/ScreenTitle  UILabel.text=\"COMMON_TITLE_AVAILABLE_GAMES\"", screen);
	}

	[Fact]
	public void TheDemoPlaysFromItsLocalDataUpToTheFootballGameScreen()
	{
		string[] screens = Sports(ToLeagues, "wait 5", ToDemoPrompt, "wait 8", "call StartDemoHandler.OnClickPlayDemo", "wait 5",
			"call GameSelect/FeatureGameSelectPagination/Prefab(Clone)/TeamHeaderItem.OnBtnClick", "wait 5", "show",
			"call GameSelect/AvailableUserGamePagination/Prefab(Clone)/ActiveGameItem.OnJoinBtnClick", "wait 5", "show");
		Assert.Equal(3, screens.Length);
		Assert.DoesNotContain("/telnera-sports/game/list", screens[1] + screens[2]);
		Assert.Contains("GameSelect/FeatureGameSelectPagination/Prefab(Clone)/MainHeading  UILabel.text=\"HGL\"", screens[1]);
		Assert.Contains("GameSelect/AvailableUserGamePagination/Prefab(Clone)/CustomLabelItem  UILabel.text=\"DEMO PLAY BY PLAY\"", screens[1]);
		Assert.Contains("\nDemoGame\n", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/lblChipsBal  UILabel.text=\"800,000\"", screens[2]);
		Assert.Contains("GameScreenHeaderHandler/gameStartCounterHandler/lblGameBeginDetail  UILabel.text=\"COMMON_LABEL_GAME_WILL_BEGIN", screens[2]);
		Assert.Contains("PlayFieldButtonBarHandler/lbl  UILabel.text=\"FOOTBALL_TAB_PLAYER_PICKS\"", screens[2]);
		Assert.Contains("FootballGamePlay/parGoPlayField/prefabPlayField(Clone)\n", screens[2]);
	}
}
