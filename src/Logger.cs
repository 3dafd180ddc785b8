/*
 * Declares logger categories and static entry points for debug, info, error and recorded data; in
 * the shown code each entry point returns at once. HandleCrashLog reacts only to Unity exception
 * logs.
 */
using UnityEngine;
using SimpleJSON;

public static class Logger {
	
	public static string mDebugLogFilePath;
	public static string mDataCollectionLogFilePath;
	
	public enum LoggerType
	{
		DEBUG,
		INFO,
		ERROR,
		STATS,
		DATA_COLLECTION,
		OTHERS
	}
	
	static Logger()
	{
		return;
	}
	
	public static void writeToFile(string file, string log)
	{
		return;
		
	}
	
		
	public static void Debug(string jsonData)
	{
		return;
	}
	
	public static void RecordData(string log)
	{
		return;
	}
		
	public static void Info(string jsonData)
	{
		return;
	}
	
	public static void Error(string jsonData)
	{		
		return; 	
	}

	public static void HandleCrashLog(string logString, string stackTrace, LogType type)
	{
		if(type == LogType.Exception)
		{
			JSONNode  data = JSON.Parse("{}");
	        // The stack trace is appended after a fixed crash note under the "err" key.
	        data.Add("err","app is crashed ! " + stackTrace);
		}
	}
}
