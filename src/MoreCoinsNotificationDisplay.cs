/*
 * Displays notifications whose data object is a MoreCoinsNotification. DisplayNotification checks
 * that the payload has at least one content item with at least one action carrying content. It
 * then looks up a prefab by the notification Key and the payload's ViewType and opens it as a
 * popup. If the data is missing or no prefab is found, the user gets an error alert and failcase
 * runs. When ViewType is empty, neither a popup nor failcase runs.
 */
using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.Payment;
using SimpleJSON;


public class MoreCoinsNotificationDisplay : AbstractNotificationDisplay {
	
	private GarsaVik.Notifications.Notification.MoreCoinsNotification moreCoinsNotif;
	
	#region Notification Callback
	
	/// <summary>
	/// Stores the manager as target so inherited helpers such as CreatePopUp and failcase can
	/// report back to it.
	/// </summary>
	public override void DisplayNotification (NotificationManager target, GarsaVik.Notifications.Notification notification,  params object[] data) {
		if (target != null && target is NotificationManager && notification != null) {
			
			this.target = target;
			// Initialize This Notification Data
			this.moreCoinsNotif = notification.DataObject as GarsaVik.Notifications.Notification.MoreCoinsNotification;

			//START DIAGNOSTICS
			if (this.moreCoinsNotif == null || this.moreCoinsNotif.Content == null || this.moreCoinsNotif.Content.Count <= 0 || this.moreCoinsNotif.Content[0].Actions == null || this.moreCoinsNotif.Content[0].Actions.Count <= 0 || this.moreCoinsNotif.Content[0].Actions[0].Content == null) {
				CreateSimpleAlert (Localization.Get ("ERROR_UNABLE_TO_PROCESS"));
				PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION");
				failcase();
				return;
			}
			//END DIAGNOSTICS

			//START  VIEW SHOW
			if(!string.IsNullOrEmpty(moreCoinsNotif.ViewType)) {
				GameObject _prefabGO = GetNotificationPrefab(notification.Key, moreCoinsNotif.ViewType);
				if(_prefabGO != null) {
					CreatePopUp(_prefabGO, notification);
				}
				else
				{
					PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + moreCoinsNotif.ViewType);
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
	/// Only a LOAD_VIEW command whose content has vid "BUY_CHIPS" and a non-empty prid starts a
	/// purchase and returns true; every other command or payload returns false.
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
	/// Starts the in-app chip purchase flow with the promo code passed through from the
	/// notification action.
	/// </summary>
	public void ProcessPromotion(string promoCode) {
		//New BUY ChIP
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.BUY_CHIP, null, promoCode);
	}
	#endregion
}
