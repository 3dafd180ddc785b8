using GarsaVik;
using GarsaVik.Notifications;

public class AchievementNotificationDisplay:AbstractNotificationDisplay
{
	public AchievementNotificationDisplay()
	{
	}
	
	/// <summary>
	/// Only records the target; no popup or alert is shown.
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
