/*
 * Each test opens its own Game and runs one job through JobTests.Play with the data string from
 * JobTests.Data, most of them after the guest-login lines. The output gets a newline in front and
 * is cut at each DeepLink line, so screens[1] and screens[2] hold what the first and second show
 * printed. The asserts match printed lines of the form path, two spaces, component.property=value,
 * or a path standing alone on its line.
 */
using System;
using System.Linq;
using Xunit;

// The account jobs from the slot lobby after guest login (settings, buy chips, logout) and the
// sign-in with a GarsaVik account from the welcome screen.
public class AccountJobTests
{
	/// <summary>
	/// Waits before and after the guest-login call, which leaves the job in the slot lobby;
	/// FromLobby puts these three lines ahead of a test's own lines.
	/// </summary>
	static readonly string[] GuestLogin = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10" };

	static string[] FromLobby(params string[] lines) { return GuestLogin.Concat(lines).ToArray(); }

	[Fact]
	public void SettingsShowsTheMenuWithTheServersNotificationChoicesAndOpensAbout()
	{
		using (Game game = new Game())
		{
			// The newline in front lets a DeepLink line at the very start of the output be cut
			// too, so two show lines give three pieces, and screens[0] is what came before the
			// first show.
			string[] screens = ("\n" + JobTests.Play(game, JobTests.Data(), FromLobby("call CasinoLobby.OnSettingsBtnClick", "wait 8", "show",
				"call Settings.OnClickButton About", "wait 2", "show"))).Split("\nDeepLink\n");
			Assert.Equal(3, screens.Length);
			Assert.Contains("Settings/title  UILabel.text=\"SETTINGS_TITLE\"", screens[1]);
			Assert.Contains("Settings/gridParent/EmailNotification/ToggleItem  UIToggle.value=True", screens[1]);
			Assert.Contains("Settings/gridParent/PushNotification/ToggleItem  UIToggle.value=False", screens[1]);
			Assert.Contains("Settings/gridParent/Logout/MenuLable  UILabel.text=\"SETTINGS_LOGOUT\"", screens[1]);
			Assert.Contains("Settings/title  UILabel.text=\"SETTINGS_ABOUT\"", screens[2]);
			// The newlines on both sides match only a whole line, so a longer path that begins
			// with Settings/aboutParentGO does not count.
			Assert.Contains("\nSettings/aboutParentGO\n", screens[2]);
			Assert.DoesNotContain("\nSettings/settingsParentGO\n", screens[2]);
		}
	}

	[Fact]
	public void BuyChipsReadsTheServersPackagesAndStaysPendingOnTheBillingPlugin()
	{
		using (Game game = new Game())
		{
			// Without a usable package the purchase is cancelled with an alert and InAppPurchase goes.
			string screen = JobTests.Play(game, JobTests.Data(), FromLobby("call CasinoLobby.OnclickBuyChips", "wait 30", "show"));
			Assert.Contains("\nInAppPurchase\n", screen);
			Assert.Contains("\nPackageManager\n", screen);
			Assert.DoesNotContain("AlertDialog(Clone)", screen);
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", screen);
		}
	}

	[Fact]
	public void LogoutAsksFirstThenReturnsToTheWelcomeScreenAndTheNextStartShowsItToo()
	{
		using (Game game = new Game())
		{
			string data = JobTests.Data();
			// screens[1] is the confirmation alert, shown before anything is logged out; OK on it
			// then leaves the lobby for the welcome screen.
			string[] screens = ("\n" + JobTests.Play(game, data, FromLobby("call CasinoLobby.Logout", "wait 2", "show",
				"call AlertDialogItem.OnClickButtonOk", "wait 10", "show"))).Split("\nDeepLink\n");
			Assert.Equal(3, screens.Length);
			Assert.Contains("CasinoLobby/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"LOGOUT_THE_APP\"", screens[1]);
			Assert.Contains("UILabel.text=\"ALERT_BUTTON_CONTINUE\"", screens[1]);
			Assert.Contains("\nLoginSceneManager\n", screens[2]);
			Assert.DoesNotContain("CasinoLobby", screens[2]);

			// A second run on the same game with the same data string: it must open on the welcome
			// screen again, with no lobby.
			string again = JobTests.Play(game, data, "wait 10", "show");
			Assert.Contains("\nLoginSceneManager\n", again);
			Assert.DoesNotContain("CasinoLobby", again);
		}
	}

	[Fact]
	public void SignInWithAGarsaVikAccountReachesTheSlotLobby()
	{
		using (Game game = new Game())
		{
			string screen = JobTests.Play(game, JobTests.Data(), "wait 8", "call LoginSceneManager.OnClickMailLogin", "wait 2",
				"set LoginSceneManager._UserName gamer01", "set LoginSceneManager._Password Secret123",
				"call LoginSceneManager.OnClickSignIn", "wait 10", "show");
			Assert.DoesNotContain("error:", screen);
			Assert.DoesNotContain("\nLoginSceneManager\n", screen);
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", screen);
		}
	}
}
