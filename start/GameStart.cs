// The start: stores the server a tester would pick on the config screen, then runs the player
// from the splash scene, reading typed input lines (see README).
using System;
using UnityEngine;

public static class GameStart
{
	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--server");
		string server = i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
		UseServer(server);
		Player.Start(Scenes.Table, SylaTixtate.SCENE_SPLASH, Scenes.Prefabs, Scenes.Assets, Scenes.Values);
		Player.Run(Console.In, Console.Out);
	}

	/// <summary>What TempConfig.ChangeInstance keeps, for every service: the server's base URL.</summary>
	public static void UseServer(string server)
	{
		if (string.IsNullOrEmpty(server))
			return;
		foreach (string key in new[] { ApplicationProperty.ACTIVE_AUTH_INSTANCE, ApplicationProperty.ACTIVE_GAME_INSTANCE,
			ApplicationProperty.ACTIVE_GIFT_INSTANCE, ApplicationProperty.ACTIVE_LOGS_INSTANCE, ApplicationProperty.ACTIVE_LBD_INSTANCE })
			PlayerPrefs.SetString(key, server);
	}
}
