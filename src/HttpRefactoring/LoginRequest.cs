using GarsaVik;
using SimpleJSON;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;

namespace HttpRefactoring
{
	/// <summary>
	/// HTTP Login Request Super Class.
	/// </summary>
	public abstract class LoginRequest : AuthRequest
	{
		/// <summary>
		/// Key shared by the provider field added in Init and by the forgot-password request.
		/// </summary>
		protected const string mProviderKey = "provider";  // provider header
		#region Public Abstract Methods
		
		/// <summary>
		/// The request callback for GarsaVik Login Request
		/// </summary>
		/// <value>
		/// The GarsaVikLoginRequestCallback
		/// </value>
		public abstract ILoginResponseHandler RequestCallback 
		{
			get;
		}

		/// <summary>
		/// The Provider Name For GarsaVik Login Request
		/// </summary>
		/// <value>
		/// The provider name
		/// </value>
		public abstract string Provider
		{
			get;
		}

		/// <summary>
		/// Sends the login request for the given credentials
		/// </summary>
		public abstract void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null);
		#endregion			
				
		#region Constructor
		
		protected LoginRequest ()
		{
		}
		#endregion

		#region Private Variables
		/// <summary>
		/// Built fresh on each read so it reflects the subclass's Provider override.
		/// </summary>
		private HttpRequestParameter ProviderJson
		{
			get 
			{
				HttpRequestParameter mParameter = new HttpRequestParameter();
				mParameter.Key = mProviderKey;
				mParameter.Value = Provider;
				return mParameter;
			}
		}
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Sets the User ID For GarsaVik Login Request
		/// </summary>
		/// <returns>
		/// <c>true</c> Valid User ID Added into the request<br/>
		/// <c>false</c> Invalid User ID Not Added into the request
		/// </returns>
		/// <param name='userID'>
		/// User I.
		/// 
		/// This will be the value for <i>username<i/> Key in Payload
		/// </param>		
		public bool SetUserID(string userID)
		{
			// Whitespace-only IDs are rejected, but an accepted ID is sent untrimmed.
			if (userID != null && ! string.IsNullOrEmpty (userID.Trim ())) 
			{
				HttpRequestParameter mUserId = new HttpRequestParameter ();
				mUserId.Key = "username";
				mUserId.Value = userID;
				AddData (mUserId);
				return true;
			} 
			else 
			{
				return false;
			}			
		}
			
		/// <summary>
		/// Adds Single Token the Login Request
		/// </summary>
		/// <returns></c>true</c> if valid token is added <br/>
		/// </c>false</c> otherwise</returns>
		/// <param name='token'>
		/// Token.
		/// </param>
		public bool SetToken(string token)
		{
			// if session token has unknown value, its rejected
			if (token != null && !string.IsNullOrEmpty (token.Trim ())) 
			{
				// Each call adds a separate credential object; calling it twice adds two payload
				// entries.
				JSONNode loginRequest = JSONNode.Parse("{}");
				JSONNode credentialsCollection = JSONNode.Parse("[]");
				JSONNode credential = JSONNode.Parse("{}");
				credential.Add("type", "token");
				credential.Add("value", token);
				credentialsCollection.Add (credential);
				loginRequest.Add ("credential", credentialsCollection);
				AddData (loginRequest);
				return true;
			}
			return false;
		}		
		
		/// <summary>
		/// Adds Request and Secret Token to Payload
		/// </summary>
		/// <returns></c>true</c> if valid tokens is added <br/>
		/// </c>false</c> otherwise</returns>
		/// <param name='token'>
		/// Token.
		/// </param>
		public bool SetTokenWithSecret(string token, string secret)
		{
			// The credential key is added only when at least one value passed, so a request is
			// never sent with an empty credential array.
			bool anyTokenAvailable = false;
			JSONNode loginRequest = JSONNode.Parse("{}");
			JSONNode credentialsCollection = JSONNode.Parse("[]");
			if (token != null && !string.IsNullOrEmpty (token.Trim ())) 
			{
				JSONNode credential = JSONNode.Parse("{}");
				credential.Add("type", "token");
				credential.Add("value", token);
				credentialsCollection.Add (credential);
				anyTokenAvailable = true;
			}

			if (secret != null && !string.IsNullOrEmpty (secret.Trim ())) 
			{
				JSONNode credential = JSONNode.Parse("{}");
				credential.Add("type", "secret");
				credential.Add("value", secret);
				credentialsCollection.Add (credential);
				anyTokenAvailable = true;
			}
			
			if (anyTokenAvailable) 
			{
				loginRequest.Add ("credential", credentialsCollection);
				AddData (loginRequest);
			}
			return anyTokenAvailable;
		}

		/// <summary>
		/// Adds Access and Refresh Token to Payload
		/// </summary>
		/// <returns></c>true</c> if valid tokens is added <br/>
		/// </c>false</c> otherwise</returns>
		/// <param name='token'>
		/// Token.
		/// </param>
		public bool SetAccessAndRefreshToken(string accessToken, string refreshToken)
		{
			bool anyTokenAvailable = false;
			JSONNode loginRequest = JSONNode.Parse("{}");
			JSONNode credentialsCollection = JSONNode.Parse("[]");
			if (accessToken != null && !string.IsNullOrEmpty (accessToken.Trim ())) 
			{
				JSONNode credential = JSONNode.Parse("{}");
				credential.Add("type", "token");
				credential.Add("value", accessToken);
				credentialsCollection.Add (credential);
				anyTokenAvailable = true;
			}
			
			// The refresh token is tagged "rtoken" while the access token reuses "token", matching
			// SetToken.
			if (refreshToken != null && !string.IsNullOrEmpty (refreshToken.Trim ())) 
			{
				JSONNode credential = JSONNode.Parse("{}");
				credential.Add("type", "rtoken");
				credential.Add("value", refreshToken);
				credentialsCollection.Add (credential);
				anyTokenAvailable = true;
			}
			
			if (anyTokenAvailable) 
			{
				loginRequest.Add ("credential", credentialsCollection);
				AddData (loginRequest);
			}
			return anyTokenAvailable;			
		}
		#endregion
		
		#region Abstract Method Definition
		/// <summary>
		/// Virtual with a logging default so providers without sign-up need not override it.
		/// </summary>
		public virtual void SignUp(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
		{
			JalvabexUtils.Log("Not Implemented");
		}
		#endregion
		
		/// <summary>
		/// Logout Request To Login Server.
		/// </summary>
		/// <param name='responseCB'>
		/// Respone delegate.
		/// </param>
		public static AuthRequest Logout(HTTPResponseDelegate responseCB = null)
		{
			// Logout uses AUTH priority, the same level as login requests, and needs only the
			// session token.
			AuthRequest request = AuthRequest.CreateRequest(GarsaVik.NetworkServices.HTTPService.RequestType.POST, "/logout", responseCB, null, GarsaVik.NetworkServices.HTTPService.HttpRequestPriority.AUTH);
			request.AddData (GarsaVik.NetworkServices.HTTPService.HTTPParamKey.GarsaVikTocken);
			return request;
		}

		/// <summary>
		/// Initialize the request object to GarsaVik Login Request
		/// </summary>
		public void Init()
		{
			// Skin and provider are added first, so every login payload starts with them
			// regardless of later calls.
			Initialize(GarsaVik.NetworkServices.HTTPService.RequestType.POST, GarsaVik.NetworkServices.HTTPService.HttpRequestPriority.AUTH);
			AddData (GarsaVik.NetworkServices.HTTPService.HTTPParamKey.Skin);
			AddData (ProviderJson);
		}	
		
		#region Protected Methods
		
		/// <summary>
		/// Sets the request method.
		/// </summary>
		/// <param name='requestMethod'>
		/// Request method.
		/// </param>
		/// <param name='version'>
		/// Version.
		/// </param>
		protected void SetRequestMethod(string requestMethod, string version)
		{
			// Version is always passed as null by the shown callers.
			kk = requestMethod;
			mVersion = version;
		}
		#endregion
	}
}
