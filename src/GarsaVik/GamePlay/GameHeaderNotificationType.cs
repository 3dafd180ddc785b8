/*
 * Notification kinds taken by IGameScreenHeaderHandler.ShowGameHeaderNotification.
 */
using UnityEngine;
namespace GarsaVik.GamePlay
{
	public enum GameHeaderNotificationType
	{
		GAME_EVENT,
		MAKE_PICKS,
		NO_PICKS,
		DRIVE
	}
}
