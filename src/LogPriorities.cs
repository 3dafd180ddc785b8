/// <summary>
/// Priorities handed to PickitUtils.Log, on the GARSAVIKLogLevel scale: a message prints when its
/// priority is at or below the configured level, so smaller numbers are more important.
/// </summary>
public static class LogLevel
{
	public const int VERBOSE = (int)GARSAVIKLogLevel.ALL;
}

public static class DebugLogLevel
{
	public const int PICKIT_REQUEST = (int)GARSAVIKLogLevel.DEBUG;
}

public static class LogID
{
	public const int Debug = (int)GARSAVIKLogLevel.DEBUG;
}

public static class GAMETRACE
{
	public const int WEBCASINO = (int)GARSAVIKLogLevel.DEBUG;
}

public static class LogTypeId
{
	public const int LogComponentReference = (int)GARSAVIKLogLevel.WARNINGS;
}

public enum RomoteLogLevel
{
	release = (int)GARSAVIKLogLevel.ERRORS
}

public static class LogPrefix
{
	public const int SPORTS = (int)GARSAVIKLogLevel.APPDATA;
}

public static class PickitConstants
{
	public static class LOG_PRIORITY
	{
		public const int LOW = (int)GARSAVIKLogLevel.ALL;
	}
}

public static class Private
{
	public static class Log
	{
		public static class LOG_LEVELS
		{
			public const int Verbose = (int)GARSAVIKLogLevel.ALL;
		}
	}
}

/// <summary>
/// Compared with ApplicationConfig._VCLogLevel: view controller messages are logged from DEBUG up.
/// </summary>
public static class JalvabexDebuggingMacros
{
	public const GARSAVIKLogLevel PICKRORIAL_MESSAGES = GARSAVIKLogLevel.DEBUG;
}

namespace GarsaVik.Logger
{
	public static class Loglevel
	{
		public const int Mandatory = (int)GARSAVIKLogLevel.ERRORS;
	}
}

namespace GarsaVik.UI
{
	public static class Log
	{
		public const int EVERYTHING = (int)GARSAVIKLogLevel.ALL;
	}
}

namespace GarsaVik.Games
{
	public static class Info
	{
		public static class LogType
		{
			public const int Severe = (int)GARSAVIKLogLevel.ERRORS;
		}
	}
}

namespace GarsaVik.Core
{
	public static class LogColor
	{
		public const int Red = (int)GARSAVIKLogLevel.ERRORS;
	}
}

namespace GarsaVik.CommonAlert
{
	/// <summary>
	/// Queue priority for HTTPManager.PostRequest: smaller numbers are sent first, so Low is the
	/// 60 that validation requests use, behind the default 50.
	/// </summary>
	public static class QueuePriority
	{
		public const int Low = 60;
	}
}
