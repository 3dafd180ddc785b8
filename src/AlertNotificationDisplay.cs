using GarsaVik;
using GarsaVik.Notifications;
using SimpleJSON;

public class AlertNotificationDisplay:AbstractNotificationDisplay
{
	public AlertNotificationDisplay()
	{}
	
	/// <summary>
	/// Shows the first container of the notification as an alert; invalid input is just logged.
	/// </summary>
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		if(target != null && target is NotificationManager && notification != null)
		{
			this.target = target;
			if(notification.Data != null && notification.Data.Content != null)
			{
				AlertDialog.Create(getAlertInfo(notification.Data.Content[0], JSON.Parse("{}")));
			}
		}
		else
		{
			PickitUtils.Log("No Target Attached", 300);
			return;
		}
	}
}
