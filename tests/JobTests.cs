using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The jobs as a player runs them: the start program with the server stand-in, typed input lines,
// and what `show` prints.
public class JobTests
{
	internal static string Play(Game game, string data, params string[] lines) { return Play(game.Url, data, lines); }

	/// <summary>What the start prints when pointed at the given server (the game's own, or a relay to it).</summary>
	internal static string Play(string server, string data, params string[] lines)
	{
		StringWriter output = new StringWriter();
		Run(server, data, TextWriter.Synchronized(output), lines);
		return output.ToString();
	}

	/// <summary>Runs the start program against the server with the typed lines; writes each line it prints to output.</summary>
	internal static void Run(string server, string data, TextWriter output, params string[] lines)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GarsaVikStart.dll") + "\" --server " + server);
		info.RedirectStandardInput = info.RedirectStandardOutput = true;
		info.UseShellExecute = false;
		info.WorkingDirectory = AppContext.BaseDirectory;
		info.Environment["GARSAVIK_DATA"] = data;
		using (Process p = new Process { StartInfo = info })
		{
			p.OutputDataReceived += (s, e) => { if (e.Data != null) output.WriteLine(e.Data); };
			p.Start();
			p.BeginOutputReadLine();
			foreach (string line in lines) p.StandardInput.WriteLine(line);
			p.StandardInput.WriteLine("quit");
			Assert.True(p.WaitForExit(120000));
			p.WaitForExit();
		}
	}

	/// <summary>What the start prints, then what the server stand-in of this process logged meanwhile.</summary>
	internal static string Played(Game game, params string[] lines) { return PlayedThrough(game.Url, lines); }

	/// <summary>Played, with the start pointed at the given server.</summary>
	internal static string PlayedThrough(string server, params string[] lines)
	{
		StringWriter served = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(TextWriter.Synchronized(served));
		try
		{
			return Play(server, Data(), lines) + "\n== served\n" + served;
		}
		finally
		{
			Console.SetOut(old);
		}
	}

	internal static string Data() { return Path.Combine(Path.GetTempPath(), "garsavik-job-" + Guid.NewGuid().ToString("N")); }

	[Fact]
	public void StartUpShowsTheWelcomeScreenThenGuestLoginReachesTheSlotLobbyAndTheNextStartGoesStraightThere()
	{
		using (Game game = new Game())
		{
			string data = Data();
			string welcome = Play(game, data, "wait 8", "show", "call LoginSceneManager.OnClickGuestLogin", "wait 10", "show");
			string[] screens = welcome.Split("\nLoginSceneManager\n");
			Assert.Equal(2, screens.Length);
			Assert.Contains("LoginSceneManager/BonusInfoText  UILabel.text=\"Sign up today and get 25,000 free chips!\"", screens[1]);
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", screens[1]);
			Assert.Contains("CasinoLobby/LblUserName  UILabel.text=\"Guest 7F3A\"", screens[1]);
			Assert.Equal(3, Regex.Matches(screens[1], @"^CasinoLobby/slotGameTable/slotGameItem\(Clone\)$", RegexOptions.Multiline).Count);
			Assert.Contains("UnlockLevel  UILabel.text=\"LEVEL 5\"", screens[1]);

			string again = Play(game, data, "wait 10", "show");
			Assert.DoesNotContain("\nLoginSceneManager\n", again);
			Assert.Contains("CasinoLobby/ChipBal  UILabel.text=\"$25,000\"", again);
		}
	}

	[Fact]
	public void AForcedUpdateAnswerShowsTheUpdatePopupAndStopsThere()
	{
		string forced = Path.Combine(AppContext.BaseDirectory, "responses-forced-update");
		using (Game game = new Game(null, null, forced))
		{
			string screen = Play(game, Data(), "wait 8", "show");
			Assert.Contains("EVS_PopUp_VersionUpdate(Clone)/Title  UILabel.text=\"Update required\"", screen);
			Assert.Contains("EVS_PopUp_VersionUpdate(Clone)/Label  UILabel.text=\"Update\"", screen);
			Assert.DoesNotContain("\nLoginSceneManager\n", screen);
		}
	}
}
