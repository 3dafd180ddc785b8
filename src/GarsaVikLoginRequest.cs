using GarsaVik;
using HttpRefactoring;
using SimpleJSON;
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using HTTPService = GarsaVik.NetworkServices.HTTPService;

/// <summary>
/// Creates an GarsaVik Login Request
/// </summary>
public class GarsaVikLoginRequest : LoginRequest
{
	#region Private Variables
	
	// Provider Key Name (EX : Guest, FB, GC, WC ...., etc)
	public const string mProvider = "EVS";

	// URL Version Number
	private const string mSigupVersion = null;
	
	// URL Version Number
	private const string mLoginVersion = null;

	// Covert GarsaVik Request Version Number
	private const string mConvertUserVersion = null;
	
	// User Email
	private string mUserEmail = null;
	
	// User Name
	private string mUserName = null;

	// GarsaVik Account Password
	private string mGarsaVikAccPwd = null;
	
	// Request Callback
	private ILoginResponseHandler mRequestCallback;
	#endregion
	
	/// <summary>
	/// Registered logins retry twice; guest requests keep the base count.
	/// </summary>
	protected override int RetryAttemptsCount { get { return 2; } }
	
	/// <summary>
	/// Creates an GarsaVik Login Request
	/// </summary>
	public GarsaVikLoginRequest ()
	{
	}
	
	#region Login Request Abstract Function Definition
	public override string Provider
	{
		get { return mProvider; }
	}
	
	public override ILoginResponseHandler RequestCallback
	{ 
		get {return mRequestCallback;}
	}
	
	public static LoginRequest CreateRequest ()
	{
	 	GarsaVikLoginRequest mRequest  = ScriptableObject.CreateInstance<GarsaVikLoginRequest>();
		mRequest.Init();
		return mRequest;
	}
	
	#endregion
	
	#region SignUp

	public override void SignUp(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
	{
		if (loginCredentials != null)
		{
			//Setting Response Handler
			mRequestCallback = responseHandler;

			// config parameters 
			AddData (HTTPParamKey.ClientIdentity);
			// The auth token is included only when one already exists, so a first-time sign-up
			// goes without it.
			if (AuthService.IsAuthTockenAvailable)
				AddData(HTTPParamKey.AuthTocken);
			// #252 adding the needed headers
			AddData (HTTPRequestData.Udid); 
			AddData (HTTPRequestData.AppIdentity);
			AddData (HTTPRequestData.AppVersion);
			AddData (HTTPRequestData.PushNotificationToken);
			AddData (HTTPRequestData.CampaignCode);
			// adding the gps data, if available
			if (gps != null)// #252 adding the needed headers and validations
				AddData(HTTPRequestData.GetGpsJson(gps));

			// JALVABEX-244
			JSONNode mLoginCredentials = JSONNode.Parse("{}");
			// Empty strings are treated as absent and left out of the payload, but the stored
			// fields keep their old values when a later call omits them.
			if (!string.IsNullOrEmpty(loginCredentials.UserName))
			{
				mUserName = loginCredentials.UserName;
				mLoginCredentials.Add ("username", loginCredentials.UserName);
			}
			if (!string.IsNullOrEmpty(loginCredentials.UserEmail))
			{
				mUserEmail = loginCredentials.UserEmail;
				mLoginCredentials.Add ("useremail", loginCredentials.UserEmail);
			}
			if (!string.IsNullOrEmpty(loginCredentials.Password))
			{
				mGarsaVikAccPwd = loginCredentials.Password;
				// The password travels as a one-item array of typed credentials, e.g.
				// [{"type":"password","value":...}], the same shape SetToken uses for tokens.
				JSONNode mCredentialsArray = JSONNode.Parse("[]");
				JSONNode mCredentialsItem = JSONNode.Parse("{}");
				mCredentialsItem.Add("type", "password");
				mCredentialsItem.Add("value", loginCredentials.Password);
				mCredentialsArray.Add (mCredentialsItem);
				mLoginCredentials.Add ("credential", mCredentialsArray);
			}
			if (!string.IsNullOrEmpty(loginCredentials.CouponId))
			{
				mLoginCredentials.Add ("cid", loginCredentials.CouponId);
			}
			if(!string.IsNullOrEmpty(loginCredentials.Dob))
			{
				mLoginCredentials.Add("dob", loginCredentials.Dob);
			}
			// zip is a maditatory field 
			mLoginCredentials.Add ("zip", loginCredentials.Zip);
			AddData (mLoginCredentials);

			// Check User Conversion Process Has Been Initiated or Not
			if(AuthService.IsProcessingUserConversion)
			{
				 // While a guest conversion is pending the same payload goes to the conversion
				 // endpoint and carries the current session token, which is why ConvertUser clears
				 // the session silently rather than through logout.
				 SetRequestMethod("/user/convert/guest/to/register", null);
				 AddData(HTTPParamKey.GarsaVikTocken);
			}
			else
			     SetRequestMethod("/user/signup", null);
			
			// initiate the request
			AuthService.Instance.SendAuthRequest(this);
		}
	}
	#endregion


	#region Login
	/// <summary>
	/// Login mirrors SignUp but omits campaign code, coupon, date of birth and zip, and adds
	/// transaction data before the GPS block.
	/// </summary>
	public override void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
	{
		if (loginCredentials != null)
		{
			//Setting Response Handler
			mRequestCallback = responseHandler;

			// config parameters 
			AddData (HTTPParamKey.ClientIdentity);
			if (AuthService.IsAuthTockenAvailable)
				AddData(HTTPParamKey.AuthTocken);
			// #252 adding the needed headers
			AddData (HTTPRequestData.Udid); 
			AddData (HTTPRequestData.AppIdentity);
			AddData (HTTPRequestData.AppVersion);
			AddData (HTTPRequestData.PushNotificationToken);
			
			// adding transaction data 
			AddData (GenerateTransactionData());
			
			// adding the gps data, if available
			if (gps != null)// #252 adding the needed headers and validations
				AddData(HTTPRequestData.GetGpsJson(gps));
			
			// JALVABEX-244
			JSONNode mLoginCredentials = JSONNode.Parse("{}");
			if (!string.IsNullOrEmpty(loginCredentials.UserName))
			{
				mUserName = loginCredentials.UserName;
				mLoginCredentials.Add ("username", loginCredentials.UserName);
			}
			if (!string.IsNullOrEmpty(loginCredentials.UserEmail))
			{
				mUserEmail = loginCredentials.UserEmail;
				mLoginCredentials.Add ("useremail", loginCredentials.UserEmail);
			}
			if (!string.IsNullOrEmpty(loginCredentials.Password))
			{
				mGarsaVikAccPwd = loginCredentials.Password;
				JSONNode mCredentialsArray = JSONNode.Parse("[]");
				JSONNode mCredentialsItem = JSONNode.Parse("{}");
				mCredentialsItem.Add("type", "password");
				mCredentialsItem.Add("value", loginCredentials.Password);
				mCredentialsArray.Add (mCredentialsItem);
				mLoginCredentials.Add ("credential", mCredentialsArray);
			}		
			AddData (mLoginCredentials);

			// Check User Conversion Process Has Been Initiated or Not
			if(AuthService.IsProcessingUserConversion)
			{
				SetRequestMethod("/user/convert/guest/to/register", null);
				AddData(HTTPParamKey.GarsaVikTocken);
			}
			else
				SetRequestMethod("/user/signin", null);
			
			// initiate the request
			AuthService.Instance.SendAuthRequest(this);
		}
	}
	#endregion

	/// <summary>
	/// Creates forget password request for jalvabex user.
	/// </summary>
	/// <returns>The forgot password request.</returns>
	public static HTTPRequest CreateForgotPasswordRequest (string EmailOrUserNameField, HTTPResponseDelegate responseCB)
	{
		// Initialize the variables for User Name and Email
		string userName = null;
		// Exactly one of the two names ends up set, so the payload always holds a single key.
		string userEmail = null;

		// Validate Whether the Given Input is Not Empty.
		if(!string.IsNullOrEmpty(EmailOrUserNameField))
		{
			// Create HTTP Request
			HTTPRequest mHTTPRequest = AuthRequest.CreateRequest (GarsaVik.NetworkServices.HTTPService.RequestType.POST, "user/forgotpassword", responseCB, null, GarsaVik.NetworkServices.HTTPService.HttpRequestPriority.DEFAULT);
		
			// Check For Email Address Valid or Not
			// Incase if it is valid economy email then assign it to userEmail variable else assign it to userName
			if(UIInputValidator.IsValidEmail(EmailOrUserNameField))
				userEmail = EmailOrUserNameField;
			else
				userName = EmailOrUserNameField;


			JSONNode mRequestPayload = JSONNode.Parse("{}");
			if (!string.IsNullOrEmpty(userName)) 
			{
				mRequestPayload.Add ("username", userName);
			}
			if (!string.IsNullOrEmpty(userEmail))
			{
				mRequestPayload.Add ("useremail", userEmail);
			}		
			mHTTPRequest.AddData (mRequestPayload);
			
			// config parameters 
			mHTTPRequest.AddData (GarsaVik.NetworkServices.HTTPService.HTTPParamKey.ClientIdentity); 

			// #252, adding the needed headers
			mHTTPRequest.AddData (GarsaVik.NetworkServices.HTTPService.HTTPRequestData.AppIdentity);
		
			// adding skin data
			mHTTPRequest.AddData (GarsaVik.NetworkServices.HTTPService.HTTPParamKey.Skin);

			// adding provider data
			GarsaVik.NetworkServices.HTTPService.HttpRequestParameter providerData = new GarsaVik.NetworkServices.HTTPService.HttpRequestParameter();
			// Sets the provider by hand because this static factory builds a plain request, not a
			// LoginRequest that would get it from Init.
			providerData.Key = mProviderKey;
			providerData.Value = mProvider;
			mHTTPRequest.AddData (providerData);
		
			return mHTTPRequest;
		}
		else
		{
			// Returns null for an empty field, so callers must check before sending.
			JalvabexUtils.Log("UserName & Email Empty");
			return null;
		}		
	}

	/// <summary>
	/// Converts anonymous user to garsavik user
	/// </summary>
	/// <returns>true, if user conversion was successfull, false otherwise</returns>
	public static bool ConvertUser()
	{
		// Persist the Notification Off State
		NotificationManager.State = NotificationState.FREE;

		// The provider check guards against converting an already registered account; a null
		// provider short-circuits before Equals.
		if(AuthService.IsSessionActive && !string.IsNullOrEmpty(AuthService.Provider) && AuthService.Provider.Equals(GuestLoginRequest.mProvider))
		{		
			// Convert User
			AuthService.ConvertUser();
		
			// Logout The Session Silently, keeping its token for the conversion request
			AuthService.ClearSession(false, false);
			
			// Load GarsaVik Signup View
			ViewController.pInstance.LoadView (SylaTixtate.Login.GARSAVIKSignup, ViewLoadProperty.ViewSwitchData(GuestLoginRequest.mProvider));
			// Notification state was already set to FREE above even when this path is not taken.
			return true;
		}
		return false;
	}
}
