using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System.Text;
using System.Text.RegularExpressions;
using GarsaVik.DataCollection;
using GarsaVik.NetworkServices.HTTPService.Internal;
using GarsaVik.Notifications;

namespace GarsaVik.NetworkServices.HTTPService
{
    /// <summary>
    /// HTTP request.
    /// </summary>
    public abstract class HTTPRequest : ScriptableObject
    {
        //Default Retry attempt
        private const int RETRY_COUNT = 1;
        //Request time format
        private const string TIME_FORMAT = "dd:HH:mm:fff";

        /*
         * Maintain Request Information
         */
        /// <summary>
        /// The m request type.
        /// </summary>
        public RequestType mRequestType;
        [System.Obsolete("Do Not Use Intertnal Parameter")]
        public RequestData mRequestData; //Request Data(Headers, Data , Status)
        [System.Obsolete("Do Not Use Intertnal Parameter")]
        public MonoBehaviour mRequestGO; //Request GameObject
        /// <summary>
        /// The m response CB.
        /// </summary>
        protected HTTPResponseDelegate mResponseCB; // Response delegate call back
        protected string mVersion; //Url version number
        /// <summary>
        /// The m curr retry count.
        /// </summary>
        protected int mCurrRetryCount; //Maintain Request Retry count
        protected string kk;
        string mUriPath = string.Empty;
        /// <summary>
        /// Gets the UriPath
        /// </summary>
        /// <value>The URI path.</value>
        public virtual string UriPath
        {
            get { return mUriPath; }
        }

        string[] mUriArray; //Array of any Uri to append
        /// <summary>
        /// Gets the URI array.
        /// </summary>
        /// <value>The URI array.</value>
        public virtual string[] UriArray
        {
            get { return mUriArray; }
        }

        /// <summary>
        /// The custom Http query string paramerters.
        /// </summary>
        Dictionary<string, string> mQueryDict;

        /// <summary>
        /// Gets the Query Dict
        /// </summary>
        /// <value>The query dict.</value>
        public virtual Dictionary<string, string> QueryDict
        {
            get { return mQueryDict; }
        }
        /// <summary>
        /// The request identifier.
        /// </summary>
        string mRequestId;
        /// <summary>
        /// The instance.
        /// </summary>
        HTTPRequest mInstance;
        /// <summary>
        /// The m dynamic parameters.
        /// </summary>
        List<HTTPParamKey> mDynamicParameters;
        /// <summary>
        /// The m default req parameter.
        /// </summary>
        List<HttpRequestParameter> mDefaultReqParameter;
        /// <summary>
        /// The m custom parameter.
        /// </summary>
        JSONNode mCustomParameter;
        /// <summary>
        /// The priority.
        /// </summary>
        protected HttpRequestPriority mPriority = HttpRequestPriority.DEFAULT;//Maintain Request Priority
        /// <summary>
        /// The m allow overide.
        /// </summary>
        bool mAllowOveride = false; // If Http request is true and identical request is Sent then remove is old request and send the new one
        /// <summary>
        /// The m response.
        /// </summary>
        HTTPResponse mResponse; // Http Response processed


        /// <summary>
        /// The server UR.
        /// </summary>
        public abstract string SERVER_URL { get; } // Base server url should not start or end with (/)
        /// <summary>
        /// The request method.
        /// </summary>
        public abstract string REQUEST_METHOD { get; } // Request methos relative to url

        /// <summary>
        /// The m generation time.
        /// </summary>
        DateTime mGenerationTime; //Maintain generation time to review Request and Repsonses propertly
        /// <summary>
        /// The m property keys.
        /// </summary>
        List<RequestPropertyKey> mPropertyKeys; //Http Property key
                                                /// <summary>
                                                /// Gets the www thread thread priority.
                                                /// </summary>
                                                /// <value>The www thread thread priority.</value>
        public virtual ThreadPriority WWWThreadThreadPriority { get { return ThreadPriority.High; } }
        [System.Obsolete("Do Not Use Intertnal Parameter")]
        public bool DoAllowRetry { get { return mCurrRetryCount < RetryAttemptsCount; } }
        /// <summary>
        /// The m http request parameter iterator.
        /// </summary>
        HttpRequestParameter mHTTPRequestParamIterator;

        [System.Obsolete("Do Not Use Intertnal Parameter")]
        public bool IsRetriying { get { return mCurrRetryCount > 0; } }
        /// <summary>
        /// Gets the priority.
        /// </summary>
        /// <value>The priority.</value>
        public HttpRequestPriority Priority { get { return mPriority; } }
        [System.Obsolete("Do Not Use Intertnal Parameter")]
        public List<RequestPropertyKey> PropertyKeys
        {
            get
            {
                if (mPropertyKeys == null)
                {
                    // The keys are built once from REQUEST_PROPERTY and cached, so a
                    // REQUEST_PROPERTY that changes later is not reflected.
                    mPropertyKeys = GetPropertyKeys(REQUEST_PROPERTY);
                }
                return mPropertyKeys;
            }
        }
        /// <summary>
        /// The request property.
        /// </summary>
        public abstract RequestProperty REQUEST_PROPERTY { get; } // Request default property

        /// <summary>
        /// Gets the retry attempts count.
        /// </summary>
        /// <value>The retry attempts count.</value>
        protected virtual int RetryAttemptsCount { get { return RETRY_COUNT; } }
        /// <summary>
        /// Gets a value indicating whether this instance is allow logging.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is allow logging; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool AllowLogging { get { return true; } }
        /// <summary>
        /// Gets a value indicating whether this instance is allow data collection.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is allow data collection; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool AllowDataCollection { get { return true; } }

        /// <summary>
        /// The d cog.
        /// </summary>
        HTTPDCLog mDCLog;
        /// <summary>
        /// Gets the D log.
        /// </summary>
        /// <value>The D log.</value>
        private HTTPDCLog DCLog
        {
            get
            {
                if (mDCLog == null)
                {
                    mDCLog = new HTTPDCLog();
                }
                return mDCLog;
            }
            set
            {
                mDCLog = value;
            }
        }


        /// <summary>
        /// Initialize the specified requestType and priority.
        /// </summary>
        /// <param name="requestType">Request type.</param>
        /// <param name="priority">Priority.</param>
        protected void Initialize(RequestType requestType, HttpRequestPriority priority = HttpRequestPriority.DEFAULT)
		{
			mRequestType = requestType;
			mPriority = priority;
		}

		/// <summary>
		/// Initialize the specified requestType and requestMethod.
		/// </summary>
		/// <param name="requestType">Request type.</param>
		/// <param name="requestMethod">Request method.</param>
		/// <param name="Version">Version.</param>
		/// <param name="priority">Priority.</param>
		protected void Initialize(RequestType requestType, string requestMethod, string Version = null, HttpRequestPriority priority 
			= HttpRequestPriority.DEFAULT)
		{
			mRequestType = requestType;
			kk = requestMethod;
			mVersion = Version;
			mPriority = priority;
		}

		/// <summary>
		/// Initialize the specified requestType, ResponseCB, Version and priority.
		/// </summary>
		/// <param name="requestType">Request type.</param>
		/// <param name="ResponseCB">Response CB.</param>
		/// <param name="Version">Version.</param>
		/// <param name="priority">Priority.</param>
		protected void Initialize(RequestType requestType, HTTPResponseDelegate ResponseCB, string Version = null, HttpRequestPriority 
			priority = HttpRequestPriority.DEFAULT)
		{
			mRequestType = requestType;
			mResponseCB = ResponseCB;
			mVersion = Version;
			mPriority = priority;
		}

		/// <summary>
		/// Initialize the specified requestType, requestMethod, ResponseCB, Version and priority.
		/// </summary>
		/// <param name="requestType">Request type.</param>
		/// <param name="requestMethod">Request method.</param>
		/// <param name="ResponseCB">Response CB.</param>
		/// <param name="Version">Version.</param>
		/// <param name="priority">Priority.</param>
		protected void Initialize(RequestType requestType, string requestMethod, HTTPResponseDelegate ResponseCB, string 
			Version = null, HttpRequestPriority priority = HttpRequestPriority.DEFAULT)
		{
			mRequestType = requestType;
			kk = requestMethod;
			mResponseCB = ResponseCB;
			mVersion = Version;
			mPriority = priority;
		}

		/// <summary>
		/// Adds the data.
		/// </summary>
		/// <param name="keys">Keys.</param>
		public void AddData(params HTTPParamKey[] keys)
		{
			if (mDynamicParameters == null)
			{
				// The first call copies the array into a new list; later calls append, so
				// duplicates are kept and sent in order.
				mDynamicParameters = new List<HTTPParamKey>(keys);
			}
			else
			{
				mDynamicParameters.AddRange(keys);
			}
		}

		/// <summary>
		/// Adds the data.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		public void AddData(params HttpRequestParameter[] parameters)
		{
			if (mDefaultReqParameter == null)
			{
				mDefaultReqParameter = new List<HttpRequestParameter>(parameters);
			}
			else
			{
				mDefaultReqParameter.AddRange(parameters);
			}
		}

		/// <summary>
		/// Adds the data.
		/// </summary>
		/// <param name="stringData">String data.</param>
		public void AddData(string stringData)
		{
			// The string must be a JSON object; its top-level pairs are merged into the custom
			// parameters.
			AddData(JSONNode.Parse(stringData));
		}

		/// <summary>
		/// Adds the data.
		/// </summary>
		/// <param name="jsonNode">Json node.</param>
		public void AddData(JSONNode jsonNode)
		{
			// The custom object is created even when the node is null, so any AddData call with
			// JSON lets a POST pass ValidateRequest.
			if (mCustomParameter == null)
			{
				mCustomParameter = JSONNode.Parse("{}");
			}
			if (jsonNode != null && jsonNode.KeyValuePairs != null)
			{
				foreach (KeyValuePair<string, JSONNode> pair in jsonNode.KeyValuePairs)
				{
					mCustomParameter.Add(pair.Key, pair.Value);
				}
			}
		}

		/// <summary>
		/// Sets whether overriding other equal requests is allowed for this request.
		/// </summary>
		/// <param name="allowOveride">If set to <c>true</c> allow overide.</param>
		public void SetOverride(bool allowOveride)
		{
			mAllowOveride = allowOveride;
		}

		/// <summary>
		/// Sets the priority.
		/// </summary>
		/// <param name="priority">Priority.</param>
		public void SetPriority(HttpRequestPriority priority)
		{
			mPriority = priority;
		}

		/// <summary>
		/// Add optional post body headers.
		/// </summary>
		/// <param name="headers">Headers.</param>
		public void AddHeaders(Dictionary<string, string> headers)
		{
			// Headers can only be added once mRequestData exists, i.e. after the request is
			// generated; before that the call does nothing.
			if (mRequestData != null)
			{
				if (mRequestData.Headers == null)
				{
					mRequestData.Headers = new Dictionary<string, string>();
				}
				if (headers != null)
				{
					foreach (var header in headers)
					{
						mRequestData.Headers.Add(header.Key,header.Value);
					}
				}
			}
		}
		/// <summary>
		/// Sends request syncly.
		/// </summary>
		/// <returns><c>true</c>, if request was sent, <c>false</c> otherwise.</returns>
		public virtual bool SendReq()
		{
			if (GenerateReuqest())
			{
				// The PARALLEL key comes from REQUEST_PROPERTY; every other property is queued by
				// priority.
				if (PropertyKeys.Contains(RequestPropertyKey.PARALLEL))
				{
					HTTPManager.Instance.CreatePrellelReq(this);
				}
				else
				{
					HTTPManager.Instance.AddRequest(this, mPriority);
				}
				return true;
			}
			return false;
		}

        /// <summary>
        /// Sends the request asyncly.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator SendReq_Async()
        {
            // Sequential requests go through the shared queue and this loop polls their state each
            // frame; other requests get their own processor coroutine below.
            if (PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
            {
                if (SendReq())
                {
                    // The loop ends only on ResponseValidated or Failed; any other state not
                    // listed here spins without yielding.
                    while (true)
                    {
                        switch (mRequestData.RequestState)
                        {
                            case HTTPRequestState.Queued:
                            case HTTPRequestState.Pending:
                            case HTTPRequestState.RequestSent:
                            case HTTPRequestState.ResponseRecived:
                                {
                                    yield return mRequestData.RequestState;
                                }
                                break;
                            case HTTPRequestState.ResponseValidated:
                                {
                                    yield return mRequestData.RequestState;
                                    if (mResponse != null)
                                    {
                                        yield return mResponse;
                                    }
                                    yield break;
                                }
                            case HTTPRequestState.Failed:
                                {
                                    yield break;
                                }
                        }
                    }
                }
                yield break;
            }
            // A request that fails to generate ends here and never reaches the parallel processor.
            if (!GenerateReuqest())
            {
                yield break;
            }
            HTTPManager.Instance.CreatePrellelReqProcessor(this);
            // Without a host MonoBehaviour nothing drives the parallel request and the coroutine
            // ends at once.
            if (mRequestGO != null)
            {
                Coroutine_State<HTTPRequestState> request = mRequestGO.StartCoroutine_State<HTTPRequestState>(HTTPManager.Instance.ProcessParellelRequest(this));
                while (true)
                {
                    switch (mRequestData.RequestState)
                    {
                        case HTTPRequestState.Queued:
                        case HTTPRequestState.Pending:
                        case HTTPRequestState.RequestSent:
                        case HTTPRequestState.ResponseRecived:
                            {
                                yield return request.CurrentState;
                            }
                            break;
                        case HTTPRequestState.ResponseValidated:
                            {
                                yield return request.CurrentState;
                                if (mResponse != null)
                                {
                                    yield return mResponse;
                                }
                                yield break;
                            }
                        case HTTPRequestState.Failed:
                            {
                                yield break;
                            }
                    }
                }
            }
            yield break;
        }

        /// <summary>
        /// Stops the request.
        /// </summary>
        /// <returns><c>true</c>, if request was stoped, <c>false</c> otherwise.</returns>
        public bool StopReq()
        {
            return HTTPManager.Instance.StopRequest(mRequestId);
        }

        /// <summary>
        /// Retries the request.
        /// </summary>
        [System.Obsolete("Do Not Use Intertnal Method")]
        public void RetryRequest()
        {
            if (DoAllowRetry)
            {
                // Each retry raises the count and puts the request back to Pending; with
                // RETRY_COUNT of 1 only one retry is allowed.
                mCurrRetryCount++;
                mRequestData.RequestState = HTTPRequestState.Pending;
            }
        }

        /// <summary>
        /// Resets the request.
        /// </summary>
        [System.Obsolete("Do Not Use Intertnal Method")]
        public void Reset()
        {
            // Dropping the log starts fresh timings for the next attempt; the existing RequestData
            // object is refilled in place.
            mDCLog = null;
            GenerateHttpRequest(mRequestData);
        }

        /// <summary>
        /// Clears the data.
        /// </summary>
        [System.Obsolete("Do Not Use Intertnal Method")]
        public void ClearRequest()
        {
            // The request host object and this instance are destroyed, so the request must not be
            // used after this call.
            mDCLog = null;
            if (mRequestGO != null)
            {
                Destroy(mRequestGO.gameObject);
            }
            if (mInstance != null)
            {
                Destroy(mInstance);
            }
        }

        /// <summary>
        /// Sends the response to listners.
        /// </summary>
        /// <param name="response">Response.</param>
        public virtual void SendResponse(HTTPResponse response)
        {
            // The invocation list check adds nothing beyond the null check, since a non-null
            // delegate always has at least one target.
            if (mResponseCB != null && mResponseCB.GetInvocationList().Length > 0)
            {
                mResponseCB(response);
            }   
        }
        /// <summary>
        /// Processes the reseponse.
        /// </summary>
        /// <returns><c>true</c>, if reseponse was processed, <c>false</c> otherwise.</returns>
        /// <param name="wwwData">Www data.</param>
        /// <param name="response">Response to Generate and return.</param>
        public virtual bool ProcessReseponse(WWW wwwData,out HTTPResponse response)
		{
			response = ParseHTTPResponse(wwwData);
			string sessionMissingErrorCheck = string.Empty;
			// check for Session Errors and Invlaid Query Errors.
			if (GarsaVikNetworkManager.NetworkErrorHandler(response.responseStatus, out sessionMissingErrorCheck, response.responseData) &&
                !string.IsNullOrEmpty(response.responseData))
            {
                AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfoFromJson(response.responseData);
                // The alert text is only written into the local check string here; the handler's
                // output for it is overwritten.
                sessionMissingErrorCheck = alertInfo.message.Value;
                alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;

                if (alertInfo.message != null && alertInfo.message.Actions != null && alertInfo.message.Actions.Count > 0)
                {
                    // An AUTOLOGIN action or code "0503" turns the server alert into a generic
                    // localized error and returns false, so the caller does not treat the reply as
                    // handled and mResponse is left unchanged.
                    if (alertInfo.message.Actions[0].Command == "AUTOLOGIN" || 
                        "0503".Equals(alertInfo.message.Code))
                    {
                        response.alertinfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_UNABLE_TO_PROCESS"), null);
                        return false;
                    }
                }
            }
			// mResponse is only stored on the true path, and SendReq_Async yields it once the
			// state reaches ResponseValidated.
			mResponse = response;
			return true;
		}

		/// <summary>
		/// Parses the reseponse from WWW.
		/// </summary>
		/// <returns>The HTT presponse.</returns>
		/// <param name="wwwData">Www data.</param>
		public virtual HTTPResponse ParseHTTPResponse(WWW wwwData)
		{
			HTTPResponse response = new HTTPResponse();
			string responseText = wwwData.text;
			string responseError = wwwData.error;

            // A 200 is assumed whenever there is text and no transport error, since the status
            // line is not read from the reply here.
            if (string.IsNullOrEmpty(responseError) && !string.IsNullOrEmpty(responseText))
            {
                response.responseData = responseText;
                response.httpStatusCode = 200;

                var alertInfo = AlertDialogInfo.GetAlertDialogInfo(response, null);
                // Any reply that parses to no alert, or to an alert whose type is not "error",
                // counts as success, so plain data payloads succeed without an alert.
                if (alertInfo == null || alertInfo.type == null || (alertInfo.type != null && !alertInfo.type.Equals("error")))
                {
                    response.isSuccess = true;
                    response.responseStatus = ResponseStatus.Success;
                    response.alertinfo = alertInfo;
                }
                else if (alertInfo.message != null)
                {
                    // Only the first action decides the status; an error alert whose message has
                    // no actions would fail here on the index.
                    if (alertInfo.message.Actions[0].Command.Equals("AUTOLOGIN"))
                    {
                        response.responseStatus = ResponseStatus.SessionError;
                        alertInfo.command = "AUTOLOGIN";
                        response.alertinfo = alertInfo;
                    }
                    else if (alertInfo.message.Actions[0].Command.Equals("CLOSE") ||
                          alertInfo.message.Actions[0].Command.Equals("LOGIN"))
                    {
                        response.responseStatus = ResponseStatus.RedirectionError;
                        alertInfo.command = alertInfo.message.Actions[0].Command;
                        response.alertinfo = alertInfo;
                    }
                    else
                    {
                        response.responseStatus = ResponseStatus.Fail;
                        response.alertinfo = alertInfo;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(responseError))
            {
                //NetworkErrorHandling
                response.httpErrorText = Localization.Get("ERR_HTTP_SERVER_UNABLE_TO_REACH");
                // The optional group makes this match succeed on any string, so a three-digit
                // prefix becomes the status code and anything else leaves the group empty; e.g.
                // "404 Not Found" gives 404, "Timeout" gives no code and httpStatusCode keeps its
                // default.
                Match match = Regex.Match(responseError, @"^(\d{3})?");
                if (match.Groups.Count > 0)
                {
                    // The last group is the captured digits; group 0 is the whole match, and with
                    // an empty prefix both are empty, which the length check below filters out.
                    string errorCode = match.Groups[match.Groups.Count - 1].Value;
                    if (errorCode.Length > 0)
                    {
                        response.httpStatusCode = int.Parse(errorCode);
                    }
                }
                    AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response, GarsaVikNetworkManager.AlertDialogActionListener);

                if (alertInfo != null)
                {
                    alertInfo.message.Value = Localization.Get("ERR_HTTP_SERVER_UNABLE_TO_REACH");
                    response.responseStatus = ResponseStatus.ServerError;
                    response.alertinfo = alertInfo;
                }
            }
            else
            {
                // Reached when there is neither error nor text, e.g. an empty body; the response
                // stays unsuccessful with no alert.
                response.responseStatus = ResponseStatus.Fail;
            }
			
			return response;
		}
		/// <summary>
		/// Gets the request URL from the base server url, request method and version number.
		/// </summary>
		/// <returns>The request URL.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		protected virtual string GetRequestUrl()
		{
			string initUrl = SERVER_URL;
			if (!string.IsNullOrEmpty(UriPath))
			{
				initUrl = Combine(initUrl, UriPath);
			}
			if (!string.IsNullOrEmpty(REQUEST_METHOD))
			{
				initUrl = Combine(initUrl, REQUEST_METHOD);
			}
			if (!string.IsNullOrEmpty(mVersion))
			{
				initUrl = Combine(initUrl, mVersion);
			}
			if (UriArray != null && UriArray.Length > 0)
			{
				string urlArray = string.Empty;
				foreach (string u in UriArray)
				{
					urlArray += "/" + u;
				}
				initUrl += urlArray;
			}
			// Any non-null QueryDict, even empty, sends the URL through Uri, which needs an
			// absolute address in SERVER_URL.
			if (QueryDict != null)
			{
				Uri i = new Uri(initUrl);
				// AppendQueryStrings returns a new Uri; its AbsoluteUri holds the scheme, host, path
				// and query string of the address.
				initUrl = i.AppendQueryStrings(QueryDict).AbsoluteUri;
			}
			return initUrl; 
		}

		/// <summary>
		/// Gets the post data.
		/// </summary>
		/// <returns>The post data.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		protected virtual string GetPostData()
		{
			JSONNode json = JSONNode.Parse("{}");
			mHTTPRequestParamIterator = null;
			if (mDynamicParameters != null)
			{
				// Parameters are added in a fixed order: dynamic, default, then custom, and
				// entries with an empty key or value are dropped from the first two.
				foreach (var param in mDynamicParameters)
				{
					mHTTPRequestParamIterator = HTTPRequestData.GetCurrentHTTPParam(param);
					if (mHTTPRequestParamIterator != null && string.IsNullOrEmpty(mHTTPRequestParamIterator.Key) == false
						&& string.IsNullOrEmpty(mHTTPRequestParamIterator.Value) == false)
					{
						// Adding a key that is already present may replace the earlier value, so a
						// later group can override an earlier one.
						json.Add(mHTTPRequestParamIterator.Key, mHTTPRequestParamIterator.Value);
					}
				}
			}

			if (mDefaultReqParameter != null)
			{
				foreach (var param in mDefaultReqParameter)
				{
					if (param != null && string.IsNullOrEmpty(param.Key) == false && string.IsNullOrEmpty(param.Value) == false)
					{
						json.Add(param.Key, param.Value);
					}
				}
			}
			if (mCustomParameter != null)
			{
				foreach (KeyValuePair<string, JSONNode> pair in mCustomParameter.KeyValuePairs)
				{
					json.Add(pair.Key, pair.Value);
				}
			}
			// json always comes from parsing "{}", so this returns the serialized object and the
			// null return is not reached.
			if (json != null)
			{
				return json.ToString();
			}

			return null;
		}

		/// <summary>
		/// Gets the header.
		/// </summary>
		/// <returns>The header.</returns>
		/// <param name="dataLength">Data length.</param>
		[System.Obsolete("Do Not Use Intertnal Method")]
		protected virtual Dictionary<string, string> GetHeaders(int dataLength)
		{
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers.Add("Content-Type", "application/json");
			if (mRequestType == RequestType.POST)
			{
				headers.Add("Content-Length", dataLength.ToString("0"));
			}
			return headers;
		}

		/// <summary>
		/// Gets the http request.
		/// </summary>
		/// <returns>The http request.</returns>
		/// <param name="requestData">Request data.</param>
		[System.Obsolete("Do Not Use Intertnal Method")]
		protected virtual RequestData GenerateHttpRequest(RequestData requestData = null)
		{
			if (ValidateUrl() && ValidateRequest())
			{
				if (requestData == null)
				{
					requestData = new RequestData();
				}
				requestData.Url = GetRequestUrl();
				requestData.Server = SERVER_URL;
				// The hashes are string hash codes, which are not stable across runtimes, so they
				// are only fit for matching within one session.
				requestData.ServerHash = SERVER_URL.GetHashCode();
				requestData.UrlHash = requestData.Url.GetHashCode();

				requestData.mThreadPriority = WWWThreadThreadPriority;
				return requestData;
			}
			return null;
		}

		/// <summary>
		/// Generates the post data.
		/// </summary>
		/// <returns>The post data.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		public virtual RequestData GeneratePostData(Dictionary<string, string> headers = null)
		{
			if (mRequestData != null)
			{
				mRequestData.JsonData = GetPostData();
				// The body is encoded as UTF-8 before the headers are built so Content-Length
				// counts bytes, not characters, e.g. "é" counts as 2.
				mRequestData.Data = Encoding.UTF8.GetBytes(mRequestData.JsonData);
				mRequestData.Headers = GetHeaders(mRequestData.Data.Length);
                // Extra headers are added after the defaults; Dictionary.Add throws if one repeats
                // a key such as "Content-Type".
                AddHeaders(headers);
            }
			return mRequestData;
		}

		/// <summary>
		/// Validates the request.
		/// </summary>
		/// <returns><c>true</c>, if request was validated, <c>false</c> otherwise.</returns>
		protected virtual bool ValidateRequest()
		{
			if (mRequestType == RequestType.POST)
			{
				// A POST with no parameters of any kind is refused, even though GetPostData would
				// send "{}".
				if (mDefaultReqParameter == null && mCustomParameter == null && mDynamicParameters == null)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Validates the URL.
		/// </summary>
		/// <returns><c>true</c>, if URL was validated, <c>false</c> otherwise.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		bool ValidateUrl()
		{
			if (string.IsNullOrEmpty(SERVER_URL))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Generates the reuqest.
		/// </summary>
		/// <returns><c>true</c>, if reuqest was generated, <c>false</c> otherwise.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		protected bool GenerateReuqest()
		{
			// Rebuilding discards any previous RequestData, including headers added through
			// AddHeaders before sending.
			mRequestData = GenerateHttpRequest();
			// The id is kept once set, so a retry or regeneration keeps the same id and StopReq
			// and Equals still match the queued entry.
			if (string.IsNullOrEmpty(mRequestId))
			{
				mRequestId = GetRequestId();
			}
			// A request only counts as generated when both the data and a non-empty id exist;
			// GetRequestId returns empty when the URL is missing.
			if (mRequestData != null && string.IsNullOrEmpty(mRequestId) == false)
			{
				mRequestData.RequestState = HTTPRequestState.Queued;
				mRequestData.RequestId = mRequestId;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the request identifier.
		/// </summary>
		/// <returns>The request identifier.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		private string GetRequestId()
		{
			if (mRequestData != null && !string.IsNullOrEmpty(mRequestData.Url))
			{
				mGenerationTime = DateTime.Now;
				// The id is the URL hash plus the generation time to the millisecond, e.g. hash
				// 12345 at day 03, 14:05, 250 ms gives "12345_03:14:05:250"; the format has no
				// seconds, so two requests to the same URL in the same minute and millisecond slot
				// would share an id.
				return mRequestData.UrlHash.ToString() + "_" + mGenerationTime.ToString(TIME_FORMAT);
			}
			return string.Empty;
		}

		/// <summary>
		/// Combine the specified val and append.
		/// </summary>
		/// <param name="val">Value.</param>
		/// <param name="append">Append.</param>
		[System.Obsolete("Do Not Use Intertnal Method")]
		string Combine(string val, string append)
		{
			if (string.IsNullOrEmpty(val))
			{
				return append;
			}
			else if (string.IsNullOrEmpty(append))
			{
				return val;
			}
			// Exactly one slash joins the parts, e.g. "a.com/" and "/login" give "a.com/login"; an
			// empty side returns the other unchanged.
			return val.TrimEnd('/') + "/" + append.TrimStart('/');
		}

		/// <summary>
		/// Logs the request.
		/// </summary>
		/// <param name="state">State.</param>
		/// <param name="wwwData">Www data.</param>
		/// <param name="error">Error.</param>
		/// <param name="cookies">Cookies.</param>
		[System.Obsolete("Do Not Use Intertnal Method")]
		public void LogRequest(HTTPRequestState state = HTTPRequestState.NONE, WWW wwwData = null, string error = "", string 
			cookies = "")
		{
			// Logging work is skipped only when both console logging and data collection are off.
			if (AllowLogging == false && AllowDataCollection == false)
			{
				return;
			}
			// With no explicit state the current request state is logged.
			if (state == HTTPRequestState.NONE && mRequestData != null)
			{
				state = mRequestData.RequestState;
			}
			string result = "[HTTP |" + state.ToString() + " | " + REQUEST_METHOD + "] \n";
			if (mRequestData != null)
			{
				result += " Url : " + mRequestData.Url + "\n ";
				if (DCLog != null)
				{
					DCLog.URL = mRequestData.Url;
				}
			}
			switch (state)
			{
			case HTTPRequestState.Queued:
				if (DCLog != null)
				{
					DCLog.QueuedAt = mGenerationTime.ConvertLocalTimeToUTC().ToString();
				}
				result += " Queued At : " + mGenerationTime.ToString(TIME_FORMAT);
				break;
			case HTTPRequestState.RequestSent:
				if (mRequestData != null)
				{
					result += "[Request Data :] \n" + mRequestData.JsonData + "\n";
					if (DCLog != null)
					{
						DCLog.RequestData = mRequestData.JsonData;
					}
					if (mRequestData.Headers != null)
					{
						result += "[Headers] : ";
						foreach (KeyValuePair<string, string> pair in mRequestData.Headers)
						{
							result += " || Key :" + pair.Key + " || Value : " + pair.Value;
						}
						result += "\n";
					}
				}
				if (DCLog != null)
				{
					DCLog.RequestSentAfter = System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms";
				}
				result += "Request Sent After : " + System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms \n";
				break;
			case HTTPRequestState.ResponseRecived:
				{
					if (wwwData != null && PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD) == false
						&& PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED) == false)
					{
						result += "[Response Data :] \n";
						if (string.IsNullOrEmpty(wwwData.error) == false)
						{
							result += " [WWW Error] : " + wwwData.error + "\n ";
							if (DCLog != null)
							{
								DCLog.Error = wwwData.error;
							}
						}
						if (string.IsNullOrEmpty(wwwData.text) == false)
						{
							result += " [WWW Text] : " + wwwData.text + "\n ";
							if (DCLog != null)
							{
								DCLog.ResponseData = wwwData.text;
							}
						}
						if (string.IsNullOrEmpty(cookies) == false)
						{
							result += " [Cookies] : " + cookies + "\n ";
						}
					}
					if (string.IsNullOrEmpty(error) == false)
					{
						result += "ERROR : " + error + " ms \n";
					}
					if (DCLog != null)
					{
						DCLog.ResponseRecievedAfter = System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms";
					}
					result += "Response Recived After : " + System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms \n";
				}
				break;
			case HTTPRequestState.ResponseValidated:
				{
					if (mRequestData != null)
					{
						result += "[Request Data] \n Request: " + mRequestData.JsonData + "\n";
						if (mRequestData.Headers != null)
						{
							result += "[Headers] : ";
							foreach (KeyValuePair<string, string> pair in mRequestData.Headers)
							{
								result += " || Key :" + pair.Key + " || Value : " + pair.Value;
							}
							result += "\n";
						}
					}
					if (wwwData != null && PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD) == false
						&& PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED) == false)
					{
						result += "[Response Data] \n";
						if (string.IsNullOrEmpty(wwwData.error) == false)
						{
							result += " [WWW Error] : " + wwwData.error + "\n ";
						}
						if (string.IsNullOrEmpty(wwwData.text) == false)
						{
							result += " [WWW Text] : " + wwwData.text + "\n ";
						}
						if (string.IsNullOrEmpty(cookies) == false)
						{
							result += " [Cookies] : " + cookies + "\n ";
						}
					}
					if (string.IsNullOrEmpty(error) == false)
					{
						result += "ERROR : " + error + " ms \n";
						if (DCLog != null)
						{
							// Errors are appended to any transport error already recorded for this
							// request.
							DCLog.Error += " || ERROR : " + error;
						}
					}
					if (DCLog != null)
					{
						DCLog.RespnseValidatedAfter = System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms";
						result += "Request Queued At : " + DCLog.QueuedAt + "\n";
						result += "Request Sent After : " + DCLog.RequestSentAfter + "\n";
						result += "Response Recived After : " + DCLog.ResponseRecievedAfter + "\n";
					}
					result += "Response Completed in : " + System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms \n";
				}
				break;
			case HTTPRequestState.Pending:
				{
					if (wwwData != null && PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD) == false
						&& PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED) == false)
					{
						if (string.IsNullOrEmpty(wwwData.error) == false)
						{
							result += " WWW Error : " + wwwData.error + "\n ";
						}
						if (string.IsNullOrEmpty(wwwData.text) == false)
						{
							result += " WWW Text : " + wwwData.text + "\n ";
						}
					}
					if (string.IsNullOrEmpty(error) == false)
					{
						result += " || ERROR : " + error + " ms \n";
					}

					result += "Response Recived After : " + System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms \n";
				}
				break;
			case HTTPRequestState.Failed:
				{
					if (wwwData != null && PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD) == false
						&& PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED) == false)
					{
						if (string.IsNullOrEmpty(wwwData.error) == false)
						{
							result += " WWW Error : " + wwwData.error + "\n ";
							if (DCLog != null)
							{
								DCLog.Error += wwwData.error; 
							}
						}
						if (string.IsNullOrEmpty(wwwData.text) == false)
						{
							result += " WWW Text : " + wwwData.text + "\n ";
							if (DCLog != null)
							{
								DCLog.ResponseData = wwwData.text;
							}
						}
					}
					if (string.IsNullOrEmpty(error) == false)
					{
						result += "ERROR : " + error + " ms \n";
					}
					if (DCLog != null)
					{
						DCLog.RespnseFailedAfter = System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms \n";
					}
					result += "Response Recived After : " + System.DateTime.Now.Subtract(mGenerationTime).TotalMilliseconds + " ms \n";
				}
				break;
			default:
				break;
			}

			// Console output happens only for states listed in the configured HTTP log level.
			if (AllowLogging && ApplicationConfig.Instance._HTTPLogLevel != null && ApplicationConfig.Instance._HTTPLogLevel.Contains(state))
			{
				result.Log(300);
			}
			if (AllowDataCollection)
			{
				// The collected log is sent only once per outcome, on ResponseValidated or Failed,
				// after the earlier states have filled in its timings.
				if (state == HTTPRequestState.ResponseValidated || state == HTTPRequestState.Failed)
				{
					DataCollectionNotifier.LogHTTPObject(DCLog);
				}
			}
		}

		/// <summary>
		/// Gets the property keys.
		/// </summary>
		/// <returns>The property keys.</returns>
		/// <param name="property">Property.</param>
		[System.Obsolete("Do Not Use Intertnal Method")]
		private List<RequestPropertyKey> GetPropertyKeys(RequestProperty property)
		{
			List<RequestPropertyKey> keyList = new List<RequestPropertyKey>();
			// A property with no case here yields an empty list, so the request is neither
			// sequential nor parallel and SendReq queues it normally.
			switch (property)
			{
			case RequestProperty.SEQ:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				break;
			case RequestProperty.SEQ_CACHE_ENABLED:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				keyList.Add(RequestPropertyKey.DONT_DESTROY);
				break;
			case RequestProperty.SEQ_OVERRIDE_CACHE_ENABLED:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				keyList.Add(RequestPropertyKey.DONT_DESTROY);
				keyList.Add(RequestPropertyKey.OVERRIDE);
				break;
			case RequestProperty.SEQ_OVERRIDE:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				keyList.Add(RequestPropertyKey.OVERRIDE);
				break;
			case RequestProperty.SEQ_DUMP_DATA:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				keyList.Add(RequestPropertyKey.IGNORE_RESPONSE);
				break;
			case RequestProperty.SEQ_CONTENT_DOWNLOAD:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				keyList.Add(RequestPropertyKey.CONTENT_DOWNLOAD);
				break;
			case RequestProperty.SEQ_CONTENT_DOWNLOAD_CACHED:
				keyList.Add(RequestPropertyKey.SEQUENTIAL);
				keyList.Add(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED);
				break;
			case RequestProperty.PAR:
				keyList.Add(RequestPropertyKey.PARALLEL);
				keyList.Add(RequestPropertyKey.IGNORE_SESSION);
				break;
			case RequestProperty.PAR_DUMP_DATA:
				keyList.Add(RequestPropertyKey.PARALLEL);
				keyList.Add(RequestPropertyKey.IGNORE_RESPONSE);
				keyList.Add(RequestPropertyKey.IGNORE_SESSION);
				break;
			case RequestProperty.PAR_CONTENT_DOWNLOAD:
				keyList.Add(RequestPropertyKey.PARALLEL);
				keyList.Add(RequestPropertyKey.CONTENT_DOWNLOAD);
				break;
			case RequestProperty.PAR_CONTENT_DOWNLOAD_CACHED:
				keyList.Add(RequestPropertyKey.PARALLEL);
				keyList.Add(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED);
				break;
			case RequestProperty.PAR_CONTENT_DOWNLOAD_IGNORE_ERRORS:
				keyList.Add(RequestPropertyKey.PARALLEL);
				keyList.Add(RequestPropertyKey.CONTENT_DOWNLOAD);
				keyList.Add(RequestPropertyKey.IGNORE_ERRORS);
				break;
			}
			return keyList;
		}

		/// <summary>
		/// Determines whether the specified <see cref="HTTPRequest"/> is equal to the current <see cref="HTTPRequest"/>.
		/// </summary>
		/// <param name="o">The <see cref="HTTPRequest"/> to compare with the current <see cref="HTTPRequest"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="HTTPRequest"/> is equal to the current
		/// <see cref="HTTPRequest"/>; otherwise, <c>false</c>.</returns>
		[System.Obsolete("Do Not Use Intertnal Method")]
		public override bool Equals(object o)
		{
			if (o is HTTPRequest)
			{
				HTTPRequest request = o as HTTPRequest;
				// Equality rests only on the request id, so it is meaningful only after
				// GenerateReuqest has set it; before that mRequestId is null and this call throws.
				if (mRequestId.Equals(request.mRequestId))
				{
					return true;
				}
			}
			return false;
		}
	}
}
