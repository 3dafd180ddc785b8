/*
 * Runs a pick-clock strip that shrinks from full width to zero over an event's timer, recolouring
 * it in three bands and reporting start and end to listeners. PickCounter works out the seconds
 * left from the event time and sets the starting width and colour. It then shrinks the strip in
 * eight steps per second. A timer of -1 instead shows a full strip and waits forever. When a
 * countdown ends, Reset clears the strip and label. The status listener is then told false, and
 * the event callback receives the event's obj.
 */
using UnityEngine;
using System.Collections;
using System;

public class IndeterminateProgressPickCounter : AbstractPickCounter 
{
	[Serializable]
    public class PreviewCounterControls
    {
        public GameObject parentGo;
        public UISprite sprtBg;
    }

	public PreviewCounterControls _previewCounterControls;

	/// <summary>
	/// Ticks per second of the shrink animation. The loop below steps by a literal 0.125, so this
	/// value and that step agree only at 8.
	/// </summary>
	private float framesPerSecond = 8.0f;
	private const int COUNTER_SLOTS = 3;

	void Start ()
	{
	}
	
	void Update ()
	{	
		
	}
	
	protected override IEnumerator PickCounter(GarsaVik.GamePlay.GameEventCountDown gameEventCountDown) 
	{
		if(gameEventCountDown != null)
		{
			int timer = gameEventCountDown.timer;
			// Width lost per tick. With timer 30 this is 1/240, so 240 ticks of 0.125 s take the
			// strip from 1 to 0.
			float scaleFactor = (1.0f / (timer * framesPerSecond));
			DateTime endTimeInSec;
			
			if(gameEventCountDown.eventRecvTimeInMilliSec > 0)
			{
				var recvTime = new DateTime(gameEventCountDown.eventRecvTimeInMilliSec);
				endTimeInSec = recvTime.AddSeconds(timer);
			}
			else
			{
				var currTime = DateTime.Now;
				endTimeInSec = currTime.AddSeconds(timer);
			}
			
			int remainingTimeSecs = System.Convert.ToInt32(endTimeInSec.Subtract(DateTime.Now.ToLocalTime()).TotalSeconds);
			// A timer of -1 means no end. The strip stays full and the loop below never exits, so
			// only stopping the coroutine ends it. In this mode the status listener is never told
			// false.
			if(timer == -1)
			{
				if(_pickClockControls.snd != null) _pickClockControls.snd.Play();
			
				if(mPickCounterStatusListener != null) mPickCounterStatusListener.PickCounterStatus(gameEventCountDown.pickType, true);
				if(string.IsNullOrEmpty(gameEventCountDown.statusMsg))
				{
					_pickClockControls.lblClockStatus.text = Localization.Get("GAMEPLAY_HEADER_MAKE_YOUR_PICKS");
				}
				else
				{
					_pickClockControls.lblClockStatus.text = gameEventCountDown.statusMsg;
				}
				
				_pickClockControls.sprtPickClock.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				_pickClockControls.lblClockStatus.gameObject.SetActive(true);
				while(true)
				{
					yield return new WaitForSeconds(1);
				}
			}
			
			// A countdown that has already run out skips straight to Reset and the end callbacks.
			if(remainingTimeSecs > 0)
			{
				if(_pickClockControls.snd != null) _pickClockControls.snd.Play();
				if(mPickCounterStatusListener != null) mPickCounterStatusListener.PickCounterStatus(gameEventCountDown.pickType, true);
				if(gameEventCountDown.cbCountDownBegin != null) gameEventCountDown.cbCountDownBegin.Invoke();
				
				float elapsedIntervelPerFrame = 0;
				float elapsedIntervelPerSec = 0;
				
				int totalElapsedIntervalInSec = timer - remainingTimeSecs;
				
				PickCounterProgressStatus(totalElapsedIntervalInSec, timer);
				// scaleFactor times framesPerSecond is 1/timer, so this is 1 minus the elapsed
				// fraction. Example: timer 30 with 20 seconds left gives elapsed 10, a width of
				// about 0.667 and the middle colour band.
				float scaleTo = 1 - (totalElapsedIntervalInSec * scaleFactor * framesPerSecond);
				if(string.IsNullOrEmpty(gameEventCountDown.statusMsg))
				{
					_pickClockControls.lblClockStatus.text = Localization.Get("GAMEPLAY_HEADER_MAKE_YOUR_PICKS");
				}
				else
				{
					_pickClockControls.lblClockStatus.text = gameEventCountDown.statusMsg;
				}
				
				_pickClockControls.sprtPickClock.gameObject.transform.localScale = new Vector3(scaleTo, 1, 1);
				_pickClockControls.lblClockStatus.gameObject.SetActive(true);
				yield return new WaitForSeconds(1);
				// After the first second the colour is applied again with the same elapsed value.
				// When no strip colours are configured, a fixed hex fallback is used instead.
				if(_pickClockControls.timerStripColor.Length > 0)
					PickCounterProgressStatus(timer - remainingTimeSecs, timer);
				else _pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor("9AEA1B");
					
				_pickClockControls.sprtPickClock.gameObject.SetActive(true);
				
				// Each pass covers 0.125 s, and every eighth pass adds one whole elapsed second.
				// Only at timer/3 and twice timer/3 is the colour band recomputed. The loop stops
				// when the ticks reach the remaining seconds or the width falls to zero.
				while(remainingTimeSecs > elapsedIntervelPerFrame)
				{
					elapsedIntervelPerFrame += (0.125f);
					elapsedIntervelPerSec += 0.125f;
					if(elapsedIntervelPerSec >= 1)
					{
						elapsedIntervelPerSec = 0;
						totalElapsedIntervalInSec++;
						if(totalElapsedIntervalInSec == (timer/COUNTER_SLOTS) || totalElapsedIntervalInSec == (timer/COUNTER_SLOTS) * 2)
						{
							PickCounterProgressStatus(totalElapsedIntervalInSec, timer);
						}
					}
					
					scaleTo -= scaleFactor;
					
					if(scaleTo <= 0)
						break;
						
					yield return new WaitForSeconds(0.125f);
					// The new width is applied after the wait, so a reduction that reaches zero
					// breaks out before drawing; Reset then sets the width to 0.
					_pickClockControls.sprtPickClock.gameObject.transform.localScale = new Vector3(scaleTo, 1, 1);
				}
			}
			Reset();
			if(mPickCounterStatusListener != null) mPickCounterStatusListener.PickCounterStatus(gameEventCountDown.pickType, false);
			if(gameEventCountDown.cbListener != null) gameEventCountDown.cbListener(gameEventCountDown.obj);
		}
	}

	public override void SetPickCounterVisible(bool isVisible)
	{
		_pickClockControls.lblClockStatus.gameObject.SetActive(isVisible);
		_pickClockControls.sprtPickClock.gameObject.SetActive(isVisible);
		
		if(_previewCounterControls != null)
		{
			if(_previewCounterControls.parentGo != null)
	            _previewCounterControls.parentGo.SetActive(isVisible);
	        if(_previewCounterControls.sprtBg != null)
	            _previewCounterControls.sprtBg.gameObject.SetActive(isVisible);
		}
	}

	public override void Reset()
	{
		mTimerSec = 0;
		mStartTimeSec = 0;
		if(_pickClockControls.timerStripColor.Length > 0)
			_pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor(_pickClockControls.timerStripColor[0]);
		else _pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor("9AEA1B");
		// Width 0 and a hidden strip leave the clock empty until the next PickCounter run sets a
		// new width.
		_pickClockControls.sprtPickClock.gameObject.transform.localScale = new Vector3(0, 1, 1);
		_pickClockControls.sprtPickClock.gameObject.SetActive(false);
		_pickClockControls.lblClockStatus.text = string.Empty;
	}

	private void PickCounterProgressStatus(int currentInterval, int pickInterval)
	{
		// Integer division sets the band edges. Timer 10 gives 3, so elapsed 0 to 2 is band one, 3
		// to 5 is band two and 6 or more is band three. Strip colours fall back to fixed hex
		// values when too few are configured; label colours are then left unchanged.
		int vInterwalSlots = pickInterval / COUNTER_SLOTS;
						
		if(currentInterval < vInterwalSlots)
		{
			if(_pickClockControls.timerStripColor.Length > 0)
			_pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor(_pickClockControls.timerStripColor[0]);
			else _pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor("9AEA1B");
				
			// Label Color Setting.	
			if(_pickClockControls.timerTxtColor.Length > 0)
			_pickClockControls.lblClockStatus.color = JalvabexUtils.HexToColor(_pickClockControls.timerTxtColor[0]);
		}
		else if(currentInterval >= vInterwalSlots && currentInterval < vInterwalSlots * 2)
		{
			if(_pickClockControls.timerStripColor.Length > 1)
			_pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor(_pickClockControls.timerStripColor[1]);
			else _pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor("FFCC00");
				
			// Label Color Setting.	
			if(_pickClockControls.timerTxtColor.Length > 1)
			_pickClockControls.lblClockStatus.color = JalvabexUtils.HexToColor(_pickClockControls.timerTxtColor[1]);
		}
		else
		{
			if(_pickClockControls.timerStripColor.Length > 2)
			_pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor(_pickClockControls.timerStripColor[2]);
			else _pickClockControls.sprtPickClock.color = JalvabexUtils.HexToColor("F20000");
				
			// Label Color Setting.
			if(_pickClockControls.timerTxtColor.Length > 2)
			_pickClockControls.lblClockStatus.color = JalvabexUtils.HexToColor(_pickClockControls.timerTxtColor[2]);
		}
	}
	void OnDestroy()
	{
		// Stops any countdown still running on this component.
		StopAllCoroutines();
	}
	// The counter is driven through SetAsset and Reset; SetData and DeInit have nothing to do.
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) { }
	public override void DeInit() { }
}
