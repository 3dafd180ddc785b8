/*
 * Notification types: alert and de-init callbacks, free/busy and normal/broadcast states, a URL
 * with its source and id, toast lengths and alert button layouts.
 */
namespace GarsaVik.Notifications
{
	public delegate void AlertResponseDelegate(AlertDialogInfo alertInfo);
	public delegate void DeInitResponseDelegate();

	public enum NotificationState
	{
		FREE = 0,
		BUSY
	}

	public enum NotificationType
	{
		NORMAL = 0,
		BROADCAST
	}

	public enum NotificationSource{
			NONE=0,
			DEEPLINK,
			PUSHNOTIFICATION,
			SFS
	}
	public struct  NotificationURL{
			public string Url;
			public NotificationSource Source;
			public string NotificationId;

	}

	public enum ToastDuration
	{
		SHORT = 2,
		MEDIUM = 3,
		LONG = 5
	}

	public enum AlertDialogButtonType
	{
		OK = 0,
		CANCEL_OK
	}

}
