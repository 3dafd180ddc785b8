/*
 * Footer contract: read-only teams, scores, possession and tournament name, a generic SetFooter
 * for any payload, and notification display.
 */
using UnityEngine;

	public interface IGameScreenFooterHandler
	{
		void SetFooter<T>(T footerInfo);
		string BallPossession{get;}
		string AwayTeamName{get;}
		string HomeTeamName{get;}
		int AwayTeamScore{get;}
		int HomeTeamScore{get;}
		string TournamentName{get;}
		void ShowGameNotifications(GarsaVik.GamePlay.GameNotifications gameNotification);
	}
