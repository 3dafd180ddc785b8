/*
 * Builds the key/value parameters that are attached to HTTP requests. Every getter or method
 * creates a new HttpRequestParameter on each call and fills its value from the current
 * application, device, auth or network state. Request builders such as ValidationRequest and the
 * login requests pass these objects to AddData.
 */
using GarsaVik.NetworkServices.HTTPService.Auth;
using SimpleJSON;
using UnityEngine;
using GarsaVik.Notifications;

namespace GarsaVik.NetworkServices.HTTPService
{
	public class HTTPRequestData
	{
		/// <summary>
		/// These three labels are the values sent under the "network" key by GetCurrentHTTPParam,
		/// one for each NetworkReachability case.
		/// </summary>
		private const string NO_NETWORK = "NONC";
		private const string WIFI_NETWORK = "WIFI";
		private const string MOBILE_NETWORK = "MOB";

		private const string CLIENT_VERSION_KEY = "appversion";
		private const string GPS_KEY = "gps";
		private const string CAMPAIN_CODE_KEY = "cid";

		public HTTPRequestData ()
		{
		}

		public static HttpRequestParameter AppIdentity
		{
			get 
			{
				HttpRequestParameter paramData = new HttpRequestParameter ();
				paramData.Key = "appIdentifier";
				paramData.Value = ApplicationProperty.AppIdentity;
				return paramData;
			}
		}

		public static HttpRequestParameter Udid
		{
			get 
			{
				HttpRequestParameter paramData = new HttpRequestParameter ();
				paramData.Key = "udid";
				paramData.Value = SystemInfo.deviceUniqueIdentifier;
				return paramData;
			}
		}

		public static HttpRequestParameter AppVersion
		{
			get
			{
				HttpRequestParameter paramData = new HttpRequestParameter ();
				paramData.Key = CLIENT_VERSION_KEY;
				// The version sent is a fixed literal here, not read from the application's
				// settings.
				paramData.Value = "1.0.4";
				return paramData;
			}
		}
		public static HttpRequestParameter PushNotificationToken
		{
			get
			{
				HttpRequestParameter paramData = new HttpRequestParameter ();
				paramData.Key = "pnToken";
				paramData.Value = PushNotification.Instance.Token;
				return paramData;
			}
		}

		public static HttpRequestParameter GetGpsJson (GPS gps)
		{
			// Returns null unless gps is non-null and both coordinates are non-empty.
			// ValidationRequest passes the result to AddData without checking it, so a location
			// without coordinates reaches AddData as null. Otherwise the value is a JSON object
			// string holding the latitude and longitude strings.
			if(gps != null && !string.IsNullOrEmpty(gps.latitude) && !string.IsNullOrEmpty(gps.longitude))
			{
				HttpRequestParameter paramData = new HttpRequestParameter ();
				paramData.Key = GPS_KEY;
				JSONNode paramJson = JSONNode.Parse ("{}");
				paramJson.Add ("latitude", gps.latitude);
				paramJson.Add ("longitude", gps.longitude);
				paramData.Value = paramJson.ToString ();
				return paramData;
			}
			return null;
		}

		public static HttpRequestParameter GetCurrentHTTPParam (HTTPParamKey key)
		{
			// The parameter is built fresh on every call, so tokens and network type reflect the
			// state at call time. A key not listed below returns a parameter whose Key and Value
			// are both null.
			HttpRequestParameter paramData = new HttpRequestParameter ();
			switch (key) 
			{
			case HTTPParamKey.GarsaVikTocken:
				paramData.Key = "garsaVikToken";
				paramData.Value = AuthService.garsaVikTocken;
				break;
			case HTTPParamKey.AuthTocken:
				paramData.Key = "authToken";
				paramData.Value = AuthService.AuthTocken;
				break;
			case HTTPParamKey.NetworkType:
				paramData.Key = "network";
				switch (Application.internetReachability) 
				{
				case NetworkReachability.ReachableViaCarrierDataNetwork:
					paramData.Value = MOBILE_NETWORK;
					break;
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					paramData.Value = WIFI_NETWORK;
					break;
				case NetworkReachability.NotReachable:
					paramData.Value = NO_NETWORK;
					break;
				}
				break;
			case HTTPParamKey.ClientIdentity:
				paramData.Key = "clientIdentity";
				// The identity is the prefix followed by the current time in milliseconds, so two
				// calls made in the same millisecond get the same value.
				paramData.Value = "AND_SA-" + PickitUtils.GetCurrentTimeInMilliseconds ();
				break;
			case HTTPParamKey.Skin:
				paramData.Key = "skin";
				paramData.Value = ApplicationProperty.Skin;
				break;
			}
			return paramData;
		}

		public static HttpRequestParameter CampaignCode
		{
			get
			{
				HttpRequestParameter paramData = new HttpRequestParameter ();
				paramData.Key = CAMPAIN_CODE_KEY;
				paramData.Value = ApplicationProperty.Campaign_Code;
				return paramData;
			}
		}

	}
}
