/*
 * Stores the chip balance and game level for a slot game header. Setting the balance also pushes
 * it, narrowed to float, to the incrementing label. The buy-chips click starts an in-app purchase
 * of type BUY_CHIP with method NONE.
 */
using UnityEngine;

public abstract class AbstractSlotGameHeaderHandler : MonoBehaviour, ISlotGameHeaderHandler {


	[System.Serializable]
	public class HeaderComponents {

		public UILableIncrementEffect lblChipsBalance;
	}
	
	public HeaderComponents _HeaderComponents;
	
	private double mChipsBal;
	private int mGameLevel;


	public double ChipsBalance
	{
		set {
			mChipsBal = value;
			_HeaderComponents.lblChipsBalance.ChipBalance = (float)mChipsBal;
		}
		
		get {
			return mChipsBal;
		}
	}

	public int GameLevel
	{
		set {
			mGameLevel = value;
		}
		
		get {
			return mGameLevel;
		}
	}

	public void OnclickBuyChips() {
		GarsaVik.Payment.InAppPurchase.Instance.Init(GarsaVik.Payment.TransactionType.BUY_CHIP,
		                                         GarsaVik.Payment.TransactionMethod.NONE);
	}
}
