using UnityEngine;

/// <summary>
/// Deep Link Handler Plugin.
/// </summary>
public class DeepLinkHandlerPlugin : MonoBehaviour
{


    /// <summary>
    /// Cached across calls so the Java singleton is fetched only once. If the lookup returns null,
    /// the next call tries again.
    /// </summary>
    static AndroidJavaObject DeepLinkContext;


    /// <summary>
    /// Config DeepLink.
    /// </summary>
    /// <param name="gameObjectName">Game object name.</param>
    /// <param name="methodName">Method name.</param>
    public static void ConfigDeepLink(string gameObjectName, string methodName)
    {
        if (DeepLinkContext == null)
        {
            using (var deepLinkPluginClass = new AndroidJavaClass("com.garsavik.deeplinking.DeepLinkingPluginHandler"))
            {
                if (deepLinkPluginClass != null)
                {
                    DeepLinkContext = deepLinkPluginClass.CallStatic<AndroidJavaObject>("Instance");
                    PickitUtils.Log("DeepLinkContext : Object Initialized", GARSAVIKLogLevel.INFO);
                }

            }
        }

        if (DeepLinkContext != null)
        {
            // Each call registers the listener again, so the last object and method names passed
            // are the ones that receive deep links.
            DeepLinkContext.Call("InitService", gameObjectName, methodName);
        }

    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
