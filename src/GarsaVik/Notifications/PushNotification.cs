/*
 * Bridges Android notification plugins to the game and acts on each notification they deliver. A
 * lazily created, scene-persistent PushNotification singleton registers its GameObject name and
 * the method name GcmResponeHandler with a Java local-notification plugin, and that plugin later
 * calls the method with a message string. Each message goes through NotificationHandler to
 * NotificationParser. There, PushNotificationContent.Parse reads the fields from a JSON string or
 * a dictionary. Code "800" sends a token update to the server. Otherwise a short URL is queued
 * with NotificationManager, or, when there is only an id, a "Viewed" status is logged for
 * tracking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using NotificationConstants = GarsaVik.Notifications.PushNotificationContent.NotificationResponseCode;
using GarsaVik.DataCollection;
using HttpRefactoring;

namespace GarsaVik.Notifications
{
    /// <summary>
    /// The class is Responsible for registering to the server to receive push notifications 
    /// and locally show or update notification icon based on the  binary data 
    /// </summary>
    public class PushNotification : MonoBehaviour
    {
        #region Enums
        /// <summary>
        /// NotificationHandler parses only Local messages; Remote ones are accepted and then
        /// dropped.
        /// </summary>
        public enum NotificationCategory
        {
            Local,
            Remote
        }
        #endregion
        private static PushNotification instance;
        /// <summary>
        /// Set to the value that the remote plugin's Init call returns.
        /// </summary>
        private string token = string.Empty;
        private bool rnEnabled = false;
        protected char[] removeChar = new char[] { ' ', '-' };
        /// <summary>
        /// Shared Java handle to the local-notification plugin; null means InitLocalNotification
        /// has not yet obtained it, and RegisterRemoteNotification checks this before initializing.
        /// </summary>
        private static AndroidJavaObject activityContext = null;
        /// <summary>
        /// Called by name from the Java side, using the method name registered in
        /// InitLocalNotification, so renaming it breaks delivery. The raw string, not the parsed
        /// node, is forwarded, and it is parsed again later.
        /// </summary>
        private void GcmResponeHandler(String response)
        {
            PickitUtils.Log("response:" + response, GARSAVIKLogLevel.INFO);
            JSONNode node = JSON.Parse(response);
            if (node != null)
            {
                NotificationHandler(response, NotificationCategory.Local);
            }
        }

        public string Token
        {
            get
            {
                // A null or empty stored token is reported as an empty string, so callers never
                // get null.
                string _token = string.Empty;
                _token = token;

                if (string.IsNullOrEmpty(_token))
                {
                    _token = string.Empty;
                }
                return _token;
            }
            set
            {
                // Blank input such as "  " is stored as null rather than kept.
                if (value != null && value.Trim().Length > 0)
                {
                    token = value;
                }
                else
                {
                    token = null;
                }
            }
        }

        public bool IsRemoteNotificationEnabled
        {
            get
            {
                PickitUtils.Log("get IsRemoteNotificationEnabled = " + this.rnEnabled, GARSAVIKLogLevel.INFO);
                return this.rnEnabled;
            }
            set
            {
                PickitUtils.Log("set IsRemoteNotificationEnabled = " + this.rnEnabled, GARSAVIKLogLevel.INFO);
                this.rnEnabled = value;
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        public static PushNotification Instance
        {
            get
            {
                // The GameObject is created on first access and kept across scene loads, so the
                // plugin callback target named "PushNotification" stays alive.
                if (instance == null)
                {
                    instance = new GameObject("PushNotification").AddComponent(typeof(PushNotification)) as PushNotification;
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }

        /// <summary>
        /// Call to override registering the display RemoteNotification  for Android.
        /// this will show        
        /// </summary>
        public void RegisterRemoteNotification()
        {
            // The local plugin is set up first, because it holds the callback that receives
            // notification messages.
            if (activityContext == null)
            {
                InitLocalNotification();
            }
            else
            {
                PickitUtils.Log("activity context not null", GARSAVIKLogLevel.INFO);
            }

            using (var fcmCPluginClass = new AndroidJavaClass("com.garsavik.firebase.notification.RemoteNotificationPluginHandler"))
            {
                if (fcmCPluginClass != null)
                {
                    // The flag is set as soon as the plugin class is obtained, before Init returns
                    // a token.
                    IsRemoteNotificationEnabled = true;
                    token = fcmCPluginClass.CallStatic<String>("Init");
                    PickitUtils.Log("Token" + token, GARSAVIKLogLevel.INFO);

                }
            }


        }

        public void InitLocalNotification()
        {
            PickitUtils.Log("InitLocalNotification Called" + "   activityContext :" + activityContext + "GO NAME :"
            + Instance.gameObject.name + "  ListenerNAME : GcmResponeHandler", GARSAVIKLogLevel.INFO);

            using (var gcmPluginClass = new AndroidJavaClass("com.garsavik.localnotification.LocalNotificationPluginHandler"))
            {
                if (gcmPluginClass != null)
                {
                    PickitUtils.Log("activity class null--> initLocal()", GARSAVIKLogLevel.INFO);
                    activityContext = gcmPluginClass.CallStatic<AndroidJavaObject>("Instance");
                }
            }


            if (activityContext != null)
            {
                PickitUtils.Log("activityContext is not null --> initLocal)", GARSAVIKLogLevel.INFO);
                // Registers this GameObject's name and the handler method name, so the plugin can
                // send messages back through Unity.
                activityContext.Call("Init", PushNotification.Instance.gameObject.name, "GcmResponeHandler");
            }
            else
            {
                PickitUtils.Log("activity context null --> initLocal", GARSAVIKLogLevel.INFO);
            }
        }

        protected void NotificationHandler(System.Object notifications, NotificationCategory nt)
        {
            PickitUtils.Log("Push Notification Called", GARSAVIKLogLevel.INFO);
            if (notifications != null)
            {
                switch (nt)
                {
                    case NotificationCategory.Local:
                        // The whole message string is passed as the user-info argument, with no
                        // separate body or title, so every field comes from parsing that string.
                        NotificationParser(null, null, null, 0, notifications);
                        break;
                    case NotificationCategory.Remote:
                        break;

                }
            }
        }

        /// <summary>
        /// A non-empty title or body passed here replaces the parsed value of that field.
        /// </summary>
        public void NotificationParser(string body, string title = null, string action = null, int badgh = 0, System.Object notifUserInfoDic = null)
        {
            PickitUtils.Log("Push Notification Parser", GARSAVIKLogLevel.INFO);
            PushNotificationContent pNotification = PushNotificationContent.Parse(notifUserInfoDic, title, body);
            PickitUtils.Log("Push Notifcation Content : " + pNotification.ToString(), GARSAVIKLogLevel.INFO);
            if (pNotification != null)
            {
                if (!string.IsNullOrEmpty(pNotification.ResponseCode))
                {
                    // Only code "800" has its own branch; any other non-empty code goes down the
                    // default path, and a missing code does nothing.
                    switch (pNotification.ResponseCode)
                    {
                        case NotificationConstants.PushNotificationTokenUpdate:
                            SetRequestUpdatePNToken(pNotification.PushNotificationToken);
                            break;
                        default:

                            if (!string.IsNullOrEmpty(pNotification.ShortURL))
                            {
                                // An RT parameter with value APP is added to the short URL through
                                // PickitUtils.AppendQueryString before the URL is queued.
                                Uri surl = new Uri(pNotification.ShortURL);
                                surl = PickitUtils.AppendQueryString(surl, "RT", "APP");
                                // obj has its fields assigned without construction, which C#
                                // allows only for a struct, so a copy goes into the queue.
                                NotificationURL obj;
                                obj.Url = surl.ToString();
                                obj.Source = NotificationSource.PUSHNOTIFICATION;
                                obj.NotificationId = pNotification.NotificationID;
                                NotificationManager.Instance.AddURLToQueue(obj);
                            }
                            else if (pNotification.NotificationID != null)
                            {
                                PickitUtils.Log("surl Not received - logging sts as viewed for tracking", GARSAVIKLogLevel.INFO);

                                // For id "42" this builds {"nid":"42","sts":"Viewed"}.
                                JSONNode notificationData = JSONNode.Parse("{}");

                                if (!string.IsNullOrEmpty(pNotification.NotificationID))
                                {
                                    notificationData.Add("nid", pNotification.NotificationID);
                                }
                                notificationData.Add("sts", "Viewed");
                                DataCollectionNotifier.LogNotifications(notificationData.ToString());

                            }

                            break;
                    }
                }

            }
            else
            {
                PickitUtils.Log("Not enough Data To process Notification", GARSAVIKLogLevel.INFO);
            }

        }

        private void SetRequestUpdatePNToken(string pPushNotificationToken)
        {
            // The request is sent immediately; GetUpdatePNTokenListener has an empty body, so the
            // response is not acted on.
            PushNotificaitonReq.CreateUpdatePNTokenRequest(pPushNotificationToken, GetUpdatePNTokenListener).SendReq();
        }

        private void GetUpdatePNTokenListener(HTTPResponse response)
        {
        }



    }


    #region inner classes
    public class PushNotificationContent
    {
        #region CustomObject defintion
        /// <summary>
        /// Codes compared against the parsed "code" field; NotificationParser checks only
        /// PushNotificationTokenUpdate.
        /// </summary>
        public class NotificationResponseCode
        {
            public const string PushNotificationTokenUpdate = "800";
            public const string LocalNotification = "801";
            public const string RemoteNotification = "802";
        }
        #endregion


        #region NotificationContent
        private string id;
        private string code;

        private string pnToken;
        private string title;
        private string msg;
        private string surl;
        private string iconImg;
        private JSONNode content;

        public string NotificationID
        {
            get { return id; }
            set { id = value; }
        }

        public string ResponseCode
        {
            get { return code; }
            set { code = value; }
        }

        public string PushNotificationToken
        {
            get { return pnToken; }
            set { pnToken = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Message
        {
            get { return msg; }
            set { msg = value; }
        }
        public string ShortURL
        {
            get { return surl; }
            set { surl = value; }
        }

        public string DescriptionImage
        {
            get { return iconImg; }
            set { iconImg = value; }
        }

        public JSONNode ExtraContent
        {
            get { return content; }
            set { content = value; }
        }
        #endregion

        /// <summary>
        /// A string is read as JSON, and any other non-null object is cast to IDictionary, which
        /// throws InvalidCastException for other types. From a dictionary only "surl" and "id" are
        /// read, each through ToString. Non-empty title and message arguments are applied last, so
        /// they override the parsed values.
        /// </summary>
        public static PushNotificationContent Parse(System.Object extraContent, string title = null, string message = null)
        {
            PushNotificationContent PN = new PushNotificationContent();
            if (extraContent != null)
            {
                if (typeof(string).Equals(extraContent.GetType()))
                {
                    JSONNode jsonNode = JSON.Parse((string)extraContent);
                    // An unparseable string or an empty JSON object leaves every field null.
                    if (jsonNode != null && jsonNode.Count > 0)
                    {
                        if (jsonNode["id"] != null)
                            PN.NotificationID = jsonNode["id"].Value;
                        if (jsonNode["code"] != null)
                            PN.ResponseCode = jsonNode["code"].Value;
                        if (jsonNode["pntoken"] != null)
                            PN.PushNotificationToken = jsonNode["pntoken"].Value;
                        if (jsonNode["title"] != null)
                            PN.Title = jsonNode["title"].Value;
                        if (jsonNode["msg"] != null)
                            PN.Message = jsonNode["msg"].Value;
                        if (jsonNode["surl"] != null)
                            PN.ShortURL = jsonNode["surl"].Value;
                        // The JSON key here is "icoImg", which fills DescriptionImage.
                        if (jsonNode["icoImg"] != null)
                            PN.DescriptionImage = jsonNode["icoImg"].Value;
                        if (jsonNode["content"] != null)
                            PN.ExtraContent = jsonNode["content"];
                    }
                }
                else
                {
                    PickitUtils.Log("extraContent dictionary", GARSAVIKLogLevel.INFO);
                    IDictionary iDictContent = (IDictionary)extraContent;
                    PN.ShortURL = iDictContent.Contains("surl") ? iDictContent["surl"].ToString() : null;
                    PN.NotificationID = iDictContent.Contains("id") ? iDictContent["id"].ToString() : null;
                }
            }
            if (!string.IsNullOrEmpty(title))
            {
                PN.Title = title;
            }
            if (!string.IsNullOrEmpty(message))
            {
                PN.Message = message;
            }
            return PN;
        }


        /// <summary>
        /// Only title, message and short URL are printed; the id and code are left out.
        /// </summary>
        public override string ToString()
        {
            return "Title: " + Title + "\nMessage: " + Message + "\nShort URL: " + ShortURL;
        }
    }
    #endregion
}
