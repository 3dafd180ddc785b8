// Test helper: runs the player's frames at about real speed until a condition holds, for replies
// that come over real HTTP (a frame waits on requests only up to its own length).
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Frames
{
	public static bool Until(Func<bool> done, float seconds = 15f)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done())
		{
			if (clock.Elapsed.TotalSeconds > seconds) return false;
			Player.Frame();
			Thread.Sleep(10);
		}
		return true;
	}
}
