/*
 * Shows a match start time on a label, counts down to it, then hides itself and calls back.
 * SetAsset starts one GSCountDown coroutine for each GameEventCountDown it receives. That
 * coroutine first writes the localized date and time-zone name. While the event is flagged as
 * started, it replaces that text each second with an hh:mm:ss countdown. StartDecrement is a
 * separate entry point: it stores a listener and runs StartCountDown, which counts down a plain
 * seconds value and calls the listener at zero. Both paths write the same lblGameBeginDetail
 * label.
 */
using UnityEngine;
using System.Collections;
using System;
using GarsaVik.GamePlay;

public class GameStartCounterHandler : GarsaVik.Asset.AssetParser 
{
	public UILabel lblGameBeginDetail;		
	public UISprite disableSprt;

	/// <summary>
	/// Set only by StartDecrement and invoked once StartCountDown reaches zero.
	/// </summary>
	private HourlyBonusCountDownExpire Listenerdel;
	public delegate void HourlyBonusCountDownExpire(object obj);

	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        
    }

	public override void SetAsset<T>(T target, params object[] dataList)
	{
		// The target is ignored. Each GameEventCountDown in the list gets its own coroutine, so
		// two entries would update the one label at the same time.
		if(dataList != null && dataList.Length > 0)
		{
			for(int i = 0; i < dataList.Length; i++)
			{
				var obj = dataList[i];
				if(obj is GameEventCountDown)
				{
					var _gsCountDown = obj as GameEventCountDown;
					StartCoroutine(GSCountDown(_gsCountDown));
				}
			}
		}
	}
	
	public void StartDecrement(double timeinSec, HourlyBonusCountDownExpire expiryListener)
	{
		Listenerdel = expiryListener;
		// The argument is multiplied by 60 before counting, so a value of 2 runs a 120-second
		// countdown.
		StartCoroutine("StartCountDown", timeinSec * 60);
	}
	
	public IEnumerator StartCountDown(double timeinSecs)
	{
		while(timeinSecs > 0)
		{
			float secF = (float)timeinSecs;
		    int hour = Mathf.FloorToInt(secF / 3600); //divided in order to get whole hours
		    // Example: 3725 seconds gives hour 1, remainder 125, min 2 and sec 5, shown as
		    // 01:02:05. An exact multiple such as 7200 leaves the remainder at 0, so min and sec
		    // stay 0 and the text is 02:00:00.
		    int remainderOfHour = Mathf.FloorToInt(secF % 3600);
		    int min = 0;
		    int remainderOfMin = 0;
		    if (remainderOfHour > 0)
		    {
		        min = Mathf.FloorToInt(remainderOfHour / 60);
		        remainderOfMin = Mathf.FloorToInt(secF % 60);
		    }
		    int sec = remainderOfMin;
		    string updateTime = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
			lblGameBeginDetail.text = updateTime;
			// Exactly one decrement follows each one-second wait; the remaining value is never
			// re-read from a clock.
			yield return new WaitForSeconds(1);
			timeinSecs--;
		}
		Listenerdel(null);
    }
	
	public override void DeInit() {}

    public override void Reset(){}

	void Start ()
	{
	}

	IEnumerator GSCountDown(GameEventCountDown gameEventCountDown)
	{
		if(gameEventCountDown != null)
		{
			DateTime endTimeSec = JalvabexUtils.ConvertUTCToLocalTime(gameEventCountDown.eventRecvTimeInMilliSec);
			string matchBeginTime = Localization.Get("COMMON_LABEL_GAME_WILL_BEGIN") + " [b][F5B207FF]" + endTimeSec.ToString("MMM dd, yyyy @");
			string tzName = TimeZone.CurrentTimeZone.StandardName;
			string tz = endTimeSec.ToString("hh:mm tt ") + tzName;
			matchBeginTime += tz;
		   lblGameBeginDetail.text = matchBeginTime;
		   
		   // Seconds left until the converted event time. When this is already zero or negative,
		   // the loop below is skipped entirely.
		   double gameStartCountInSecs = endTimeSec.Subtract(DateTime.Now.ToLocalTime()).TotalSeconds;
		   		   
		   // Before the event is flagged as started, the optional disable sprite is shown and the
		   // label keeps the date text.
		   if(!gameEventCountDown.isGameStart && disableSprt != null) disableSprt.gameObject.SetActive(true);
		   
		   while(gameStartCountInSecs > 0)
		   {
		   		float secF = (float) gameStartCountInSecs;
			    int hour = Mathf.FloorToInt(secF / 3600); //divided in order to get whole hours
			    int remainderOfHour = Mathf.FloorToInt(secF % 3600);
			    int min = 0;
			    int remainderOfMin = 0;
			    if (remainderOfHour > 0)
			    {
			        min = Mathf.FloorToInt(remainderOfHour / 60);
			        remainderOfMin = Mathf.FloorToInt(secF % 60);
			    }
			    int sec = remainderOfMin;
			    string updateTime = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
				// isGameStart is read on every tick, so the label switches to the live countdown
				// only while the flag is set.
				if(gameEventCountDown.isGameStart)
		 		{
					if(disableSprt != null) disableSprt.gameObject.SetActive(false);
					lblGameBeginDetail.text = Localization.Get("COMMON_LABEL_GAME_WILL_BEGIN") + " [b][F5B207FF]" + updateTime;
		   		}
		   		yield return new WaitForSeconds(1);
		   		// Recomputed from the clock on each tick rather than decremented, so the countdown
		   		// stays aligned with the end time even when waits run long.
		   		gameStartCountInSecs = endTimeSec.Subtract(DateTime.Now).TotalSeconds;
		   }
		   
		   // On expiry the invite-restriction preference is cleared and this object is hidden. The
		   // event's callback then runs with null, but only if it has any subscribers.
		   PlayerPrefs.SetString("RestrictInvitePop", string.Empty);
		   this.gameObject.SetActive(false);
		   if(gameEventCountDown.cbListener != null && gameEventCountDown.cbListener.GetInvocationList().Length > 0) 
		   {
		   		gameEventCountDown.cbListener(null);
		   }
		}
	}
}
