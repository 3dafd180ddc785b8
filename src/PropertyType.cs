	/// <summary>
	/// Five property kinds with implicit values 0 to 4.
	/// </summary>
	public enum PropertyType 
	{
		CacheStateTree,
		Handler,
		ViewSwitchData,
		ViewRequestData,
		ProgressBar,
	}
