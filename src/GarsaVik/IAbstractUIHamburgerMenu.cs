namespace GarsaVik
{
	/// <summary>
	/// Implemented by Prefabs using AbstractUIHamburgerMenu Template.
	/// Called by Derived classes when an item in the Hamburger menu is clicked.
	/// </summary>
	public interface IAbstractUIHamburgerMenu
	{
		/// <summary>
		/// Receives the clicked hamburger menu item.
		/// </summary>
		void OnClickMenuItem(HamburgerMenuItem aMenuItem);
	}
}
