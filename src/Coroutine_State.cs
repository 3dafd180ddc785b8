/*
 * Extends the result wrapper so the inner enumerator can report progress and be cancelled. On each
 * step, an exact-type STATUS value updates CurrentState and the run continues. An exact-type
 * DATATYPE value ends the run as the result, and anything else is passed on. StopProcess sets a
 * flag that is checked before each step, so the next resume ends with a null result and IsDone
 * true.
 */
using UnityEngine;
using System.Collections;
using System;

public class Coroutine_State<DATATYPE, STATUS> : Coroutine<DATATYPE> where DATATYPE : class
{
	private bool mDoAllowProcess = true;
	private STATUS mCurrentstate = default(STATUS);
	
	public STATUS CurrentState
	{
		get	{ return mCurrentstate;	}
	}
	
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
				// STATUS is checked before DATATYPE, so if both type arguments are the same type,
				// a yielded value counts as status and never ends the run.
				if(yielded != null && yielded.GetType() == typeof(STATUS))
				{
					mCurrentstate = (STATUS)yielded;
					yield return null;
				}
	            else if (yielded != null && yielded.GetType() == typeof(DATATYPE))
	            {
	                mReturnVal = (DATATYPE)yielded;
	                mIsProcessCompleted = true;
		            yield break;
	            }
				else
				{
					yield return coroutine.Current;
				}
			}
			else
			{
				// DATATYPE is constrained to class, which is what lets null serve as the result of
				// a stopped run; the inner enumerator is not stepped again.
				mReturnVal = null;
                mIsProcessCompleted = true;
                yield break;	
			}
        }
	}
	
	//do not implement StopProcess in coroutine
	public void StopProcess()
	{
		mDoAllowProcess = false;
	}
}
