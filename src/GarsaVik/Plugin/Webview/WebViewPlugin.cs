/*
 * Controls an Android web view through a Java object reached with AndroidJavaClass and turns its
 * JSON callbacks into calls on an IWebViewCallBack listener. Static Init builds one persistent
 * GameObject holding the single instance, obtains the Java object from the static "Instance"
 * method and registers the listener method as the callback target. The public static methods check
 * IsInitialized, then set private properties whose setters store the value and forward it to Java.
 * When Java reports INITIALIZED, every stored setting is sent again; SUCCESS and FAILED callbacks
 * are routed by response type to the listener. DeInit stops the Java view and drops the instance.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Reflection;
using System.Security.Cryptography;
using SimpleJSON;

namespace GarsaVik.Plugin.Webview
{
	/// <summary>
	/// Values of "status_code" in a callback. INITIALIZED replays the stored settings, SUCCESS and
	/// FAILED are dispatched by view status, and any other value is ignored by
	/// WebViewPluginListener.
	/// </summary>
	public enum WebViewPluginResponseStatusCode
	{
		UNKNOWN = 0,
		INITIALIZED = 1,
		SUCCESS = 10,
		FAILED = 20
	}

	/// <summary>
	/// Values of "response_type". Only START_LOAD, FINISH_LOAD and FAIL_LOAD reach the listener;
	/// ON_EXPRESSIVE_LOG falls to the default branch.
	/// </summary>
	public enum WebViewStatusCode
	{
		ON_EXPRESSIVE_LOG = 0,
		START_LOAD = 1,
		FINISH_LOAD = 2,
		FAIL_LOAD = 3

	}

	public class WebViewContent
	{
		private string url;
		public WebViewContent()
		{

		}

		public string URL
		{
			get { return url; }
			set { url = value; }
		}
		
		public static WebViewContent Parse(JSONNode data)
		{
			WebViewContent content = null;
			if (data != null)
			{
				content = new WebViewContent();
				// An empty url is stored as null rather than "", so listeners test a single case.
				content.URL = !(string.IsNullOrEmpty (data ["url"].Value)) ? data ["url"].Value : null;
			}
			return content;
		}
	}

	public class WebViewPluginResponse
	{
		private WebViewPluginResponseStatusCode statusCode;
		private WebViewStatusCode viewStatus;
		private WebViewContent content;
		private string error;

		public WebViewPluginResponse()
		{
		}

		public WebViewPluginResponseStatusCode StatusCode
		{
			get{ return statusCode; }
			set{ statusCode = value; }
		}

		public WebViewStatusCode ViewStatus
		{
			get { return viewStatus; }
			set{ viewStatus = value; }
		}

		public WebViewContent Content
		{
			get { return content; }
			set{ content = value; }
		}

		public string Error
		{
			get { return error; }
			set{ error = value; }
		}

		public static WebViewPluginResponse Parse(string data)
		{
			WebViewPluginResponse webData = null;
			if (!string.IsNullOrEmpty(data))
			{
				JSONNode s_Json = JSONNode.Parse(data);
				webData = WebViewPluginResponse.Parse(s_Json);
			}
			return webData;
		}

		public static WebViewPluginResponse Parse(JSONNode data)
		{
			WebViewPluginResponse webData = null;
			if (data != null)
			{
				webData = new WebViewPluginResponse();
				// The integer is cast with no range check: a value such as 5 becomes an unnamed
				// enum value and matches no branch in the listener. When the node compares equal
				// to null, the status falls back to 0, which is UNKNOWN.
				webData.StatusCode = 
					data["status_code"] != null ? (WebViewPluginResponseStatusCode) data["status_code"].AsInt : 0;
				webData.ViewStatus = 
					data["response_type"] != null ? (WebViewStatusCode) data["response_type"].AsInt : 0;
				webData.Content = WebViewContent.Parse( data["content"] );
				// An empty error string becomes null, so a non-null Error always carries text.
				webData.Error = !string.IsNullOrEmpty(data["error"].Value) ? data["error"].Value : null;
			}
			
			return webData;
		}
		
	}

	public class WebViewPlugin : MonoBehaviour
	{

		public const string CALLBACK_IDENTIFIER = "com.garsavik";

		/// <summary>
		/// Splits a raw "path?a=1&amp;b=2" string into path "path" and args {a:"1", b:"2"},
		/// URL-unescaping each value. A repeated key keeps the last value, because the Hashtable
		/// indexer overwrites.
		/// </summary>
		public class WebMediatorMessage
		{
			public string path;
			public Hashtable args;

			public
				WebMediatorMessage (string rawMessage)
			{
				string[] items = rawMessage.Split ('?');
				path = items [0];
				args = new Hashtable ();
				
				if (items.Length > 1) {
					foreach (string s_message in items[1].Split('&')) {
						string[] vars = s_message.Split ('=');
						args [vars[0]] = WWW.UnEscapeURL (vars [1]);
					}
				}
			}
		}

		/// <summary>
		/// Both fields are static, so there is at most one web view component. A null instance is
		/// what IsInitialized treats as "not initialized".
		/// </summary>
		private static GameObject master;
		private static WebViewPlugin instance;
		// INIT STATE
		private bool pluginInit;

		/// <summary>
		/// These fields hold the last settings requested. The INITIALIZED callback re-sends them,
		/// so settings made before the Java side was ready are not lost.
		/// </summary>
		private string backgroundColor;
		private bool isClearCache;
		private string lastRequestedUrl;
		private bool visibility;
		private int leftMargin;
		private int topMargin;
		private int rightMargin;
		private int bottomMargin;
		/// <summary>
		/// Scrolling starts enabled, and that value is replayed on INITIALIZED unless changed.
		/// </summary>
		private bool isScrollEnable = true;
		private IWebViewCallBack listener;
		private AndroidJavaObject unityPlayerActivity;

		public static bool IsPluginAvailable
		{
			get 
			{
				return true;
			}
		}

		/// <summary>
		/// True only after WebViewPluginInit obtained the Java object, or after the INITIALIZED
		/// callback. Every read while it is false logs an error, so each plugin call made before
		/// then logs and sends nothing.
		/// </summary>
		private bool IsPluginInitialized
		{
			get
			{
				if (!pluginInit) 
				{
					PickitUtils.Log ("/!\\ Error : Webview plugin not initialized.");
				}
				return pluginInit;
			}

			set{ this.pluginInit = value; }
		}

		private string BackgroundColor
		{ 
			get{ return backgroundColor; }
			set
			{
				this.backgroundColor = value;
				WebViewPluginSetBackgroundColor (backgroundColor);
			}
		}


		private bool IsScrollEnabled
		{
			get { return isScrollEnable;}
			set
			{
				isScrollEnable = value;
				WebViewPluginScrollEnable (isScrollEnable);
			}
		}

		/// <summary>
		/// Reads and writes isClearCache and passes the flag straight to the Java
		/// "_WebViewPluginClearCache" call.
		/// </summary>
		private bool IsCacheEnabled
		{
			get { return isClearCache; }
			set
			{
				isClearCache = value;
				WebViewPluginClearCache (isClearCache);
			}
		}

		/// <summary>
		/// A null or empty value is logged and ignored, leaving the previous URL both stored and
		/// loaded.
		/// </summary>
		private string Url
		{
			get { return lastRequestedUrl; }
			set
			{
				if( !string.IsNullOrEmpty( value ) )
				{
					lastRequestedUrl = value;
					WebViewPluginLoadUrl (lastRequestedUrl);
				}
				else
				{
					PickitUtils.Log("/!\\ Error : Empty URL.");
				}
				
			}
		}

		private bool Visible
		{ 
			get { return visibility;  }
			set
			{
				this.visibility = value;
				WebViewPluginSetVisibility(visibility);
			}
		}

		private IWebViewCallBack Listener
		{
			set { listener = value;}
		}


		private void Update()
		{
		}

		/// <summary>
		/// Unity calls this when the component or its GameObject is destroyed. DeInit(false) then
		/// stops the Java view and clears the static instance without trying to destroy the object
		/// again.
		/// </summary>
		void OnDestroy()
		{
			if (instance != null)
			{
				DeInit (false);
			}
		}


		/// <summary>
		/// Only tells whether Init has created the component, not whether the Java side is ready
		/// (that is IsPluginInitialized). It logs an error whenever it returns false.
		/// </summary>
		public static bool IsInitialized
		{
			get
			{
				if (instance != null)
				{
					return true;
				}
				PickitUtils.Log ("/!\\ Error : Webview component not initialized."); 
				return false;
			}
		}

		/// <summary>
		/// Once instance exists, further calls do nothing, so a different listener must then be set
		/// through SetCallBack. DontDestroyOnLoad keeps the view alive across scene loads.
		/// </summary>
		public static void Init( IWebViewCallBack delegateName = null)
		{
			if (instance == null)
			{
				PickitUtils.Log ("/i\\ Info : Webview GO Created.");
				master = new GameObject("WebView");
				UnityEngine. Object.DontDestroyOnLoad (master);
				instance = master.AddComponent<WebViewPlugin>();
				instance.Listener = delegateName;
				// Must run before the next line, because WebViewPluginSetCallBack goes through
				// unityPlayerActivity. If that object was not obtained, the callback registration
				// silently does nothing.
				instance.WebViewPluginInit ();
				// "WebView" matches the name given to the GameObject above, and
				// WebViewPluginListener is the public method below that receives the results.
				instance.WebViewPluginSetCallBack ("WebView", "WebViewPluginListener");

			}
		}

		public static void SetCallBack(IWebViewCallBack _delegate)
		{
			if( IsInitialized )
			{
				instance.listener = _delegate;
			}
		}

		/// <summary>
		/// The margins are stored as well as sent, so they are applied again when INITIALIZED
		/// arrives.
		/// </summary>
		public static void SetMargin(int left, int top, int right, int bottom)
		{
			if (IsInitialized)
			{
				instance.leftMargin = left;
				instance.topMargin = top;
				instance.rightMargin = right;
				instance.bottomMargin = bottom;
				instance.WebViewPluginSetMargins( instance.leftMargin,
					instance.topMargin,
					instance.rightMargin,
					instance.bottomMargin );
			}
		}

		public static void Show()
		{
			if( IsInitialized )
			{
				PickitUtils.Log("[WebViewPlugin] Show");
				instance.Visible = true;
			}
		}

		public static void Hide()
		{
			if( IsInitialized )
			{
				PickitUtils.Log("[WebViewPlugin] Hide");
				instance.Visible = false;
			}
		}

		/// <summary>
		/// Returns whatever string the Java side produces, or null when Init has not run or the
		/// plugin is not ready.
		/// </summary>
		public static string CaptureScreenShot()
		{
			if (IsInitialized)
			{
				return instance.WebViewPluginCaptureWebScreenShot();
			}
			return null;
		}

		/// <summary>
		/// The Java teardown runs only if Init ran. The instance is still cleared, and the
		/// verify-user flag on SFSManager is still reset, on every call. The GameObject is kept
		/// unless destroyGameObject is true; in that case it is destroyed at once and master is
		/// cleared.
		/// </summary>
		public static void DeInit(bool destroyGameObject)
		{
			if (IsInitialized)
			{
				instance.WebViewPluginDeInit();            
			}
			
			instance = null;
			// RESET verifyUser flag
			SFSAbstract.SFSManager.pInstance.isVerifyUserInProgress = false;
			// DESTROY WEBVIEW OBJECT
			if (master != null)
			{
				if (destroyGameObject)
				{
					NGUITools.DestroyImmediate(master);
					master = null;
				}
			}

		}

		/// <summary>
		/// Returns the stored flag last set by Show or Hide; it does not ask the Java view.
		/// </summary>
		public static bool IsVisible()
		{
			if (!IsInitialized)
			{
				return false;
			}
			return instance.Visible;
		}


		public static void SetScrollEnable(bool isEnable)
		{
			if (IsInitialized)
			{
				instance.IsScrollEnabled = isEnable;
			}
		}

		public static void RememberCache(bool cache)
		{
			if (IsInitialized)
			{
				instance.IsCacheEnabled = cache;
			}
		}

		public static void LoadUrl(string url)
		{
			if (IsInitialized)
			{
				instance.Url = url;
			}
		}



		// PLUGIN FUNCTION!
		
		private void WebViewPluginInit()
		{
			if( IsPluginAvailable )
			{
				using (AndroidJavaClass webPlugin = new AndroidJavaClass("com.garsavik.webview.AndroidWebview"))
				{
					if (webPlugin != null)
					{
						unityPlayerActivity = webPlugin.CallStatic<AndroidJavaObject>("Instance");
						if (unityPlayerActivity != null)
						{
							IsPluginInitialized = true;
						} 
						else
						{
							PickitUtils.Log ("/!\\ Error : Webview android activity missing.");
						}
					} 
					else
					{
						PickitUtils.Log ("/!\\ Error : Webview android activity class missing.");
					}
				}
			}
		}

		private void WebViewPluginLoadUrl(string url)
		{
			if( string.IsNullOrEmpty( url ) )
			{
				PickitUtils.Log( "/!\\ Error : Invalid URL : " + url);
				return;
			}

			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					unityPlayerActivity.Call ("_WebViewPluginLoadUrl", new object[ ] { url});
					
				} else
				{
					PickitUtils.Log ("/!\\ Error : Webview android activity missing.");
				}
			}
		}

		private void WebViewPluginSetVisibility(bool visibility)
		{
			if( IsPluginAvailable && IsPluginInitialized )
			{
				if (unityPlayerActivity != null)
				{
					// Sends the stored flag through IsVisible() rather than the parameter. Both
					// callers in this class set or read that flag first, so the two values agree.
					unityPlayerActivity.Call ("_WebViewPluginSetVisibility", new object[ ] { IsVisible ()});
				} 
				else
				{
					PickitUtils.Log ("/!\\ Error : Webview android activity missing.");
				}
			}
		}


		private void WebViewPluginSetMargins(int left, int top, int right, int bottom)
		{
			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					unityPlayerActivity.Call ("_WebViewPluginSetMargins", new object[ ] { left, top, right, bottom});
				}
			}
		}

		/// <summary>
		/// Checks only for the Java object, not IsPluginInitialized, because Init calls it right
		/// after WebViewPluginInit.
		/// </summary>
		private void WebViewPluginSetCallBack(string gameObjectName, string methodName)
		{
			if (IsPluginAvailable)
			{
				if (unityPlayerActivity != null)
				{
					unityPlayerActivity.Call ("_WebViewPluginSetCallBack", new object[ ] { gameObjectName, methodName});
				}
			}
		}

		private void WebViewPluginSetBackgroundColor(string background)
		{
			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					unityPlayerActivity.Call ("_WebViewPluginSetBackgroundColor", new object[ ] { background});
				}
			}
		}

		private void WebViewPluginScrollEnable(bool isEnable)
		{
			if (IsPluginAvailable && IsPluginInitialized)
			{
			}
		}

		private void WebViewPluginClearCache(bool cache)
		{
			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					unityPlayerActivity.Call ("_WebViewPluginClearCache", new object[ ] { cache});
				}
			}
		}
		
		/// <summary>
		/// Pulls one raw message string from Java. A null or empty reply, or an uninitialized
		/// plugin, gives null; anything else is split into path and arguments by
		/// WebMediatorMessage.
		/// </summary>
		private WebMediatorMessage WebViewPluginPollMessage()
		{
			string _message = null;
			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					_message = unityPlayerActivity.Call<string>("_WebViewPluginPollMessage");
				}
				else
				{
					PickitUtils.Log ("/!\\ Error : Webview android activity missing.");
				}
			}
			return string.IsNullOrEmpty(_message) ? null : new WebMediatorMessage (_message);
		}

		private string WebViewPluginCaptureWebScreenShot()
		{
			string base64Img = null;
			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					// Calls a static Java method through the object's class, unlike the other
					// calls here, which are instance calls on unityPlayerActivity.
					base64Img = unityPlayerActivity.CallStatic<string>("_WebViewPluginCaptureWebScreenShot");
					return base64Img;
				}
				else
				{
					PickitUtils.Log ("/!\\ Error : Webview android activity missing.");
					return null;
				}
			}

			return null;
		}

		private void WebViewPluginDeInit()
		{
			if (IsPluginAvailable && IsPluginInitialized)
			{
				if (unityPlayerActivity != null)
				{
					unityPlayerActivity.Call ("_WebViewPluginDeInit" );
					
				} 
				else
				{
					PickitUtils.Log ("/!\\ Error : Webview android activity missing.");
				}
			}
		}

		/// <summary>
		/// Public because it is the method named to Java in Init. Every raw result is logged before
		/// any checks. If the component was already de-initialized, DeInit(false) runs again to
		/// reset shared state, and the message is dropped.
		/// </summary>
		public void WebViewPluginListener(string result)
		{
			PickitUtils.Log ("/i\\ [" + 					
			                      MethodBase.GetCurrentMethod ().Name + "] Content = " + result);
			if (string.IsNullOrEmpty(result))
			{
				return;
			}

			if (!WebViewPlugin.IsInitialized)
			{
				WebViewPlugin.DeInit (false);
				return;
			}
			
			WebViewPluginResponse webViewData = WebViewPluginResponse.Parse (result);
			if (webViewData != null)
			{
				// Marks the plugin ready, then replays margins, background colour, cache flag,
				// URL, visibility and scrolling in that order. If no URL was set yet,
				// WebViewPluginLoadUrl logs an invalid-URL error and skips only that step.
				if (WebViewPluginResponseStatusCode.INITIALIZED.Equals(webViewData.StatusCode))
				{
					// FIRST INITIALIZATION
					if (WebViewPlugin.IsInitialized)
					{
						instance.IsPluginInitialized = true;
						instance.WebViewPluginSetMargins (instance.leftMargin, instance.topMargin, 
						                                  instance.rightMargin, instance.bottomMargin);
						instance.WebViewPluginSetBackgroundColor (instance.BackgroundColor);
						instance.WebViewPluginClearCache (instance.isClearCache);
						instance.WebViewPluginLoadUrl (instance.Url);
						instance.WebViewPluginSetVisibility (instance.Visible);
						instance.WebViewPluginScrollEnable (instance.IsScrollEnabled);
					}
				} 
				else if (WebViewPluginResponseStatusCode.SUCCESS.Equals(webViewData.StatusCode) || 
				         WebViewPluginResponseStatusCode.FAILED.Equals(webViewData.StatusCode) )
				{
					// SUCCESS and FAILED share this switch and StatusCode is not passed on, so the
					// listener can tell them apart only through the Error argument. With no
					// listener set, the event is dropped.
					switch(webViewData.ViewStatus)
					{
					case WebViewStatusCode.START_LOAD :
					{
						if (instance.listener != null)
						{
							instance.listener.WebViewStartLoad(webViewData.Content, webViewData.Error);
						}
						break;
					}
					case WebViewStatusCode.FINISH_LOAD :
					{
						if (instance.listener != null)
						{
							instance.listener.WebViewFinishLoad(webViewData.Content, webViewData.Error);
						}
						break;
					}
					case WebViewStatusCode.FAIL_LOAD :
					{
						if (instance.listener != null)
						{
							instance.listener.WebViewFailLoad(webViewData.Content, webViewData.Error);
						}
						break;
					}
					default :
						break;
					}
				}
				
			}
		}
	}

}
