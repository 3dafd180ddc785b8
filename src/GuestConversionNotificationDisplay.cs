/*
 * Shows the guest-conversion popup. When the notification carries a guest-conversion payload, the
 * common-alerts popup config is loaded from Resources, and its guest-conversion prefab, if
 * assigned, is shown with CreatePopUp.
 */
using UnityEngine;
using GarsaVik.Notifications;

public class GuestConversionNotificationDisplay : AbstractNotificationDisplay
{
    private Notification.GuestConversionNotification gustConvData;

    public GuestConversionNotificationDisplay() : base()
    {
    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        if(target!=null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            gustConvData = notification.DataObject as Notification.GuestConversionNotification;

            if (gustConvData != null)
            {
                // The asset name comes from the application config. With no prefab assigned,
                // nothing is shown and failcase is not called.
                SlotPopupConfig slotPopups = Resources.Load<SlotPopupConfig>(ApplicationConfig.Instance._CommonAlerts.AssetName);
                if (slotPopups._GuestConversion != null)
                {
                    CreatePopUp(slotPopups._GuestConversion, notification);
                }
            }
        } else {
            PickitUtils.Log("target is null", 300);
        }
    }
}
