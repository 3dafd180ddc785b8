/*
 * Reaches the profile and the wallet through the start program and checks printed screens and
 * logged requests, like the notification tests. ToProfile and ToWallet are command prefixes each
 * test extends, and Count matches a log or screen line whether or not text follows it. SlowRelay
 * sits between the start program and the game's server in one test, delaying only requests whose
 * body holds a given text. That lets the test show a screen while a page is still loading. One
 * test writes its own override files so the server answers with an empty wallet and a single
 * history page.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The profile and money jobs as a player reaches them: guest login, a server alert's button opens the
// sports lobby, whose hamburger menu (rows from the SmartFox login data) opens the profile; from the
// profile the wallet (withdraw, transaction history, add funds) and the game history.
public class ProfileMoneyJobTests
{
	/// <summary>
	/// Guest login, then a pushed alert whose OK opens the sports lobby, then the hamburger menu's
	/// profile row; the waits cover the server round trips.
	/// </summary>
	static readonly string[] ToProfile = { "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10",
		"push pushes/sports-lobby-alert.json", "wait 3", "call AlertDialogItem.OnClickButtonOk", "wait 5",
		"call SportsLobbySceneManager.OnClickSportLobbyMenu",
		"call SportsLobbySceneManager/hamburgerMenu/menuTable/MENU_ITEM_PROFILE/HamburgerMenuItemHandler.OnClickMenuItem", "wait 5" };

	/// <summary>
	/// Continues from the profile to the account funds screen, so every wallet test starts there.
	/// </summary>
	static readonly string[] ToWallet = ToProfile.Concat(new[] { "call UserProfile.ShowAccountFunds", "wait 5" }).ToArray();

	/// <summary>
	/// Same splitting as in the notification tests: index 0 is what came before the first `show`,
	/// and the server log lands in the last piece.
	/// </summary>
	static string[] Screens(string output) { return ("\n" + output).Split("\nDeepLink\n"); }

	/// <summary>
	/// The escaped line must fill a whole line or be followed by a space. For example, "POST
	/// /telnera-auth/auth/userprofile/set -&gt; 200" matches a log line that ends with a JSON body
	/// after a space, but not one with "-&gt; 2000".
	/// </summary>
	static int Count(string output, string line) { return Regex.Matches(output, "^" + Regex.Escape(line) + "( .*)?$", RegexOptions.Multiline).Count; }

	[Fact]
	public void TheSportsMenusProfileRowShowsTheNameTheBalancesAndTheRecord()
	{
		using (Game game = new Game())
		{
			string screen = JobTests.Played(game, ToProfile.Concat(new[] { "show" }).ToArray());
			Assert.Contains("POST /telnera-auth/userprofile/get -> 200", screen);
			Assert.Contains("\nUserProfile\n", screen);
			// The profile prints the guest name in capitals, where the lobby showed it in mixed
			// case.
			Assert.Contains("UserProfile/userName  UILabel.text=\"GUEST 7F3A\"", screen);
			Assert.Contains("UserProfile/record  UILabel.text=\"5-2-1\"", screen);
			Assert.Contains("UserProfile/acc  UILabel.text=\"71%\"", screen);
			Assert.Contains("UserProfile/cb  UILabel.text=\"120.50\"", screen);
			Assert.Contains("UserProfile/pcb  UILabel.text=\"25,000\"", screen);
			Assert.Contains("UserProfile/favTeamName  UILabel.text=\"[b]HGL[/b]-Harbor City\"", screen);
			Assert.Contains("UserProfile/recentTrophyGrid/trophyItem_Small(Clone)/CustomLabelItem  UILabel.text=\"FIRST WIN\"", screen);
		}
	}

	[Fact]
	public void EditingTheProfileSetsTheFavouriteTeamPickedFromTheListAndTheAvatarPickedFromTheGallery()
	{
		using (Game game = new Game())
		{
			// Picks the second team row and then the first gallery avatar. screens[1] is the team
			// list and screens[2] the profile after the pick, with the team list gone.
			string output = JobTests.Played(game, ToProfile.Concat(new[] { "call UserProfile.ShowFavTeam", "wait 3", "show",
				"press UserProfile/favTeamGrid/Team/SelectedTeam_txt#2", "wait 3", "show",
				"call UserProfile.OnClickAvathar", "wait 3", "press UserProfile/avatharTable/UserProfile_EditProfilePicture_Gallery_listItem(Clone)#1", "wait 3" }).ToArray());
			string[] screens = Screens(output);
			Assert.Contains("UserProfile/favTeamGrid/Team/SelectedTeam_txt  UILabel.text=\"[b]VFX[/b]-Green Valley\"", screens[1]);
			Assert.Contains("UserProfile/favTeamName  UILabel.text=\"[b]VFX[/b]-Green Valley\"", screens[2]);
			Assert.DoesNotContain("\nUserProfile/favTeam\n", screens[2]);
			// Two profile updates are expected, one for the team and one for the avatar.
			Assert.Equal(2, Count(output, "POST /telnera-auth/auth/userprofile/set -> 200"));
			Assert.Contains("POST /telnera-auth/auth/userprofile/avatars -> 200", output);
		}
	}

	[Fact]
	public void ChoosingTheFirstTeamOrAvatarAgainSendsItAndTheAvatarUrlCarriesThePathOnce()
	{
		using (Game game = new Game())
		{
			// Picks team two and then team one, then avatars one, two and one in turn. This checks
			// that re-choosing the first entry still sends a request.
			string output = JobTests.Played(game, ToProfile.Concat(new[] { "call UserProfile.ShowFavTeam", "wait 3", "press UserProfile/favTeamGrid/Team/SelectedTeam_txt#2", "wait 3",
				"call UserProfile.ShowFavTeam", "wait 3", "press UserProfile/favTeamGrid/Team/SelectedTeam_txt#1", "wait 3",
				"call UserProfile.OnClickAvathar", "wait 3", "press UserProfile/avatharTable/UserProfile_EditProfilePicture_Gallery_listItem(Clone)#1", "wait 3",
				"call UserProfile.OnClickAvathar", "wait 3", "press UserProfile/avatharTable/UserProfile_EditProfilePicture_Gallery_listItem(Clone)#2", "wait 3",
				"call UserProfile.OnClickAvathar", "wait 3", "press UserProfile/avatharTable/UserProfile_EditProfilePicture_Gallery_listItem(Clone)#1", "wait 3" }).ToArray());
			// Re-choosing the first team must send its id, t-12, in the update body.
			Assert.Contains("POST /telnera-auth/auth/userprofile/set -> 200 {\"ftid\":\"t-12\"}", output);
			// Only the last user-variables request is checked, since it follows the final avatar
			// pick.
			string last = output.Split('\n').Last(l => l.StartsWith("POST /sfs/setuservariables"));
			// The host and port must be followed directly by the avatar path, so a URL carrying
			// the path twice fails the match.
			Assert.Matches("\"url\":\"http://127.0.0.1:\\d+/assets/avatars/av_02.png\"", last);
		}
	}

	[Fact]
	public void TheWalletShowsTheFundsThenWithdrawListsCountriesAndStatesShowsThePolicyAndSubmits()
	{
		using (Game game = new Game())
		{
			// Five `show` commands give six pieces. The first submit with 10 sits below the shown
			// $20 minimum, and the second with 50 is meant to go through.
			string[] screens = Screens(JobTests.Played(game, ToWallet.Concat(new[] { "show", "call AccountFunds.OnClickWithdrawFunds", "wait 5", "show",
				"call WithdrawFunds.OpenCountryList", "press WithdrawFunds/countryPagination/countryGrid/item0/OnClick", "wait 3",
				"call WithdrawFunds.OpenStateList", "press WithdrawFunds/stateGrid/state_item(Clone)",
				"set WithdrawFunds.amountTowd 10", "set WithdrawFunds.firstName Ann", "set WithdrawFunds.lastname Lee",
				"set WithdrawFunds.street1 1 Main St", "set WithdrawFunds.street2 Apt 2", "set WithdrawFunds.city Salem", "set WithdrawFunds.zip 97301",
				"call WithdrawFunds.OnClickWithDrawPolicy", "wait 2", "show", "press WithdrawFunds/submitBtn", "wait 3", "show",
				"set WithdrawFunds.amountTowd 50", "press WithdrawFunds/submitBtn", "wait 3", "show" }).ToArray()));
			Assert.Equal(6, screens.Length);
			Assert.Contains("AccountFunds/fundsBal  UILabel.text=\"$120.50\"", screens[1]);
			Assert.Contains("AccountFunds/bonusFunds  UILabel.text=\"$10.00\"", screens[1]);
			Assert.Contains("AccountFunds/pickitchipBal  UILabel.text=\"25,000\"", screens[1]);
			Assert.Contains("WithdrawFunds/availableForWD  UILabel.text=\"$100.00\"", screens[2]);
			Assert.Contains("WithdrawFunds/minWithdrawl  UILabel.text=\"(Withdrawl Amount - Minimum $20 and Maximum $500 )\"", screens[2]);
			Assert.Contains("WithdrawFunds/countryPagination/countryGrid/item1/Name  UILabel.text=\"Canada\"", screens[2]);
			Assert.Contains("WithdrawFunds/stateGrid/state_item(Clone)  UILabel.text=\"OR-Oregon\"", screens[3]);
			Assert.Contains("WithdrawFunds/selectedState  UILabel.text=\"Oregon\"", screens[3]);
			Assert.Contains("WithdrawFunds/EVS_PopUp_TOS(Clone)/HeaderLabel  UILabel.text=\"WITHDRAW_POLICY\"", screens[3]);
			// After the first submit, with 10, no dialog is on screen.
			Assert.DoesNotContain("WithdrawFunds/AlertDialog(Clone)", screens[4]);
			// Request lines are checked in screens[5] because the server log is appended after the
			// last `show`.
			Assert.Contains("GET /telnera-auth/funds/active/state/US -> 200", screens[5]);
			// Only one completion request may be logged in total, so the submit with 10 sent none.
			Assert.Equal(1, Count(screens[5], "POST /telnera-auth/funds/withdraw/complete -> 200"));
			Assert.Matches("POST /telnera-auth/funds/withdraw/complete -> 200 .*\"atw\":\"50\"", screens[5]);
			Assert.Contains("WithdrawFunds/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"Withdrawal of $50.00 requested\"", screens[5]);
		}
	}

	[Fact]
	public void TheTransactionHistoryShowsAPageAsksOnceForTheNextWhileItLoadsAndOpensAgainFromTheWallet()
	{
		// The relay delays only requests whose body holds "cp":"2", the request for the second
		// history page.
		using (Game game = new Game())
		using (SlowRelay relay = new SlowRelay(game.Url, "\"cp\":\"2\""))
		{
			// The first reach-end is followed at once by `show`, so screens[2] is taken while page
			// two is still delayed. The second reach-end comes during that delay, then back and
			// reopening load page one again.
			string output = JobTests.PlayedThrough(relay.Url, ToWallet.Concat(new[] { "call AccountFunds.OnClickTransactionHistory", "wait 5", "show",
				"call TransactionHistory.OnScrillViewReachEnd", "show", "call TransactionHistory.OnScrillViewReachEnd", "wait 5",
				"call TransactionHistory.OnClickBackListener", "wait 5", "call AccountFunds.OnClickTransactionHistory", "wait 5", "show" }).ToArray());
			string[] screens = Screens(output);
			Assert.Equal(4, screens.Length);
			Assert.Contains("TransactionHistory/transactionHistoryPagination/TransactionHistoryGrid/item0/RefId  UILabel.text=\"#tx-1002\"", screens[1]);
			Assert.Contains("TransactionHistory/transactionHistoryPagination/TransactionHistoryGrid/item0/TransactionType  UILabel.text=\"DEPOSIT\"", screens[1]);
			Assert.Contains("TransactionHistory/transactionHistoryPagination/TransactionHistoryGrid/item0/BonusAmount  UILabel.text=\"$50.00\"", screens[1]);
			Assert.Contains("TransactionHistory/transactionHistoryPagination/TransactionHistoryGrid/item1/TransactionType  UILabel.text=\"CHIP PURCHASE\"", screens[1]);
			Assert.Contains("TransactionHistory/transactionHistoryPagination/TransactionHistoryGrid/item1/ChipBalance  UILabel.text=\"25,000\"", screens[1]);
			// A status dialog stands over the list while the delayed page loads.
			Assert.Contains("\nTransactionHistory/StatusDialog(Clone)\n", screens[2]);
			Assert.Contains("\nTransactionHistory/transactionHistoryPagination\n", screens[3]);
			Assert.DoesNotContain("StatusDialog(Clone)", screens[3]);
			// The second reach-end during loading must not ask again: one page-two request in all.
			Assert.Equal(1, Regex.Matches(output, "^POST /telnera-auth/purchase/txn/history -> 200 .*\"cp\":\"2\"", RegexOptions.Multiline).Count);
			// Page one is asked for twice, on the first open and on reopening from the wallet.
			Assert.Equal(2, Regex.Matches(output, "^POST /telnera-auth/purchase/txn/history -> 200 .*\"cp\":\"1\"", RegexOptions.Multiline).Count);
		}
	}

	/// <summary>Passes each request on to the game's server and hands back its answer; a request whose body holds the
	/// given text is answered two seconds late, as from a distant server.</summary>
	sealed class SlowRelay : IDisposable
	{
		/// <summary>
		/// Listens on the relay's own loopback port; closing it in Dispose ends the accept loop.
		/// </summary>
		readonly HttpListener mListener = new HttpListener();
		readonly HttpClient mClient = new HttpClient();
		public readonly string Url;

		public SlowRelay(string server, string slow)
		{
			// Port 0 lets the system pick a free loopback port. The probe is stopped before the
			// HttpListener binds that port through its prefix.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			mListener.Prefixes.Add(Url + "/");
			mListener.Start();
			// Background thread, so a test run is not held open by the blocking accept loop.
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						// GetContext blocks until a request arrives. Once the listener is closed
						// it throws, and the empty catch ends the thread quietly.
						HttpListenerContext context = mListener.GetContext();
						// Each request is handled on the thread pool, so a delayed page does not
						// hold up other requests made meanwhile.
						ThreadPool.QueueUserWorkItem(_ => Relay(context, server, slow));
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		void Relay(HttpListenerContext context, string server, string slow)
		{
			// The whole body is read first, because the delay is chosen by its text.
			string sent = new StreamReader(context.Request.InputStream).ReadToEnd();
			if (sent.Contains(slow)) Thread.Sleep(2000);
			// Method, path and query are kept, with only the server's base URL swapped in; request
			// headers are not copied.
			HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), server + context.Request.Url.PathAndQuery);
			// A body is attached only when one was sent, so bodiless requests such as GET go out
			// without content.
			if (sent.Length > 0) request.Content = new StringContent(sent);
			// The synchronous Send blocks this pool thread until the game's server answers.
			HttpResponseMessage answer = mClient.Send(request);
			byte[] body = answer.Content.ReadAsByteArrayAsync().Result;
			// Only the status code and body are passed back; the answer's headers are not copied.
			context.Response.StatusCode = (int)answer.StatusCode;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		/// <summary>
		/// Only the listener is closed; the HttpClient stays open.
		/// </summary>
		public void Dispose() { mListener.Close(); }
	}

	[Fact]
	public void AddFundsShowsTheDepositScreenAndSendsThePickedPackageWhichStaysUnpaid()
	{
		using (Game game = new Game())
		{
			// Selects the package through its handler and then deposits. The test expects a select
			// request but no completion, so the purchase stays unpaid.
			string output = JobTests.Played(game, ToWallet.Concat(new[] { "call AccountFunds.OnClickAddFunds", "wait 8", "show",
				"call AddFunds/packageTable/GOPackageItem(Clone)/AddFundPackageHandler.OnSelectPackage", "call AddFunds.OnClickDeposit", "wait 5", "show" }).ToArray());
			string[] screens = Screens(output);
			Assert.Contains("POST /studio-auth/purchase/initiate/buychips -> 200", output);
			Assert.Contains("AddFunds/lblCurrencySymbol  UILabel.text=\"$\"", screens[1]);
			// Count matches the bare object path line as well as lines carrying a component after
			// it, so this counts the lines for the package clones on the deposit screen.
			Assert.Equal(2, Count(screens[1], "AddFunds/packageTable/GOPackageItem(Clone)"));
			Assert.Contains("POST /studio-auth/purchase/select -> 200", output);
			Assert.DoesNotContain("/purchase/complete", output);
			Assert.Contains("\nAddFunds\n", screens[2]);
		}
	}

	[Fact]
	public void TheProfilesGameHistoryListsThePlayersPastGames()
	{
		using (Game game = new Game())
		{
			string output = JobTests.Played(game, ToProfile.Concat(new[] { "call UserProfile.OnClickPickHistory", "wait 5", "show" }).ToArray());
			Assert.Contains("POST /telnera-sports/game/gamehistory/V2.0 -> 200", output);
			Assert.Equal(1, Count(output, "GameHistorySceneManager/AcitveGamePagination/Prefab(Clone)"));
			Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"PRESEASON PLAY BY PLAY\"", output);
			Assert.Contains("Prefab(Clone)/CustomLabelItem  UILabel.text=\"20 / 20\"", output);
			Assert.Contains("Prefab(Clone)/Label  UILabel.text=\"COMMON_BUTTON_VIEW\"", output);
		}
	}

	[Fact]
	public void AWithdrawWithEmptyFieldsOrADepositBelowTheMinimumIsRefusedWithoutARequest()
	{
		using (Game game = new Game())
		{
			// Submitting the empty withdraw form fills screens[1] with validation labels. Back,
			// then a deposit of 5 with the value-change handler run, gives the add-funds alert in
			// screens[2].
			string[] screens = Screens(JobTests.Played(game, ToWallet.Concat(new[] { "call AccountFunds.OnClickWithdrawFunds", "wait 5",
				"call WithdrawFunds.OnClickSubmit", "wait 1", "show", "call WithdrawFunds.OnClickBackListener", "wait 5",
				"call AccountFunds.OnClickAddFunds", "wait 8", "set AddFunds._inptDepositAmt 5", "call AddFunds.OnValueChangeDepositAmount",
				"call AddFunds.OnClickDeposit", "wait 2", "show" }).ToArray()));
			Assert.Equal(3, screens.Length);
			Assert.Contains("WithdrawFunds/validAtwd  UILabel.text=\"COMMON_LABEL_VALIDATE_WITHDRAW_AMT\"", screens[1]);
			Assert.Contains("WithdrawFunds/validFirstName  UILabel.text=\"COMMON_LABEL_VALIDATE_WITHDRAW_FULLNAME\"", screens[1]);
			Assert.Contains("WithdrawFunds/validCountry  UILabel.text=\"COMMON_LABEL_VALIDATE_COUNTRY\"", screens[1]);
			Assert.Contains("AddFunds/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"ADDFUNDS_PACKAGE_DESCRIPTION\"", screens[2]);
			// screens[2] is the last piece and holds the whole server log, so these checks cover
			// every request of the run.
			Assert.DoesNotContain("/withdraw/complete", screens[2]);
			Assert.DoesNotContain("/purchase/select", screens[2]);
		}
	}

	[Fact]
	public void AWithdrawAmountThatIsNoWholeNumberOrAMissingFirstNameSendsNothing()
	{
		using (Game game = new Game())
		{
			// The amount is set to 12.5 and then to 50, and the first name is never set. The
			// submit must therefore stop at the name check.
			string[] screens = Screens(JobTests.Played(game, ToWallet.Concat(new[] { "call AccountFunds.OnClickWithdrawFunds", "wait 5",
				"call WithdrawFunds.OpenCountryList", "press WithdrawFunds/countryPagination/countryGrid/item0/OnClick", "wait 3",
				"call WithdrawFunds.OpenStateList", "press WithdrawFunds/stateGrid/state_item(Clone)",
				"set WithdrawFunds.amountTowd 12.5", "set WithdrawFunds.amountTowd 50", "set WithdrawFunds.lastname Lee",
				"set WithdrawFunds.street1 1 Main St", "set WithdrawFunds.street2 Apt 2", "set WithdrawFunds.city Salem", "set WithdrawFunds.zip 97301",
				"press WithdrawFunds/submitBtn", "wait 3", "show" }).ToArray()));
			// screens[0] holds all output before the `show`, including what the `set` commands
			// printed, so no error line may appear there.
			Assert.DoesNotContain("error: ", screens[0]);
			Assert.Contains("WithdrawFunds/validFirstName  UILabel.text=\"COMMON_LABEL_VALIDATE_WITHDRAW_FULLNAME\"", screens[1]);
			Assert.DoesNotContain("/withdraw/complete", screens[1]);
		}
	}

	[Fact]
	public void AnEmptyWalletRefusesAWithdrawAndTheLastHistoryPageAsksForNoMore()
	{
		// A fresh override directory per run; its files replace the server's usual answers for the
		// wallet and the history.
		string overrides = Path.Combine(Path.GetTempPath(), "garsavik-money-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(overrides, "telnera-auth", "funds"));
		Directory.CreateDirectory(Path.Combine(overrides, "telnera-auth", "purchase", "txn"));
		// A zero balance with withdrawal not allowed, so the withdraw button shows an alert and
		// never starts a withdrawal.
		File.WriteAllText(Path.Combine(overrides, "telnera-auth", "funds", "wallet.json"), "{\"fb\":0,\"pckb\":\"25000\",\"bnsf\":\"0\",\"cs\":\"$\",\"wtdAllowed\":\"false\"}");
		// One page of one transaction, with a total page count of 1.
		File.WriteAllText(Path.Combine(overrides, "telnera-auth", "purchase", "txn", "history.json"),
			"{\"cp\":1,\"ipp\":10,\"tp\":1,\"np\":0,\"txn\":[{\"trd\":\"tx-1001\",\"td\":\"1725710400000\",\"tt\":\"CHIP PURCHASE\",\"ta\":\"25000\",\"ba\":\"25000\"}]}");
		using (Game game = new Game(null, null, overrides))
		{
			string output = JobTests.Played(game, ToWallet.Concat(new[] { "call AccountFunds.OnClickWithdrawFunds", "wait 1", "show",
				"call AlertDialogItem.OnClickButtonOk", "call AccountFunds.OnClickTransactionHistory", "wait 5", "call TransactionHistory.OnScrillViewReachEnd", "wait 5", "show" }).ToArray());
			Assert.Contains("AccountFunds/fundsBal  UILabel.text=\"$0.00\"", output);
			Assert.Contains("AccountFunds/AlertDialog(Clone)/CustomLabelItem  UILabel.text=\"You don't have sufficient amount to withdraw\"", output);
			Assert.DoesNotContain("/withdraw/initiate", output);
			Assert.Contains("TransactionHistory/transactionHistoryPagination/TransactionHistoryGrid/item0/RefId  UILabel.text=\"#tx-1001\"", output);
			// Reaching the end of the only page must not ask for another, so the history is
			// requested once.
			Assert.Equal(1, Count(output, "POST /telnera-auth/purchase/txn/history -> 200"));
		}
	}
}
