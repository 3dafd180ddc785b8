	/// <summary>
	/// Success is zero, so a default-initialized status reads as Success.
	/// </summary>
	public enum LoadViewStatus
	{
		Success,
		InvalidViewId,
		ViewLoadFailed,
		LoaderInProgress,
		DuplicateViewLoad
	}
