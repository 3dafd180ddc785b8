// Stand-in for Unity's UnityEngine.Application (not the engine): data paths, OpenURL, Quit, log callback, reachability.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static string dataFolder;
		internal static LogCallback logCallback;
		internal static bool quitRequested;

		internal static void Reset()
		{
			string env = Environment.GetEnvironmentVariable("GARSAVIK_DATA");
			dataFolder = string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "GarsaVikData") : Path.GetFullPath(env);
			logCallback = null;
			quitRequested = false;
			runInBackground = false;
		}

		public static string persistentDataPath
		{
			get
			{
				if (dataFolder == null) Reset();
				Directory.CreateDirectory(dataFolder);
				return dataFolder;
			}
		}
		public static string temporaryCachePath
		{
			get
			{
				string p = Path.Combine(persistentDataPath, "Cache");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static bool isPlaying { get { return true; } }
		public static bool runInBackground { get; set; }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }

		/// <summary>
		/// Unlike Unity, which opens the URL, this only writes it to standard output.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Unlike Unity, which closes the player, this only sets quitRequested.
		/// </summary>
		public static void Quit() { quitRequested = true; }
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
	}
}
