/*
 * Adds cancellation to the result wrapper: StopProcess clears a flag that InternalRoutine reads
 * before each step. Once the flag is cleared, the next resume ends the run with default(DATATYPE)
 * as the result and IsDone true, without calling MoveNext again. Otherwise the stepping,
 * exact-type result capture and exception capture match the base wrapper.
 */
using UnityEngine;
using System.Collections;
using System;

public class Coroutine_Stop<DATATYPE> : Coroutine<DATATYPE>
{  
	private bool mDoAllowProcess = true;
	
	// Do not modify this one also
	public override IEnumerator InternalRoutine(IEnumerator coroutine)
	{
        while (true)
		{
			if(mDoAllowProcess)
			{
			    try
			    {
	                if (!coroutine.MoveNext())
	                {
	                    mIsProcessCompleted = true;
	                    break;
	                }
	            }			
				catch(Exception exp)
				{
					Exception error = exp;
	                mException = error;
	                mIsProcessCompleted = true;
	                break;
				}			
		
				object yielded = coroutine.Current;
	            if (yielded != null && yielded.GetType() == typeof(DATATYPE))
	            {
	                mReturnVal = (DATATYPE)yielded;
	                mIsProcessCompleted = true;
		            yield break;
	            }
				yield return coroutine.Current;
			}
			else
			{
				mReturnVal = default(DATATYPE);
                mIsProcessCompleted = true;
                yield break;	
			}
        }
	}
	
	//do not implement StopProcess in coroutine
	public void StopProcess()
	{
		// The flag is read only when the wrapper is resumed, so a stop takes effect at the next
		// step.
		mDoAllowProcess = false;
	}
}
