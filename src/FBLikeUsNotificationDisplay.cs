/*
 * Shows a Facebook "like us" popup chosen by the notification key and the payload's view type, and
 * opens the page URL when its FB_LIKE view action is started.
 */
using System;
using GarsaVik;
using GarsaVik.Notifications;
using SimpleJSON;

public class FBLikeUsNotificationDisplay : AbstractNotificationDisplay
{
	private Notification.FBLikeUsNotification fbNotif;
	public FBLikeUsNotificationDisplay ()
	{
	}
	public override void DisplayNotification (NotificationManager target, Notification notification, params object[] data)
	{
		if (target != null && target is NotificationManager && notification != null) {
			this.target = target;
			this.fbNotif = (notification.DataObject as Notification.FBLikeUsNotification);
			// All six checks are needed before first Content[0].Actions[0].Content is used.
			// Missing data shows a generic error and frees the manager.
			if (this.fbNotif == null || this.fbNotif.Content == null || this.fbNotif.Content.Count <= 0 || this.fbNotif.Content[0].Actions == null || this.fbNotif.Content[0].Actions.Count <= 0 || this.fbNotif.Content[0].Actions[0].Content == null) {
				this.CreateSimpleAlert (Localization.Get ("ERROR_UNABLE_TO_PROCESS"));
				PickitUtils.Log ("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION", 300);
				this.failcase ();
				return;
			}
			// An empty ViewType shows nothing and leaves the manager state unchanged.
			if (!string.IsNullOrEmpty (this.fbNotif.ViewType)) {
				// The notification key serves as the config category.
				UnityEngine.GameObject notificationPrefab = base.GetNotificationPrefab (notification.Key, this.fbNotif.ViewType);
				if (notificationPrefab != null) {
					this.CreatePopUp (notificationPrefab, notification);
					return;
				}
				PickitUtils.Log ("No Prefab Refered for " + notification.Key + " Type : " + this.fbNotif.ViewType, 300);
				this.failcase ();
				return;
			}
		} else {
			PickitUtils.Log ("No Target Attached", 300);
		}
	}

	/// <summary>
	/// Handles only LOAD_VIEW with vid FB_LIKE and opens its url, which is empty when absent. Every
	/// other command returns false without calling the base handler.
	/// </summary>
	public override bool OnStartActionClickOnNotification (Notification.Action notifAction)
	{
		bool result = false;
		string command = notifAction.Command;
		switch (command) {
		case "LOAD_VIEW":
			if (notifAction.Content != null) {
				JSONNode action = notifAction.Content as JSONNode;
				string viewName = action["vid"].Value;
				string url = (action["url"] != null) ? action["url"].Value : string.Empty;
				if (!string.IsNullOrEmpty (viewName) && viewName.Equals ("FB_LIKE")) {
					UnityEngine.Application.OpenURL (url);
					result = true;
				}
			}
			break;
		}
		return result;
	}
}
