using UnityEngine;
using System.Collections;

/// <summary>
/// Base for view loaders. A subclass loads through the params overload and must set
/// IsLoadViewProcessed and mResponseData when its response arrives.
/// </summary>
public abstract class AbstractLoadView : ScriptableObject ,IViewControllerStatusHandler
{
    protected HTTPResponse mResponseData = null;
	private object[] mArgs;
	private bool mIsLoadViewProcessed;
	private IViewControllerStatusHandler mRequestHandler;
	
	#region abstract methods
	/// <summary>
	/// Falls back to the loader itself when no handler was set through SetReqHandler.
	/// </summary>
	public IViewControllerStatusHandler RequestHandler{
		get{
			if(mRequestHandler != null){
				return mRequestHandler;
			}
			return this;
		}
	}

	public virtual ViewID ViewId{
		get{
			return null;
		}
	}

	protected bool IsLoadViewProcessed{
		set{
			mIsLoadViewProcessed = value;
		}
		get{
			return mIsLoadViewProcessed;
		}
	}
	
	/// <summary>
	/// Use LoadView() Insted
	/// </summary>
	/// <param name='pList'>
	/// P list.
	/// </param>
	[System.Obsolete("Use LoadView() Insted")]
	public abstract void LoadView(params object[] pList);

	/// <summary>
	/// load view which is in the trigger queue when the setActive of that game object is called.
	/// </summary>
	public virtual void LoadView()
	{
		// Passes the arguments stored by SetArgs; if SetArgs was never called this is null.
		LoadView(mArgs);
	}
	
	public abstract void LoadViewListener(HTTPResponse httpResponse);

	public void SetArgs(object[] pList){
		mArgs = pList;
	}
	
	public void SetReqHandler(IViewControllerStatusHandler handler){
		mRequestHandler = handler;
	}

	/// <summary>
	/// Coroutine that waits each frame until IsLoadViewProcessed is set, then yields the response.
	/// It never ends if the flag is never set.
	/// </summary>
	public System.Collections.IEnumerator Process_Async(){
		LoadView();
		while(!IsLoadViewProcessed){
			yield return null;
		}
		yield return mResponseData;
	}
	#endregion

	#region common interface methods
	/// <summary>
	/// Destroy this instance. required to clear the object
	/// </summary>
	public void ClearLoader(){
		// Destroys this ScriptableObject so the instance can be released.
		Destroy(this);
	}

	/// <summary>
	/// IView controller status Call back. This should be override in case of o customize call backs.
	/// </summary>
	/// <param name='status'>
	/// Status.
	/// </param>
	/// <param name='activeView'>
	/// Active view.
	/// </param>
	public void OnViewControllerStatusUpdated(ViewControllerStatus status,ViewID activeView){

	}
	public string HandlerId{
		get{
			return "LoadViewWithRequest";
		}
	}
	#endregion
}
