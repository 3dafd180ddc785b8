	/// <summary>
	/// Parameterless callback for swipe view events.
	/// </summary>
	public delegate void SwipeViewListenerDelegate();
