	/// <summary>
	/// Generic completion callback carrying one value of any type.
	/// </summary>
	public delegate void PlayFieldUpdateCompleteDelegate<T>(T t);
