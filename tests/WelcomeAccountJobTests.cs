/*
 * Tests that script the welcome screen and lobby through JobTests.Play and assert on the combined
 * text of screen dumps and captured client requests. Play captures the console, runs the command
 * lines (wait, call, set, press, show, push) and returns the screen text followed by the captured
 * log. Each test builds a Game in a using block, sometimes pointing it at another responses
 * directory, and builds its script by concatenating the shared SignUpForm and BirthDate arrays
 * with its own steps. Assertions match request lines, JSON fragments and widget labels by exact
 * substring or regex.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The account jobs of the welcome screen and the lobby: sign-up, guest conversion, passwords, terms,
// re-login. Each runs the start program; the server stand-in's log (what the client sent) follows
// "== server" in the text a run returns.
public class WelcomeAccountJobTests
{
	/// <summary>
	/// Path prefix of the sign-up screen, used both in press commands and in the widget paths the
	/// assertions expect.
	/// </summary>
	const string SignUp = "LoginSceneManager/GarsavikSighUpScreen";
	const string Dob = SignUp + "/DOBField";

	/// <summary>
	/// Internal so other test classes can run a script and see the requests as well as the screens.
	/// </summary>
	internal static string Play(Game game, string data, params string[] lines)
	{
		StringWriter log = new StringWriter();
		TextWriter old = Console.Out;
		// Synchronized serializes writes, so lines written from other threads during the run do
		// not interleave inside the StringWriter.
		Console.SetOut(TextWriter.Synchronized(log));
		try
		{
			string screen = JobTests.Play(game, data, lines);
			// The screen text comes first, so splits on "\nDeepLink\n" in the tests only cut
			// screens, and the request log sits after the marker.
			return screen + "\n== server\n" + log;
		}
		finally
		{
			// Restored in finally so that a failing script does not leave later tests writing into
			// this writer.
			Console.SetOut(old);
		}
	}

	/// <summary>The n-th row of a date-of-birth list (1 = the first): each row is a copy of the one before.</summary>
	static string Row(int n) { return "DobPrefab" + string.Concat(Enumerable.Repeat("(Clone)", n)); }

	/// <summary>
	/// Waits for the welcome screen, opens sign-up and fills it with matching passwords and no
	/// coupon; callers that already waited drop the first entry with Skip(1).
	/// </summary>
	static readonly string[] SignUpForm = { "wait 8", "call LoginSceneManager.OnClickSignUp", "wait 2",
		"set GarsaVikSignUp._Email new.player@example.com", "set GarsaVikSignUp._UserName newplayer1",
		"set GarsaVikSignUp._Password Secret123", "set GarsaVikSignUp._ConfirmPassword Secret123" };

	// 5 March 1990 from the three lists.
	static readonly string[] BirthDate = { "call UIDOBValidator.OnClickOpenyearDropDown",
		"press " + Dob + "/YearDropDown/YearTable/" + Row(DateTime.Today.Year - 1990 + 1) + "/click",
		"call UIDOBValidator.OnClickOpenMonthDropDown", "press " + Dob + "/MonthDropDown/MonthTable/" + Row(3) + "/click",
		"call UIDOBValidator.OnClickOpenDayDropDown", "press " + Dob + "/DayDropDown/DayTable/" + Row(5) + "/click" };

	/// <summary>
	/// The coupon is set after the form, the birth date is picked from the three lists, and the
	/// terms button and age submit finish the sign-up.
	/// </summary>
	[Fact]
	public void SignUpChecksTheCouponThenSendsItWithTheDateOfBirthGivenAndReachesTheLobby()
	{
		using (Game game = new Game())
		{
			// The trailing wait 10 gives the coupon check, the sign-up and the lobby load time to
			// finish before show.
			string output = Play(game, JobTests.Data(), SignUpForm.Concat(new[] { "set GarsaVikSignUp._Couponcode WELCOME21" }).Concat(BirthDate)
				.Concat(new[] { "press " + Dob + "/TermsButton", "call GarsaVikSignUp.OnClickAgeVerificationSubmit", "wait 10", "show" }).ToArray());
			// The coupon is checked on its own before the sign-up request that carries it.
			Assert.Contains("POST /telnera-auth/cidverification -> 200 {\"cid\":\"WELCOME21\"}", output);
			// The .* gaps allow other fields between and after these, and the birth date is sent
			// as day/month/year without leading zeros.
			Assert.Matches("POST /telnera-auth/user/signup -> 200 .*\"cid\":\"WELCOME21\",\"username\":\"newplayer1\",\"useremail\":\"new.player@example.com\".*\"dob\":\"5/3/1990\"", output);
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", output);
		}
	}

	/// <summary>
	/// A single script shows four refusals in turn: mismatched passwords, the same mismatch after a
	/// coupon, unticked terms with matching passwords, then the age submit on the birth-date
	/// screen.
	/// </summary>
	[Fact]
	public void SignUpSendsNothingWhilePasswordsDifferWithOrWithoutACouponTheTermsAreUntickedOrTheBirthDateIsNotCertified()
	{
		using (Game game = new Game())
		{
			// The tOsToggle press unticks the terms, which are evidently ticked by default, so the
			// third sign-up attempt fails on the terms alone.
			string output = Play(game, JobTests.Data(), SignUpForm.Concat(new[] { "set GarsaVikSignUp._ConfirmPassword Secret124",
				"press " + SignUp + "/OnClickSignUpBtn", "wait 2", "show", "set GarsaVikSignUp._Couponcode WELCOME21",
				"press " + SignUp + "/OnClickSignUpBtn", "wait 3", "show", "set GarsaVikSignUp._ConfirmPassword Secret123",
				"press " + SignUp + "/tOsToggle", "press " + SignUp + "/OnClickSignUpBtn", "wait 2", "show" }).Concat(BirthDate)
				.Concat(new[] { "show", "call GarsaVikSignUp.OnClickAgeVerificationSubmit", "wait 2" }).ToArray());
			Assert.Contains(SignUp + "/ConfirmPassword/ErrorTextLabel  UILabel.text=\"COMMON_LABEL_VALIDATE_PWD_MISMATCHED\"", output);
			Assert.Contains("POST /telnera-auth/cidverification -> 200 {\"cid\":\"WELCOME21\"}", output);
			Assert.Contains(SignUp + "/ValidateTerms  UILabel.text=\"SYRITRA_PICKIT_AGE_VERFICATION_ACCEPT_TERMS\"", output);
			// The birth-date screen shows the same accept-terms text as the sign-up form, because
			// the terms are still unticked when the age submit is pressed.
			Assert.Contains(Dob + "/ErrorTextLabel  UILabel.text=\"SYRITRA_PICKIT_AGE_VERFICATION_ACCEPT_TERMS\"", output);
			// Holds across the whole run, so none of the refusals reached the server.
			Assert.DoesNotContain("/user/signup", output);
			// The coupon check's busy dialog is gone once the mismatch shows.
			Assert.DoesNotContain("StatusDialog(Clone)", output);
		}
	}

	/// <summary>
	/// The same Game runs two scripts in turn, and both start from a guest login and the lobby's
	/// convert action.
	/// </summary>
	[Fact]
	public void AGuestConvertsFromTheLobbyWithItsSessionOrContinuesAsGuest()
	{
		using (Game game = new Game())
		{
			// Logs in as a guest, then asks the lobby to convert, which opens the sign-up screen.
			string[] guest = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10", "call CasinoLobby.ConvertToGarsaVikUser", "wait 5", "show" };
			string back = Play(game, JobTests.Data(), guest.Concat(new[] { "call LoginSceneManager.OnClickBackListener", "wait 10", "show" }).ToArray());
			// When reached from a guest session, the sign-up back button offers to continue as a
			// guest.
			Assert.Contains(SignUp + "/BackButton  UILabel.text=\"CONTINUE_AS_GUEST_BTN\"", back);
			// Splitting on the request line yields one more piece than there are matches, so this
			// counts exactly two guest sign-ins in the run.
			Assert.Equal(2, back.Split("POST /telnera-auth/user/signin -> 200").Length - 1);
			Assert.Contains("CasinoLobby/LblUserName  UILabel.text=\"Guest 7F3A\"", back);

			// After the form is submitted, ConvertToGarsaVikUser is called a second time from the
			// lobby.
			string converted = Play(game, JobTests.Data(), guest.Concat(new[] { "set GarsaVikSignUp._Email new.player@example.com",
				"set GarsaVikSignUp._UserName newplayer1", "set GarsaVikSignUp._Password Secret123", "set GarsaVikSignUp._ConfirmPassword Secret123",
				"call GarsaVikSignUp.OnSignUpBtnClick", "wait 10", "call CasinoLobby.ConvertToGarsaVikUser", "wait 2", "show" }).ToArray());
			// The conversion sends the guest's session token together with the new user name.
			Assert.Matches("POST /telnera-auth/user/convert/guest/to/register -> 200 .*\"garsaVikToken\":\"gvt-sample-7f3a2c9e\".*\"username\":\"newplayer1\"", converted);
			// Now registered: a second conversion is refused and the lobby stays.
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", converted.Split("\nDeepLink\n").Last());
		}
	}

	/// <summary>
	/// The first recover click has an empty field, and the second has the address set.
	/// </summary>
	[Fact]
	public void ForgotPasswordSendsTheEMailGivenAndShowsTheServersAnswerButNothingForAnEmptyField()
	{
		using (Game game = new Game())
		{
			string output = Play(game, JobTests.Data(), "wait 8", "call LoginSceneManager.OnClickForgotPassword", "wait 2",
				"call ResetPassword.OnClickRecoverAccount", "wait 2", "set ResetPassword._EmailOrUserNameField new.player@example.com",
				"call ResetPassword.OnClickRecoverAccount", "wait 3", "show");
			Assert.Contains("LoginSceneManager/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"A link to reset your password has been sent to your e-mail.\"", output);
			// Exactly one forgot-password request, so the click with the empty field sent nothing.
			Assert.Single(output.Split("\n").Where(l => l.StartsWith("POST /telnera-auth/user/forgotpassword")));
			Assert.Contains("\"provider\":\"EVS\",\"useremail\":\"new.player@example.com\"}", output);
		}
	}

	/// <summary>
	/// The remember toggle is pressed before sign-up, so the new name is filled in on the login
	/// screen after logout.
	/// </summary>
	[Fact]
	public void ARememberedNewAccountChangesItsPasswordInSettingsAndItsNameIsFilledInAfterLogout()
	{
		using (Game game = new Game())
		{
			// SignUpForm.Skip(1) drops its opening wait, since this script already waited and
			// pressed the toggle.
			string output = Play(game, JobTests.Data(), new[] { "wait 8", "press LoginSceneManager/SavePwdToggle" }.Concat(SignUpForm.Skip(1))
				.Concat(new[] { "call GarsaVikSignUp.OnSignUpBtnClick", "wait 10", "call CasinoLobby.OnSettingsBtnClick", "wait 8",
				"call Settings.OnClickButton PasswordManagement", "wait 2", "set PasswordManagement.currPwd Secret123",
				"set PasswordManagement.newPwd Secret456", "set PasswordManagement.confirmPwd Secret457", "call PasswordManagement.OnClickSubmit", "wait 1",
				"show", "set PasswordManagement.confirmPwd Secret456", "call PasswordManagement.OnClickSubmit", "wait 1", "show", "wait 5",
				"call CasinoLobby.Logout", "wait 2", "call AlertDialogItem.OnClickButtonOk", "wait 10", "show" }).ToArray());
			Assert.Contains("PWMScriptRef/confirmPwdLabel  UILabel.text=\"COMMON_LABEL_VALIDATE_PWD_MISMATCHED\"", output);
			// The first submit, whose confirmation differs, is stopped in the client, so only the
			// corrected submit is sent.
			Assert.Single(output.Split("\n").Where(l => l.StartsWith("POST /telnera-auth/change/iproaccountpwd")));
			Assert.Contains("\"username\":\"newplayer1\",\"credential\":[{\"type\":\"password\",\"value\":\"Secret123\",\"newpwd\":\"Secret456\"}]", output);
			Assert.Contains("confirmationpopupPrefab(Clone)/MsgText  UILabel.text=\"Your password has been changed.\"", output);
			// The logout confirmation is accepted first, and then the login field holds the
			// remembered user name.
			Assert.Contains("LoginSceneManager/UserName/InputField  UIInput.value=\"newplayer1\"", output);
		}
	}

	/// <summary>
	/// Runs against the fantasy response set, where login requires accepting the terms.
	/// </summary>
	[Fact]
	public void AFantasyPlayerAcceptsTheTermsAtLoginAndTheServerCanSwitchItToSocialPlay()
	{
		string fantasy = Path.Combine(AppContext.BaseDirectory, "responses-fantasy");
		// The third constructor argument selects the directory of canned server responses.
		using (Game game = new Game(null, null, fantasy))
		{
			string output = Play(game, JobTests.Data(), "wait 8", "call LoginSceneManager.OnClickTOS", "wait 1", "show", "call WebViewController.OnClickBackListener",
				"call LoginSceneManager.OnClickMailLogin", "wait 2", "set LoginSceneManager._UserName gamer01", "set LoginSceneManager._Password Secret123",
				"call LoginSceneManager.OnClickSignIn", "wait 10", "call WebViewController.OnClickBackListener", "wait 1", "show",
				"call WebViewController.OnClickAcceptBtn", "wait 10", "show", "push " + Path.Combine(AppContext.BaseDirectory, "pushes", "switch-to-social-alert.json"), "wait 2",
				"call AlertDialogItem.OnClickButtonOk", "wait 5");
			// The leading "\n" lets a marker at the very start split too; screens[1] is the terms
			// opened from the welcome screen, screens[2] the terms at login, screens[3] the lobby
			// after accepting.
			string[] screens = ("\n" + output).Split("\nDeepLink\n");
			Assert.Contains("EVS_PopUp_TOS(Clone)/HeaderLabel  UILabel.text=\"TERMS_OF_SERVICE_TITLE\"", screens[1]);
			Assert.Contains("EVS_PopUp_TOS(Clone)/CloseFooter", screens[1]);
			// At login the terms must be accepted: back only offers to leave the app.
			Assert.Contains("EVS_PopUp_TOS(Clone)/AcceptanceFooter", screens[2]);
			Assert.Contains("AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"NFL_ACCEPT_TERMS\"", screens[2]);
			Assert.Contains("CasinoLobby/LblUserName  UILabel.text=\"gamer01\"", screens[3]);
			// The push file makes the server alert about a play-mode switch, and accepting it
			// sends the change request.
			Assert.Contains("POST /telnera-auth/auth/termsofservice/accept -> 200", output);
			Assert.Contains("POST /telnera-auth/auth/change/playmode/V2.0 -> 200 {\"garsaVikToken\":\"gvt-sample-e4c90a17\",\"clientIdentity\"", output);
			Assert.Contains("\"userPlayMode\":{\"mode\":\"SOC\"}", output);
		}
	}

	/// <summary>
	/// Uses the expired-session response set, with a long wait after login so the keep-alive and
	/// the token check happen during the run.
	/// </summary>
	[Fact]
	public void LoginChecksTheLocationAndAnExpiredSessionLogsInAgainWithTheStoredOne()
	{
		string expired = Path.Combine(AppContext.BaseDirectory, "responses-session-expired");
		using (Game game = new Game(null, null, expired))
		{
			// The extra wait 50 gives time for the keep-alive and the token verification that
			// follows it.
			string output = Play(game, JobTests.Data(), "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10", "wait 50", "show");
			Assert.Contains("POST /telnera-auth/validategps -> 200 {\"clientIdentity\"", output);
			// The location check sends the stored session token along with the GPS data.
			Assert.Contains("\"garsaVikToken\":\"gvt-sample-7f3a2c9e\",\"gps\":", output);
			Assert.Contains("POST /sfs/extension/KeepAlive -> 200", output);
			Assert.Contains("POST /telnera-auth/user/verify/token -> 200 {\"clientIdentity\"", output);
			Assert.Contains("\"garsaVikToken\":\"gvt-sample-7f3a2c9e\",\"authToken\":\"ath-sample-41d8e0b2\"", output);
			// A different token appears in the params, so the stored session was replaced while
			// the same guest name stays in the lobby.
			Assert.Contains("\"params\":{\"garsaVikToken\":\"gvt-sample-a81f2c6d\"}", output);
			Assert.Contains("CasinoLobby/LblUserName  UILabel.text=\"Guest 7F3A\"", output);
		}
	}
}
