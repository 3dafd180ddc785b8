// Stand-in for Unity's UnityEngine.Input, Touch and TouchScreenKeyboard (not the engine): no keys pressed, no touches, no keyboard shown.
using System;

namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public class TouchScreenKeyboard
	{
		public static bool visible { get { return false; } }
		public bool active { get; set; }
	}
}
