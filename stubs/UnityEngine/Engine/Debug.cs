// Stand-in for Unity's UnityEngine.Debug and StackTraceUtility (not the engine): log lines go to the player's standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		[ThreadStatic] static bool inCallback;

		static void Write(string prefix, object message, LogType type, string stack)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(prefix + text);
			Application.LogCallback cb = Application.logCallback;
			if (cb != null && !inCallback)
			{
				inCallback = true;
				try { cb(text, stack ?? "", type); }
				catch (Exception) { }
				finally { inCallback = false; }
			}
		}

		public static void Log(object message) { Write("", message, LogType.Log, null); }
		public static void LogError(object message) { Write("Error: ", message, LogType.Error, null); }
		public static void LogException(Exception exception)
		{
			Write("Exception: ", exception, LogType.Exception, exception.StackTrace);
			Player.exceptions++;
			Player.lastException = exception;
		}
	}

	public static class StackTraceUtility
	{
		/// <summary>
		/// Returns the raw .NET stack text, including this call's own frames, where Unity returns
		/// its own formatted trace.
		/// </summary>
		public static string ExtractStackTrace() { return Environment.StackTrace; }
	}
}
