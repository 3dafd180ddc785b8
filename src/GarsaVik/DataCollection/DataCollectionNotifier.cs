/*
 * Turns app events (clicks, notifications, HTTP and SFS traffic, key-value pairs, device info)
 * into JSON text stamped with a "ts" millisecond timestamp. That text is handed to registered
 * observer components. Observers register by name in a static dictionary, but delivery only goes
 * to the list under "LogJSONData". Delivery uses Unity SendMessage, passing a pair of collection
 * type and JSON text. Most log methods return early when the DataCollectionManager instance is
 * null or when the dictionary exists but is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.DataCollection.Internal;
using SimpleJSON;
using GarsaVik.DataCollection.ClickTracking;

namespace GarsaVik.DataCollection
{
	public class DataCollectionNotifier
	{
		/// <summary>
		/// Keyed by observer name and created lazily by the first AddObserver call; until then it
		/// is null and delivery does nothing.
		/// </summary>
		static Dictionary<string,List<Component> > reciverList;

		public static void Init(params DataCollectionType[] types)
		{
			DataCollectionManager.Init(types);
		}
		
		public static void DeInit(params DataCollectionType[] types)
		{
			DataCollectionManager.DeInit(types);
		}
		
		public static void AddObserver(Component observer, string name)
		{
			// The dictionary is created before the name check, so even a rejected call leaves an
			// empty dictionary. The log methods' empty-dictionary check then stops all logging
			// until an observer is added.
			if(reciverList == null)
			{
				reciverList = new Dictionary<string, List<Component>>();
			}
			
			if(string.IsNullOrEmpty(name))
			{
				JalvabexUtils.Log("Null name specified for DataCollectionNotifier in AddObserver.",300);
				return;
			}
			// Duplicates are not checked, so registering the same component twice under a name
			// makes it receive every message twice.
			if(reciverList.ContainsKey(name))
			{
				reciverList[name].Add(observer);
			}
			else
			{
				List<Component> list = new List<Component>(); 
				list.Add(observer);
				reciverList.Add(name, list);
			}
		}
		
		public static void LogClickEvent(ClickData clickData , JSONNode clickInfoJson = null)
		{
			if(DataCollectionManager.mInstance == null)
			{
				return;
			}
			// This only stops on an empty dictionary; a null dictionary falls through, and
			// NotifyDataColector then finds no receivers.
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}

			JSONNode ClickJSON = GetDefaultParams();
			// Example: ButtonId 12, ButtonName "Play" and no variant give
			// {"ts":"...","bid":"12","bname":"Play"}, with ts first because GetDefaultParams adds
			// it.
			ClickJSON.Add("bid",clickData.ButtonId.ToString());		
			if(!string.IsNullOrEmpty(clickData.ButtonName))
			{
				ClickJSON.Add("bname",clickData.ButtonName);
			}			
			if(clickInfoJson != null)
			{
				ClickJSON.Add("info",clickInfoJson);			
			}
			if(!string.IsNullOrEmpty(clickData.VarientId))
			{
				ClickJSON.Add("bv",clickData.VarientId);		
			}
			// This goes to the private string overload, which skips empty text and tags the data
			// as ClickLog.
			LogClickEvent(ClickJSON.ToString());	
		}
		
		public static void LogNotifications(string jsonData)
		{
			if(DataCollectionManager.mInstance == null)
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}

			if(!string.IsNullOrEmpty(jsonData))
			{
				// The notification text itself becomes the root object, and "ts" is added beside
				// its own keys rather than nesting the text under a key.
				JSONNode json = (GetDefaultParams(jsonData));
				if(json != null)
				{
					NotifyDataColector(json.ToString(), DataCollectionType.NotificationLog);				
				}
			}
		}
		
		private static void LogClickEvent(string data)
		{
			if(!string.IsNullOrEmpty(data))
			{
				NotifyDataColector(data.ToString(), DataCollectionType.ClickLog);		
			}
		}
		
		public static void LogJSONData(string jsonData)
		{			
			if(DataCollectionManager.mInstance == null)
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}

			JSONNode printerJson = GetDefaultParams();
			// The payload is nested under "data"; unlike the HTTP and SFS methods, jsonData is not
			// checked for null or empty before parsing.
			printerJson.Add("data",JSON.Parse(jsonData));
			NotifyDataColector( printerJson.ToString(), DataCollectionType.DataCollectionLog);
		}
		
		public static void LogHTTPObject(HTTPDCLog dcItem)
		{			
			if(DataCollectionManager.mInstance == null || dcItem == null)
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}
			JSONNode printerJson = GetDefaultParams();
			printerJson.Add("actions","HTTPRequest");
			if(!string.IsNullOrEmpty(dcItem.URL))
			printerJson.Add("url",dcItem.URL);
			
			JSONNode node;
			
			// Text that parses to a node with children is nested as a tree; otherwise the raw text
			// is stored as a string. For example, "{}" has Count 0, so it is stored as the text
			// "{}". The response and the HTTP and SFS methods below follow the same rule.
			if(!string.IsNullOrEmpty(dcItem.RequestData))
			{	
				node = JSON.Parse((dcItem.RequestData));
				if(node != null && node.Count > 0)
				{
					printerJson.Add("req",node);
				}
				else
				{
					printerJson.Add("req",dcItem.RequestData);
				}	
				node = null;		
			}
			if(!string.IsNullOrEmpty(dcItem.ResponseData))
			{
				node = JSON.Parse((dcItem.ResponseData));
				if(node != null && node.Count > 0)
				{
					printerJson.Add("res",node);
				}
				else
				{
					printerJson.Add("res",dcItem.ResponseData);
				}
				node = null;
			}
			// Each timing and error field is added only when non-empty, so absent fields leave no
			// key in the output.
			if(!string.IsNullOrEmpty(dcItem.Error))
			printerJson.Add("err",dcItem.Error);
			
			if(!string.IsNullOrEmpty(dcItem.QueuedAt))
			printerJson.Add("queuedat",dcItem.QueuedAt);
			
			if(!string.IsNullOrEmpty(dcItem.RequestSentAfter))
			printerJson.Add("sentAft",dcItem.RequestSentAfter);
			
			if(!string.IsNullOrEmpty(dcItem.ResponseRecievedAfter))
			printerJson.Add("recivedAft",dcItem.ResponseRecievedAfter);
			
			if(!string.IsNullOrEmpty(dcItem.RespnseValidatedAfter))
			printerJson.Add("validatedAft",dcItem.RespnseValidatedAfter);
			
			if(!string.IsNullOrEmpty(dcItem.RespnseFailedAfter))
			printerJson.Add("failedAft",dcItem.RespnseFailedAfter);


			// Only delivery is guarded here: an exception raised while notifying is logged as a
			// critical error instead of reaching the caller.
			try
			{
				NotifyDataColector(printerJson.ToString(), DataCollectionType.DataCollectionLog);
			}
			catch(System.Exception ex)
			{
				JalvabexUtils.LogCriticalError(ex.Message);	
			}
		}
	
		public static void LogHTTPResponse(string jsonData, string url)
		{			
			if(DataCollectionManager.mInstance == null || string.IsNullOrEmpty(jsonData))
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}
			JSONNode printerJson = GetDefaultParams();
			printerJson.Add("actions","HTTPResponse");
			// The url is added even when null or empty, unlike LogHTTPObject, which adds it only
			// when non-empty.
			printerJson.Add("url",url);
			
			JSONNode dataJson = JSON.Parse((jsonData));
			if(dataJson != null && dataJson.Count > 0)
			{
				printerJson.Add("data",dataJson);
			}
			else
			{
				printerJson.Add("data",jsonData);
			}
			
			NotifyDataColector( printerJson.ToString(), DataCollectionType.DataCollectionLog);
		}
		
		public static void LogHTTPRequest(string jsonData, string url)
		{			
			if(DataCollectionManager.mInstance == null || string.IsNullOrEmpty(jsonData))
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}
			JSONNode printerJson = GetDefaultParams();
			printerJson.Add("actions","HTTPRequest");
			printerJson.Add("url",url);

			JSONNode dataJson = JSON.Parse((jsonData));
			if(dataJson != null && dataJson.Count > 0)
			{
				printerJson.Add("data",dataJson);
			}
			else
			{
				printerJson.Add("data",jsonData);			
			}
			NotifyDataColector( printerJson.ToString(), DataCollectionType.DataCollectionLog);
		}
		
		public static void LogSFSRequest(string jsonData, string method)
		{			
			if(DataCollectionManager.mInstance == null || string.IsNullOrEmpty(jsonData))
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}
			JSONNode printerJson = GetDefaultParams();
			printerJson.Add("actions","SFSRequest");
			// For SFS traffic, the "type" key holds the method name that was passed in, where the
			// HTTP methods hold a url.
			printerJson.Add("type",method);
			JSONNode dataJson = JSON.Parse((jsonData));
			if(dataJson != null && dataJson.Count > 0)
			{
				printerJson.Add("data",dataJson);
			}
			else
			{
				printerJson.Add("data",jsonData);
			}			
			NotifyDataColector( printerJson.ToString(), DataCollectionType.DataCollectionLog);
		}
		
		public static void LogSFSResposne(string jsonData, string method)
		{			
			if(DataCollectionManager.mInstance == null || string.IsNullOrEmpty(jsonData))
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}
			JSONNode printerJson = GetDefaultParams();
			printerJson.Add("actions","SFSResposne");
			printerJson.Add("type",method);
			
			JSONNode dataJson = JSON.Parse((jsonData));
			if(dataJson != null && dataJson.Count > 0)
			{
				printerJson.Add("data",dataJson);
			}
			else
			{
				printerJson.Add("data",jsonData);
			}
			NotifyDataColector( printerJson.ToString(), DataCollectionType.DataCollectionLog);
		}
		
		public static void LogDeviceInfo(string jsonData)
		{
			// This skips the instance and observer checks used elsewhere and brackets a single
			// send with Init and DeInit of the DeviceInfo type.
			Init(DataCollectionType.DeviceInfo);
			JSONNode deviceJson = GetDefaultParams(jsonData);
			SendData( deviceJson.ToString(), DataCollectionType.DeviceInfo);
			DeInit(DataCollectionType.DeviceInfo);
		}
		
		public static void LogKeyValueItems(params string[] keyValuePairs)
		{
			if(DataCollectionManager.mInstance == null)
			{
				return;
			}
			if(keyValuePairs == null)
			{
				return;
			}
			if(reciverList != null && reciverList.Count == 0)
			{
				return;
			}			
			
			JSONNode json = GetDefaultParams();
			// Arguments are read as key, value pairs, and a trailing key with no value is dropped;
			// ("a","1","b") adds only "a":"1".
			for(int i=0 ;i<keyValuePairs.Length ;i+=2)
			{
				if(keyValuePairs.Length > i+1)
				json.Add(keyValuePairs[i],keyValuePairs[i+1]);
			}
			NotifyDataColector(json.ToString(),DataCollectionType.DataCollectionLog);
		}


		private static void NotifyDataColector(string jsonData, DataCollectionType type)
		{
			if(reciverList != null && reciverList.ContainsKey("LogJSONData"))
			{
				foreach(Component c in reciverList["LogJSONData"])
				{
					// DontRequireReceiver makes a component with no LogJSONData method be skipped
					// silently instead of causing an error log.
					c.SendMessage("LogJSONData",new KeyValuePair<DataCollectionType, string>(type, jsonData),SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		private static void SendData(string jsonData, DataCollectionType type)
		{
			// Receivers come from the "LogJSONData" list here too; only the invoked method name
			// differs, "SendData" instead of "LogJSONData".
			if(reciverList != null && reciverList.ContainsKey("LogJSONData"))
			{
				foreach(Component c in reciverList["LogJSONData"])
				{
					c.SendMessage("SendData",new KeyValuePair<DataCollectionType, string>(type, jsonData),SendMessageOptions.DontRequireReceiver);
				}
			}
		}		

		private static JSONNode GetDefaultParams(string defData = "{}")
		{
			// Null or empty input falls back to an empty object, so the timestamp can always be
			// added.
			if(string.IsNullOrEmpty(defData))
				defData = "{}";

			JSONNode printerJson = JSON.Parse(defData);
			printerJson.Add("ts",JalvabexUtils.GetCurrentTimeInMilliseconds().ToString());
			return printerJson;
		}
		
		private static JSONNode GetDefaultParams(JSONNode data)
		{
			// This overload adds "ts" to the node passed in and returns that same node.
			data.Add("ts",JalvabexUtils.GetCurrentTimeInMilliseconds().ToString());
			return data;
		}		
	}
}
