/*
 * Callback signature receiving the GameNotifications instance whose popup closed.
 */
namespace GarsaVik.GamePlay
{
	public delegate void GameNotificationsPopupClosed(GameNotifications gn);
}
