/*
 * Runs the start program through JobTests.Played with typed commands, then checks both what `show`
 * prints and the requests the local server logged. Screens cuts the output at each line reading
 * DeepLink, and the tests count one piece per `show` plus the text before the first one. Played
 * appends the server's log after all printed output, so request lines always land in the last
 * piece. Push files either come ready-made from the pushes folder or are written on the fly by
 * Push.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Notifications and deep links as they reach the game: the plugins' answers (`send`), a message of the
// game server (`push`), and the notification URLs they name, fetched from the server stand-in.
public class NotificationJobTests
{
	/// <summary>
	/// Shared prefix that signs in as a guest and waits for the lobby; each test appends its own
	/// commands with Concat.
	/// </summary>
	static readonly string[] GuestLogin = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10" };

	/// <summary>
	/// The leading newline lets a DeepLink line at the very start of the output split as well. With
	/// two `show` commands the result has three parts, and screens[0] holds everything printed
	/// before the first one.
	/// </summary>
	static string[] Screens(string output) { return ("\n" + output).Split("\nDeepLink\n"); }

	/// <summary>
	/// Builds a `send` of a push-plugin answer with code 801 whose surl points back at the game's
	/// own server, for example game.Url followed by /notif/alert.
	/// </summary>
	static string Local(Game game, string path) { return "send PushNotification.GcmResponeHandler {\"code\":\"801\",\"surl\":\"" + game.Url + path + "\"}"; }

	[Fact]
	public void ThePushPluginsTokenIsSentToTheServer()
	{
		using (Game game = new Game())
		{
			// Code 800 carries a push token; the logged POST with status 200 shows the token
			// reached the server.
			string output = JobTests.Played(game, GuestLogin.Concat(new[] { "send PushNotification.GcmResponeHandler {\"code\":\"800\",\"pntoken\":\"tok-1\"}", "wait 2" }).ToArray());
			Assert.Contains("POST /telnera-auth/update/pntoken -> 200", output);
		}
	}

	[Fact]
	public void ATappedLocalNotificationFetchesItsUrlAndItsGameResultContinuesToTheSportsLobby()
	{
		using (Game game = new Game())
		{
			// The cancel button on the result dialog is what continues on to the sports lobby; the
			// second `show` makes screens[2].
			string output = JobTests.Played(game, GuestLogin.Concat(new[] { Local(game, "/notif/game-result"), "wait 3", "show",
				"call AlertDialogItem.OnClickButtonCancel", "wait 5", "show" }).ToArray());
			string[] screens = Screens(output);
			Assert.Equal(3, screens.Length);
			Assert.Contains("GET /notif/game-result -> 200", output);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"Your picks for Sunday Football finished 3rd: you won 1,200 chips!\"", screens[1]);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/Label  UILabel.text=\"ALERT_BUTTON_CONTINUE\"", screens[1]);
			// A casino player has chosen no sport yet: the result's sport is picked in the sports lobby.
			Assert.Contains("POST /telnera-sports/game/available/sports/get/V2.0 -> 200", output);
			Assert.Contains("\nSportsLobbySceneManager\n", screens[2]);
		}
	}

	[Fact]
	public void AGameResultOfTheSportThePlayerChoseOpensThatGamesResult()
	{
		using (Game game = new Game())
		{
			// Before the result arrives, this run opens the sports lobby through an alert and
			// picks a league, which posts the sport selection. The result's continue then leads to
			// the past tournament scene after its asset manifest is fetched.
			string output = JobTests.Played(game, GuestLogin.Concat(new[] { "push pushes/sports-lobby-alert.json", "wait 1", "call AlertDialogItem.OnClickButtonOk", "wait 5",
				"call SportsLobbyMenuItem.OnButtonClick", "wait 5", "call LeagueSelectMenuItem.OnButtonClick", "wait 8",
				Local(game, "/notif/game-result"), "wait 3", "call AlertDialogItem.OnClickButtonCancel", "wait 8", "show" }).ToArray());
			Assert.Contains("POST /telnera-auth/auth/sports/select -> 200", output);
			Assert.Contains("GET /assets/1/android/hd/Common_PastTournament-manifest.hd-1 -> 200", output);
			Assert.Contains("\nPastTournamentSceneManger\n", Screens(output).Last());
		}
	}

	[Fact]
	public void ALevelUpSentOverSmartFoxShowsItsPopupUntilCollected()
	{
		using (Game game = new Game())
		{
			// The level-up arrives as a game-server push rather than a URL; after its OK handler
			// runs, the second screen must no longer hold the notification.
			string[] screens = Screens(JobTests.Played(game, GuestLogin.Concat(new[] { "push pushes/level-up.json", "wait 2", "show",
				"call MarketingPopupHandler.OnClickOk", "wait 1", "show" }).ToArray()));
			Assert.Equal(3, screens.Length);
			Assert.Contains("UI Root/Notification/Heading  UILabel.text=\"Level up!\"", screens[1]);
			Assert.Contains("UI Root/Notification/Description  UILabel.text=\"You reached level 6: 5,000 chips are yours.\"", screens[1]);
			Assert.Contains("UI Root/Notification/Label  UILabel.text=\"Collect\"", screens[1]);
			Assert.DoesNotContain("UI Root/Notification", screens[2]);
		}
	}

	[Fact]
	public void AGuestOfferInTheSmartFoxLoginDataShowsItsPopupWhoseSignUpOpensTheSignUpScreen()
	{
		using (Game game = new Game(null, null, Path.Combine(AppContext.BaseDirectory, "responses-guest-offer")))
		{
			// No push is sent here: the overrides directory makes the login answer carry the guest
			// offer. Pressing the popup's button then opens the sign-up screen.
			string[] screens = Screens(JobTests.Played(game, GuestLogin.Concat(new[] { "show", "press UI Root/Notification/garsavik", "wait 3", "show" }).ToArray()));
			Assert.Equal(3, screens.Length);
			Assert.Contains("UI Root/Notification/Heading  UILabel.text=\"Keep your chips\"", screens[1]);
			Assert.Contains("\nCasinoLobby\n", screens[1]);
			Assert.Contains("\nLoginSceneManager/GarsavikSighUpScreen\n", screens[2]);
		}
	}

	[Fact]
	public void AnAlertTappedBeforeSignInWaitsAndShowsInTheLobby()
	{
		using (Game game = new Game())
		{
			// The notification is sent before sign-in. So screens[1] must still be the login
			// screen without a dialog, the dialog appears only in the lobby, and OK clears it.
			string[] screens = Screens(JobTests.Played(game, "wait 8", Local(game, "/notif/alert"), "wait 3", "show",
				"call LoginSceneManager.OnClickGuestLogin", "wait 10", "show", "call AlertDialogItem.OnClickButtonOk", "wait 1", "show"));
			Assert.Equal(4, screens.Length);
			Assert.Contains("\nLoginSceneManager\n", screens[1]);
			Assert.DoesNotContain("AlertDialog(Clone)", screens[1]);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"HAPPY HOUR\"", screens[2]);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"All slots pay double until 9 pm tonight.\"", screens[2]);
			Assert.DoesNotContain("AlertDialog(Clone)", screens[3]);
		}
	}

	[Fact]
	public void ANotificationThatComesWhileAnotherIsOnScreenWaitsUntilThatOneIsAnswered()
	{
		using (Game game = new Game())
		{
			// The level-up push comes while the result dialog is open. screens[1] must show the
			// dialog alone, and the level-up popup appears only after OK.
			string[] screens = Screens(JobTests.Played(game, GuestLogin.Concat(new[] { Local(game, "/notif/game-result"), "wait 3", "push pushes/level-up.json", "wait 2", "show",
				"call AlertDialogItem.OnClickButtonOk", "wait 1", "show" }).ToArray()));
			Assert.Equal(3, screens.Length);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/Label  UILabel.text=\"ALERT_BUTTON_CONTINUE\"", screens[1]);
			Assert.DoesNotContain("UI Root/Notification", screens[1]);
			Assert.DoesNotContain("AlertDialog(Clone)", screens[2]);
			Assert.Contains("UI Root/Notification/Heading  UILabel.text=\"Level up!\"", screens[2]);
		}
	}

	// A game server message as a push file: one Notification extension response.
	static string Push(string response)
	{
		// A fresh temp file per call, so two pushes in one test never share a file.
		string file = Path.Combine(Path.GetTempPath(), "garsavik-push-" + Guid.NewGuid().ToString("N") + ".json");
		// Inner quotes are escaped because the whole response is embedded as one JSON string value
		// under response.
		File.WriteAllText(file, "{\"events\":[{\"type\":\"extensionResponse\",\"params\":{\"cmd\":\"Notification\",\"params\":{\"response\":\"" + response.Replace("\"", "\\\"") + "\"}}}]}");
		return "push " + file;
	}

	[Fact]
	public void ANotificationNotToShowNowOrWithoutContentLeavesTheManagerFreeForTheNext()
	{
		using (Game game = new Game())
		{
			// The first push is a level notice and the second a marketing notice marked immediate
			// with no content. screens[1] expects an error dialog rather than a null-reference
			// exception, and after OK a new level-up must still show.
			string[] screens = Screens(JobTests.Played(game, GuestLogin.Concat(new[] {
				Push("{\"notif\":{\"key\":\"LVL\",\"id\":\"n-lvl-5\",\"lvlNotif\":{\"vtyp\":\"T1\",\"cont\":[{\"head\":\"Level 5\",\"msg\":\"Later\",\"act\":[{\"typ\":\"BTN\",\"txt\":\"Collect\",\"cmd\":\"CLOSE\"}]}]}}}"), "wait 2",
				Push("{\"notif\":{\"key\":\"MAR\",\"id\":\"n-mar-1\",\"imd\":true,\"marNotif\":{\"vtyp\":\"T2\"}}}"), "wait 2", "show",
				"call AlertDialogItem.OnClickButtonOk", "wait 1", "push pushes/level-up.json", "wait 2", "show" }).ToArray()));
			Assert.Equal(3, screens.Length);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"ERROR_UNABLE_TO_PROCESS\"", screens[1]);
			Assert.DoesNotContain("Exception: System.NullReferenceException", screens[1]);
			Assert.Contains("UI Root/Notification/Heading  UILabel.text=\"Level up!\"", screens[2]);
		}
	}

	[Fact]
	public void ADeepLinkWithoutAUrlQueuesNothingAndOneWithItsUrlIsShownAsItsNotification()
	{
		using (Game game = new Game())
		{
			// The first deep link carries only an error and no surl; the second names the result
			// URL.
			string output = JobTests.Played(game, GuestLogin.Concat(new[] { "send DeepLink.DeepLinkEventHandler {\"status_code\":404,\"error\":\"Link expired\"}", "wait 2", "show",
				"send DeepLink.DeepLinkEventHandler {\"surl\":\"" + game.Url + "/notif/game-result\"}", "wait 3", "show" }).ToArray());
			string[] screens = Screens(output);
			Assert.Equal(3, screens.Length);
			Assert.DoesNotContain("Exception: System.ArgumentNullException", output);
			Assert.DoesNotContain("AlertDialog(Clone)", screens[1]);
			// Exactly one GET to a /notif/ path may appear in the log: the one for the second
			// link.
			Assert.Single(output.Split('\n'), l => l.StartsWith("GET /notif/"));
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"Your picks for Sunday Football finished 3rd: you won 1,200 chips!\"", screens[2]);
		}
	}
}
