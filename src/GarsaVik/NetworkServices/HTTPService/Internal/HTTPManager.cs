/*
 * Runs all HTTP traffic from one Unity GameObject that is kept across scene loads. Requests queued
 * with AddRequest go into a shared priority queue, and FixedUpdate starts the highest-priority one
 * whenever mIsQueueProcessing is clear. Parallel requests enter mParProcesses through
 * CreatePrellelReq and move to mActiveParProcesses, up to the config's MaxProcessCount. Both paths
 * run ProcessRequest, which builds a WWW, waits for it, stores session cookies per server hash,
 * and then delivers, retries or fails the request. When the device is offline, work goes back on
 * its queue and a single retry alert pauses all dispatch until it is answered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GarsaVik.NetworkServices.HTTPService.Internal
{
	public sealed class HTTPManager : MonoBehaviour
	{
		#region STATIC_VARIABLES
		private static int RETRY_KEEP_ALIVE_INTERVAL = 20;
		/// <summary>
		/// Session cookies per server: the outer key is a request's ServerHash and the inner map
		/// goes from cookie key to value. POST requests pass this inner map to GeneratePostData.
		/// </summary>
		public static Dictionary<int,Dictionary<string,string>> mCookieList = new Dictionary<int, Dictionary<string, string>>();
		/// <summary>
		/// There is one lock object for each shared piece of state: the cookie store, the request
		/// queue, instance creation, waiting parallel processes and active parallel processes.
		/// </summary>
		private static System.Object mCookieObj = new System.Object();
		/// <summary>
		/// Keyed by RequestId. The int priority starts as the HttpRequestPriority given to
		/// AddRequest and is later overwritten with the request state by UpdatePriority.
		/// </summary>
		private static PriorityQueue<HTTPRequest, string> mRequestQueue = new PriorityQueue<HTTPRequest, string>(50);
		private static System.Object mRequestObj = new System.Object();
		private static System.Object mInstanceObj = new System.Object();
		private static System.Object mParellelProcessObj = new System.Object();
		private static System.Object mActiveParellelProcessObj = new System.Object();
		#endregion STATIC_VARIABLES
		#region PROPERTIES
		public static bool IsReady
		{
			get	{ return (mInstance != null); }
		}
		/// <summary>
		/// Only a running sequential process counts here; active parallel processes do not make the
		/// manager busy.
		/// </summary>
		public static bool IsBusy
		{
			get	{ return (mInstance != null && mInstance.mActiveSeqProcess != null); }
		}
		public static bool IsQueueEmpty
		{
			get 
			{ 
				lock(mRequestObj)
				{
					return mRequestQueue.Count == 0;
				}
			}
		}
		#endregion PROPERTIES
		#region REGION
		/// <summary>
		/// ProcessRequest sets this for SEQUENTIAL requests and clears it on each exit path. While
		/// it is set, FixedUpdate starts no further queued request.
		/// </summary>
		private bool mIsQueueProcessing = false;
		private static HTTPManager mInstance;
		private HttpProcess mActiveSeqProcess;
		private HTTPConfig mConfig;
		private double mKeepAliveCounter= (double)RETRY_KEEP_ALIVE_INTERVAL;
		private Queue<HttpProcess> mParProcesses = new Queue<HttpProcess>();
		private List<HttpProcess> mActiveParProcesses = new List<HttpProcess>();
		/// <summary>
		/// Holds the request FixedUpdate last took from the queue. StartSeqRequestProcessing resets
		/// it when the device is offline.
		/// </summary>
		private HTTPRequest mRequestIterator;
		private HttpProcess mProcessIterator;
		private bool mIsInternetFaileureAlertActive=false;
		#endregion REGION
		#region SINGLETON
		/// <summary>
		/// Get the manager through this property, because mConfig is assigned only here and
		/// FixedUpdate reads it for MaxProcessCount.
		/// </summary>
		public static HTTPManager Instance
		{
			get
			{
				if(mInstance == null)
				{
					lock(mInstanceObj)
					{
						mInstance = new GameObject("HTTPManager").AddComponent(typeof(HTTPManager)) as HTTPManager;
						mInstance.mConfig = ScriptableObject.CreateInstance<HTTPConfig>();
						//Singleton Config
						DontDestroyOnLoad(mInstance.gameObject);
					}
				}
				return mInstance;
			}
		}
		#endregion SINGLETON
		#region REQUEST_MANAGMENT
		/// <summary>
		/// Adds the request.
		/// </summary>
		/// <param name="request">Request.</param>
		/// <param name="priority">Priority.</param>
		public void AddRequest(HTTPRequest request, HttpRequestPriority priority)
		{
			lock(mRequestObj)
			{
				if(mRequestQueue == null)
				{
					mRequestQueue = new PriorityQueue<HTTPRequest, string>(50);
				}
				// An OVERRIDE request first drops every queued request whose id contains its url
				// hash. RemoveAllRequests takes mRequestObj again, which the same thread may do.
				if(request.PropertyKeys.Contains(RequestPropertyKey.OVERRIDE))
				{
					RemoveAllRequests(request.mRequestData.UrlHash);
				}
				request.LogRequest(HTTPRequestState.NONE,null,string.Empty,string.Empty);

				// The request stays in the queue under its RequestId until RemoveRequest,
				// StopRequest or a clear takes it out.
				mRequestQueue.Add(request.mRequestData.RequestId, request, (int) priority);
			}
		}
		#endregion REQUEST_MANAGMENT
		#region PARELLEL_REQUEST
		/// <summary>
		/// Creates the prellel req processor.
		/// </summary>
		/// <returns>The prellel req processor.</returns>
		/// <param name="request">Request.</param>
		public HTTPRequest CreatePrellelReqProcessor(HTTPRequest request)
		{
			// Gives the request its own child GameObject named after the request method, carrying
			// a ParallelRequestProcesser that later hosts its coroutine. An existing one is
			// reused.
			if(request.mRequestGO == null)
			{
				request.mRequestGO = NGUITools.AddMissingComponent<ParallelRequestProcesser>(new GameObject(request.REQUEST_METHOD)); 
				((Component)request.mRequestGO).transform.parent = HTTPManager.Instance.gameObject.transform;
			}
			return request;
		}
		
		/// <summary>
		/// Creates the prellel req.
		/// </summary>
		/// <returns>The prellel req.</returns>
		/// <param name="request">Request.</param>
		public HttpProcess CreatePrellelReq(HTTPRequest request)
		{
			HttpProcess returnProcess=null;
			if(request.mRequestGO == null)
			{
				CreatePrellelReqProcessor(request);
			}
			// The process starts with no Process handle. FixedUpdate moves it to the active list,
			// and StartParRequestProcessing assigns the handle.
			returnProcess = new HttpProcess{Request=request, ProcessHandler = request.mRequestGO};
			
			if(returnProcess != null)
			{
				lock(mParellelProcessObj)
				{
					mParProcesses.Enqueue(returnProcess);
				}
			}
			
			return returnProcess;
		}

		/// <summary>
		/// Processs the parellel request.
		/// </summary>
		/// <returns>The parellel request.</returns>
		/// <param name="request">Request.</param>
		public IEnumerator ProcessParellelRequest(HTTPRequest request)
		{
			// Lets a caller yield on a parallel request. Each wait step yields the request's
			// current state and then a frame, first until the process has been started and then
			// until it reports IsDone.
			HttpProcess processManager = CreatePrellelReq(request);
			if (processManager!=null) 
			{
				while(processManager.Process==null)
				{
					yield return request.mRequestData.RequestState;
					yield return null;
				}
				while(!processManager.Process.IsDone)
				{
					yield return request.mRequestData.RequestState;
					yield return null;
				}
			}
		}
		#endregion PARELLEL_REQUEST
		#region REQUEST_KILL
		/// <summary>
		/// Stops the request.
		/// </summary>
		/// <param name="requestId">Request identifier.</param>
		public bool StopRequest(string requestId)
		{
			// The running sequential process is stopped only when its id matches exactly. The
			// return value reports only whether the queue held the id.
			if(IsActiveProcess(requestId))
			{
				StopActiveProcess();
			}
			bool returnStatus= false;
			lock(mRequestObj)
			{
				returnStatus = mRequestQueue.Remove(requestId);
			}
			return returnStatus;
		}
		
		/// <summary>
		/// Stops all requests by url hash.
		/// </summary>
		/// <param name="urlHash">Url hash for finding the relative requests.</param>
		public void StopAllRequests(int urlHash)
		{
			// Matching is by substring of the decimal hash, so hash 42 also matches an id
			// containing "1429".
			if(IsActiveProcess(urlHash))
			{
				StopActiveProcess();
			}
			
			RemoveAllRequests(urlHash);
		}
		#endregion REQUEST_KILL
		#region UNITY_METHODS
		private void FixedUpdate()
		{
			// All dispatch, sequential and parallel, pauses while the offline alert is open.
			if(!mIsInternetFaileureAlertActive)
			{

				lock(mRequestObj)
				{
					// Queued requests are not started while the network manager reports FAILED.
					if(mRequestQueue != null && mRequestQueue.Count > 0 && GarsaVikNetworkManager.NetworkState !=NetworkState.FAILED)
					{
						if(!mIsQueueProcessing)
						{
							mRequestIterator = mRequestQueue.GetHighPriorityItem();
							// Only a request whose state compares below Failed is started;
							// otherwise it stays in the queue untouched.
							if(mRequestIterator!=null && mRequestIterator.mRequestData.RequestState < HTTPRequestState.Failed)
							{
								StartCoroutine(StartSeqRequestProcessing(mRequestIterator));
							}
						}
					}
				}
				
				lock(mParellelProcessObj)
				{
					// At most one waiting parallel process is activated per fixed step, and only
					// while fewer than MaxProcessCount are active.
					if(mParProcesses.Count > 0)
					{
						lock(mActiveParellelProcessObj)
						{
							if(mActiveParProcesses.Count<mConfig.MaxProcessCount)
							{
								lock(mParellelProcessObj)
								{
									mProcessIterator = mParProcesses.Dequeue();
								}
								lock(mActiveParellelProcessObj)
								{
									mActiveParProcesses.Add(mProcessIterator);
								}
								StartCoroutine(StartParRequestProcessing(mProcessIterator));
							}
						}
					}
				}
			}
		}

		private void Update()
		{
			// Key shortcuts: L loads the lobby view, G loads the game view, C replaces the cookie
			// store, and A removes each server's "Cookie" entry and logs the remaining keys with
			// their values masked.
			if(Input.GetKeyDown(KeyCode.L))
			{
				StartCoroutine(LoadLobby());
			}
			if(Input.GetKeyDown(KeyCode.G))
			{
				StartCoroutine(LoadGame());
			}
			if(Input.GetKeyDown(KeyCode.C) && mCookieList != null)
			{
				mCookieList=new Dictionary<int,Dictionary<string,string>>();
				Debug.LogError("Cleared All");
			}
			if(Input.GetKeyDown(KeyCode.A) && mCookieList != null)
			{
				foreach(KeyValuePair<int,Dictionary<string,string>> val in mCookieList)
				{
					val.Value.Remove("Cookie");
				}
				string logStr="[orig Cookies ]: \n";
				foreach(KeyValuePair<int,Dictionary<string,string>> val in mCookieList)
				{
					logStr+="Server Hash : "+val.Key+"\n";
					foreach(KeyValuePair<string,string> mCookVal in val.Value)
					{
						logStr += "Key : "+mCookVal.Key +" || Value : ***\n";
					}
				}
				Debug.LogError(logStr);
			}
		}
		#endregion UNITY_METHODS
		/// <summary>
		/// Starts the seq request processing.
		/// </summary>
		/// <returns>The seq request processing.</returns>
		/// <param name="request">Request.</param>
		IEnumerator StartSeqRequestProcessing(HTTPRequest request)
		{
			// When online, ProcessRequest runs as a stoppable coroutine stored on
			// mActiveSeqProcess so StopActiveProcess can end it, and this routine waits for it to
			// finish.
			if(IsNetworkConnected())
			{
				mActiveSeqProcess = new HttpProcess{Request = request};
				Coroutine_Stop<HTTPRequest> routine = this.StartCoroutine_Stop<HTTPRequest>(ProcessRequest(mActiveSeqProcess));
				mActiveSeqProcess.Process = routine;
				yield return routine.mCoroutine;
				
				try 
				{
					if(routine.Value == null)
					{}
					// An exception captured by the wrapper is reported to the caller and the
					// request is taken out of the queue.
					if(routine.Exception != null)
					{
						HandleException(routine.Exception, request);
						RemoveRequest(request);
					}
				}
				catch(Exception e)
				{
					HandleException(e, request);
					RemoveRequest(request);
					StopActiveProcess();
				}
				// The active slot is cleared only if it still holds this run, because a stop or a
				// newer run may already have replaced it.
				if(mActiveSeqProcess != null && mActiveSeqProcess.Process == routine)
				{
					mActiveSeqProcess = null;
				}
			}
			else
			{
				// Offline: the request is queued again at its own priority and the alert is shown,
				// so FixedUpdate starts nothing until the alert is answered.
				AddRequest(request, request.Priority);
				mRequestIterator = null;
				ShowInternetFaileureAlert();
			}
		}
		
		/// <summary>
		/// Starts the parellel request processing.
		/// </summary>
		/// <returns>The parellel request processing.</returns>
		/// <param name="process">Process.</param>
		IEnumerator StartParRequestProcessing(HttpProcess process)
		{
			if(IsNetworkConnected())
			{
				// The coroutine runs on the request's own GameObject, not on the manager, so the
				// manager's StopAllCoroutines does not reach it.
				process.Process = process.ProcessHandler.StartCoroutine_Stop<HTTPRequest>(ProcessRequest(process));
				yield return process.Process.mCoroutine;
				
				try 
				{
					if(process.Process.Value == null)
					{}
					// A captured exception is only reported here; the request is not removed on
					// this branch.
					if(process.Process.Exception != null)
					{
						HandleException(process.Process.Exception, process.Request);
					}
				}
				catch(Exception e)
				{
					HandleException(e, process.Request);
					lock(mActiveParellelProcessObj)
					{
						mActiveParProcesses.Remove(process);
					}
				}
			}
			else
			{
				// Offline: the last dispatched process leaves the active list, this process
				// returns to the waiting queue, and the alert is shown.
				mActiveParProcesses.Remove(mProcessIterator);
				mProcessIterator=null;
				mParProcesses.Enqueue(process);
				ShowInternetFaileureAlert();
			}
		}
		
		/// <summary>
		/// Processs the request.
		/// </summary>
		/// <returns>The request.</returns>
		/// <param name="process">Process.</param>
		IEnumerator ProcessRequest(HttpProcess process)
		{
			// Both paths use this routine. A SEQUENTIAL request holds mIsQueueProcessing from here
			// until one of the exits below clears it.
			if(process.Request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
			{
				mIsQueueProcessing = true;
			}
			
			if(process.Request.mRequestType== RequestType.POST)
			{
				// The POST body is built from the cookies stored for this server, which is null
				// while none are stored.
				process.Request.GeneratePostData(GetCookies(process.Request.mRequestData.ServerHash));
			}
			
			//Create Request
			WWW www = CreateRequest(process.Request);
			www.threadPriority = process.Request.mRequestData.mThreadPriority;
			// For SEQUENTIAL requests the new state also becomes the queue priority.
			UpdatePriority(HTTPRequestState.RequestSent, ref process.Request);
			
			process.Request.LogRequest(HTTPRequestState.NONE,null,string.Empty,string.Empty);
			
			TimeOut timeout = new TimeOut(60f);
			
			// Polls once per frame until the WWW finishes or TimeOut(60f) reports that its time is
			// exceeded.
			while(!www.isDone && !timeout.mIsTimeExceeded)
			{
				yield return null;
			}
			
			// A timeout is only logged. The WWW is still not done, so non-download requests that
			// don't ignore responses fall through to the final else branch.
			if(timeout.mIsTimeExceeded)
			{
				JalvabexUtils.LogCriticalError("www : "+www.isDone+" || Timeout : "+ timeout.mIsTimeExceeded);
			}
			
			//Response Recived
			UpdatePriority(HTTPRequestState.ResponseRecived, ref process.Request);
			
			//Process Response
			if (process.Request.PropertyKeys.Contains(RequestPropertyKey.IGNORE_RESPONSE)) 
			{
				RemoveRequest(process.Request);
				if(process.Request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
				{
					mIsQueueProcessing = false;
				}
				yield break;
			}
			
			else if(process.Request.PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD) || process.Request.PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED)  )
			{
				process.Request.LogRequest(HTTPRequestState.NONE,null,string.Empty,string.Empty);
				HTTPResponse response;
				// Downloads go back on the parallel queue when retries are allowed. With retries
				// off, a failed download is marked failed and removed from the active list.
				if(!process.Request.ProcessReseponse(www, out response))
				{
					if(process.Request.DoAllowRetry)
					{
						process.Request.RetryRequest();
						// Reapplies the state left on the request after RetryRequest, so a
						// SEQUENTIAL queue entry's priority follows it.
						UpdatePriority(process.Request.mRequestData.RequestState, ref process.Request);
						lock(mParellelProcessObj)
						{
							mParProcesses.Enqueue(process);
						}
					}
					else
					{
						UpdatePriority(HTTPRequestState.Failed, ref process.Request);
						RemoveRequest(process.Request);
					}
				}
				else
				{
					UpdatePriority(HTTPRequestState.ResponseValidated, ref process.Request);
					process.Request.SendResponse(response);
					RemoveRequest(process.Request);
				}
				
				process.Request.LogRequest(process.Request.mRequestData.RequestState,null,string.Empty,string.Empty);

				if(process.Request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
				{
					mIsQueueProcessing = false;
				}
				yield break;
			}
			else if(www.isDone)
			{
				// Only completed, non-download responses update cookies, and they do so before
				// validation, so even a rejected response can refresh session ids.
				JalvabexUtils.GetJSESSIONID(www);
				string mRecivedCookies=UpdateCookies(www.responseHeaders, process.Request.mRequestData.ServerHash);

				process.Request.LogRequest(HTTPRequestState.NONE,www,string.Empty,mRecivedCookies);
				HTTPResponse response;
				if(process.Request.ProcessReseponse(www, out response))
				{
					UpdatePriority(HTTPRequestState.ResponseValidated, ref process.Request);
					process.Request.SendResponse(response);
					process.Request.LogRequest(HTTPRequestState.NONE,www,string.Empty,mRecivedCookies);
					RemoveRequest(process.Request);
				}
				else 
				{
					// On retry the request stays in the sequential queue, so FixedUpdate can start
					// it again while its state stays below Failed. A PARALLEL request is not
					// requeued here.
					if(process.Request.DoAllowRetry)
					{
						process.Request.RetryRequest();
						if(process.Request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
						{
							mIsQueueProcessing = false;
						}

						UpdatePriority(process.Request.mRequestData.RequestState, ref process.Request);

						process.Request.LogRequest(process.Request.mRequestData.RequestState,www,string.Empty,string.Empty);
						yield break;
					}
					else 
					{
						UpdatePriority(HTTPRequestState.Failed, ref process.Request);
						RemoveRequest(process.Request);
					}
				}
			}
			else
			{
				// Reached only after a timeout. Unless errors or responses are ignored, the caller
				// gets a synthetic 408 ServerError response with an alert before the request is
				// removed.
				process.Request.LogRequest(HTTPRequestState.NONE,null,Localization.Get("ERROR_NETWORK_FAILER"),string.Empty);

				if(!process.Request.PropertyKeys.Contains(RequestPropertyKey.IGNORE_ERRORS) && !process.Request.PropertyKeys.Contains(RequestPropertyKey.IGNORE_RESPONSE))
				{
					HTTPResponse response = new HTTPResponse();
					response.httpErrorText = Localization.Get("ERROR_NETWORK_FAILER");
					response.responseStatus=ResponseStatus.ServerError;
					response.httpStatusCode=408;
					response.alertinfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(response.httpErrorText,null);
					process.Request.SendResponse(response);
				}
				
				RemoveRequest(process.Request);
			}
			if(process.Request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
			{
				mIsQueueProcessing = false;
			}
			
		}
		
		/// <summary>
		/// Creates the request.
		/// </summary>
		/// <returns>The request.</returns>
		/// <param name="request">Request.</param>
		private WWW CreateRequest(HTTPRequest request)
		{
			// Cached downloads use cache version 0. GET sends no body, and any other type sends
			// mRequestData.Data.
			if(request.PropertyKeys.Contains(RequestPropertyKey.CONTENT_DOWNLOAD_CACHED))
			{
				return WWW.LoadFromCacheOrDownload(request.mRequestData.Url,0);
			}
			else
			{
				if(request.mRequestType == RequestType.GET)
				{
					return new WWW(request.mRequestData.Url,null,request.mRequestData.Headers);
				}
				else 
				{
					return new WWW(request.mRequestData.Url,request.mRequestData.Data,request.mRequestData.Headers);
				}
			}
		}
		
		/// <summary>
		/// Updates the priority of request.
		/// </summary>
		/// <param name="state">State.</param>
		/// <param name="request">Request.</param>
		private void UpdatePriority(HTTPRequestState state, ref HTTPRequest request)
		{
			// The state is always stored on the request. Only SEQUENTIAL requests also get its
			// numeric value as their queue priority, so they are re-ranked at each step from
			// RequestSent to ResponseRecived to ResponseValidated.
			request.mRequestData.RequestState = state;
			if(request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
			{
				lock(mRequestObj)
				{
					mRequestQueue.UpdatePriority((int)state, request.mRequestData.RequestId);
				}
				
			}
		}
		/// <summary>
		/// Gets the cookies.
		/// </summary>
		/// <returns>The cookies.</returns>
		/// <param name="serverHash">Server hash.</param>
		private Dictionary<string,string> GetCookies(int serverHash)
		{
			// Returns null when nothing is stored for the server.
			Dictionary<string,string> val=null;
			lock(mCookieObj)
			{
				mCookieList.TryGetValue(serverHash,out val);
			}
			return val;
		}
		
		/// <summary>
		/// Updates the cookies.
		/// </summary>
		/// <returns>The cookies.</returns>
		/// <param name="responseHeaders">Response headers.</param>
		/// <param name="serverHash">Server hash.</param>
		private string UpdateCookies(Dictionary<string,string> responseHeaders,int serverHash)
		{
			// Merges the session ids from one response into the server's cookie set. It returns a
			// log text of the ids found, or an empty string when the set was not written back.
			string returnCookies=string.Empty;
			if(responseHeaders!=null && responseHeaders.Count>0)
			{
				string jsessionID=string.Empty;
				string hazelcastID = string.Empty;
				Dictionary<string,string> cookie=new Dictionary<string,string>();
				// When the store is empty, the new dictionary is used. Otherwise the server's
				// stored set is reused and changed in place, or a new set is made if the server
				// has none.
				if(mCookieList.Count>0)
				{
					mCookieList.TryGetValue(serverHash,out cookie);
					if(cookie == null)
					{
						cookie = new Dictionary<string,string>();
					}
				}
				string headerTxt= "[Updated Headers ]: \n";
				string mCookieListTxt= "[original Cookies ]: \n";
				string mNewCookieTxt= "[updated Cookies ]: \n";

				//Log Enumrable value pairs
				foreach(KeyValuePair<int,Dictionary<string,string>> val in mCookieList)
				{
					mCookieListTxt+="Server Hash : "+val.Key+"\n";
					foreach(KeyValuePair<string,string> mCookVal in val.Value)
					{
						mCookieListTxt += "Key : "+mCookVal.Key +" || Value : ***\n";
					}
				}
				
				if(cookie!=null)
				{
					// The set-cookie header is trimmed, split on ';', and the first piece
					// containing JSESSIONID is kept whole, so "JSESSIONID=ab; Path=/" yields
					// "JSESSIONID=ab".
					if(responseHeaders.TryGetValue(SessionConstants.JSessionKey, out jsessionID))
					{
						jsessionID = jsessionID.Trim();
						JalvabexUtils.LogCriticalError("Full Cookie received");
						string[] reqCookies = jsessionID.Split(';');
						jsessionID = reqCookies.FirstOrDefault(x=>x.Contains(SessionConstants.JSESSIONID));
						
						JalvabexUtils.LogCriticalError("jsessionID found : "+ !string.IsNullOrEmpty(jsessionID));
						if(!string.IsNullOrEmpty(jsessionID))
						{
							// Remove followed by Add replaces an older value without throwing on a
							// duplicate key.
							cookie.Remove(SessionConstants.JSessionCookieKey);
							cookie.Add(SessionConstants.JSessionCookieKey,jsessionID);
						}
					}
					// The second session header is stored trimmed under HazzleCastCookieKey, using
					// the same replace step.
					if(responseHeaders.TryGetValue(SessionConstants.HazzleCastSessionKey, out hazelcastID))
					{
						hazelcastID = hazelcastID.Trim();
						JalvabexUtils.LogCriticalError("hazelcastID found : "+ !string.IsNullOrEmpty(hazelcastID));
						if(!string.IsNullOrEmpty(hazelcastID))
						{
							cookie.Remove(SessionConstants.HazzleCastCookieKey);
							cookie.Add(SessionConstants.HazzleCastCookieKey,hazelcastID);
						}
					}
					//Log Enumrable value pairs
					foreach(KeyValuePair<string,string> headerVal in cookie)
					{
						headerTxt += "Key : "+headerVal.Key +" || Value : ***\n";
					}
					
					// The set is written back only when it holds at least one entry, and every
					// logged value is masked as ***.
					if(cookie.Count>0)
					{
						mCookieList.Remove(serverHash);
						mCookieList.Add(serverHash,cookie);
						//Log Enumrable value pairs
						foreach(KeyValuePair<int,Dictionary<string,string>> val in mCookieList)
						{
							mNewCookieTxt+="Server Hash : "+val.Key+"\n";
							foreach(KeyValuePair<string,string> mCookVal in val.Value)
							{
								mNewCookieTxt += "Key : "+mCookVal.Key +" || Value : ***\n";
							}
						}
						
						JalvabexUtils.LogCriticalError(mCookieListTxt);
						JalvabexUtils.LogCriticalError(headerTxt);
						JalvabexUtils.LogCriticalError(mNewCookieTxt);
						if(!string.IsNullOrEmpty(jsessionID))
						{
							returnCookies+="\nCookie = "+jsessionID+" \n";
						}
						if(!string.IsNullOrEmpty(hazelcastID))
						{
							returnCookies+=SessionConstants.HazzleCastCookieKey+" = "+hazelcastID+"\n";
						}
					}
				}
			}
			return returnCookies;
		}
		
		/// <summary>
		/// Disabling the component ends its coroutines and destroys its GameObject, so disabling
		/// works as a teardown rather than a pause.
		/// </summary>
		private void OnDisable()
		{
			StopAllCoroutines();
			Destroy(gameObject);
		}
		
		/// <summary>
		/// Removes the request.
		/// </summary>
		/// <param name="request">Request.</param>
		private void RemoveRequest(HTTPRequest request)
		{
			// A SEQUENTIAL request leaves the queue, while a PARALLEL one leaves the active list
			// by Equals. A request carrying both flags only leaves the queue. ClearRequest follows
			// unless DONT_DESTROY is set.
			if(request.PropertyKeys.Contains(RequestPropertyKey.SEQUENTIAL))
			{
				lock(mRequestObj)
				{
					mRequestQueue.Remove(request.mRequestData.RequestId);
				}
			}
			else if(request.PropertyKeys.Contains(RequestPropertyKey.PARALLEL))
			{
				lock(mActiveParellelProcessObj)
				{
					mActiveParProcesses.RemoveAll(x=>x.Request.Equals(request));
				}
			}
			if(!request.PropertyKeys.Contains(RequestPropertyKey.DONT_DESTROY))
			{
				request.ClearRequest();
			}
        }
		#region MIGTATION
		/// <summary>
		/// Clears the http.
		/// </summary>
		public void ClearHttp(bool clearSessionIds = true)
		{
			// Optionally empties the cookie store, then stops this object's coroutines and
			// replaces both queues and the active list with new empty collections. Errors are
			// logged, not thrown, so a failure part way leaves the later steps undone.
			JalvabexUtils.Log("HTTP CLEARED",300);
			try
			{
				if(clearSessionIds)
				{
					if(mCookieList != null)
					{
						mCookieList.Clear();
					}
					mCookieList = new Dictionary<int, Dictionary<string, string>>();
				}

				StopAllCoroutines();
				
				lock(mRequestObj)
				{
					if(mRequestQueue != null)
					{
						mRequestQueue.Clear();
					}
					mRequestQueue = new PriorityQueue<HTTPRequest, string>(50);
				}
				
				lock(mParellelProcessObj)
				{
					if(mParProcesses != null)
					{
						mParProcesses.Clear();
					}
					mParProcesses = new Queue<HttpProcess>();
				}
				if(mActiveSeqProcess != null)
				{
					mActiveSeqProcess.Process.StopProcess();
					mActiveSeqProcess = null;
				}
				mIsQueueProcessing = false;
				if(mActiveParProcesses!=null)
				{
					// Parallel coroutines run on their own GameObjects, so each one is stopped
					// here individually.
					foreach(HttpProcess process in mActiveParProcesses)
					{
						process.Process.StopProcess();
					}
					mActiveParProcesses.Clear();
				}
				mActiveParProcesses = new List<HttpProcess>();
				
			}
			catch(Exception ex)
			{
				JalvabexUtils.LogCriticalError("ClearHttp : ex.Source :"+ex.Source+" || ex.TargetSite"+ex.TargetSite+" || ex.Message"+ex.Message+" || Stack : "+ex.StackTrace);
			}
		}

		/// <summary>
		/// Destroys the http manager.
		/// </summary>
		public void DestroyHttpManager()
		{
			// Clears all queues, processes and cookies before the GameObject is destroyed.
			ClearHttp();
			if(Instance != null)		
			{
				Destroy(Instance.gameObject);
			}
		}
		#endregion MIGTATION
		#region UTIL_METHODS
		/// <summary>
		/// Callers must first make sure mActiveSeqProcess is set, as IsActiveProcess does. Clearing
		/// the flag lets FixedUpdate start the next queued request.
		/// </summary>
		private void StopActiveProcess()
		{
			mActiveSeqProcess.Process.StopProcess();
			mActiveSeqProcess=null;
			mIsQueueProcessing=false;
		}
		
		private bool IsActiveProcess(string key)
		{
			if(mActiveSeqProcess != null && mActiveSeqProcess.Request.mRequestData.RequestId.Equals(key))
			{
				return true;
			}
			return false;
		}
		
		private bool IsActiveProcess(int urlHash)
		{
			// Substring match: hash 7 matches any id containing the digit 7.
			if(mActiveSeqProcess != null && mActiveSeqProcess.Request.mRequestData.RequestId.Contains(urlHash.ToString()))
			{
				return true;
			}
			return false;
		}
		
		private void RemoveAllRequests(int urlHash)
		{
			lock(mRequestObj)
			{
				if(mRequestQueue != null && mRequestQueue.Count > 0)
				{
					// Matching keys are collected first and removed afterwards, because the
					// queue's key collection is being enumerated.
					List<string> keys = new List<string>();
					foreach(string key in mRequestQueue.Keys)
					{
						if(key.Contains(urlHash.ToString()))
						{
							keys.Add(key);
						}
					}
					
					if(keys.Count >0)
					{
						foreach(string key in keys)
						{
							if(!string.IsNullOrEmpty(key))
							{
								mRequestQueue.Remove(key);
							}
						}
					}
				}
			}
		}
		
		private void HandleException(Exception exception, HTTPRequest request)
		{
			// Logs the exception. Unless errors or responses are ignored, it also sends the caller
			// a Fail response with the ERROR_INVALID_RESPONSE text and passes that status to the
			// network error handler.
			JalvabexUtils.Log("Message : "+exception.Message+" || Data : "+exception.Data.ToString() +" || Source : "+exception.Source +" || Stack : "+ exception.StackTrace ,300);
			if(!request.PropertyKeys.Contains(RequestPropertyKey.IGNORE_ERRORS) && !request.PropertyKeys.Contains(RequestPropertyKey.IGNORE_RESPONSE))
			{
				HTTPResponse response = new HTTPResponse();
				response.httpErrorText = Localization.Get("ERROR_INVALID_RESPONSE");
				response.responseStatus=ResponseStatus.Fail;
				response.alertinfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(response.httpErrorText,null);
				request.SendResponse(response);
				string log=string.Empty;
				GarsaVikNetworkManager.NetworkErrorHandler(response.responseStatus, out log, null);
			}
		}
		
		private bool IsNetworkConnected()
		{
			// Only LAN or carrier-data reachability counts as connected.
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				return false;
			}
			else if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				return true;
			}
			return false;
		}
		
		private void ShowInternetFaileureAlert()
		{
			// Only one alert is shown at a time, and while the flag is set FixedUpdate dispatches
			// nothing.
			if(!mIsInternetFaileureAlertActive)
			{
				List<GarsaVik.Notifications.AlertDialogAction> alertActions = new List<GarsaVik.Notifications.AlertDialogAction>();
				alertActions.Add(new GarsaVik.Notifications.AlertDialogAction(GarsaVik.Notifications.AlertButton.RETRY,"RETRY"));
				GarsaVik.Notifications.AlertDialogInfo alert = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_NETWORK_OFFLINE"),alertActions,InternetFaileureAlertHandler);
				GarsaVik.Notifications.AlertDialog.Create(alert);
				mIsInternetFaileureAlertActive=true;
			}
		}
		private void InternetFaileureAlertHandler(GarsaVik.Notifications.AlertDialogInfo ainfo)
		{
			// Any answer clears the flag and resumes dispatch, and a RETRY answer while still
			// offline shows the alert again.
			mIsInternetFaileureAlertActive=false;
			if(ainfo != null && !string.IsNullOrEmpty(ainfo.command) && ainfo.command.Equals("RETRY"))
			{
				if(!IsNetworkConnected())
				{
					ShowInternetFaileureAlert();
				}
			}
		}
		
		/// <summary>
		/// Both loaders start a ViewController view load, wait for it and log the resulting status.
		/// LoadGame passes view request data built from "4".
		/// </summary>
		IEnumerator LoadLobby()
		{
			Coroutine<LoadViewStatus> routine = this.StartCoroutine<LoadViewStatus>(ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView.ViewId));
			yield return routine.mCoroutine;
			JalvabexUtils.Log(routine.Value.ToString(),300);
		}
		IEnumerator LoadGame()
		{
			Coroutine<LoadViewStatus> routine = this.StartCoroutine<LoadViewStatus>(ViewController.pInstance.LoadView(SylaTixtate.SlotMachine3x3.SlotScene3x3.ViewId,ViewLoadProperty.ViewRequestData("4")));
			yield return routine.mCoroutine;
			JalvabexUtils.Log(routine.Value.ToString(),300);
		}
		#endregion UTIL_METHODS
	}
}
