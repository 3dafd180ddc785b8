	/// <summary>
	/// Controller states; Free is zero and the default.
	/// </summary>
	public enum ViewControllerStatus
	{
		Free,
		ViewRequest,
		ViewSwitch,
		SceneSwitch,
		LoadinResources,
		OnHold
	}
