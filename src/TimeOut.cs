/*
 * Marks a deadline WaitTime seconds ahead and reports once the clock reaches it.
 */
using System;

public class TimeOut
{
	private DateTime mWaitTime;

	public TimeOut(float WaitTime)
	{
		mWaitTime = DateTime.Now.AddSeconds(WaitTime);
	}

	public bool mIsTimeExceeded
	{
		get
		{
			return (DateTime.Compare(DateTime.Now, mWaitTime) >= 0);
		}
	}
}
