using System.Collections.Generic;

namespace GarsaVik.NetworkServices.HTTPService
{
	/// <summary>
	/// HTTP Request Parameter.
	/// </summary>
	public class HttpRequestParameter
	{
		/// <summary>
		/// http data parameter key
		/// </summary>
		public string Key;
		
		/// <summary>
		/// http data parameter value
		/// </summary>
		public string Value;
	}

	/// <summary>
	/// Request data used by HTTPRequest, this data members are set by the orchestration methods.
	/// </summary>
	public class RequestData
	{
		#region HTTP request state variables
		// Request Queued, Processing, Finished etc
		public HTTPRequestState RequestState;

		// Login Api Server
		public string Server;

		// Login Api Server Hash Code
		public int ServerHash;

		// Login Request Method
		public string Url;

		// Login Request Method Hash Code
		public int UrlHash;
		#endregion

		#region HTTP Request Parameters
		/// <summary>
		/// GUID for the request.
		/// </summary>
		public string RequestId;
		
		/// <summary>
		/// Http Post data
		/// </summary>
		public byte[] Data;

		/// <summary>
		/// Http Post json data
		/// </summary>
		public string JsonData;

		/// <summary>
		/// Http Header
		/// </summary>
		public Dictionary<string, string> Headers;
		
		// Thread Priority Level
		public UnityEngine.ThreadPriority mThreadPriority;
		#endregion
	}
}
