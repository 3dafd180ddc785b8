/*
 * Checks a pro-tip notification payload and opens a popup prefab chosen by notification key and
 * view type. A payload lacking a first Content container whose first Action has content gets the
 * localized error alert, a log line and failcase. An empty ViewType ends without a popup or
 * failcase, and a missing prefab logs and calls failcase.
 */
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;

public class ProtipNotificaitonDisplay : AbstractNotificationDisplay {
	private Notification.ProtipNotification proTipNotif = null;
	
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		if (target != null && target as NotificationManager != null && notification != null) {
			this.target = target;
			proTipNotif = notification.DataObject as Notification.ProtipNotification;
			if (proTipNotif == null || proTipNotif.Content == null || proTipNotif.Content.Count <= 0 || proTipNotif.Content[0].Actions == null || proTipNotif.Content[0].Actions.Count <= 0 || proTipNotif.Content[0].Actions [0].Content == null) {
				CreateSimpleAlert (Localization.Get("ERROR_UNABLE_TO_PROCESS"));
				PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION");
				failcase();
				return;
			}
			
			if(!string.IsNullOrEmpty(proTipNotif.ViewType)){
				GameObject notifTypePrefab = GetNotificationPrefab(notification.Key, proTipNotif.ViewType);
				if(notifTypePrefab != null){
					CreatePopUp(notifTypePrefab, notification);
				}else{
					PickitUtils.Log("No Prefab Refered for "+notification.Key+" Type : "+proTipNotif.ViewType);
					failcase();					
				}
			}
		}else{
			PickitUtils.Log("No Target Attached");
		}
	}
}
