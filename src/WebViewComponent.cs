/*
 * Places a native web view over the screen area of a background sprite and hides or shows it
 * around popups and app focus changes. A change on the sprite triggers OnChange, which starts
 * plugin setup and a timeout. Setup registers this object as the plugin callback, disables
 * scrolling and sets margins from the sprite's screen bounds. A finished load stops the timeout,
 * unhooks OnChange, notifies the scene manager and shows the view unless a popup is open. A failed
 * load or an expired timeout shows an alert and also notifies the scene manager.
 */
using System.Collections;

using UnityEngine;

using GarsaVik.Plugin.Webview;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;

public class WebViewComponent : MonoBehaviour , IWebViewCallBack
{
	public UI2DSprite _BGSprite2D;
	public Camera _Camera;
	public GameObject _LoadingSpinner;
	public float _WebViewTimeOut = 20;
	public float _WebViewInvokeTime = 1;

	public SlotGamePlayScene mSceneManager;

	/// <summary>
	/// Screen-pixel margins for the plugin; the initial values reach SetMargin only when there is
	/// no background sprite.
	/// </summary>
	private int mLeft = 800, mRight, mTop = 100, mBottom;

	private Coroutine_Stop<bool> mTimeoutProcess;

	void Start()
	{        
		_BGSprite2D.onChange += OnChange;

		if (mTimeoutProcess != null) 
		{
			mTimeoutProcess.StopProcess ();
			mTimeoutProcess = null;
		}
	}
		
	public void OnChange()
	{
		InvokeWebView ();

		// WebViewFinishLoad stops the handle stored here.
		mTimeoutProcess = this.StartCoroutine_Stop<bool> (TimeoutHandler ());
	}

	public void InvokeWebView()
	{
		// Coroutines are started by name, so renaming InitWebView, SetMarigins or LoadWebURL
		// breaks these calls without a compile error.
		StartCoroutine ("InitWebView");
		if (_LoadingSpinner != null)
		{
			_LoadingSpinner.SetActive (true);
		}
	}

	public void LoadURL(string url)
	{		
		StartCoroutine ("LoadWebURL", url);
	}

	IEnumerator InitWebView()
	{
		PickitUtils.Log ("[WebViewComponent] InitWebView", DebugLogLevel.PICKIT_REQUEST);

		// Initialises the first time; later calls only rebind the callback so that this component
		// receives the plugin events.
		if (!WebViewPlugin.IsInitialized) {
			WebViewPlugin.Init (this);
		} else {
			WebViewPlugin.SetCallBack (this);
		}

		WebViewPlugin.SetScrollEnable (false);

		StartCoroutine ("SetMarigins");

		yield break;
	}

	IEnumerator SetMarigins()
	{
		PickitUtils.Log ("[WebViewComponent] SetMarigins", DebugLogLevel.PICKIT_REQUEST);

		if (_BGSprite2D != null) {
			Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds (_BGSprite2D.transform);		
			
			// Screen coordinates start at the bottom-left, so right and top are measured back from
			// the screen width and height; on a 1920x1080 screen, bounds from (100, 50) to (1820,
			// 1000) give left 100, right 100, top 80, bottom 50.
			mLeft = (int)_Camera.WorldToScreenPoint (bounds.min).x;		
			mRight = Screen.width - (int)_Camera.WorldToScreenPoint (bounds.max).x;
			mTop = Screen.height - (int)_Camera.WorldToScreenPoint (bounds.max).y;			
			mBottom = (int)_Camera.WorldToScreenPoint (bounds.min).y;

			PickitUtils.Log ("Left : " + mLeft + "|| Right : "+ mRight + " || Top : "+mTop+" || mBottom : " + mBottom, DebugLogLevel.PICKIT_REQUEST);
			PickitUtils.Log ("ViewPort : width: "+ (Screen.width - (mLeft + mRight)) + " || Height : " + (Screen.height - (mTop + mBottom)), DebugLogLevel.PICKIT_REQUEST);
		}
			
		WebViewPlugin.SetMargin (mLeft, mTop, mRight, mBottom);	

		yield break;
	}

	IEnumerator LoadWebURL(string url)
	{		
		PickitUtils.Log ("[WebViewComponent] LoadWebURL INIT : ", DebugLogLevel.PICKIT_REQUEST);

		if(string.IsNullOrEmpty(url))
		{			
			yield break;
		}

		// Waits one frame at a time until the plugin is initialised, so calling LoadURL before
		// setup only defers the load.
		while (!WebViewPlugin.IsInitialized)
		{
			yield return null;
		}
		WebViewPlugin.LoadUrl (url);

		PickitUtils.Log ("[WebViewComponent] LoadWebURL Triggered : " + url, DebugLogLevel.PICKIT_REQUEST);
	}

	IEnumerator TimeoutHandler()
	{
		// Leads to the failure alert unless WebViewFinishLoad stops it first.
		yield return new WaitForSeconds (_WebViewTimeOut);

		OnWebViewLoadFailed ();
		yield return true;
	}

	#region DelegatesFromThePlugin

	public bool AllowPopupInit()
	{		
		// Copies a screenshot of the visible web view into the background sprite, so a popup
		// appears over a picture of the page; the popup is allowed in every case.
		if (WebViewPlugin.IsInitialized && WebViewPlugin.IsVisible ()) 
		{
			//Share webview screenshot to caller(popups)
			string filePath = WebViewController.CaptureScreenShot ();
			Sprite popupBackground = PickitUtils.ReadImageFromFile (filePath);

			if (popupBackground != null && _BGSprite2D != null) 
			{
				_BGSprite2D.sprite2D = popupBackground;	
			}
		}
		
		return true;
	}

	public void OnPopupInit()
	{
		PickitUtils.Log ("[WebViewComponent] OnPopupInit", DebugLogLevel.PICKIT_REQUEST);

		if (WebViewPlugin.IsInitialized && WebViewPlugin.IsVisible ())
		{
			WebViewPlugin.Hide ();
		}
	}	

	public void OnAllPopupClosed()
	{
		PickitUtils.Log ("[WebViewComponent] OnAllPopupClosed", DebugLogLevel.PICKIT_REQUEST);

		if (WebViewPlugin.IsInitialized && !WebViewPlugin.IsVisible ())
		{
			WebViewPlugin.Show ();
		}
	}
	public void WebViewStartLoad (WebViewContent result, string error)
	{
		PickitUtils.Log ("WebViewStartLoad || result.URL :" + result.URL + " || Error : " + error, DebugLogLevel.PICKIT_REQUEST);
	}

	public void WebViewFinishLoad (WebViewContent result, string error)
	{		
		// Unhooks OnChange so that later sprite changes no longer restart setup.
		_BGSprite2D.onChange -= OnChange;
		if (mTimeoutProcess != null) {
			mTimeoutProcess.StopProcess ();
			mTimeoutProcess = null;
		}

		PickitUtils.Log ("WebViewFinishLoad || result.URL :" + result.URL + " || Error : " + error, DebugLogLevel.PICKIT_REQUEST);

		if (mSceneManager != null)
			mSceneManager.OnWebViewLoaded ();		
		
		if (!ViewController.pInstance.GarsaVikSceneManager.IsPopupActive) 
		{			
			WebViewPlugin.Show ();
		}
	}

	public void WebViewFailLoad (WebViewContent result, string error)
	{
		PickitUtils.Log ("WebViewFailLoad || result.URL :" + result.URL + " || Error : " + error, DebugLogLevel.PICKIT_REQUEST);
		OnWebViewLoadFailed ();
	}

	void OnWebViewLoadFailed()
	{
		// The alert's OK action carries "LOBBY" and is handled by the network manager's listener.
		AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertWithActions (Localization.Get ("ERROR_SFS_UNABLE_TO_JOIN_GAME"),
			                       GarsaVikNetworkManager.AlertDialogActionListener, new AlertDialogAction (AlertButton.OK, "LOBBY"));

		if (mSceneManager != null)
			mSceneManager.OnWebViewLoaded ();

		AlertDialog.Create (info);
	}

	#endregion

	void OnApplicationFocus(bool hasFocus)
	{
		if (hasFocus) 
		{
			//To avoid any webview render issues on orientation change
			StatusDialog.Show ();

			// After _WebViewInvokeTime seconds, OnAppInvoke hides the dialog and shows the web
			// view only if no popup is active; losing focus hides the view at once.
			Invoke ("OnAppInvoke", _WebViewInvokeTime);
		}
		else if (WebViewPlugin.IsInitialized) 
		{
			WebViewPlugin.Hide ();		
		}
	}

	void OnAppInvoke()
	{
		StatusDialog.Hide ();

		if (WebViewPlugin.IsInitialized && ViewController.pInstance.GarsaVikSceneManager != null && !ViewController.pInstance.GarsaVikSceneManager.IsPopupActive)
		{
			WebViewPlugin.Show ();
		}
	}

	void OnDestroy()
	{
		//if deinit is true then no more events will be triggred by the webview plugin and plugin won't be reusable, so set the param as false
		WebViewPlugin.DeInit (false);		
	}
}
