/*
 * Shows marketing notifications. View type "T1" becomes an alert dialog built by getAlertInfo from
 * the first content container and a JSON object holding fuuid, mode and sports id. Any other
 * non-empty view type is shown as a prefab popup looked up by notification key and type. A payload
 * without a first action carrying content gets a generic error alert and a failcase call.
 */
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using GarsaVik.NetworkServices;
using GarsaVik.MultiProductLobby;

public class MarkettingNotificationDisplay : AbstractNotificationDisplay
{

    private Notification.MarkettingNotification marNotif;

    public MarkettingNotificationDisplay() : base()
    {
    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        if(target!=null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            marNotif = notification.DataObject as Notification.MarkettingNotification;
            // Each level down to Content[0].Actions[0].Content is checked in order so the index
            // reads cannot throw.
            if (marNotif != null && marNotif.Content != null && marNotif.Content.Count > 0 && marNotif.Content[0].Actions != null && marNotif.Content[0].Actions.Count > 0 && marNotif.Content[0].Actions[0].Content!= null)
            {
                JSONNode notifActionContent = marNotif.Content[0].Actions[0].Content as JSONNode;
            }
            else
            {
                CreateSimpleAlert(Localization.Get("ERROR_UNABLE_TO_PROCESS"));
                PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION", 300);
                failcase();
                return;
            }
            if (!string.IsNullOrEmpty(marNotif.ViewType))
            {
                if ("T1".Equals(marNotif.ViewType))
                {
                    if (marNotif.Content != null && marNotif.Content.Count > 0)
                    {
                        Notification.Container content = marNotif.Content[0];
                        // The extra action data is a fresh JSON object, with the sports id
                        // converted to a string. If getAlertInfo returns null, nothing is shown
                        // and failcase is not called.
                        JSONNode actionData = JSON.Parse("{}");
                        actionData.Add("fuuid", marNotif.Fuuid);
                        actionData.Add("mode", marNotif.Mode);
                        actionData.Add("sportsId", marNotif.SportsId.ToString());
                        var info = getAlertInfo(content, actionData);

                        if (info != null)
                        {
                            AlertDialog.Create(info);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(marNotif.ViewType))
                {
                    
                    GameObject notifPrefab = GetNotificationPrefab(notification.Key, marNotif.ViewType);
                    // A key and type with no registered prefab are logged and end in failcase.
                    if (notifPrefab != null) CreatePopUp(notifPrefab, notification);
                    else
                    {
                        PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + marNotif.ViewType, 300);
                        failcase();
                    }
                }
            }
        }
        else
        {
            PickitUtils.Log("No Target Attached", 300);
        }
    }

}
