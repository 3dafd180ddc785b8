using GarsaVik;
using GarsaVik.Notifications;

public class AlertNotificationDisplay:AbstractNotificationDisplay
{
	public AlertNotificationDisplay()
	{}
	
	/// <summary>
	/// Stores the target and does nothing more; invalid input is just logged.
	/// </summary>
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		if(target != null && target is NotificationManager && notification != null)
		{
			this.target = target;
		}
		else
		{
			PickitUtils.Log("No Target Attached", 300);
			return;
		}
	}
}
