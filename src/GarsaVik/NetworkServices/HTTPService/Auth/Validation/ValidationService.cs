using System.Collections.Generic;
using UnityEngine;

using HTTP = GarsaVik.NetworkServices.HTTPService;

namespace GarsaVik.NetworkServices.HTTPService.Auth.Validation
{
	/// <summary>
	/// Validation Service
	/// 
	/// This class deals with the validation of login & gps periodically. 
	/// It hold the Unity Mono behavior enquee the HTTP requests to the HTTP process manager.
	/// </summary>	
	public sealed class ValidationService: MonoBehaviour
	{	
		#region Private Constant

		// Instance Name (Name to be given for the instance, when its instantiated)
		private const string InstanceName = "ValidationService";
		#endregion

		#region Private Variables
		// Instance
		private static ValidationService mInstance;
		
		// Request instance holders (Login/GPS) 
		private static HTTPRequest mLoginRequest;
		private static HTTPRequest mGpsRequest;
		
		// Time To Interval Login/GPS validation
		private TimeOut mGpsTime;
		private TimeOut mValidateTockenTime;
		
		// Whether Service is inited
		private bool mIsLoggedIn;
		
		// Gps Data
		private static GPS mGpsData;
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// To Restrict Initialization Of Validation Service
		/// </summary>
		private ValidationService ()
		{
		}
		#endregion


		// Gps Data Getter
		private static GPS GpsData
		{
			get
			{
				// Reuses one GPS object and refreshes it from saved preferences on every read;
				// with no saved value both coordinates read as 0.
				if(mGpsData == null)
				{
					mGpsData = new GPS();
				}
				mGpsData.latitude = PlayerPrefs.GetFloat ("LATITUDE",0).ToString();
				mGpsData.longitude = PlayerPrefs.GetFloat ("LONGITUDE",0).ToString();
				return mGpsData;
			}
		}
		
		#region Public Methods
		/// <summary>
		/// Starts the service.
		/// </summary>
		public void StartService()
		{
			// The keep-alive timer starts here and the location is checked once; a failed check is
			// retried when the GPS timer runs out.
			mIsLoggedIn = true;
			ResetLogin();
			ValidateGPS();
		}
		
		/// <summary>
		/// Initializes the dynamic instance of Validation Service
		/// </summary>
		public static ValidationService Init() 
		{	
			if (mInstance == null)
			{
				// Lives on its own object kept across scene loads; Init is the only creation path.
				mInstance = new GameObject (InstanceName).AddComponent<ValidationService> ();			
				DontDestroyOnLoad (mInstance.gameObject);
			}
			return mInstance;
		}
		
		/// <summary>
		/// Stops the service.
		/// </summary>
		public void StopService ()
		{
			if (mInstance != null)
			{	
				mInstance.ClearRequests();
				// Destroying the object triggers OnDestroy, which clears requests again;
				// ClearRequest must tolerate a second call.
				Destroy (mInstance.gameObject);
			}
		}
		#endregion

		#region Private Methods
		
		void Update()
		{

			// Keep-alive runs only while the network is ready or busy; any re-authentication or
			// failure tears the service down, so it must be started again after login.
			switch(GarsaVikNetworkManager.NetworkState)
			{
			case NetworkState.READY:
			case NetworkState.PROCESSING:	
				#region Validate Login Request
				if(mValidateTockenTime != null && mValidateTockenTime.mIsTimeExceeded)
				{
					ValidateLogin();
					// Cleared so one timeout fires one request; the response handler arms a new
					// timer.
					mValidateTockenTime = null;
				}
				#endregion
				#region Validate GPS Request
				if(mGpsTime != null && mGpsTime.mIsTimeExceeded)
				{
					ValidateGPS();
					mGpsTime = null;
				}
				#endregion
				break;
			case NetworkState.AUTHENTICATING:
			case NetworkState.FAILED:
			case NetworkState.RE_AUTHENTICATING:	
				StopService();
				break;
			}
		}
		
		void OnDestroy()
		{
			ClearRequests();
		}
		
		#region Validate GarsaVik Login
		void ValidateLogin ()
		{
			// A new request is created only when the previous one is absent or finished, so
			// keep-alives never overlap.
			if (mLoginRequest == null || (mLoginRequest.mRequestData.RequestState != HTTPRequestState.Queued && mLoginRequest.mRequestData.RequestState != HTTPRequestState.RequestSent && mLoginRequest.mRequestData.RequestState != HTTPRequestState.ResponseRecived))
			{
				mLoginRequest = ValidationRequest.CreateValidateLoginRequest (ValidateGarsavikTockenListner);
				mLoginRequest.SendReq ();				
			}			
		}
		
		// Garsavik validate login response listner
		void ValidateGarsavikTockenListner (HTTPResponse response)
		{
			// Reset the GPS Timeout
			ResetLogin ();
			
			// Validate validation Response
			switch (response.responseStatus)
			{
				#region Success
				case ResponseStatus.Success:
					break;		
				#endregion
				#region Fail
				case ResponseStatus.Fail:
				case ResponseStatus.ServerError:
				case ResponseStatus.SessionError:
				
					if (response.alertinfo == null)
					{
						// Guarantees an alert even when the server sent none.
						response.alertinfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog (Localization.Get ("ERR_HTTP_SERVER_UNABLE_TO_REACH"));
					}
						
					Notifications.AlertDialogAction okAction = new Notifications.AlertDialogAction (Notifications.AlertButton.OK, "LOGIN");
					
					if (response.alertinfo.message == null)
					{
						response.alertinfo.message = new Notifications.AlertMessage ();
					}

					// Replaces any server-supplied buttons with a single LOGIN action routed to
					// the network manager.
					response.alertinfo.message.Actions = new List<Notifications.AlertDialogAction> ();
					response.alertinfo.message.Actions.Add (okAction);
					response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
					Notifications.AlertDialog.Create (response.alertinfo);
					break;
				#endregion
			}
		}
		#endregion
	
		#region Validate GPS
		void ValidateGPS ()
		{
			// Check Whether any request has been already send or not
			// Send GPS Validation request only if the existing request is in queued state
			if (mGpsRequest == null || (mGpsRequest.mRequestData.RequestState != HTTPRequestState.Queued && mGpsRequest.mRequestData.RequestState != HTTPRequestState.RequestSent && mGpsRequest.mRequestData.RequestState != HTTPRequestState.ResponseRecived))
			{
				// Create a http request to gps validation
				mGpsRequest = ValidationRequest.CreateValidateGPSRequest (GpsData, ValidateGpsListner);

				// Send Request
				mGpsRequest.SendReq ();
			}
		}
		
		void ValidateGpsListner(HTTPResponse response)
		{
			// check whether the login server responds to the request without any issue
			switch (response.responseStatus)
			{
				#region Success
				case ResponseStatus.Success:
					// Success returns early without rearming the GPS timer; only failures and
					// other statuses reach ResetGps.
					return;
				#endregion
				#region Fail
				case ResponseStatus.Fail:
				case ResponseStatus.ServerError:
					if (response.httpErrorText != null)
					{
					    JalvabexUtils.Log(response.httpErrorText);
					}
					break;
				#endregion
			}
			ResetGps();
		}
		#endregion
		
		#region Validation Utilities
		// clear all the pending requests to the login server
		void ClearRequests()
		{
			if (mInstance != null)
			{
				if (mLoginRequest != null)
				{
					mLoginRequest.ClearRequest();
				}
				if (mGpsRequest != null)
				{
					mGpsRequest.ClearRequest();
				}
			}
		}
		
		// resets the login validation
		void ResetLogin()
		{
			if (mInstance != null)
			{
    			// 120 seconds, not the 20 in HTTPConfig; that config is not read here.
    			mInstance.mValidateTockenTime = new TimeOut (120f);
			}
		}
		
		// resets the Gps validation 
		void ResetGps()
		{
		    // 1200 seconds, i.e. 20 minutes, independent of HTTPConfig.
		    mGpsTime = new TimeOut (1200f);
		}
		#endregion

		/// <summary>
		/// Despite the name, true means the app gained focus; only then is the lobby connection
		/// checked.
		/// </summary>
		void OnApplicationFocus(bool pauseStatus)
		{
			if(pauseStatus) 
			{
				InvokeNetwork();
			}
		}

		void InvokeNetwork()
		{
			// An SFS login still in the lobby-fetch state is treated as inactive and the lobby is
			// requested again.
			if (SFSAbstract.SFSManager.IsSfsLoggedIn && GarsaVikNetworkManager.NetworkState != NetworkState.GET_SFS_LOBBY)
			{
				JalvabexUtils.Log("App Invoked & Session Active");
				return;
			}
			else
			{
				JalvabexUtils.Log("App Invoked & SFS In Active");
				GarsaVikNetworkManager.GetLobbyData();
			}
		}

		#endregion
	}
}
