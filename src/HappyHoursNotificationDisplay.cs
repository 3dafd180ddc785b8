/*
 * Shows happy-hours notifications as a prefab popup chosen by notification key and view type, and
 * handles the popup's actions. A payload without a first action carrying content gets a generic
 * error alert and a failcase call. A LOAD_VIEW action pointing at "LOBBY" opens the game lobby and
 * reports the action as handled.
 */
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;

public class HappyHoursNotificationDisplay : AbstractNotificationDisplay
{
    private Notification.HappyHoursNotification hhNotif;

    public HappyHoursNotificationDisplay() : base()
    {
    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        if(target!=null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            hhNotif = notification.DataObject as Notification.HappyHoursNotification;
            
            // The true branch is empty; the check exists only to reject incomplete payloads before
            // the view type is used.
            if (hhNotif != null && hhNotif.Content != null && hhNotif.Content.Count > 0 && hhNotif.Content[0].Actions != null && hhNotif.Content[0].Actions.Count > 0 && hhNotif.Content[0].Actions[0].Content!= null)
            {
                ;
            }
            else
            {
                CreateSimpleAlert(Localization.Get("ERROR_UNABLE_TO_PROCESS"));
                PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION", 300);
                failcase();
                return;
            }

            // An empty ViewType shows nothing and does not call failcase, so that notification
            // ends silently.
            if (!string.IsNullOrEmpty(hhNotif.ViewType))
            {
                
                // Both a missing prefab and a missing payload end in failcase; only the
                // missing-prefab case also logs the key and type.
                GameObject notifPrefab = GetNotificationPrefab(notification.Key, hhNotif.ViewType);
                if (notifPrefab != null) CreatePopUp(notifPrefab, notification);
                else
                {
                    PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + hhNotif.ViewType, 300);
                    failcase();
                }
            }
        }
        else
        {
            PickitUtils.Log("No Target Attached", 300);
        }
    }

    public override bool OnStartActionClickOnNotification(Notification.Action notifAction)
    {
        bool viewed = false;
        switch (notifAction.Command)
        {
            case "LOAD_VIEW":
                if (notifAction.Content != null)
                {
                    JSONNode actionContent = notifAction.Content as JSONNode;
                    string vid = actionContent["vid"].Value;
                    string prid = actionContent["prid"] != null ? actionContent["prid"].Value : string.Empty;

                    // Only vid "LOBBY" returns true. Any other vid, missing content, or any other
                    // command returns false.
                    if (!string.IsNullOrEmpty(vid) && vid.Equals("LOBBY"))
                    {
                        LoadGameLobby();
                        viewed = true;
                    }
                }

                break;

            default:
                break;
        }
        return viewed;
    }

}
