using UnityEngine;
public class GarsaVikSystemPropertyPluginHandler
{

    #region GarsaVik Init facts fields requests and response methods
    /// <summary>
    /// Inits the system properties.
    /// </summary>
    /// <param name="aProperties">a properties.</param>
    public static void Init(string aProperties)
    {
        _RequestSystemProperties(aProperties);
    }

// This section is for connecting to  Android Jar
#if (UNITY_ANDROID && !UNITY_EDITOR)
    /// <summary>
    /// Requests the system properties.
    /// </summary>
    /// <param name="aProperties">a properties.</param>
    private static void _RequestSystemProperties(string aProperties)
    {
        using (AndroidJavaClass lClass = new AndroidJavaClass("com.garsavik.systemproperties.SystemPropertiesHandler"))
        {
            if (lClass != null)
            {
                AndroidJavaObject lAndroidPropertiesHandlerObj = lClass.CallStatic<AndroidJavaObject>("Instance");
                lAndroidPropertiesHandlerObj.Call("Init", new object[] { aProperties });
            }  
        }
    }
#elif ((!UNITY_ANDROID   && (UNITY_IOS || UNITY_EDITOR)))
    /// <summary>
    /// Requests the system properties.
    /// </summary>
    /// <param name="aProperties">a properties.</param>
    private static void _RequestSystemProperties(string aProperties)
	{
        var lParams = SimpleJSON.JSONNode.Parse(aProperties);
        string lUuid= lParams["uuid"];
        string lUrl =lParams["url"];
        bool lDebug = lParams["debug"].AsBool;
		GarsaVikSystemPropertyPluginHandlerIOS.Init(lUuid,lUrl,lDebug);
        
	}
#else
    /// <summary>
    /// Requests the system properties. Not supported on this platform.
    /// </summary>
    /// <param name="aProperties">a properties.</param>
    private static void _RequestSystemProperties(string aProperties)
    {
    }
#endif

    /// <summary>
    /// Systems the properties response listener.
    /// </summary>
    /// <param name="result">Result.</param>
    public void SystemPropertiesResponseListener(string result)
    {
        PickitUtils.Log("[SystemPropertiesResponseListener] result : " + result, 300);
    }

    #endregion
}
