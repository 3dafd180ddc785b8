	/// <summary>
	/// Three icon sets, Set1 being zero and the default.
	/// </summary>
	public enum IconSet
	{
		Set1,
		Set2,
		Set3
	}
