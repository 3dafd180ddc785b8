/*
 * Contracts linking pick items to their listeners: an item handler exposes amount, result and
 * enable controls, and click listeners receive either that handler or a preset amount.
 */
namespace GarsaVik.AddPicks
{
	public interface IPickItemHandler
	{
		void SetPickAmount(double pa);
		void ClearPick();
		void ShowPickResult(double ps);
		void EnablePickItem(bool isEnable);
		GarsaVik.GamePlay.PickItem PickItemInfo { get; }
	}

	public interface IPicksItemClickListener
	{
		void OnClickPickItem(IPickItemHandler pickItemHandler);
	}

	public interface IPresetItemClickListener
	{
		void OnClickPresetItem(double presetAmount);
	}

	public interface ISubmitPicksPopup
	{
		void PickResultHandler(GarsaVik.GamePlay.Picks1 pickResult);
	}
}
