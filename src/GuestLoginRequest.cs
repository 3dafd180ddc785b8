using HttpRefactoring;
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;

/// <summary>
/// Creates a Guest Login Request
/// </summary>
public class GuestLoginRequest : LoginRequest
{
	#region Private Variables
	
	// Provider Key Name (EX : Guest, FB, GC, WC ...., etc)
	public const string mProvider = "GUST";
	
	// URL Version Number
	private const string mSigupVersion = null;

	// URL Version Number
	private const string mLoginVersion = null;

	// Request Callback
	private ILoginResponseHandler mRequestCallback;

	#endregion
	
	/// <summary>
	/// Creates a Guest Login Request
	/// </summary>
	public GuestLoginRequest ()
	{
		
	}

	#region Login Request Abstract Function Definition
	
	public override string Provider 
	{ 
		get {return mProvider;}
	}
	
	public override ILoginResponseHandler RequestCallback 
	{ 
		get {return mRequestCallback;}
	}
	
	/// <summary>
	/// Factory rather than constructor because the type is a ScriptableObject; Init must run before
	/// SignUp so the skin and provider fields sit in the payload first.
	/// </summary>
	public static LoginRequest CreateRequest ()
	{
	 	GuestLoginRequest mRequest = ScriptableObject.CreateInstance<GuestLoginRequest>(); 
		mRequest.Init();
		return mRequest;
	}
	
	#endregion

	#region SignUp

	/// <summary>
	/// Guest sign-up and login both post to /user/signin; credentials are only null-checked, none
	/// of their fields are sent. A null argument sends nothing and never invokes the handler.
	/// </summary>
	public override void SignUp(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
	{
		if (loginCredentials != null)
		{
			//Setting Response Handler
			mRequestCallback = responseHandler;
			
			// config method 
			SetRequestMethod("/user/signin", null);
			
			// Config parameters 
			AddData (HTTPParamKey.ClientIdentity);
			// The guest request alone sends the campaign code and transaction data together here;
			// the registered path splits these between SignUp and Login.
			AddData (HTTPRequestData.Udid, HTTPRequestData.AppIdentity, HTTPRequestData.AppVersion, HTTPRequestData.PushNotificationToken,HTTPRequestData.CampaignCode);
			// adding the gps data, if available
			if (gps != null)
				AddData(HTTPRequestData.GetGpsJson(gps));
			
			// adding transaction data 
			AddData (GenerateTransactionData());
			
			// Check Already Conversion Process Exist
			if (AuthService.IsProcessingUserConversion)
				AuthService.CancelUserConversion();
			
			// initiate the request
			AuthService.Instance.SendAuthRequest(this);
		}
	}
	
	/// <summary>
	/// Guests have no separate login call, so a login simply repeats the sign-up request.
	/// </summary>
	public override void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
	{
		SignUp(loginCredentials, responseHandler, gps);
	}
	#endregion
}
