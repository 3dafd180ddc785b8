/*
 * Creates one persistent listener object, hands device and logging settings to a native plugin
 * handler as JSON, and wires up Facebook SDK start-up. Init must run first: it creates the object
 * and sets instance, and IsActive is false until then. InitSocialPlugin either initializes
 * Facebook, which later activates the app in FacebookInitCallBack, or activates it directly if the
 * SDK is already initialized. The hide callback freezes and resumes game time while a Facebook
 * overlay covers the game.
 */
using Facebook.Unity;
using UnityEngine;

public class GarsaVikAppEventListener :MonoBehaviour
{
	private   static GarsaVikAppEventListener 									 instance = null;
	public    static string 													 Name = "GarsaVikAppEventListener";
	public    static GarsaVikAppEventListener 									 Instance                 {get {return instance;}}
	public    static bool 														 IsActive                 {
		get {
			if(instance != null) { return true ; } return false;
		}
	}

	#region Lifecycle
	void OnApplicationPause (bool pauseStatus)
	{
		// The pause flag comes from the user's sound setting, not from pauseStatus, so audio stays
		// paused after resume whenever sound is disabled.
		AudioListener.pause = !UserProperty.IsSoundEnable;
	}

	
	public static void Init ()
	{
		GameObject garsavikApp = new GameObject();
		garsavikApp.name = Name;
		// Each call creates a new object and replaces instance with the newest component.
		instance = garsavikApp.AddComponent<GarsaVikAppEventListener>();
		DontDestroyOnLoad(garsavikApp);
		
		GarsaVikSystemProperty garsaVikSysProperty       = new GarsaVikSystemProperty();
		garsaVikSysProperty.Url                      = ApplicationProperty.LogsServerUrl + "/quavarenGamesLog/clientlog/ct";
		garsaVikSysProperty.Udid                     = SystemInfo.deviceUniqueIdentifier;
		garsaVikSysProperty.Uuid                     = UserProperty.UDID_EXTERNAL;
		garsaVikSysProperty.Debug                    = Constants.DEBUG_LOG;
		// The settings object is serialized through ToJSON before the plugin receives it.
		GarsaVikSystemPropertyPluginHandler.Init(garsaVikSysProperty.ToJSON);
	}

	public void Log (string data)
	{
		PickitUtils.Log(data);
	}

	public void InitSocialPlugin ()
	{
		if(!FB.IsInitialized) 
		{
			FB.Init(FacebookInitCallBack, FacebookOnHideUnityCallBack);
		}
		else
		{
			FB.ActivateApp();
		}
		// This is logged right away, before the asynchronous init callback reports success or
		// failure.
		PickitUtils.Log("[FacebookFunctionality] : Complete");
	}

	void FacebookInitCallBack()
	{
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp ();
			PickitUtils.Log("Initialize the Facebook SDK Success");
		} else {
			PickitUtils.Log("Failed to Initialize the Facebook SDK");
		}
	}
	
	void FacebookOnHideUnityCallBack(bool isGameShown)
	{
		// A timeScale of 0 stops all time-scaled updates while the game is hidden, and 1 restores
		// normal speed.
		if (!isGameShown) 
		{
			// Pause the game - we will need to hide
			Time.timeScale = 0;
			
		}
		else 
		{
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}
	#endregion
}
