	/// <summary>
	/// Single method, ClosePopup, for dismissing the package list popup.
	/// </summary>
	public interface IPurchasePackageListHandler
	{
		void ClosePopup();
	}
