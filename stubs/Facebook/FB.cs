// Stand-in for the Facebook SDK for Unity's Facebook.Unity.FB (not the SDK): a sign-in service that is not there, so no one is ever signed in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        // Set by Init; there is nothing to start, so Init always completes.
        public static bool IsInitialized { get; private set; }

        // Only a current access token means a signed-in user, and none is ever given out here.
        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        // Completes at once and calls onInitComplete. onHideUnity is never called: no Facebook
        // screen ever covers the game.
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        // App events, activation and purchases would go to Facebook's analytics; there is none here.
        public static void ActivateApp()
        {
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> eventData = null)
        {
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
        }

        // No sign-in dialog can open: the callback gets an error result and IsLoggedIn stays false.
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (callback != null)
                callback(FacebookResult.Unavailable("sign-in"));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        // No request dialog can open: the callback gets an error result and nothing is sent.
        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            if (callback != null)
                callback(FacebookResult.Unavailable("app request"));
        }

        // No Graph API can be reached: the callback gets an error result and nothing is posted.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            if (callback != null)
                callback(FacebookResult.Unavailable("graph request " + query));
        }
    }
}
