/*
 * Shows a promotion notification and starts a chip purchase with its promotion code.
 * DisplayNotification first checks for a first Content container whose first Action has content;
 * if any part is missing it shows the localized error alert, logs and calls failcase. An empty or
 * "T1" ViewType is handled by notification source: a deep link starts the purchase at once with
 * the action's "prid" value, push and SFS sources show an alert built by getAlertInfo, and any
 * other source logs and hides the status dialog. Any other ViewType opens the popup prefab found
 * by notification key and view type.
 */
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using GarsaVik.Payment;
/// <summary>
/// Promotion notification display.
/// </summary>
public class PromotionNotificationDisplay : AbstractNotificationDisplay
{
	/// <summary>
	/// Payload of the last notification passed to DisplayNotification; null when its DataObject is
	/// not a PromotionNotification.
	/// </summary>
	private Notification.PromotionNotification promoNotif = null;
	
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		if (target != null && target as NotificationManager != null && notification != null) {
			this.target = target;
			promoNotif = notification.DataObject as Notification.PromotionNotification;
			JSONNode data_action;
			// The Content list is count-checked before Content[0] is read, so an empty Content list
			// reaches the error alert.
			if (promoNotif == null || promoNotif.Content == null || promoNotif.Content.Count <= 0 || promoNotif.Content[0].Actions == null || promoNotif.Content[0].Actions.Count <= 0 || promoNotif.Content[0].Actions [0].Content == null) {
				CreateSimpleAlert (Localization.Get("ERROR_UNABLE_TO_PROCESS"));
				PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION");
				failcase();
				return;
				
			}else{
				// Only the deep-link branch below reads this action content.
				data_action = promoNotif.Content[0].Actions [0].Content as JSONNode;
			}
			
			// An empty ViewType falls back to the inline "T1" path rather than a prefab.
			if(string.IsNullOrEmpty(promoNotif.ViewType) || (!string.IsNullOrEmpty(promoNotif.ViewType) && promoNotif.ViewType.Equals("T1"))){
				if (promoNotif.Content != null && promoNotif.Content.Count > 0) {
					Notification.Container root = promoNotif.Content [0];
					// Holds fuuid, mode and sportsId (as text) for getAlertInfo; the deep-link
					// branch ignores it.
					JSONNode bodyarr = JSON.Parse ("{}");
					bodyarr.Add ("fuuid", promoNotif.Fuuid);
					bodyarr.Add ("mode", promoNotif.Mode);
					bodyarr.Add ("sportsId", promoNotif.SportsId.ToString ());
					if (notification.NotifSource.Equals (NotificationSource.DEEPLINK)) {
						ProcessPromotion (data_action ["prid"].Value);
					} else if (notification.NotifSource.Equals (NotificationSource.PUSHNOTIFICATION)) {
						// No alert is shown when getAlertInfo returns null.
						AlertDialogInfo alertInfo = getAlertInfo (root, bodyarr);
						if (alertInfo != null)
							AlertDialog.Create (alertInfo);
					} else if (notification.NotifSource.Equals (NotificationSource.SFS)) {
						AlertDialogInfo alertInfo = getAlertInfo (root, bodyarr);
						if (alertInfo != null)
							AlertDialog.Create (alertInfo);
					}else{
						PickitUtils.Log("Notification Source Not Defined");
						StatusDialog.Hide ();
					}
				}				
			}else if(!string.IsNullOrEmpty(promoNotif.ViewType)){
				GameObject notifTypePrefab = GetNotificationPrefab(notification.Key, promoNotif.ViewType);
				if(notifTypePrefab != null){
					CreatePopUp(notifTypePrefab, notification);
				}else{
					PickitUtils.Log("No Prefab Refered for "+notification.Key+" Type : "+promoNotif.ViewType);
					failcase();
					
				}
			}
		}else{
			PickitUtils.Log("No Target Attached");
		}
	}

	/// <summary>
	/// Returns true only for a LOAD_VIEW click that has both "vid" and "prid" and whose "vid" is
	/// "BUY_CHIPS"; every other click is left unconsumed.
	/// </summary>
	public override bool OnStartActionClickOnNotification (Notification.Action notifAction)
	{
		bool isConsumed = false;
		switch(notifAction.Command){
		case "LOAD_VIEW":
			if(notifAction.Content != null){
				JSONNode data = notifAction.Content as JSONNode;
				string viewId = data["vid"].Value;
				string promoCode = data["prid"].Value;
				if(!string.IsNullOrEmpty(viewId) && !string.IsNullOrEmpty(promoCode)){
					if(viewId.Equals("BUY_CHIPS")){
						ProcessPromotion(promoCode);
						isConsumed = true;
					}
				}
			}
			break;
		default:
			break;
		}
		return isConsumed;
	}

	/// <summary>
	/// Public so other code can start the same buy-chip purchase with a promotion code.
	/// </summary>
	public void ProcessPromotion(string promoCode){
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.BUY_CHIP, null, promoCode);
	}
}
