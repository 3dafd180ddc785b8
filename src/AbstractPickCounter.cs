/*
 * Base for UI components that run a countdown for a pick window. StartCounter records the
 * countdown's start time and length, shows or hides the clock, and launches the subclass's
 * PickCounter coroutine by name; StopCounter resets and stops it. SetAsset must first supply the
 * listener that subclasses reach through mPickCounterStatusListener.
 */
using System;
using UnityEngine;
using System.Collections;

public abstract class AbstractPickCounter : GarsaVik.Asset.AssetParser
{
    [Serializable]
    public class PickClockControls
    {
        public UISprite     sprtPickClock;
        public UILabel      lblClockStatus;

        public UIPlaySound  snd;

        public string[]     timerStripColor;
        public string[]     timerTxtColor;
    }
    public PickClockControls _pickClockControls;

    protected IPickCounterStatusListener mPickCounterStatusListener;

    protected long mStartTimeSec; 
    protected int mTimerSec;

    public long StartTimeInSeconds
    {
        get { return mStartTimeSec; }
    }

    public int TimerInSeconds
    {
        get { return mTimerSec; }
    }

    /// <summary>
    /// Accepts only a non-null target that implements IPickCounterStatusListener and throws
    /// ArgumentNullException or InvalidCastException otherwise; dataList is not read.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if(target == null)  
        {
            throw new ArgumentNullException();
        }
        
        if(!(target is IPickCounterStatusListener)) 
        {
            throw new InvalidCastException();
        }
        
        mPickCounterStatusListener = target as IPickCounterStatusListener;
    }

    #region PickCounter

    protected abstract System.Collections.IEnumerator PickCounter(GarsaVik.GamePlay.GameEventCountDown gameEventCountDown);

    public void StartCounter(GarsaVik.GamePlay.GameEventCountDown gameEvtCountDown)
    {
        SetPickCounterVisible(gameEvtCountDown.isShow);
        mStartTimeSec   = gameEvtCountDown.eventRecvTimeInMilliSec;
        mTimerSec       = gameEvtCountDown.timer;

        // The coroutine is started by method name so that StopCoroutine("PickCounter") can stop
        // it, because Unity's string-based stop only matches coroutines started with the same
        // string.
        base.StartCoroutine("PickCounter", gameEvtCountDown);
    }

    public void StopCounter()
    {
        Reset();
        base.StopCoroutine("PickCounter");
    }

    public abstract void SetPickCounterVisible(bool isVisible);

    #endregion

    // Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
}
