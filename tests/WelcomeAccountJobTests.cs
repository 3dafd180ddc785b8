using System;
using System.IO;
using System.Linq;
using Xunit;

// The account jobs of the welcome screen and the lobby: sign-up, guest conversion, passwords, terms,
// re-login. Each runs the start program; the server stand-in's log (what the client sent) follows
// "== server" in the text a run returns.
public class WelcomeAccountJobTests
{
	const string SignUp = "LoginSceneManager/GarsavikSighUpScreen";
	const string Dob = SignUp + "/DOBField";

	internal static string Play(Game game, string data, params string[] lines)
	{
		StringWriter log = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(TextWriter.Synchronized(log));
		try
		{
			string screen = JobTests.Play(game, data, lines);
			return screen + "\n== server\n" + log;
		}
		finally
		{
			Console.SetOut(old);
		}
	}

	/// <summary>The n-th row of a date-of-birth list (1 = the first): each row is a copy of the one before.</summary>
	static string Row(int n) { return "DobPrefab" + string.Concat(Enumerable.Repeat("(Clone)", n)); }

	static readonly string[] SignUpForm = { "wait 8", "call LoginSceneManager.OnClickSignUp", "wait 2",
		"set GarsaVikSignUp._Email new.player@example.com", "set GarsaVikSignUp._UserName newplayer1",
		"set GarsaVikSignUp._Password Secret123", "set GarsaVikSignUp._ConfirmPassword Secret123" };

	// 5 March 1990 from the three lists.
	static readonly string[] BirthDate = { "call UIDOBValidator.OnClickOpenyearDropDown",
		"press " + Dob + "/YearDropDown/YearTable/" + Row(DateTime.Today.Year - 1990 + 1) + "/click",
		"call UIDOBValidator.OnClickOpenMonthDropDown", "press " + Dob + "/MonthDropDown/MonthTable/" + Row(3) + "/click",
		"call UIDOBValidator.OnClickOpenDayDropDown", "press " + Dob + "/DayDropDown/DayTable/" + Row(5) + "/click" };

	[Fact]
	public void SignUpChecksTheCouponThenSendsItWithTheDateOfBirthGivenAndReachesTheLobby()
	{
		using (Game game = new Game())
		{
			string output = Play(game, JobTests.Data(), SignUpForm.Concat(new[] { "set GarsaVikSignUp._Couponcode WELCOME21" }).Concat(BirthDate)
				.Concat(new[] { "press " + Dob + "/TermsButton", "call GarsaVikSignUp.OnClickAgeVerificationSubmit", "wait 1", "show", "wait 10", "show" }).ToArray());
			Assert.Contains(SignUp + "/DOBDesctiptionTxt  UILabel.text=\"This bonus is for players aged 21 or over.\"", output);
			Assert.Contains("POST /telnera-auth/cidverification -> 200 {\"cid\":\"WELCOME21\"}", output);
			Assert.Matches("POST /telnera-auth/user/signup -> 200 .*\"cid\":\"WELCOME21\",\"username\":\"newplayer1\",\"useremail\":\"new.player@example.com\".*\"dob\":\"5/3/1990\"", output);
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", output);
		}
	}

	[Fact]
	public void SignUpSendsNothingWhilePasswordsDifferTheTermsAreUntickedOrTheBirthDateIsNotCertified()
	{
		using (Game game = new Game())
		{
			string output = Play(game, JobTests.Data(), SignUpForm.Concat(new[] { "set GarsaVikSignUp._ConfirmPassword Secret124",
				"press " + SignUp + "/OnClickSignUpBtn", "wait 2", "show", "set GarsaVikSignUp._ConfirmPassword Secret123",
				"press " + SignUp + "/tOsToggle", "press " + SignUp + "/OnClickSignUpBtn", "wait 2", "show" }).Concat(BirthDate)
				.Concat(new[] { "show", "call GarsaVikSignUp.OnClickAgeVerificationSubmit", "wait 2" }).ToArray());
			Assert.Contains(SignUp + "/ConfirmPassword/ErrorTextLabel  UILabel.text=\"COMMON_LABEL_VALIDATE_PWD_MISMATCHED\"", output);
			Assert.Contains(SignUp + "/ValidateTerms  UILabel.text=\"SYRITRA_PICKIT_AGE_VERFICATION_ACCEPT_TERMS\"", output);
			Assert.Contains(Dob + "/ErrorTextLabel  UILabel.text=\"SYRITRA_PICKIT_AGE_VERFICATION_ACCEPT_TERMS\"", output);
			Assert.DoesNotContain("/user/signup", output);
		}
	}

	[Fact]
	public void AGuestConvertsFromTheLobbyWithItsSessionOrContinuesAsGuest()
	{
		using (Game game = new Game())
		{
			string[] guest = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10", "call CasinoLobby.ConvertToGarsaVikUser", "wait 5", "show" };
			string back = Play(game, JobTests.Data(), guest.Concat(new[] { "call LoginSceneManager.OnClickBackListener", "wait 10", "show" }).ToArray());
			Assert.Contains(SignUp + "/BackButton  UILabel.text=\"CONTINUE_AS_GUEST_BTN\"", back);
			Assert.Equal(2, back.Split("POST /telnera-auth/user/signin -> 200").Length - 1);
			Assert.Contains("CasinoLobby/LblUserName  UILabel.text=\"Guest 7F3A\"", back);

			string converted = Play(game, JobTests.Data(), guest.Concat(new[] { "set GarsaVikSignUp._Email new.player@example.com",
				"set GarsaVikSignUp._UserName newplayer1", "set GarsaVikSignUp._Password Secret123", "set GarsaVikSignUp._ConfirmPassword Secret123",
				"call GarsaVikSignUp.OnSignUpBtnClick", "wait 10", "call CasinoLobby.ConvertToGarsaVikUser", "wait 2", "show" }).ToArray());
			Assert.Matches("POST /telnera-auth/user/convert/guest/to/register -> 200 .*\"garsaVikToken\":\"gvt-sample-7f3a2c9e\".*\"username\":\"newplayer1\"", converted);
			// Now registered: a second conversion is refused and the lobby stays.
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", converted.Split("\nDeepLink\n").Last());
		}
	}
}
