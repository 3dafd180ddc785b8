using System.Collections.Generic;
using SFSAbstract;
using UnityEngine;
using Xunit;

// SFSManager connects to the server stand-in, logs in on its own
// (auto login with the saved session), and the login's lobby data reaches SFSRequest's handler,
// which applies it and tells the auth listener.
public class SmartFoxLoginTests
{
	class Listener : ISFSResponseListner
	{
		public readonly List<string> Heard = new List<string>();

		public void SFSResponse(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
		{
			Heard.Add(status + " " + type);
		}
	}

	[Fact]
	public void ConnectsLogsInAndTheLobbyDataReachesTheHandler()
	{
		using (Game game = new Game())
		{
			game.Start(TempConfig.SceneName);
			PlayerPrefs.SetString("SESID", "gvt-sample-7f3a2c9e");
			PlayerPrefs.SetString("zone", "EVSSlots");
			UserProperty.ChipBalance = 0;
			Listener auth = new Listener();
			SFSRequest handler = new SFSRequest(SFSManager.pInstance);
			handler.SetAuthLisner(auth);

			handler.ConnectSfs(GameServer.Host, game.Server.Port, true);

			Assert.True(Frames.Until(() => auth.Heard.Count > 0));
			Assert.Equal(new[] { "Success Login" }, auth.Heard);
			Assert.True(SFSManager.IsSfsConnected);
			Assert.True(SFSManager.IsSfsLoggedIn);
			Assert.False(SFSManager.IsBusy);
			Assert.Equal(game.Url + "/", Constants.S3_ROOT);
			Assert.Equal(25000, UserProperty.ChipBalance);
			Assert.Contains("guest_7f3a2c", (string)SFSManager.LobbyData);
		}
	}
}
