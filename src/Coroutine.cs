/*
 * Wraps an enumerator so its run can report a typed result or an exception. InternalRoutine steps
 * the inner enumerator and passes each yielded value on. It ends early when a value's exact
 * runtime type is DATATYPE, storing that value as the result. IsDone turns true on that value, on
 * a normal end, or on a thrown exception, which Value then rethrows.
 */
using UnityEngine;
using System.Collections;
using System;

public class Coroutine<DATATYPE>
{    
	protected DATATYPE 		mReturnVal;
	public Coroutine 		mCoroutine;
	protected Exception 	mException;
	protected bool	 		mIsProcessCompleted;    
	
	public DATATYPE Value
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
            // A subclass of DATATYPE is not captured here; it is passed on as an ordinary yield.
            if (yielded != null && yielded.GetType() == typeof(DATATYPE))
            {
                mReturnVal = (DATATYPE)yielded;
                mIsProcessCompleted = true;
	            yield break;
            }
			yield return coroutine.Current;
        }
	}
}
