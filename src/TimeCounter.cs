using GarsaVik.Asset;
using System.Collections.Generic;

/// <summary>
/// Parser to convert RemainTime to time and add it on UILables base on dynamic time.
/// </summary>
public abstract class TimeCounter : AssetParser
{
	/// <summary>
	/// Timers are only ever added, never removed, so finished timers stay in the list and are still
	/// visited every frame.
	/// </summary>
	List<TimerCounter> playerRankList = new List<TimerCounter>() ;


	/// <summary>
	/// Fills the time count.
	/// after creating a TimmerCounter Object, player can add multiple timmer on this script.
	/// </summary>
	/// <param name="timer">UILable would be parsed as a Time.</param>
	/// <param name="remainSec">RemainTime in Second.</param>
	/// <param name="callback">delegate to get an click response after the end of time.</param>
	public virtual void FillTimeCount(UILabel timer,int remainSec,TimerCounter.ReciverCallback callback = null)
	{
		// A new counter is created for every call, so filling the same label twice leaves two
		// timers writing to it.
		TimerCounter recePickitNowordRank = new TimerCounter();
		recePickitNowordRank.SetTimeCount(timer,remainSec,callback);
		playerRankList.Add(recePickitNowordRank);
	}

	/// <summary>
	/// Update parser every frame.
	/// </summary>
	void Update()
	{
		if(playerRankList != null && playerRankList.Count > 0)
		{
			foreach(var recePickitNowordRank in playerRankList)
			{
				// The result is ignored. An inactive timer returns false without touching its
				// label.
				if(!recePickitNowordRank.TimeUpdate())
				{


				}
			}
		}
	}

	/// <summary>
	/// TimerCounter this class read the time in hour,min and Second by dividing the remainTime 
	/// and set difference from Intialisation.
	/// </summary>
	public class TimerCounter
	{
		public delegate void ReciverCallback();

		const int totalSec = 60;

		const int totalHourInSec = 3600;

		ReciverCallback Callback; 

		UILabel Timer;

		int starHour;
		int startMinute;
		int startSecond;

		int diffStartSecond;

		int InitSecond;

		int timeCount;
		int remainSec;

		bool IsActive;

		public TimerCounter()
		{

		}

		/// <summary>
		/// Sets the time count.
		/// </summary>
		/// <param name="timer">Timer.</param>
		/// <param name="pRemainSec">P remain sec.</param>
		/// <param name="callBack">Call back.</param>
		public void SetTimeCount(UILabel timer,int pRemainSec,ReciverCallback callBack = null)
		{
			this.Timer = timer;
			remainSec = pRemainSec;
			// Example: 3725 seconds gives hour 1, minute 2 and second 5, and the gap to the next
			// whole minute is 55.
			starHour = remainSec/totalHourInSec;
			startMinute = (remainSec/totalSec)%totalSec;
			startSecond = remainSec - (remainSec/totalSec * totalSec);
			diffStartSecond = totalSec - startSecond;
			// The start time is taken in whole seconds of real time, so the countdown ignores
			// timeScale and pauses.
			InitSecond = (int)UnityEngine.Time.realtimeSinceStartup;
			this.Callback =  callBack;
			IsActive = true;
			PickitUtils.Log("Sec : "+remainSec+" Hour : "+starHour+" Min : "+startMinute+" Sec : "+startSecond, 300);

		}

		/// <summary>
		/// Time the update.
		/// </summary>
		public bool TimeUpdate()
		{
			if(IsActive)
			{
				if(Timer != null)
				{
					// Elapsed time is counted in whole seconds since SetTimeCount, so the label
					// changes at most once per second.
					timeCount = (int)UnityEngine.Time.realtimeSinceStartup - InitSecond;

					if(timeCount >= remainSec)
					{
						ResetTime();
						return IsActive;
					}
					else
					{
						// One is subtracted from the elapsed time so the hour rolls over at the
						// same moment as the minutes and seconds.
						int pHour = (remainSec - (timeCount+1))/totalHourInSec;

						// Shifting by the gap to the next minute lines up the minute boundary.
						// Example: with 5 seconds left in a minute, the minute drops after 5
						// elapsed seconds.
						timeCount += diffStartSecond;

						int pMin = (startMinute - ((timeCount/totalSec)%totalSec))%totalSec;

						pMin = pMin>=0? pMin : totalSec + pMin;
					
						int pSec = totalSec - (timeCount % totalSec);

						// pSec runs from 59 down to 0. pMin can reach 60 after wrapping, and that
						// is shown as 0.
						pSec--;
						pMin = pMin!=totalSec?pMin:0;

						// Each part is padded to two digits. Hours of 100 or more are printed in
						// full.
						string Ht = pHour >= 10 ? string.Empty : "0";
						string Mt = pMin >= 10 ? string.Empty : "0";
						string Ss = pSec >= 10 ? string.Empty : "0";

						Timer.text =  Ht+pHour+":"+Mt+pMin+":"+Ss+pSec;
					}
				}
				else
				{
					// A destroyed or missing label ends the timer and still fires the callback.
					ResetTime();
				}
			}

			return IsActive;

		}

		/// <summary>
		/// Resets the time to zero and trigger delegate event.
		/// </summary>
		private void ResetTime()
		{
			// The timer is marked inactive first and the callback is cleared after use, so it
			// fires at most once even if ResetTime is reached again.
			IsActive = false;
			if(Timer != null)
			{
				Timer.text = "00:00:00";
			}
			if(this.Callback != null)
			{
				this.Callback();
				this.Callback = null;
			}
		}


	}
}
