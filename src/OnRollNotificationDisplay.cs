/*
 * Displays notifications whose data object is an OnRollNotification. Validation, prefab lookup and
 * popup creation follow the same path as the other chip-offer displays. An empty payload, missing
 * actions or a missing prefab ends in failcase, with an error alert when data is missing. An empty
 * ViewType shows nothing.
 */
using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.Payment;
using SimpleJSON;


public class OnRollNotificationDisplay : AbstractNotificationDisplay {
	
	private GarsaVik.Notifications.Notification.OnRollNotification onRollNotif;
	
	#region Notification Callback
	
	/// <summary>
	/// The target is kept so inherited helpers can report the outcome back to the manager.
	/// </summary>
	public override void DisplayNotification (NotificationManager target, GarsaVik.Notifications.Notification notification,  params object[] data) {
		if (target != null && target is NotificationManager && notification != null) {
			
			this.target = target;
			// Initialize This Notification Data
			this.onRollNotif = notification.DataObject as GarsaVik.Notifications.Notification.OnRollNotification;

			//START DIAGNOSTICS
			if (this.onRollNotif == null || this.onRollNotif.Content == null || this.onRollNotif.Content.Count <= 0 || this.onRollNotif.Content[0].Actions == null || this.onRollNotif.Content[0].Actions.Count <= 0 || this.onRollNotif.Content[0].Actions[0].Content == null) {
				CreateSimpleAlert (Localization.Get ("ERROR_UNABLE_TO_PROCESS"));
				PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION");
				failcase();
				return;
			}
			//END DIAGNOSTICS

			//START  VIEW SHOW
			if(!string.IsNullOrEmpty(onRollNotif.ViewType)) {
				GameObject _prefabGO = GetNotificationPrefab(notification.Key, onRollNotif.ViewType);
				if(_prefabGO != null) {
					CreatePopUp(_prefabGO, notification);
				}
				else
				{
					PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + onRollNotif.ViewType);
					failcase();
				}
			}	
			//END  VIEW SHOW
		}
		else {
			PickitUtils.Log("No Target Attached");
		}
	}
	
	/// <summary>
	/// Returns true only when LOAD_VIEW carries vid "BUY_CHIPS" and a non-empty prid, after
	/// starting the chip purchase for that promo.
	/// </summary>
	public override bool OnStartActionClickOnNotification (GarsaVik.Notifications.Notification.Action notifAction)
	{
		bool status = false;
		if (notifAction.Command != null) {
			switch (notifAction.Command) {
			case "LOAD_VIEW":
			{
				if (notifAction.Content != null) {
					JSONNode content = notifAction.Content as JSONNode;
					string viewId = content["vid"].Value;
					string promoId = content["prid"].Value;
					if (!string.IsNullOrEmpty (viewId) && !string.IsNullOrEmpty (promoId)) {
						if (viewId.Equals ("BUY_CHIPS")) {
							ProcessPromotion (promoId);
							status = true;
						}
					}
				}
				break;
			}
			default:
				break;
			}
		}
		return status;
	}
	
	#endregion
	#region BUY_CHIP
	/// <summary>
	/// Opens the chip purchase with the promo code from the action content.
	/// </summary>
	public void ProcessPromotion(string promoCode) {
		//New BUY ChIP
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.BUY_CHIP, null, promoCode);
	}
	#endregion
}
