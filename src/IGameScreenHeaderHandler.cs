/*
 * Game-screen header contract: chip, pick and rebuy counters, pick-permission flags, a pick timer,
 * header notifications, and registration for IGameScreenHeaderObserver instances.
 */
using UnityEngine;

	public interface IGameScreenHeaderHandler
	{
		double ChipsBalance { get; set; }
		/// <summary>
		/// Set-only counterpart of ChipsBalance.
		/// </summary>
		double UpdateChipsBalanceDisplay { set;}
		int PicksLeft { get; set; }
		double RebuyCount { get; set; }

		bool IsRegularPicksAllowed { get; }
		bool IsDrivePicksAllowed { get; }
		bool IsPickedDrivePicks { get; set; }

		bool IsPopupPicksAllowed { get; }
		bool IsPickedRegularPicks { get; set; }
		bool IsPickedPopupPicks { get; set;}

		string UserGameId { get; }
		void StartPickTimer(GarsaVik.GamePlay.GameEventCountDown gameEventCountDown);
		/// <summary>
		/// notifyObservers defaults to true, so a bare StopPickTimer() call passes true.
		/// </summary>
		void StopPickTimer(bool notifyObservers=true);
		long GetPickCounterStartTime();
		int GetPickCounterTimerInSeconds();
		void SetPickTimerVisible(bool isVisible);
		void DisplayPicksLock(bool isShow);
		/// <summary>
		/// Only type and title are required; the rest default to null, null, 0 and false.
		/// </summary>
		void ShowGameHeaderNotification(GarsaVik.GamePlay.GameHeaderNotificationType type, string title, string msg = null, string audioKey = null, int showDuration = 0,bool isShowHint = false);
		void HideGameHeaderNotification();
		void RegisterObserver(IGameScreenHeaderObserver observer);
		void DeRegisterObserver(IGameScreenHeaderObserver observer);
		void PlayerScoreUpdateAnimation();
	}
