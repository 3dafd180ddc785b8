/*
 * Shows low-coins notifications as a prefab popup chosen by notification key and view type, and
 * turns the popup's BUY_CHIPS action into a chip purchase. A payload lacking a first action with
 * content gets a generic error alert and a failcase call, and no popup is shown.
 */
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using GarsaVik.Payment;
using GarsaVik.MultiProductLobby;

public class LowCoinsNotificationDisplay : AbstractNotificationDisplay
{
    private Notification.LowCoinsNotification lowCoinsNotif;

    public LowCoinsNotificationDisplay() : base()
    {
    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        if(target!=null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            lowCoinsNotif = notification.DataObject as Notification.LowCoinsNotification;
            // Each level down to Content[0].Actions[0].Content is checked in order so no index
            // read can throw; the true branch itself does nothing.
            if (lowCoinsNotif != null && lowCoinsNotif.Content != null && lowCoinsNotif.Content.Count > 0 && lowCoinsNotif.Content[0].Actions != null
                && lowCoinsNotif.Content[0].Actions.Count > 0 && lowCoinsNotif.Content[0].Actions[0].Content!= null)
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
            // An empty ViewType shows nothing and does not call failcase.
            if (!string.IsNullOrEmpty(lowCoinsNotif.ViewType))
            {

                GameObject notifPrefab = GetNotificationPrefab(notification.Key, lowCoinsNotif.ViewType);
                // A key and view type with no registered prefab are logged and end in failcase.
                if (notifPrefab != null) CreatePopUp(notifPrefab, notification);
                else
                {
                    PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + lowCoinsNotif.ViewType, 300);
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
                    // prid falls back to an empty string when the key is absent and is then used
                    // as the promotion code.
                    string prid = actionContent["prid"] != null ? actionContent["prid"].Value : string.Empty;

                    // Only vid "BUY_CHIPS" starts a purchase and returns true; any other case
                    // returns false.
                    if (!string.IsNullOrEmpty(vid) && vid.Equals("BUY_CHIPS"))
                    {
                        ProcessPromotion(prid);
                        viewed = true;
                    }
                }

                break;

            default:
                break;
        }
        return viewed;
    }

    /// <summary>
    /// Starts an in-app chip purchase with the promotion code as the only non-null optional
    /// argument; an empty code is passed through unchanged.
    /// </summary>
    public void ProcessPromotion(string promoCode)
    {
        InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.BUY_CHIP, null, promoCode, null);
    }
}
