/*
 * Drives the splash screen. Awake applies the saved sound setting and notification setup. Start
 * registers this manager with the view controller and the SFS request handler, then starts
 * StartApp, which asks for a location; the location callback sends the app-launch request.
 * ValidateVersionListner handles that reply in one of four ways: it shows a version-update popup,
 * hands session data to AuthService, tries an auto-login, or reports errors. Most of its paths end
 * by setting pIsResReceived. Setting that property to true starts OnResponseRecivedAction, which
 * waits for prefetch scenes, audio and notifications and then loads the lobby or the welcome view.
 * LoginResponse and the CLOSE choice of the version popup are the other ways the flow reaches that
 * property.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.NetworkServices;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Plugin.Webview;
using GarsaVik.LocationService;
using GarsaVik.DataCollection;

public class SplashSceneManager : GarsaVikSceneManager, HttpRefactoring.ILoginResponseHandler
{
    public AudioSource _AudioSource;
    public GameObject _BgSprite;
    public GameObject _RingitLogo;
	public GameObject _RingitProLogo;

    /// <summary>
    /// Upper bound in seconds that OnResponseRecivedAction waits for _AudioSource to stop playing
    /// before moving on.
    /// </summary>
    public float _MaxAudioWaitTime = 5;
    public float _DeepLinkWaitTime = 2;

    private bool mIsResRecived = false;
    /// <summary>
    /// Each assignment of true starts a fresh OnResponseRecivedAction coroutine before the flag is
    /// stored, so setting it true twice runs the hand-off twice. Assigning false only clears the
    /// flag.
    /// </summary>
    private bool pIsResReceived
    {
        get { return mIsResRecived; }
        set
        {
            if (value)
            {
                StartCoroutine(OnResponseRecivedAction());
            }
            mIsResRecived = value;
        }
    }

    /// <summary>
    /// Set by OnAnimCompleted; StartApp polls it to learn when the splash animation has finished.
    /// </summary>
    private bool mIsAnimCompleted = false;
    private string jsonStrFromNative;

    /// <summary>
    /// Handles only the splash view. For that view it routes Unity log messages to
    /// Logger.HandleCrashLog when Constants.DEBUG_LOG is true, marks the level processed and
    /// reports Complete. Any other view returns Failed.
    /// </summary>
    public override UpdateViewStatus UpdateView(ViewID view, object data)
    {
        switch (view)
        {
            case ViewID v when v == SylaTixtate.SplashScreen.SplashScreen:
                { 
                    if (Constants.DEBUG_LOG == true)
                    {
                        Application.RegisterLogCallback(new Application.LogCallback(Logger.HandleCrashLog));
                    }

                    IsLevelProcessed = true;
                    return UpdateViewStatus.Complete;
                };
        }
        return UpdateViewStatus.Failed;
    }

    /// <summary>
    /// Stopping all coroutines here also cancels a pending StartApp wait or OnResponseRecivedAction
    /// run when the state ends.
    /// </summary>
    public override void EndState()
    {
        StopAllCoroutines();
    }

    void Awake()
    {
		if(_RingitProLogo != null)
		{
			_RingitProLogo.SetActive(false);
		}
		if(_RingitLogo != null)
		{
			_RingitLogo.SetActive(true);
		}

        // Deep Linking.
        DeepLink.Instance.Config();
        UserProperty.UpdateDataCollectionPrefs(null);

		// Sound is on only when the saved ISSOUND string equals True, ignoring case. For example,
		// TRUE gives 0 and audio keeps playing, while a missing key reads as an empty string,
		// gives 1 and pauses all audio.
		int nValue = PlayerPrefs.GetString("ISSOUND").Equals("True", System.StringComparison.InvariantCultureIgnoreCase) ? 0 : 1;
        AudioListener.pause = nValue != 0;
        PickitUtils.Log("Is Sound Enable : " + PlayerPrefs.GetString("ISSOUND"), LogID.Debug);

        PushNotification.Instance.RegisterRemoteNotification();

        GarsaVikAppEventListener.Init();
    }


    void Start()
    {
        ApplicationProperty.ValidationApplicationUpdate();
        // The view controller must know this manager before LoadView runs, so that the splash view
        // is delivered to UpdateView; caching of the state tree is turned off for this load.
        ViewController.pInstance.GarsaVikSceneManager = this;
        ViewController.pInstance.LoadView(SylaTixtate.SplashScreen.SplashScreen, ViewLoadProperty.CacheStateTree(false));
        // Registers this object for SFS responses, so SFSResponseListner here receives them while
        // the splash scene is active.
        SFSAbstract.SFSManager.RequestHandler.SetResponseListner(this);
        StartCoroutine(StartApp());
    }

    IEnumerator StartApp()
    {
        GarsaVikResourceManager.Init();

        // The location callback GpsListner sends the app-launch request, so the version check
        // starts only once location data arrives.
        LocationManager.Instance.GetLocationData(GpsListner);
        UpdateAppStartInDataCollection();
        if (GarsaVikAppEventListener.IsActive)
        {
            GarsaVikAppEventListener.Instance.InitSocialPlugin();
        }

        // Waits at most about one second for OnAnimCompleted. After either the flag or the
        // timeout, the background sprite is shown and the web view is initialised.
        TimeOut timeOut = new TimeOut(1.0f);
        while (mIsAnimCompleted == false && timeOut.mIsTimeExceeded == false)
        {
            yield return null;
        }

        _BgSprite.SetActive(true);
        WebViewPlugin.Init(null);
    }

    /// <summary>
    /// Stores the JSON string passed in, replacing any earlier one, and logs only that a token
    /// arrived, never its content.
    /// </summary>
    public void CALVILIOTokenReceiver(string jsonStr)
    {
        jsonStrFromNative = jsonStr;
        PickitUtils.Log("[CALVILIOTokenReceiver] : token received", LogID.Debug);
    }

	#region Response callback
    public void OnAnimCompleted()
    {
        mIsAnimCompleted = true;
    }

    /// <summary>
    /// Passes the GPS data and ValidateVersionListner to the app-launch request and sends it at
    /// once.
    /// </summary>
    void GpsListner(GPS gpsData)
    {
        // AppLaunching
        AppLaunchRequest.CreateRequest(gpsData, ValidateVersionListner).SendReq();
    }

    /// <summary>
    /// Handles the app-launch reply. Three paths return without setting pIsResReceived: the version
    /// popup, a success where AuthService.AuthResponseHandler returns true, and the auto-login
    /// path. Every other path, including server errors and invalid responses, falls through to set
    /// pIsResReceived and continue the splash flow.
    /// </summary>
    void ValidateVersionListner(HTTPResponse response)
    {
        PickitUtils.Log("[ValidateVersionListner] Called", LogID.Debug);
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                {
                    AutheticationResponse resp = AutheticationResponse.ToJson(response.responseData);
                    
                    // Data-collection preferences are updated only when the whole chain down to
                    // Settings is present.
                    if (resp != null && resp.UserInfo != null && resp.UserInfo.Profile != null && resp.UserInfo.Profile.Settings != null)
                    {
                        UserProperty.UpdateDataCollectionPrefs(resp.UserInfo.Profile.Settings);
                    }

                    if (resp.VersionUpdateDetails != null)
                    {
                        // The full response is attached to the alert so that the CLOSE action can
                        // later pass it on to AuthService.AuthResponseHandler.
                        resp.VersionUpdateDetails.Message.data = resp;
                        resp.VersionUpdateDetails.Message.actionCB = VersionAlertLisnter;

												// When the alert has two or more actions, the first
												// two swap places; with actions A, B, C the alert
												// ends up with B, A, C.
												if(resp.VersionUpdateDetails.Message.message.Actions.Count > 1)
												{
													AlertDialogAction tempAction =  resp.VersionUpdateDetails.Message.message.Actions[0];
													resp.VersionUpdateDetails.Message.message.Actions[0] =  resp.VersionUpdateDetails.Message.message.Actions[1];
													resp.VersionUpdateDetails.Message.message.Actions[1] = tempAction; 
												}

                        // Loads the popup prefab from Resources, adds it as a child of this object
                        // and hands it the version alert together with this manager.
                        GameObject assetParserGo = Resources.Load("EVS_PopUp_VersionUpdate") as GameObject;
                        if (assetParserGo != null)
                        {
                            GameObject assetGo = NGUITools.AddChild(gameObject, assetParserGo);
                            assetGo.GetComponent<AssetParser>().SetAsset(this, resp.VersionUpdateDetails.Message);
						}

						return;
                    }

                    // Variants are applied before the base path, and the base path is set only
                    // when Variants.BasePath is present.
                    if (GarsaVikResourceManager.Instance != null)
                    {
                        if (resp.Variants != null)
                        {
                            GarsaVikResourceManager.Instance.UpdateVariants(resp.Variants);
                        }

                        if (resp.Variants != null && resp.Variants.BasePath != null)
                        {
                            GarsaVikResourceManager.Instance.SetBasePath(resp.Variants.BasePath, resp.Variants.RepositotyVersion);
                        }

                    }

					if(resp != null && resp.SessionInfo != null && resp.LobbyConnect != null)
	               		if(AuthService.AuthResponseHandler(resp, this))
	                   		return;
                }
                break;
            case ResponseStatus.Fail:
                {
                    // On a failed launch, a stored SESID that has not expired triggers AutoLogin
                    // instead of ending the splash flow here.
                    if (PlayerPrefs.HasKey("SESID") && !PickitUtils.IsLoginExpired())
                    {
                        AuthService.AutoLogin();
                        return;
                    }
                }
                break;
            case ResponseStatus.ServerError:
                {
                    //Called for HTTPS source timeout or 404 response
                    if(response != null && response.alertinfo != null)
                    {
                        AlertDialog.Create(response.alertinfo);
                    }
                    StatusDialog.Hide();
                }
                break;
            default:
                {
                    //Called for invalid response.
                    StatusDialog.Hide();
                }
                break;
        }

        pIsResReceived = true;
    }
	
	/// <summary>
	/// Handles the buttons of the version popup. URL re-creates the popup and opens the first entry
	/// of Values. CLOSE continues login with the stored response. Anything else goes to the shared
	/// network alert listener.
	/// </summary>
	void VersionAlertLisnter(AlertDialogInfo alertInfo)
	{
        switch (alertInfo.command)
        {
            case "URL":
                {
                    GameObject assetParserGo = Resources.Load("EVS_PopUp_VersionUpdate") as GameObject;
                    if (assetParserGo != null)
                    {
                        GameObject assetGo = NGUITools.AddChild(gameObject, assetParserGo);
                        assetGo.GetComponent<AssetParser>().SetAsset(this, alertInfo);
                    }

                    if (alertInfo.Values != null)
                    {
                        Application.OpenURL(alertInfo.Values[0]);
                    }
                }
                break;
            case "CLOSE":
                {
                    // resp is the data attached in ValidateVersionListner. The method returns
                    // before setting pIsResReceived when AuthResponseHandler accepts resp, or when
                    // there is no response but an unexpired SESID is stored.
                    AutheticationResponse resp = alertInfo.data as AutheticationResponse;
                    if (resp != null)
                    {
                        if (AuthService.AuthResponseHandler(resp, this))
                            return;
                    }
                    else if (PlayerPrefs.HasKey("SESID") && !PickitUtils.IsLoginExpired())
                    {
                        return;
                    }

                    pIsResReceived = true;
                }
                break;
            default:
                {
                    GarsaVikNetworkManager.AlertDialogActionListener(alertInfo);
                }
                break;
        }
    }

    #endregion Response callback

    public override void OnClickBackListener()
    {
        PickitUtils.QuitApp();
    }

    protected override void SFSResponseListner(ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
    {
    }

    public MonoBehaviour ResponseHandlerInstance
    {
        get { return this; }
    }

    void SetDebugInstance()
    {
    }
    
    /// <summary>
    /// Any login outcome, whatever its status or alert, counts as the response and starts
    /// OnResponseRecivedAction.
    /// </summary>
    public void LoginResponse(HttpRefactoring.LoginStatus status, AlertDialogInfo aInfo)
    {
        pIsResReceived = true;
    }

    /// <summary>
    /// Runs once for each assignment of true to pIsResReceived. The web view is first pointed at a
    /// blank page. A false result from prefetch loading stops the coroutine without any scene
    /// switch.
    /// </summary>
    IEnumerator OnResponseRecivedAction()
    {
        WebViewPlugin.LoadUrl("about:blank");

        // Load Prefetch scenes
        if (GarsaVikResourceManager.Instance != null)
        {
            Coroutine<bool> prefetchLoad = MonoBehaviorExt.StartCoroutine<bool>(this, GarsaVikResourceManager.Instance.LoadPrefetchScenes_Async());
            yield return prefetchLoad.mCoroutine;

            if (prefetchLoad.Value == false)
            {
                yield break;
            }
        }

        StatusDialog.Show();

        // Wait for Audio to Complete.
        if (_AudioSource != null)
        {
            TimeOut soundmaxTime = new TimeOut(_MaxAudioWaitTime);
            while (_AudioSource.isPlaying && soundmaxTime.mIsTimeExceeded == false)
            {
                yield return null;
            }
        }

        // Game scenes are updated and loaded only when a session id is stored, SFS reports logged
        // in, and both the current sport and league names are non-empty. Otherwise this step is
        // skipped and only the final switch runs.
        if (PlayerPrefs.HasKey("SESID") &&
            SFSAbstract.SFSManager.IsSfsLoggedIn == true &&
            string.IsNullOrEmpty(UserProperty.CurrentSportName) == false &&
            string.IsNullOrEmpty(UserProperty.CurrentLeagueName) == false)
        {
            // Game Loader
            if (GarsaVikResourceManager.Instance != null)
            {
                Coroutine<bool> gameLoader = MonoBehaviorExt.StartCoroutine<bool>(this, GarsaVikResourceManager.Instance.UpdateAndLoadGameScenes_Async());
                yield return gameLoader.mCoroutine;
            }
            else
            {
                Debug.LogError("Error Getting Variant List");
                yield break;
            }
        }

        // Wait for Notification to clear up
        if (NotificationManager.Instance != null && NotificationManager.ProcessingState == NotificationState.BUSY)
        {
            // Gives a busy notification manager a single frame before the switch.
            yield return null;
        }

        // Switch to Game / Login
        if (AuthService.IsSessionActive)
        {
            // AuthService.IsSessionActive alone decides between the lobby view, shown with the
            // status dialog, and the welcome screen.
            SwitchToGame();
        }
        else
        {
            SwitchToLogin();
        }
    }

    void UpdateAppStartInDataCollection()
    {
        {
            // Logs the app start time in local time together with the device unique identifier,
            // then the device description built by CaptureDeviceInfo.
            DataCollectionNotifier.LogKeyValueItems("AppStartTime", System.DateTime.Now.ToString(), "UUID", SystemInfo.deviceUniqueIdentifier);
            DataCollectionNotifier.LogDeviceInfo(CaptureDeviceInfo());
        }
    }

    void SwitchToGame()
    {
        StatusDialog.Show();

        ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView);
    }
    void SwitchToLogin()
    {
        ViewController.pInstance.LoadView(SylaTixtate.Login.WelcomScreen);
    }

    /// <summary>
    /// Builds an object with a single DeviceInfo entry holding every SystemInfo value as a string,
    /// then returns it serialised. For example, a processorCount of 8 is stored as "8".
    /// </summary>
    string CaptureDeviceInfo()
    {
        JSONNode subNode = JSON.Parse("{}");

        subNode.Add("deviceModel", SystemInfo.deviceModel);
        subNode.Add("deviceName", SystemInfo.deviceName);
        subNode.Add("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier);
        subNode.Add("operatingSystem", SystemInfo.operatingSystem);
        subNode.Add("processorCount", SystemInfo.processorCount.ToString());
        subNode.Add("processorType", SystemInfo.processorType.ToString());
        subNode.Add("supportsAccelerometer", SystemInfo.supportsAccelerometer.ToString());
        subNode.Add("supportsLocationService", SystemInfo.supportsLocationService.ToString());
        subNode.Add("supportsVibration", SystemInfo.supportsVibration.ToString());
        subNode.Add("systemMemorySize", SystemInfo.systemMemorySize.ToString());
        subNode.Add("graphicsDeviceID", SystemInfo.graphicsDeviceID.ToString());
        subNode.Add("graphicsDeviceName", SystemInfo.graphicsDeviceName.ToString());
        subNode.Add("graphicsDeviceVendor", SystemInfo.graphicsDeviceVendor.ToString());
        subNode.Add("graphicsDeviceVendorID", SystemInfo.graphicsDeviceVendorID.ToString());
        subNode.Add("graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion.ToString());
        subNode.Add("graphicsMemorySize", SystemInfo.graphicsMemorySize.ToString());

        JSONNode node = JSON.Parse("{}");
        node.Add("DeviceInfo", subNode);

        return node.ToString();
    }
    
    /// <summary>
    /// Plain serializable data holder with five string fields.
    /// </summary>
    [System.Serializable]
    public class CALVILIOTokenInfo
    {
        public string ssoToken;
        public string UserID;
        public string deviceUid;
        public string gameType;
        public string transactionId;
    }
}
