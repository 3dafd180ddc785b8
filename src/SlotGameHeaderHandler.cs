/*
 * Slot game header that listens for hourly bonus, buy chips, spin wallet, sale offer and chip
 * balance broadcasts while it exists. Home or back loads the slot lobby view.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.BroadcastService;
using GarsaVik.Casino.Header;

public class SlotGameHeaderHandler : AbstractGameHeaderHandler {
	
	void Awake ()
	{
		BroadcastManager.AddListner (BroadcastKeys.HourlyBonus, this);	
		BroadcastManager.AddListner (BroadcastKeys.BuyChips, this);
		BroadcastManager.AddListner (BroadcastKeys.SpinWallet, this);
		BroadcastManager.AddListner (BroadcastKeys.SaleOffer, this);
		BroadcastManager.AddListner (BroadcastKeys.ChipBalance, this);
	}
	
	/// <summary>
	/// Removes the same five keys added in Awake, undoing every subscription when the object is
	/// destroyed.
	/// </summary>
	void OnDestroy ()
	{
		BroadcastManager.RemoveLisnter (BroadcastKeys.HourlyBonus, this);
		BroadcastManager.RemoveLisnter (BroadcastKeys.BuyChips, this);
		BroadcastManager.RemoveLisnter (BroadcastKeys.SpinWallet, this);
		BroadcastManager.RemoveLisnter (BroadcastKeys.SaleOffer, this);
		BroadcastManager.RemoveLisnter (BroadcastKeys.ChipBalance, this);
	}

	public override void OnClickHomeOrBack ()
	{
		ViewController.pInstance.LoadView (SylaTixtate.SlotLobby.SlotLobbyView);
	}
}
