/*
 * A public balance callback plus an internal handler for the popup's close, buy and package
 * clicks.
 */
namespace GarsaVik.AddChips
{
	public interface IAddChipsHandler
	{
		void OnUpdateChipBalance(double chipBalance);
	}

	internal interface IAddChipsPopupHandler
	{
		void OnClosePopup();
		void OnClickBuyChips();
		void OnClickPackage(AddChipsPackage package);
	}
}
