/*
 * Each test builds a job, usually the lines that open the slot game followed by its own, and runs
 * it through Played in a fresh Game. It then asserts on the printed text: screens cut at DeepLink
 * lines, widget lines, and the server's request log lines. A test that needs other server answers
 * first builds a temporary overrides folder with Overrides, on top of the native-slot set where
 * the slot machine is used. Reels and Count turn a screen into the reel symbols and the occurrence
 * counts that the asserts compare.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The casino jobs as a player runs them: the start program with the server stand-in (its
// responses-native-slot folder where a lobby game is played on the device), typed input lines, what
// `show` prints and what the server was asked.
public class CasinoJobTests
{
	/// <summary>
	/// The answers for a lobby game played on the device, copied beside the test binary; tests pass
	/// this folder as the overrides folder or as the basis of one.
	/// </summary>
	static readonly string Native = Path.Combine(AppContext.BaseDirectory, "responses-native-slot");

	/// <summary>
	/// Guest login, opening the lobby's slot game, then OK on the alert it raises
	/// (ERROR_SFS_UNABLE_TO_JOIN_GAME in the first test). Then puts these lines first, so a test's
	/// own lines start at the slot machine.
	/// </summary>
	static readonly string[] ToSlotGame = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10",
		"call SlotGameItem.OnClickGame", "wait 5", "call AlertDialogItem.OnClickButtonOk", "wait 1" };

	/// <summary>
	/// Path prefix of every reel's objects; each reel prints the same prefabReel(Clone) path, so
	/// its lines are told apart only by their order.
	/// </summary>
	const string Reel = "SlotGamePlayField/gridReels/prefabReel(Clone)/";

	/// <summary>What the start program printed, then what the server stand-in logged meanwhile.</summary>
	internal static string Played(string overrides, params string[] lines)
	{
		// The leading newline lets the first printed line match the \nDeepLink\n split and the
		// \n-framed Contains patterns. The Game is disposed once the job has run.
		using (Game game = new Game(null, null, overrides))
			return "\n" + JobTests.Played(game, lines);
	}

	static string[] Then(params string[] lines)
	{
		string[] all = new string[ToSlotGame.Length + lines.Length];
		ToSlotGame.CopyTo(all, 0);
		lines.CopyTo(all, ToSlotGame.Length);
		return all;
	}

	/// <summary>The symbols the reels show, reel by reel: each row's place on its strip and its sprite.</summary>
	static string Reels(string screen)
	{
		string reels = "";
		foreach (string line in screen.Split('\n'))
		{
			// A row line is the reel prefix, then scrollView/table/<index>/sprtSymbol and a
			// spriteName of word characters; the index and the name are kept.
			Match row = Regex.Match(line, @"^" + Regex.Escape(Reel) + @"scrollView/table/(\d+)/sprtSymbol  UISprite.spriteName=""(\w+)""$");
			// The reel's own line closes the previous reel with |. That does not happen for the
			// first reel, when nothing has been collected yet. Rows are joined with a comma within
			// a reel and with a space after a |. For example, 2 orange, 3 plum and 4 wild, then
			// the next reel's line and 3 bell, give " 2 orange, 3 plum, 4 wild | 3 bell", and the
			// Trim drops the leading space.
			if (line == Reel.TrimEnd('/') && reels.Length > 0) reels += " |";
			else if (row.Success) reels += (reels.Length == 0 || reels.EndsWith("|") ? " " : ", ") + row.Groups[1].Value + " " + row.Groups[2].Value;
		}
		return reels.Trim();
	}

	/// <summary>
	/// Counts non-overlapping occurrences of the literal text; Escape stops the brackets and dots
	/// in paths from acting as regex syntax.
	/// </summary>
	static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

	[Fact]
	public void ANativeLobbyGameOpensTheSlotMachineFromGameDataWithoutAPageAndHomeReturnsToTheLobby()
	{
		// Two shows: screens[1] is the slot machine under its alert, and screens[2] is what
		// follows Home.
		string output = Played(Native, "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10", "call SlotGameItem.OnClickGame", "wait 5", "show",
			"call AlertDialogItem.OnClickButtonOk", "wait 1", "call SlotGameHeaderHandler.OnClickHomeOrBack", "wait 5", "show");
		string[] screens = output.Split("\nDeepLink\n");
		Assert.Equal(3, screens.Length);
		Assert.Contains("SlotGamePlayScene/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"ERROR_SFS_UNABLE_TO_JOIN_GAME\"", screens[1]);
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/lblIncrementEffect  UILabel.text=\"$25,000\"", screens[1]);
		// Multiline makes ^ match at every line start; five lines means row 1 is printed once for
		// each of five reels.
		Assert.Equal(5, Regex.Matches(screens[1], "^" + Regex.Escape(Reel) + "scrollView/table/1/sprtSymbol ", RegexOptions.Multiline).Count);
		Assert.Contains("SlotGameControls/betAmounts/tableSwipeView/3/lblPlayFieldTypeName  UILabel.text=\"100\"", screens[1]);
		Assert.DoesNotContain("\nSlotGamePlayScene\n", screens[2]);
		Assert.Contains("\nCasinoLobby/ChipBal  UILabel.text=\"$25,000\"\n", screens[2]);
		// The log line has GameServer's form: method, path, -> and the status.
		Assert.Contains("POST /telnera-casino/slots/getgame -> 200", output);
	}

	[Fact]
	public void ASpinStopsTheReelsOnTheAnswersSymbolsPaysTheWinIntoTheHeaderAndDrawsItsLine()
	{
		string output = Played(Native, Then("call SlotGameControls.OnClickSpin", "wait 5", "show"));
		// Only the last screen, from the final DeepLink on, is checked, so earlier screens cannot
		// satisfy the asserts.
		string screen = output.Substring(output.LastIndexOf("\nDeepLink\n"));
		Assert.Contains("SlotGameControls/lblWinAmt  UILabel.text=\"50\"", screen);
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/lblIncrementEffect  UILabel.text=\"$25,040\"", screen);
		// Each reel shows the three rows around its answer's middle index (3, 4, 5, 3, 4) of its strip from the game data.
		Assert.Equal("2 orange, 3 plum, 4 wild | 3 bell, 4 plum, 5 wild | 4 melon, 5 plum, 6 seven | 2 cherry, 3 lemon, 4 orange | 3 cherry, 4 lemon, 5 orange",
			Reels(screen));
		// Payline 1 (the middle row) won with three plums: its line runs through row 2, the plums animate.
		Assert.Equal(4, Count(screen, Reel + "tablePayline/2/brickPrefab(Clone)\n"));
		// The trailing newline in the counted text matches only the object's own line, not deeper
		// paths under it.
		Assert.Equal(3, Count(screen, Reel + "tableSymbolAnimation/2/S04(Clone)\n"));
		Assert.Equal(1, Count(output, "POST /telnera-casino/slots/spin -> 200"));
	}

	[Fact]
	public void AStopRightAfterASpinStopsEveryReelOnTheAnswersSymbols()
	{
		// Stop comes 0.2 seconds after the spin; the reels must still end on the same rows and
		// sprites as a spin left to run.
		string output = Played(Native, Then("call SlotGameControls.OnClickSpin", "wait 0.2", "call SlotGameControls.OnClickStop", "wait 5", "show"));
		Assert.Equal("2 orange, 3 plum, 4 wild | 3 bell, 4 plum, 5 wild | 4 melon, 5 plum, 6 seven | 2 cherry, 3 lemon, 4 orange | 3 cherry, 4 lemon, 5 orange",
			Reels(output.Substring(output.LastIndexOf("\nDeepLink\n"))));
	}

	[Fact]
	public void TheNextBetAndPaylineSetTheTotalBetAndShowTheChosenLines()
	{
		// The press lines hit the next buttons of the bet and payline rows. Afterwards, rows 1 and
		// 2 of the payline table carry four bricks each and row 3 none.
		string screen = Played(Native, Then("press SlotGameControls/betAmounts/btnNext", "press SlotGameControls/payLines/btnNext", "wait 1", "show"));
		Assert.Contains("SlotGameControls/lblTotalBetAmt  UILabel.text=\"100\"", screen);
		Assert.Equal(4, Count(screen, Reel + "tablePayline/1/brickPrefab(Clone)\n"));
		Assert.Equal(4, Count(screen, Reel + "tablePayline/2/brickPrefab(Clone)\n"));
		Assert.Equal(0, Count(screen, Reel + "tablePayline/3/brickPrefab(Clone)\n"));
	}

	[Fact]
	public void BetMaxSpinsWithTheLastBetOnAllPaylines()
	{
		// One call both sets the bet to its last value on all paylines and spins, so the same spin
		// answer gives the win of 50.
		string output = Played(Native, Then("call SlotGameControls.OnClickBetMax", "wait 5", "show"));
		Assert.Contains("SlotGameControls/lblTotalBetAmt  UILabel.text=\"300\"", output);
		Assert.Contains("SlotGameControls/lblWinAmt  UILabel.text=\"50\"", output);
		Assert.Equal(1, Count(output, "POST /telnera-casino/slots/spin -> 200"));
	}

	[Fact]
	public void HoldingSpinForTwoSecondsStartsAutoSpinsAndAShortPressSpinsOnce()
	{
		// With no release, the press lasts the whole 10 seconds; at least three spins are
		// required, which leaves room for timing. A release right after the press gives exactly
		// one spin.
		string held = Played(Native, Then("call SlotGameControls.OnPress", "wait 10"));
		Assert.True(Count(held, "POST /telnera-casino/slots/spin -> 200") >= 3);
		string tapped = Played(Native, Then("call SlotGameControls.OnPress", "call SlotGameControls.OnRelease", "wait 10"));
		Assert.Equal(1, Count(tapped, "POST /telnera-casino/slots/spin -> 200"));
	}

	[Fact]
	public void TheSlotSettingsPopupListsTheServersMenuRowsAndLogout()
	{
		// The menu rows come from the settings answer, which the log must show was requested.
		string output = Played(Native, Then("call SlotGameHeaderHandler.OnClickSettings", "wait 3", "show"));
		const string Menu = "SlotGameUnityController/EVS_PopUp_Settings(Clone)/MenuTable/";
		Assert.Contains(Menu + "MenuItemPrefab(Clone)/Title  UILabel.text=\"Customer support\"", output);
		Assert.Contains(Menu + "RadioItemPrefab(Clone)/Title  UILabel.text=\"Sound\"", output);
		Assert.Contains(Menu + "RadioItemPrefab(Clone)/Title  UILabel.text=\"Push notifications\"", output);
		Assert.Contains(Menu + "MenuItemPrefab(Clone)/Title  UILabel.text=\"Logout\"", output);
		Assert.Contains("POST /telnera-auth/get/user/settings -> 200", output);
	}

	[Fact]
	public void ASpinBeyondTheBalanceShowsTheNoBalanceAlertAndAsksNothing()
	{
		// Copies the native set and lowers chipBal in getgame's answer to 5. Replace needs the
		// exact text "chipBal": 25000 with one space, or the answer stays at 25000.
		string low = Overrides(Native, "telnera-casino/slots/getgame", File.ReadAllText(Path.Combine(Native, "telnera-casino/slots/getgame.json")).Replace("\"chipBal\": 25000", "\"chipBal\": 5"));
		string output = Played(low, Then("call SlotGameControls.OnClickSpin", "wait 3", "show"));
		Assert.Contains("AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"SLOT_NO_BALANCE\"", output);
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/lblIncrementEffect  UILabel.text=\"$5\"", output);
		// Without a status, the counted text catches a spin request whatever it was answered.
		Assert.Equal(0, Count(output, "POST /telnera-casino/slots/spin"));
	}

	/// <summary>
	/// A push job line naming pushes/&lt;name&gt;.json by its full path beside the test binary.
	/// </summary>
	static string Push(string name) { return "push " + Path.Combine(AppContext.BaseDirectory, "pushes", name + ".json"); }

	[Fact]
	public void TheSlotTournamentCountsDownItsLeaderboardFollowsTheServerAndItsResultPaysIntoTheHeader()
	{
		// Four shows: screens[1] is the machine before any push, screens[2] after the leaderboard
		// and end pushes, screens[3] after OK on the result, and screens[4] after Home.
		string output = Played(Native, Then("show", Push("tournament-leaderboard"), "wait 1", Push("tournament-end"), "wait 2", "show",
			"call SlotTournamentResultHandler.OnClickOk", "wait 1", "show", "call SlotGameHeaderHandler.OnClickHomeOrBack", "wait 5", "show"));
		string[] screens = output.Split("\nDeepLink\n");
		const string Board = "SlotGameUnityController/mSlotLeaderBoard/";
		Assert.Contains(Board + "lblTournamentName  UILabel.text=\"Fruit Reels Rush\"", screens[1]);
		// The countdown may already have run up to ten seconds, so anything from 30:00 down to
		// 29:50 passes.
		Assert.Matches(Regex.Escape(Board) + @"countDownTimer/mLbl  UILabel.text=""(30:00|29:5\d)""", screens[1]);
		Assert.Contains(Board + "lblPrizePool  UILabel.text=\"$50,000\"", screens[2]);
		Assert.Contains(Board + "tableLeaderBoard/prefabLeaderBoardItem(Clone)/lblRank  UILabel.text=\"TEXT_YOU #2\"", screens[2]);
		Assert.Contains(Board + "tableLeaderBoard/prefabLeaderBoardItem(Clone)/lblPays  UILabel.text=\"9,800\"", screens[2]);
		Assert.Contains("UI Root/Notification/lblMsg  UILabel.text=\"You finished 2nd and won 5,000 chips.\"", screens[2]);
		Assert.Contains("UI Root/Notification/lblOkBtn  UILabel.text=\"Collect\"", screens[2]);
		Assert.DoesNotContain("UI Root/Notification", screens[3]);
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/lblIncrementEffect  UILabel.text=\"$30,040\"", screens[3]);
		Assert.Contains("\nCasinoLobby\n", screens[4]);
		Assert.Contains("POST /telnera-casino/slots/tourney/startdata -> 200", output);
	}

	[Fact]
	public void WithNoTournamentRunningTheServersMessageShowsInsteadOfACountdown()
	{
		// A startdata answer with an empty name, a message and tourActvStatus false; the message
		// label shows and the timer label stays empty.
		string none = Overrides(Native, "telnera-casino/slots/tourney/startdata",
			"{\"tourName\":\"\",\"msg\":\"No tournament is running right now\",\"tourIntDur\":600,\"remainDur\":0,\"tourActvStatus\":false}");
		string output = Played(none, Then("show"));
		Assert.Contains("SlotGameUnityController/mSlotLeaderBoard/lblNoTournament  UILabel.text=\"No tournament is running right now\"", output);
		Assert.Contains("SlotGameUnityController/mSlotLeaderBoard/countDownTimer/mLbl  UILabel.text=\"\"", output);
	}

	/// <summary>
	/// The guest-login lines as one text; tests append their own lines with \n and split the whole
	/// text on \n into job lines.
	/// </summary>
	const string ToLobby = "wait 8\ncall LoginSceneManager.OnClickGuestLogin\nwait 10";

	[Fact]
	public void TheHourlyBonusFromTheLoginDataIsReadyAndCollectingStartsTheNextHour()
	{
		// Runs with no overrides. screens[1] is the lobby before collecting, and screens[2] is the
		// lobby after it.
		string output = Played(null, (ToLobby + "\nshow\ncall HourlyBonusCollector.OnClickCollect\nwait 3\nshow").Split('\n'));
		string[] screens = output.Split("\nDeepLink\n");
		Assert.Contains("\nHourlyBonusCollector/collectState\n", screens[1]);
		Assert.DoesNotContain("HourlyBonusCollector/runningState", screens[1]);
		Assert.Contains("\nHourlyBonusCollector/runningState\n", screens[2]);
		Assert.DoesNotContain("HourlyBonusCollector/collectState", screens[2]);
		Assert.Matches(@"HourlyBonusCollector/counterHandler/mLbl  UILabel.text=""(60:00|59:5\d)""", screens[2]);
		Assert.Contains("POST /telnera-auth/collect/hourlybonus -> 200", output);
	}

	[Fact]
	public void AnHourlyBonusAnswerWithoutAStartTimeCountsDownTheWholeWait()
	{
		// This answer has a RUNNING status and timerValue 60 but no start time; the counter must
		// still begin at about 60:00.
		string overrides = Overrides(null, "telnera-auth/collect/hourlybonus",
			"{\"hourlyBonus\":{\"status\":\"RUNNING\",\"timerValue\":60,\"coins\":1000,\"chips\":{\"balance\":\"26000\",\"bonusBalance\":\"0\"}}}");
		string output = Played(overrides, (ToLobby + "\ncall HourlyBonusCollector.OnClickCollect\nwait 3\nshow").Split('\n'));
		Assert.Matches(@"HourlyBonusCollector/counterHandler/mLbl  UILabel.text=""(60:00|59:5\d)""", output);
	}

	[Fact]
	public void TheDailyBonusOfTheLoginDataShowsItsDayAndRewardInTheLobbyAndCollectingClosesIt()
	{
		// screens[1] shows the popup from the login data, and screens[2], after collecting, must
		// not contain it.
		string output = Played(null, (ToLobby + "\nshow\ncall DailyBonusPopupHandler.OnClickCollect\nwait 3\nshow").Split('\n'));
		string[] screens = output.Split("\nDeepLink\n");
		Assert.Contains("UI Root/EVS_PopUp_DailyBonus(Clone)/otherDay  UILabel.text=\"TOMORROW\"", screens[1]);
		Assert.Contains("UI Root/EVS_PopUp_DailyBonus(Clone)/multiplier  UILabel.text=\"x3\"", screens[1]);
		Assert.Contains("UI Root/EVS_PopUp_DailyBonus(Clone)/totalCoins  UILabel.text=\"$1,500\"", screens[1]);
		Assert.DoesNotContain("EVS_PopUp_DailyBonus", screens[2]);
		Assert.Contains("POST /telnera-auth/dailybonus/tracking -> 200", output);
	}

	[Fact]
	public void AHourlyBonusTheServerRefusesShowsItsAlertAndKeepsTheBonusReady()
	{
		// An answer of type error; the alert shows its message value, and the bonus must stay in
		// collectState.
		string refused = Overrides(null, "telnera-auth/collect/hourlybonus",
			"{\"type\":\"error\",\"message\":{\"code\":\"701\",\"title\":\"Hourly bonus\",\"value\":\"Your bonus is not ready yet.\"}}");
		string output = Played(refused, (ToLobby + "\ncall HourlyBonusCollector.OnClickCollect\nwait 3\nshow").Split('\n'));
		Assert.Contains("AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"Your bonus is not ready yet.\"", output);
		Assert.Contains("\nHourlyBonusCollector/collectState\n", output);
		Assert.DoesNotContain("HourlyBonusCollector/runningState", output);
	}

	[Fact]
	public void ALevelUpNotificationFillsTheLobbysLevelSliderAndItsHintShowsTheLoyaltyTiers()
	{
		// The level-xp push raises the Level up notification and fills the slider. The hint call
		// then opens the loyalty matrix, which the log must show was requested.
		string output = Played(null, (ToLobby + "\n" + Push("level-xp") + "\nwait 2\ncall CasinoLobby/LevelSlider/LevelSlider.OnClickHint\nwait 2\nshow").Split('\n'));
		Assert.Contains("UI Root/Notification/Heading  UILabel.text=\"Level up!\"", output);
		Assert.Contains("CasinoLobby/LevelSlider/level  UILabel.text=\"LEVEL 4\"", output);
		Assert.Contains("CasinoLobby/LevelSlider/pointDistribution  UILabel.text=\"XP - [73BDE1FF]2050 /[FFFFFF] 3000([73BDE1FF]5%[FFFFFF] )\"", output);
		Assert.Contains("UI Root/loyaltyMatrix(Clone)/table/lyltItemPrefab(Clone)/lyltName  UILabel.text=\"Silver\"", output);
		Assert.Contains("UI Root/loyaltyMatrix(Clone)/table/lyltItemPrefab(Clone)/levelToReach  UILabel.text=\"LEVEL 25\"", output);
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("POST /telnera-auth/get/vip/matrix -> 200", output);
	}

	// The billing plugin's answers (UnitySendMessage to InAppPurchase): ready, then which store products exist. It never reports a purchase.
	const string BillingReady = "send InAppPurchase.InAppPurchasePluginResponseListener {\"response_type\":1,\"status_code\":200}";
	/// <summary>
	/// Ends inside the valid array: each test appends its products, then ],"invalid":[...]}} to
	/// close the JSON.
	/// </summary>
	const string StoreHas = "send InAppPurchase.InAppPurchasePluginResponseListener {\"response_type\":2,\"status_code\":200,\"products\":{\"valid\":[";

	[Fact]
	public void BuyChipsFromTheSlotHeaderShowsTheChipOffersAndAChosenPackageStaysUnpaid()
	{
		// The plugin's ready and product answers are sent by hand once the buy call has had time
		// to start. The first DefaultPackage row is then chosen.
		string output = Played(Native, Then("call SlotGameHeaderHandler.OnClickBuyChips", "wait 5", BillingReady, "wait 1",
			StoreHas + "{\"product_id\":\"chips_50k\",\"price\":\"$4.99\"},{\"product_id\":\"chips_120k\",\"price\":\"$9.99\"}],\"invalid\":[]}}", "wait 2", "show",
			"call SlotGamePlayScene/EVS_PopUp_ChipPackages(Clone)/UIParentTable/DefaultPackage(Clone)/BuyChipsPackageEVS.OnClickPackage", "wait 10", "show"));
		string[] screens = output.Split("\nDeepLink\n");
		const string Offers = "SlotGamePlayScene/EVS_PopUp_ChipPackages(Clone)/UIParentTable/";
		Assert.Contains(Offers + "DefaultPackage(Clone)/PackageName  UILabel.text=\"50,000 Chips\"", screens[1]);
		Assert.Contains(Offers + "BonusPackage(Clone)/PackageChips  UILabel.text=\"120,000\"", screens[1]);
		Assert.Contains(Offers + "BonusPackage(Clone)/IntegerPackagePrice  UILabel.text=\"$ 9.\"", screens[1]);
		Assert.Contains("POST /studio-auth/purchase/select -> 200", output);
		// After the choice, the header balance stays at $25,000 and no alert shows.
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/lblIncrementEffect  UILabel.text=\"$25,000\"", screens[2]);
		Assert.DoesNotContain("AlertDialog(Clone)", screens[2]);
	}

	[Fact]
	public void WhenTheStoreHasNoneOfTheServersPackagesThePurchaseIsCancelledWithAnAlert()
	{
		// The valid list is empty and both products are invalid.
		string output = Played(Native, Then("call SlotGameHeaderHandler.OnClickBuyChips", "wait 5", BillingReady, "wait 1",
			StoreHas + "],\"invalid\":[\"chips_50k\",\"chips_120k\"]}}", "wait 3", "show"));
		Assert.Contains("AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"ERROR_PACKAGES_NOT_AVAILABLE\"", output);
		Assert.DoesNotContain("EVS_PopUp_ChipPackages(Clone)", output);
		Assert.Contains("POST /studio-auth/purchase/cancel -> 200", output);
	}

	[Fact]
	public void BreakTheBankFromTheSlotHeaderOffersTheServersPackageAndBreakingItStaysUnpaid()
	{
		// screens[1] shows the bank popup before breaking it. Breaking sends initiate, and then
		// the plugin reports ready and one product.
		string output = Played(Native, Then("call SlotGameHeaderHandler.OnClickBank", "wait 3", "show", "call BreakTheBankPopUpHandler.OnBreakTheBankBtn", "wait 5",
			BillingReady, "wait 1", StoreHas + "{\"product_id\":\"chips_bank_300k\",\"price\":\"$4.99\"}],\"invalid\":[]}}", "wait 5", "show"));
		string[] screens = output.Split("\nDeepLink\n");
		const string Bank = "SlotGamePlayScene/EVS_PopUp_BreakTheBank(Clone)/";
		Assert.Contains(Bank + "CoinSaved  UILabel.text=\"180,000\"", screens[1]);
		Assert.Contains(Bank + "OrginalPrice  UILabel.text=\"$19.99VALUE\"", screens[1]);
		Assert.Contains(Bank + "BreakTheBankLable  UILabel.text=\"BREAK_NOW_FOR$4.99\"", screens[1]);
		Assert.Contains("POST /studio-auth/purchase/get/breakbank -> 200", output);
		Assert.Contains("POST /studio-auth/purchase/initiate/breakbank -> 200", output);
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/lblIncrementEffect  UILabel.text=\"$25,000\"", screens[2]);
		Assert.DoesNotContain("AlertDialog(Clone)", screens[2]);
	}

	[Fact]
	public void ABankAnswerWithoutAPackageOpensNoPopup()
	{
		// An answer that has coinSaved and currency but no package.
		string empty = Overrides(Native, "studio-auth/purchase/get/breakbank", "{\"coinSaved\":\"180,000\",\"currency\":{\"code\":\"USD\",\"symbol\":\"$\"}}");
		string output = Played(empty, Then("call SlotGameHeaderHandler.OnClickBank", "wait 3", "show"));
		Assert.Contains("POST /studio-auth/purchase/get/breakbank -> 200", output);
		Assert.DoesNotContain("EVS_PopUp_BreakTheBank(Clone)", output);
	}

	[Fact]
	public void ASaleOfferNotificationShowsItsBannerInTheSlotHeaderAndAnAchievementItsPopup()
	{
		// screens[1] follows the sale-offer push, and screens[2] follows the achievement push.
		string output = Played(Native, Then(Push("sale-offer"), "wait 3", "show", Push("achievement"), "wait 2", "show"));
		string[] screens = output.Split("\nDeepLink\n");
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/BannerLabel  UILabel.text=\"50% MORE CHIPS TODAY\"", screens[1]);
		Assert.Contains("SlotGameUnityController/GameHeaderHandler/SaleOffer  UILabel.text=\"50% MORE CHIPS TODAY\"", screens[1]);
		Assert.Contains("UI Root/AchivementsPopUp(Clone)/Heading  UILabel.text=\"High roller\"", screens[2]);
		Assert.Contains("UI Root/AchivementsPopUp(Clone)/SubHeading  UILabel.text=\"You played 100 spins in Fruit Reels.\"", screens[2]);
	}

	/// <summary>
	/// Path prefix of the gifts popup's rows and labels.
	/// </summary>
	const string Gifts = "GiftManager/UIParent/EVS_PopUp_Gifts(Clone)/";

	[Fact]
	public void TheGiftCountComesByNotificationAndTheGiftsPopupListsTheGiftsToCollectThenRedeemsThem()
	{
		// No show follows the collect-all call, so only the redeem request in the log checks it.
		string output = Played(null, (ToLobby + "\n" + Push("gifts") + "\nwait 2\nshow\ncall GiftManager.OnClickGift\nwait 3\nshow\ncall GiftHandler.OnClickCollectAllGift\nwait 3").Split('\n'));
		string[] screens = output.Split("\nDeepLink\n");
		// The notification object's line must be followed directly by its count line reading 2.
		Assert.Contains("\nGiftManager/GiftCountNotification\nGiftManager/NotificationCount  UILabel.text=\"2\"\n", screens[1]);
		Assert.Contains(Gifts + "paginationCollectGift/Prefab(Clone)/PlayerName  UILabel.text=\"Reel Rita\"", screens[2]);
		Assert.Contains(Gifts + "paginationCollectGift/Prefab(Clone)/GiftValue  UILabel.text=\"250\"", screens[2]);
		Assert.Contains(Gifts + "TotalCollectGift  UILabel.text=\"750\"", screens[2]);
		Assert.DoesNotContain("GiftManager/GiftCountNotification\n", screens[2]);
		Assert.Contains("POST /ringitgames-gift/gift/redeem -> 200", output);
	}

	[Fact]
	public void WithNoGiftsToCollectThePopupListsThePlayingFriendsAndAGiftCanBeSent()
	{
		string friends = Overrides(null, "ringitgames-gift/gift/get/playing/friends",
			"{\"pf\":[{\"id\":\"fr-101\",\"name\":\"Lucky Lou\"},{\"id\":\"fr-103\",\"name\":\"Spin Sam\"}],\"tgr\":0}");
		string output = Played(friends, (ToLobby + "\ncall GiftManager.OnClickGift\nwait 3\ncall " + Gifts
			+ "paginationGiftInvite/Prefab(Clone)/FriendsInviteSendGiftItem.OnClickSendGiftToFriend\nwait 3\nshow").Split('\n'));
		string rows = "";
		// Each match is a PlayerName or a ButtonText, in printed order, and the separator
		// alternates between them. Lucky Lou gives "Lucky Lou: ", and GIFT SENT then adds "GIFT
		// SENT; ". This pairing holds only while each row prints its name before its button.
		foreach (Match m in Regex.Matches(output, Regex.Escape(Gifts) + @"paginationGiftInvite/Prefab\(Clone\)/(?:PlayerName|ButtonText)  UILabel.text=""([^""]*)"""))
			rows += m.Groups[1].Value + (rows.EndsWith(": ") ? "; " : ": ");
		Assert.Equal("Lucky Lou: GIFT SENT; Spin Sam: SEND GIFT; ", rows);
		Assert.Contains("POST /ringitgames-gift/gift/to/friend -> 200", output);
	}

	/// <summary>An overrides folder: the files of basis (if any) and the given answers (path, then its JSON).</summary>
	static string Overrides(string basis, params string[] answers)
	{
		// A fresh folder under the temp path, named with a GUID in N form (32 hex digits), so that
		// tests never share answers.
		string dir = Path.Combine(Path.GetTempPath(), "garsavik-answers-" + Guid.NewGuid().ToString("N"));
		if (basis != null)
			foreach (string file in Directory.GetFiles(basis, "*.json", SearchOption.AllDirectories))
			{
				// Keeps each file's path relative to basis, so a request path finds the copy where
				// it would find the original.
				string to = Path.Combine(dir, Path.GetRelativePath(basis, file));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(file, to);
			}
		// Reads the arguments as path and JSON pairs, and a trailing path with no JSON is skipped.
		// A written answer replaces a copied file of the same path. With no basis and no pairs,
		// the folder is never created.
		for (int i = 0; i + 1 < answers.Length; i += 2)
		{
			string to = Path.Combine(dir, answers[i] + ".json");
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.WriteAllText(to, answers[i + 1]);
		}
		return dir;
	}
}
