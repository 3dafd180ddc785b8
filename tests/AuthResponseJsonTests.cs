/*
 * Parses three replies in turn: a full sign-in reply, one with keys missing, and a flat reply.
 * UserProperty.IsTOSRequiered is static state that each ToJson sets, so every check of it must
 * come right after its own parse and before the next one.
 */
using UnityEngine;
using Xunit;

// The sign-in reply read by AutheticationResponse.ToJson (each
// section re-parsed from its node's JSON text) and the flat AuthResponse, with keys present and
// missing, and the defaults src takes for missing keys.
public class AuthResponseJsonTests
{
	[Fact]
	public void SignInReplyReadsItsValuesAndMissingKeysGiveTheDefaultsSrcChecksFor()
	{
		using (Game game = new Game())
		{
			game.Start(TempConfig.SceneName);

			// tos true makes IsTOSRequiered false. ul becomes UnlockedApp, and the lobby's name
			// becomes ZoneName.
			AutheticationResponse full = AutheticationResponse.ToJson(@"{
				""sessionInfo"": { ""garsaVikToken"": ""gvt-1"", ""authToken"": ""ath-1"", ""skin"": ""EVS"", ""demoPlay"": false },
				""userInfo"": { ""userName"": ""guest_1"", ""tos"": true, ""profile"": { ""chips"": { ""balance"": ""25000"" },
					""settings"": { ""sound"": true, ""ul"": [""NFL"", ""EPL""] } } },
				""lobby"": { ""server"": ""127.0.0.1"", ""port"": 9933, ""name"": ""EVSSlots"" } }");
			Assert.Equal("gvt-1", full.SessionInfo.GarsaVikToken);
			Assert.Equal("EVS", full.SessionInfo.Skin);
			Assert.Equal("guest_1", full.UserInfo.UserName);
			Assert.False(UserProperty.IsTOSRequiered);
			Assert.Equal("25000", full.UserInfo.Profile.Chips.Balance);
			Assert.True(full.UserInfo.Profile.Settings.Sound);
			Assert.Equal(new[] { "NFL", "EPL" }, full.UserInfo.Profile.Settings.UnlockedApp);
			Assert.Equal(9933, full.LobbyConnect.Port);
			Assert.Equal("EVSSlots", full.LobbyConnect.ZoneName);
			Assert.Null(full.Error);
			Assert.Null(full.VersionUpdateDetails);

			// This sessionInfo lacks skin and demoPlay, and SessionInfo comes back null as a
			// whole. No tos gives IsTOSRequiered true, an empty settings object gives null
			// Settings, and an empty port string gives -1.
			AutheticationResponse partial = AutheticationResponse.ToJson(@"{
				""sessionInfo"": { ""garsaVikToken"": ""gvt-1"", ""authToken"": ""ath-1"" },
				""userInfo"": { ""profile"": { ""settings"": {} } },
				""lobby"": { ""server"": ""127.0.0.1"", ""port"": """", ""name"": ""EVSSlots"" } }");
			Assert.Null(partial.SessionInfo);
			Assert.Null(partial.UserInfo.UserName);
			Assert.True(UserProperty.IsTOSRequiered);
			Assert.Null(partial.UserInfo.Profile.Settings);
			Assert.Equal(-1, partial.LobbyConnect.Port);

			// Only username is present; the missing keys give empty strings, 0 and false.
			AuthResponse flat = AuthResponse.JSONToAuthResponse(@"{ ""username"": ""guest_1"" }");
			Assert.Equal("guest_1", flat.UserName);
			Assert.Equal("", flat.GarsaVikToken);
			Assert.Equal("", flat.IP);
			Assert.Equal(0, flat.Port);
			Assert.False(flat.Validemail);
		}
	}
}
