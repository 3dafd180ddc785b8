/*
 * Shows a tournament-end notification as a popup and, on every action click, first broadcasts the
 * chip balance it carries. DisplayNotification stores the notification and its payload in fields,
 * then opens the prefab chosen by key and ViewType, calling failcase when none is found. The click
 * handler reuses the stored notification as the broadcast message, and a LOAD_VIEW action with vid
 * "GAME", a gameId and a provider opens the web casino view. It always returns false.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;

public class TournamentEndNotificationDisplay : AbstractNotificationDisplay 
{
	private Notification.TournamentEndNotification teNotification = null;
	private Notification mNotification = null;
	
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		// Stored before the null check, so a null notification also replaces the previous one.
		mNotification = notification;
		if (target != null && target as NotificationManager != null && notification != null){
			this.target = target;
			teNotification = notification.DataObject as Notification.TournamentEndNotification;
           // A null payload or empty ViewType shows nothing and does not call failcase.
           if (teNotification != null && !string.IsNullOrEmpty(teNotification.ViewType))
           {
               GameObject notifTypePrefab = GetNotificationPrefab(notification.Key, teNotification.ViewType);
               if (notifTypePrefab != null)
               {
                   CreatePopUp(notifTypePrefab, notification);
               }
               else
			   {
					PickitUtils.Log("No Prefab Refered for "+notification.Key+" Type : "+teNotification.ViewType);
					failcase();
               }
           }
			
		}
		else
        {
			PickitUtils.Log("No Target Attached");
        }
	}
	
	public override bool OnStartActionClickOnNotification (Notification.Action notifAction)
	{
		bool isConsumed = false;
		// The stored notification is rewritten in place: its key is set even when no balance is
		// sent, and its DataObject becomes the balance text, while teNotification keeps the
		// payload.
		mNotification.BroadCastKey = BroadcastKeys.ChipBalance;
		if (!string.IsNullOrEmpty(teNotification.balance))
		{
			mNotification.DataObject = teNotification.balance;
			target.BroadCastNotification(mNotification);
		}
		 switch (notifAction.Command)
	        {
	            case "LOAD_VIEW":
	                if (notifAction.Content != null)
	                {
	                    JSONNode data = notifAction.Content as JSONNode;
	                    string viewType = data["vid"].Value;
	                    string productId = data["prid"].Value;
	                    string gameId = data["gameId"].Value;
	                    string providerName = data["provider"].Value;
	                    string gameMode = data["gameMode"].Value;
						if (viewType != null && viewType.Length > 0 && viewType.Equals("GAME") && !string.IsNullOrEmpty (gameId) && !string.IsNullOrEmpty(providerName)) {
					        // The same gameId and provider array is set as view data and passed as
					        // request data.
					        SylaTixtate.WebCasino.SetViewData(new object[] { gameId, providerName });
			                ViewController.pInstance.LoadView(SylaTixtate.WebCasino.WebCasino, ViewLoadProperty.ViewRequestData(new object[] { gameId, providerName }));
	                    }
	                }
	                break;
	            default:
	                break;
	        }
		return isConsumed;
	}
}
