	/// <summary>
	/// Identified by HandlerId; notified with a controller status and the active view.
	/// </summary>
	public interface IViewControllerStatusHandler
	{
		string HandlerId{get;}
		void OnViewControllerStatusUpdated(ViewControllerStatus status,ViewID activeView);
	}
