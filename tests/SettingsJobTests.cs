/*
 * Drives a guest from login into the lobby's settings page and through each settings job, then
 * checks the request lines the server logged and the screens that show printed. Settings puts
 * GuestSettings before a test's own lines and passes them to WelcomeAccountJobTests.Play with
 * JobTests.Data(). Screens then cuts the output into the text before the first DeepLink line and
 * one piece per screen, so index 1 is the first screen a test asked for.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The settings jobs from the slot lobby: toggles and language, feedback and rating, self-exclusion,
// the terms, privacy and help pages. Runs return the screens, then the server's log after "== server".
public class SettingsJobTests
{
	/// <summary>
	/// Each wait gives the scene time to load or the login time to finish before the next call, and
	/// the last step leaves the run on the settings page.
	/// </summary>
	static readonly string[] GuestSettings = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10", "call CasinoLobby.OnSettingsBtnClick", "wait 8" };

	static string Settings(Game game, params string[] lines) { return WelcomeAccountJobTests.Play(game, JobTests.Data(), GuestSettings.Concat(lines).ToArray()); }

	/// <summary>
	/// The leading newline lets a DeepLink on the very first line still split. Example: the lines
	/// a, DeepLink, X, DeepLink, Y give the pieces a, X and Y.
	/// </summary>
	static string[] Screens(string output) { return ("\n" + output).Split("\nDeepLink\n"); }

	[Fact]
	public void TogglesAndTheLanguageChoiceAreSentToTheServerAndTheMenuShowsTheLanguage()
	{
		using (Game game = new Game())
		{
			// Each toggle is pressed once and then Italiano is chosen. The first show catches the
			// language page and the second the menu after going back.
			string output = Settings(game, "press Settings/gridParent/Sound/ToggleItem", "wait 2", "press Settings/gridParent/EmailNotification/ToggleItem", "wait 2",
				"press Settings/gridParent/PushNotification/ToggleItem", "wait 2", "call Settings.OnClickButton Language", "wait 2",
				"call Language.SetLanguage Settings/languagesettingsParentGO/Italiano", "wait 3", "show", "call Settings.OnClickBackListener", "wait 3", "show");
			// Each fragment must form the whole body after the token, so every toggle and the
			// language go out as separate requests that carry only their own key.
			foreach (string sent in new[] { "\"sound\":\"N\"", "\"en\":\"N\"", "\"pn\":\"Y\"", "\"language\":\"it_IT\"" })
				Assert.Contains("POST /telnera-auth/set/user/settings -> 200 {\"garsaVikToken\":\"gvt-sample-7f3a2c9e\"," + sent + "}", output);
			string[] screens = Screens(output);
			Assert.Contains("\nSettings/languagesettingsParentGO/Italiano/Selected\n", screens[1]);
			Assert.Contains("Settings/gridParent/Language/LanguageLable  UILabel.text=\"ITALIANO\"", screens[2]);
			Assert.Contains("Settings/gridParent/Sound/ToggleItem  UIToggle.value=False", screens[2]);
		}
	}

	[Fact]
	public void ARefusedSettingFlipsItsToggleBack()
	{
		// The third argument names an overrides folder whose answers are used before those in
		// responses/, so here the settings request gets this folder's answer.
		using (Game game = new Game(null, null, Path.Combine(AppContext.BaseDirectory, "responses-settings-refused")))
		{
			string output = Settings(game, "press Settings/gridParent/Sound/ToggleItem", "wait 2", "show");
			Assert.Contains("\"sound\":\"N\"", output);
			// The request still goes out with sound N, yet the toggle ends True again, so the page
			// puts the toggle back after the server's answer.
			Assert.Contains("Settings/gridParent/Sound/ToggleItem  UIToggle.value=True", output);
		}
	}

	[Fact]
	public void TheFeedbackPageOpensTheServersLinksAndARatingLeadsToTheFeedbackForm()
	{
		using (Game game = new Game())
		{
			// Star4 is clicked before each OnSubmit, so the form opens twice: the first submit has
			// an empty comment and the second comes after a comment is typed.
			string output = Settings(game, "call Settings.OnClickButton Feedback", "wait 2", "call DoYouLikePikit.WriteReview", "wait 1",
				"call DoYouLikePikit.FaceBookLike", "wait 1", "call RateUsTable.OnRateItemClick Settings/feedbackParentGO/Star4", "wait 3",
				"call FeedbackPopUpHandler.OnSubmit", "wait 1", "call RateUsTable.OnRateItemClick Settings/feedbackParentGO/Star4", "wait 3", "show",
				"set FeedbackPopUpHandler._Comments \"More slot games please\"", "call FeedbackPopUpHandler.OnSubmit", "wait 3");
			Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.garsavik.slots", output);
			Assert.Contains("OpenURL: fb://page/garsavikslots", output);
			Assert.Contains("POST /telnera-auth/set/player/rating -> 200 {\"garsaVikToken\":\"gvt-sample-7f3a2c9e\",\"rate\":\"4\"}", output);
			Assert.Contains("\nSettings/feedbackParentGO/Star4/On\n", output);
			// A rating of 4 lights Star4 but leaves Star5 off.
			Assert.DoesNotContain("Star5/On", output);
			Assert.Contains("Settings/EVS_PopUp_Feedback(Clone)/Description  UILabel.text=\"Tell us what would make the game better.\"", output);
			// The first, empty form only closed: one comment was sent.
			Assert.Single(output.Split("\n").Where(l => l.StartsWith("POST /telnera-auth/set/player/rating/feedback")));
			Assert.Contains("{\"garsaVikToken\":\"gvt-sample-7f3a2c9e\",\"comments\":\"More slot games please\"}", output);
		}
	}

	[Fact]
	public void AFantasyPlayerExcludesItselfForTwoWeeksAndThePageStaysLocked()
	{
		using (Game game = new Game(null, null, Path.Combine(AppContext.BaseDirectory, "responses-fantasy")))
		{
			const string Weeks = "Settings/SelfExclutionPageHandler/WeeksMenu";
			// A mail login with this folder's answers, not a guest, reaches the self-exclusion
			// item of the settings list, and the terms page shown after login is accepted first.
			string output = WelcomeAccountJobTests.Play(game, JobTests.Data(), "wait 8", "call LoginSceneManager.OnClickMailLogin", "wait 2",
				"set LoginSceneManager._UserName gamer01", "set LoginSceneManager._Password Secret123", "call LoginSceneManager.OnClickSignIn", "wait 10",
				"call WebViewController.OnClickAcceptBtn", "wait 10", "call CasinoLobby.OnSettingsBtnClick", "wait 8",
				"call Settings/gridParent/SelfExclusion/SettingsMenuItem.OnClickButton", "wait 2", "show", "call SelfExclutionPageHandler.OnClickSubmit", "wait 2",
				"call " + Weeks + "/DropDownMenu.OnClickDropDownButton", "wait 1", "call " + Weeks + "/DropDownTable/1/DateItem.OnClickItem", "wait 1",
				"call SelfExclutionPageHandler.OnClickSubmit", "wait 5", "call Settings.OnClickBackListener", "wait 3",
				"call Settings/gridParent/SelfExclusion/SettingsMenuItem.OnClickButton", "wait 2", "show");
			string[] screens = Screens(output);
			Assert.Contains("Settings/title  UILabel.text=\"SETTINGS_SELF_EXLUSTION_TITLE\"", screens[1]);
			Assert.Contains("Settings/SelfExclutionPageHandler/SEText  UILabel.text=\"SELF_EXCLUSUIN_BRIEF\"", screens[1]);
			// Dropdown rows count from 0 and show their index plus one: row 3 reads 4, and row 1,
			// picked below, sends val 2.
			Assert.Contains(Weeks + "/DropDownTable/3/CustomLabelItem  UILabel.text=\"4\"", screens[1]);
			// The first Submit, made before any week was picked, sends nothing, so exactly one
			// request is logged.
			Assert.Single(output.Split("\n").Where(l => l.StartsWith("POST /telnera-auth/auth/selfexclude/set")));
			Assert.Contains("POST /telnera-auth/auth/selfexclude/set -> 200 {\"garsaVikToken\":\"gvt-sample-e4c90a17\",\"se\":\"WEEK\",\"val\":\"2\"}", output);
			// After the page is reopened, it adds the end date in the machine's short date format,
			// so the expected text is built with ToShortDateString.
			Assert.Contains("Settings/SelfExclutionPageHandler/SEText  UILabel.text=\"SELF_EXCLUSUIN_STRING" + new DateTime(2026, 1, 15).ToShortDateString() + "\"", screens[2]);
		}
	}

	[Fact]
	public void TheSettingsPageOpensTheTermsThePrivacyPolicyAndHelp()
	{
		using (Game game = new Game())
		{
			// Each show follows one page: terms, then privacy after backing out of terms, then
			// help after backing out of privacy.
			string[] screens = Screens(Settings(game, "call Settings.OnClickStaticButton Settings/settingsParentGO/TermsOfService", "wait 1", "show",
				"call WebViewController.OnClickBackListener", "wait 1", "call Settings.OnClickStaticButton Settings/settingsParentGO/PrivacyPolicy", "wait 1", "show",
				"call WebViewController.OnClickBackListener", "wait 1", "call Settings.OnClickButton HelpAndSupport", "wait 2", "show"));
			Assert.Contains("Settings/EVS_PopUp_TOS(Clone)/HeaderLabel  UILabel.text=\"TERMS_OF_SERVICE_TITLE\"", screens[1]);
			Assert.Contains("Settings/EVS_PopUp_TOS(Clone)/HeaderLabel  UILabel.text=\"PRIVACY_POLICY_TITLE\"", screens[2]);
			// Backing out of the privacy page removed the popup, and help replaces the settings
			// list rather than opening over it.
			Assert.DoesNotContain("EVS_PopUp_TOS", screens[3]);
			Assert.Contains("Settings/title  UILabel.text=\"MENU_ITEM_HELP_AND_SUPPORT\"", screens[3]);
			Assert.Contains("\nSettings/helpandSupport\n", screens[3]);
			Assert.DoesNotContain("\nSettings/settingsParentGO\n", screens[3]);
		}
	}
}
