	/// <summary>
	/// Values are not in declaration order: APPDATA, listed last, is 300, between WARNINGS 60 and
	/// INFO 500.
	/// </summary>
	public enum GARSAVIKLogLevel
	{
		ALL = 1000,
		DEBUG = 800,
		INFO = 500,
		WARNINGS = 60,
		ERRORS = 40,
		APPDATA = 300
	}
