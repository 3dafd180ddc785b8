	/// <summary>
	/// Failed is zero, so an unset status reads as Failed.
	/// </summary>
	public enum UpdateViewStatus
	{
		Failed,
		Redirect,
		InComplete,
		Complete
	}
