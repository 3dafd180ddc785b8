using Xunit;

// The slot jobs as a player runs them: from the slot lobby into a slot game and back.
public class SlotJobTests
{
	[Fact]
	public void ALobbySlotGameOpensAsTheGameDataSaysAndBackReturnsToTheLobby()
	{
		using (Game game = new Game())
		{
			string output = JobTests.Play(game, JobTests.Data(), "wait 8", "call LoginSceneManager.OnClickGuestLogin", "wait 10",
				"call SlotGameItem.OnClickGame", "wait 5", "show", "call WebCasinoGame.OnClickBackListener", "wait 5", "show");
			string[] screens = ("\n" + output).Split("\nDeepLink\n");
			Assert.Equal(3, screens.Length);
			Assert.Contains("\nWebCasinoGame\n", screens[1]);
			Assert.DoesNotContain("\nCasinoLobby\n", screens[1]);
			Assert.DoesNotContain("\nWebCasinoGame\n", screens[2]);
			Assert.Contains("\nCasinoLobby/ChipBal  UILabel.text=\"$25,000\"\n", screens[2]);
		}
	}
}
