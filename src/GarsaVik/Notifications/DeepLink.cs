/*
 * Receives deep-link callbacks from a native plugin on a persistent singleton GameObject. It
 * parses each JSON payload into a DeepLinkData and queues the resulting URL with the
 * NotificationManager. Config must run first so the plugin knows which object and method to call.
 * ParseAction separately turns a JSON string into a Notification.Action whose content is a
 * fixed-order string list.
 */
using System;
using System.Collections.Generic;
using static SylaTixtate;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using SimpleJSON;
using UnityEngine;

namespace GarsaVik.Notifications 
{
	public class DeepLink : MonoBehaviour
	{
		
		public enum DeepLinkDataType {
			NONE = 0,
			JSON_DATA,
			SHORT_URL
		}

		public enum ApplinkType {
			invite = 0
		}

		public enum AppLinkRequestType {
			GAMEJOIN = 0,
			SBINVITE,
			INSTALLAPP,
			PROMOCODE,
			OTHER
		}

		public class DeepLinkData {
			public string URL;
			public int StatusCode;
			public DeepLinkDataType Type;
			public string ErrorInfo;
			
			/// <summary>
			/// Fields are read in order, so a later key wins. content.url is replaced by the
			/// ShortURL of a Base64 JSON "data" query parameter, and surl overrides both. Missing
			/// keys leave StatusCode 0 and Type NONE.
			/// </summary>
			public DeepLinkData(string data)
			{
				JSONNode json = JSONNode.Parse(data);

				if(json["content"] != null && json["content"]["url"] != null)
				{
					URL = json["content"]["url"].Value;
					PickitUtils.Log("[DEEPLINL ID]com.garsavik.evs.casino",300);
					string receivedQueryStringValue = string.Empty;
					Dictionary<string, string> dpDic = PickitUtils.ParseQueryString(URL);
					if((dpDic != null) && (dpDic.TryGetValue("data", out receivedQueryStringValue)) && !string.IsNullOrEmpty(receivedQueryStringValue))
					{
						string jsonStr = PickitUtils.Base64Decode(receivedQueryStringValue);
						var jsonData = PushNotificationContent.Parse(jsonStr);
						URL = jsonData.ShortURL;
					}
				}
				
				if(json["surl"] != null)
				{
					URL = json["surl"].Value;
				}
				
				if(json["status_code"] != null)
				{
					StatusCode = json["status_code"].AsInt;
				}
				
				if(json["response_type"] != null)
				{
					Type = (DeepLinkDataType)json["response_type"].AsInt;
				}
				
				if(json["error"] != null)
				{
					ErrorInfo = json["error"].Value;
				}
				
			}
			
			/// <summary>
			/// Writes only non-default fields, with status_code and response_type as strings, and
			/// adds content only when URL is set.
			/// </summary>
			public string ToJSON()
			{
				JSONNode json = JSON.Parse("{}"), content = JSON.Parse("{}");
				
				if(StatusCode > 0)
				{
					json.Add("status_code", StatusCode.ToString());
				}
				
				if(!DeepLinkDataType.NONE.Equals(Type))
				{
					json.Add("response_type", ((int)Type).ToString());
				}
				
				if(!string.IsNullOrEmpty(ErrorInfo))
				{
					json.Add("error", ErrorInfo);
				}
				
				if(!string.IsNullOrEmpty(URL))
				{
					content.Add("url", URL);
				}
				
				if(content.Count > 0)
				{
					json.Add("content", content);
				}
				
				return json.ToString();
			}
		}
		
		private static DeepLink instance;
		private static GameObject mFriendsPrefab;

		/// <summary>
		/// Loaded on first access and cached; if the load returns null, it is retried on the next
		/// access.
		/// </summary>
		public static GameObject pFriendsPrefab {
			get {
				if(null == mFriendsPrefab)
				{
					mFriendsPrefab = (GameObject)GarsaVikResourceManager.Load("Ingame_InviteFriends_PopUp");
				}
				return mFriendsPrefab;
			}
		}

		/// <summary>
		/// Created lazily on a new "DeepLink" GameObject that survives scene loads.
		/// </summary>
		public static DeepLink Instance {
			get {
				if(null == instance)
				{
					//Create a GameObject
					instance = new GameObject("DeepLink").AddComponent(typeof(DeepLink)) as DeepLink;
					
					DontDestroyOnLoad(instance.gameObject);
				}
				
				return instance;
			}
		}
		
		/// <summary>
		/// Passes this object's name and the handler method name, which the plugin needs to route
		/// callbacks here.
		/// </summary>
		public void Config()
		{
			//register itself to receive callback object to access internally
			DeepLinkHandlerPlugin.ConfigDeepLink(Instance.gameObject.name, "DeepLinkEventHandler");
		}
		
		/**
		 * The callback receiver method
		 */
		public void DeepLinkEventHandler(string data)
		{
			PickitUtils.Log("DeepLink : " + data, 300);
			DeepLinkData requestData = new DeepLinkData(data);

			if(!string.IsNullOrEmpty(requestData.URL))
			{
				// new Uri throws on a relative or malformed URL. The result gets an RT=APP
				// parameter and is queued with source DEEPLINK.
				url = new Uri(requestData.URL);
				url = url.AppendQueryString("RT", "APP");
				NotificationURL urlData;
				urlData.Url = url.ToString();
				urlData.Source = NotificationSource.DEEPLINK;
				urlData.NotificationId = noficationID;
				NotificationManager.Instance.AddURLToQueue(urlData);
			}
		}

		/// <summary>
		/// Content is four strings in the fixed order sportsId, userName, userGameId, promocode,
		/// and an absent key adds null so positions stay the same. Returns null for a null string
		/// or when parsing yields null.
		/// </summary>
		public Notification.Action ParseAction(string jsonString)
		{
			if(jsonString != null)
			{
				JSONNode actionData = JSON.Parse(jsonString);
				if(actionData != null)
				{
					Notification.Action action = new Notification.Action();
					List<string> contentList = new List<string>();
					contentList.Add((actionData["sportsId"] != null) ? actionData["sportsId"].Value : null);
					contentList.Add((actionData["userName"] != null) ? actionData["userName"].Value : null);
					contentList.Add((actionData["userGameId"] != null) ? actionData["userGameId"].Value : null);
					contentList.Add((actionData["promocode"] != null) ? actionData["promocode"].Value : null);
					action.Content = contentList;
					return action;
				}
			}
			return null;
		}
		public string mApplinkUrl = string.Empty;
		public string mApplinkPwd = string.Empty;
		public string password;
		private Uri url;
		string noficationID = string.Empty;
		private void AlertInfoListener(AlertDialogInfo alertInfo)
		{
			StatusDialog.Hide();
			ViewController.pInstance.LoadView(GameLobby.Lobby);
		}

		/// <summary>
		/// Only the splash scene moves on to sign-in; elsewhere the status dialog is just hidden.
		/// </summary>
		private void AlertInfoListenerDeepLinking(AlertDialogInfo alertInfo)
		{
			StatusDialog.Hide();
			if(Application.loadedLevelName.Equals(SplashScreen.SceneName))
			{
				ViewController.pInstance.LoadView(Login.SignIn);
			}
		}
		
		/// <summary>
		/// Drops the stored Uri and leaves the notification ID unchanged.
		/// </summary>
		public void CleanData()
		{
			PickitUtils.Log("Deeplink cleaned",300);
			url = null;
		}



	}
}
