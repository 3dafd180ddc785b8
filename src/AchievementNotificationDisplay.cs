/*
 * Displays achievement notifications by instantiating the achievements popup resource under "UI
 * Root" and passing the manager and notification to its AssetParser.
 */
using GarsaVik;
using GarsaVik.Notifications;

public class AchievementNotificationDisplay:AbstractNotificationDisplay
{
	public AchievementNotificationDisplay()
	{
	}
	
	/// <summary>
	/// Shows the achievements popup under the scene's UI Root, filled from the notification.
	/// </summary>
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		// Invalid input is only logged, and the manager state is left unchanged.
		if(target != null && target is NotificationManager && notification != null)
		{
			this.target = target;
			UnityEngine.GameObject popup = NGUITools.AddChild(UnityEngine.GameObject.Find("UI Root"), UnityEngine.Resources.Load<UnityEngine.GameObject>(Notification.Resources.AchivementsPopUp));
			popup.GetComponent<GarsaVik.Asset.AssetParser>().SetData(target, notification, popup);
		}
		else
		{
			PickitUtils.Log("No Target Attached", 300);
			return;
		}
	}
	
	
}
