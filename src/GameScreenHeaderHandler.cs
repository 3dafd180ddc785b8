/*
 * Drives the game screen header: the game-start countdown, the pick timer, the pick-permission
 * flags and the score reward effects. The pick counter reports status back through
 * IPickCounterStatusListener, registered in Start. The countdown handler receives
 * GameStartCountDownExpired as its callback. Starting the pick timer first ends any running timer
 * and the start countdown. Stopping the timer clears both pick flags and, unless told not to,
 * tells observers that pick time expired.
 */
using UnityEngine;
using System.Collections;
using GarsaVik.GamePlay;
using GarsaVik.Asset;
using GarsaVik.GameData;

#region STRUCTURE

public class GameScreenHeaderHandler : AbstractGameScreenHeaderHandler, IPickCounterStatusListener, IWinnerRewardAnimaiton
{
	public GameStartCounterHandler		_gameStartCounterHandler;
	
	WinnerRewardAnimationHanlder		winnerRewardAnimationHandler;
	
	
	#region UNITY EVENTS
	void Start()
	{
		// Registers this object as the counter's listener, so PickCounterStatus receives its
		// status changes.
		this._topHeaderControls.pickCounter.SetAsset<IPickCounterStatusListener>(this);
	}
	
	
	public override void StartGameStartCountDown(GameEventCountDown gameEventCountDown)
	{
		if(this._gameStartCounterHandler != null)
		{
			// The callback is attached before the event is handed to the counter handler, so the
			// handler gets the event with GameStartCountDownExpired already set.
			gameEventCountDown.cbListener = this.GameStartCountDownExpired;
			this._gameStartCounterHandler.gameObject.SetActive(true);
			// Stopping coroutines first keeps an earlier countdown from running alongside the new
			// one.
			this._gameStartCounterHandler.StopAllCoroutines();
			this._gameStartCounterHandler.SetAsset<GameScreenHeaderHandler>(this, gameEventCountDown);
			if(Constants.IsDemoGamePlay)
			{
				OnBoardViewController.ShowOnBoard(OnBoardViewId.GameTimer);
			}
		}
	}
	
	public override void StopGameStartCountDown()
	{
		if(this._gameStartCounterHandler != null)
		{
			this._gameStartCounterHandler.StopAllCoroutines();
			this._gameStartCounterHandler.gameObject.SetActive(false);
		}
	}
	
	private void GameStartCountDownExpired(System.Object obj)
	{
		this.ShowGameHeaderNotification(GameHeaderNotificationType.NO_PICKS, Localization.Get("GAME_STARTED"), string.Empty);
	}
	
	
	public override void StartPickTimer(GameEventCountDown gameEventCountDown)
	{
		// A timer that is still running is stopped with notification, so observers get
		// PICK_TIME_EXPIRED for it before the new count starts; the notification and start
		// countdown are then cleared, leaving only the pick timer shown.
		if(this._topHeaderControls.pickCounter.TimerInSeconds > 0)
		{
			this.StopPickTimer(true);
		}
		this.HideGameHeaderNotification();
		this.StopGameStartCountDown();
		this._topHeaderControls.pickCounter.StartCounter(gameEventCountDown);
	}
	
	
	public override void StopPickTimer(bool notifyObservers = true)
	{
		if(this.IsRegularPicksAllowed)
		{
			this.IsRegularPicksAllowed = false;
		}
		if(this.IsDrivePicksAllowed)
		{
			this.IsDrivePicksAllowed = false;
		}
		
		this._topHeaderControls.pickCounter.StopCounter();
		if(notifyObservers)
		{
			NotifyObservers(GameHeaderInfoType.PICK_TIME_EXPIRED);
		}
	}
	
	
	public override long GetPickCounterStartTime()
	{
		return this._topHeaderControls.pickCounter.StartTimeInSeconds;
	}
	
	public override int GetPickCounterTimerInSeconds()
	{
		return this._topHeaderControls.pickCounter.TimerInSeconds;
	}
	
	public override void SetPickTimerVisible(bool isVisible)
	{
		this._topHeaderControls.pickCounter.SetPickCounterVisible(isVisible);
	}
	#endregion
	
	
	#region GAME EVENTS
	public override void PlayerScoreUpdateAnimation()
	{
		if(this._topHeaderControls.headerRewardGO != null)
		{
			// Any earlier reward instance is stopped and destroyed first, so at most one exists; a
			// fresh copy of headerRewardGO is then added under the scene manager and given this
			// object as its IWinnerRewardAnimaiton listener.
			if(this.winnerRewardAnimationHandler != null)
			{
				this.winnerRewardAnimationHandler.StopAllCoroutines();
				Destroy(this.winnerRewardAnimationHandler.gameObject);
			}
			
			GameObject obj = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, this._topHeaderControls.headerRewardGO);
			this.winnerRewardAnimationHandler = obj.GetComponent<WinnerRewardAnimationHanlder>();
			this.winnerRewardAnimationHandler.SetAsset<IWinnerRewardAnimaiton>(this);
		}
	}
	
	public void WinnerRewardAnimationPlayed()
	{
		if(this._topHeaderControls.lblCurrentPlayerScore != null)
		{
			this.PlayTextZoomAnimation(this._topHeaderControls.lblCurrentPlayerScore.gameObject);
		}
	}
	
	public void PickCounterStatus(UserGamePickType pickType, bool status)
	{
		this.DisplayPicksLock(status);
		// Only NDP and DP change IsDrivePicksAllowed; other pick types still update the lock
		// display and, when status is false, notify observers.
		switch(pickType)
		{
			case UserGamePickType.NDP:
			case UserGamePickType.DP:
				this.IsDrivePicksAllowed	 = status;
				break;
		}
		if(!status)
		{
			this.NotifyObservers	(GameHeaderInfoType.PICK_TIME_EXPIRED);
		}
	}
	#endregion
	
	
	#region PRIVATE EVENTS
	private void ResetScoreUpdateSparkAnimation()
	{
		if(this._topHeaderControls.headerRewardGO != null)
		{
			ParticleSystem[] particles = this._topHeaderControls.headerRewardGO.GetComponentsInChildren<ParticleSystem>(true);
			foreach(ParticleSystem particle in particles)
			{
				if(particle != null && particle.isPlaying)
				{
					particle.Stop();
				}
			}
			
			this._topHeaderControls.headerRewardGO.SetActive(false);
		}
	}
	
	public void PlayTextZoomAnimation(GameObject Go)
	{
		if(Go != null)
		{
			// Two tweens run on the same object. The first scales 1 to 1.5 over 0.4 s from the
			// start; the second scales 1.5 back to 1 over 0.3 s after a 0.5 s delay, so the effect
			// ends about 0.8 s after the call.
			TweenScale	tweenScale	 = Go.AddComponent<TweenScale>();
			tweenScale.from				 = new Vector3 (1.0f, 1.0f, 1.0f);
			tweenScale.to				 = new Vector3 (1.5f, 1.5f, 1.5f);
			tweenScale.duration			 = 0.4f;
			tweenScale.delay			 = 0;
			
			// Each tween's onFinished calls RemoveComponent with that tween, destroying it so
			// repeated zooms do not pile up TweenScale components; the method is found by its name
			// string, so renaming RemoveComponent breaks this.
			EventDelegate delegate1 = new EventDelegate(this, "RemoveComponent");
			delegate1.parameters[0].value = tweenScale;
			MonoBehaviorExt.AttachTo(delegate1, tweenScale.onFinished);
			
			
			TweenScale	tweenScale1	 = Go.AddComponent<TweenScale>();
			tweenScale1.from			 = new Vector3 (1.5f, 1.5f, 1.5f);
			tweenScale1.to				 = new Vector3 (1.0f, 1.0f, 1.0f);
			tweenScale1.duration		 = 0.3f;
			tweenScale1.delay			 = 0.5f;
			
			EventDelegate delegate2 = new EventDelegate(this, "RemoveComponent");
			delegate2.parameters[0].value = tweenScale1;
			MonoBehaviorExt.AttachTo(delegate2, tweenScale1.onFinished);
		}
	}
	
	public IEnumerator HideWinnerRewardAnimation()
	{
		// Waits three seconds, then plays the same zoom on the score label as
		// WinnerRewardAnimationPlayed.
		yield return new WaitForSeconds(3.0f);
		if(this._topHeaderControls.lblCurrentPlayerScore != null)
		{
			this.PlayTextZoomAnimation(this._topHeaderControls.lblCurrentPlayerScore.gameObject);
		}
	}


	public override void Reset()
	{
		this.ShowGameHeaderNotification(GameHeaderNotificationType.NO_PICKS, Localization.Get("COMMON_DEMO_GAME_BEGINS_MSG"), string.Empty);	
		this.GameOver();
	}
	
	private void RemoveComponent(Object comp)
	{
		// Unity's Object-to-bool conversion is false for null and for already destroyed objects,
		// so a tween removed earlier is skipped.
		if(comp)
		{
			NGUITools.DestroyImmediate(comp);
		}
	}
	
	#endregion
	
	void OnDestroy()
	{
		// Stops running coroutines on both helper objects when this header is destroyed; the
		// reward instance itself is not destroyed here.
		if(this._gameStartCounterHandler != null)
		{
			this._gameStartCounterHandler.StopAllCoroutines();
		}
		
		if(this.winnerRewardAnimationHandler != null)
		{
			this.winnerRewardAnimationHandler.StopAllCoroutines();
		}
	}
}
#endregion
