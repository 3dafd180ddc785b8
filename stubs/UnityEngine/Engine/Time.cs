// Stand-in for Unity's UnityEngine.Time (not the engine): the player's game clock, advanced one fixed step per frame.
namespace UnityEngine
{
	/// <summary>
	/// Advances a clock by a fixed 1/30 s each frame, unlike Unity's measured frame time, and
	/// ignores any value assigned to fixedDeltaTime.
	/// </summary>
	public static class Time
	{
		internal const float Step = 1f / 30f;
		internal static float gameTime, unscaledTime, dt, udt;
		internal static int frames;
		static float scale = 1f;

		internal static void Reset()
		{
			gameTime = unscaledTime = dt = udt = 0f;
			frames = 0;
			scale = 1f;
		}

		internal static void Advance()
		{
			frames++;
			udt = Step;
			dt = Step * scale;
			unscaledTime += udt;
			gameTime += dt;
		}

		public static float deltaTime { get { return dt; } }
		public static float time { get { return gameTime; } }
		public static float fixedTime { get { return gameTime; } }
		public static float fixedDeltaTime { get { return Step; } set { } }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get { return frames; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
	}
}
