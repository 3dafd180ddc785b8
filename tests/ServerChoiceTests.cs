/*
 * Checks that the configuration screen redirects the services: after Player.Start with the Table
 * scene and TempConfig's scene, both URL fields get the test server's URL, and ChangeInstance
 * applies them to the auth and slot URLs but not the gift URL.
 */
using UnityEngine;
using Xunit;

public class ServerChoiceTests
{
	[Fact]
	public void ConfigScreenSavesTheChosenServersAndTheServicesUseThem()
	{
		using (var game = new Game())
		{
			Player.Start(Scenes.Table, TempConfig.SceneName);
			Assert.Equal("https://auth.casinoservice.example", ApplicationProperty.AuthServerUrl);
			game.Do("set TempConfig.authURLInputField " + game.Url);
			game.Do("set TempConfig.gameURLInputField " + game.Url);
			game.Do("call TempConfig.ChangeInstance");

			Assert.Equal(game.Url, ApplicationProperty.AuthServerUrl);
			Assert.Equal(game.Url, ApplicationProperty.CasinoSlotServiceUrl);
			// HTTPManager's auth URL is the chosen auth server with /telnera-auth appended.
			Assert.Equal(game.Url + "/telnera-auth", GarsaVik.HTTPService.HTTPManager.GARSAVIK_AUTH_SERVER_URL);
			Assert.Equal("https://gift.casinoservice.example", ApplicationProperty.GiftServerUrl);
		}
	}
}
