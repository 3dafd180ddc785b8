/*
 * Runs an inner enumerator step by step and records the latest yielded value whose exact runtime
 * type is STATUS, which CurrentState exposes. A STATUS value does not stop the run: the wrapper
 * yields null for that step and keeps going until the inner enumerator ends or throws. A thrown
 * exception is stored, marks IsDone, and is rethrown by CurrentState.
 */
using UnityEngine;
using System.Collections;
using System;

public class Coroutine_State<STATUS>
{    
	protected STATUS 		mReturnVal;
	public Coroutine 		mCoroutine;
	protected Exception 	mException;
	protected bool	 		mIsProcessCompleted;    

	public STATUS CurrentState
	{
		get
		{
			if(mException != null)
		    {
		          throw mException;
		    }
		    return mReturnVal;
		}
	}
	
	public Exception Exception
	{
	    get
		{
            return mException;
        }
    }
	
	public bool IsDone
    {
        get
        {
            return mIsProcessCompleted;
        }
    }
	
	//do not modify this method
	public virtual IEnumerator InternalRoutine(IEnumerator coroutine)
	{
        while (true)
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
			
			if(yielded != null && yielded.GetType() == typeof(STATUS))
			{
				mReturnVal = (STATUS)yielded;
				// Yielding null in place of the status means the outer runner sees a plain wait,
				// not the status object.
				yield return null;
			}
			else
			{
				yield return coroutine.Current;
			}
        }
	}
}
