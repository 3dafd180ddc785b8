// Test harness: the game as the start runs it, with PlayerPrefs in a folder of its own and the
// server stand-in on a free loopback port.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	public readonly GameServer Server;
	public readonly string Url;
	readonly string mData;

	public Game(string responsesDir = null, string data = null, string overridesDir = null)
	{
		mData = data ?? Path.Combine(Path.GetTempPath(), "garsavik-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GARSAVIK_DATA", mData);
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Server = new GameServer(port, responsesDir, overridesDir);
		Server.Start();
		Url = "http://127.0.0.1:" + port;
	}

	/// <summary>Starts the player from a scene, the server chosen as the start does.</summary>
	public Game Start(string scene = SylaTixtate.SCENE_SPLASH)
	{
		Player.Start(Scenes.Table, scene, Scenes.Prefabs, Scenes.Assets, Scenes.Values);
		GameStart.UseServer(Url);
		return this;
	}

	public string Do(string line) { return Player.Execute(line); }

	public void Dispose()
	{
		Server.Stop();
	}
}
