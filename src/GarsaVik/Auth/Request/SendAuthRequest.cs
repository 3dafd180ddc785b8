/*
 * Static helpers that build authentication requests and pass each one to
 * HTTPManager.Instance.PostRequest with 50 or 20 and true. Most helpers read saved state from
 * PlayerPrefs: SESID for the session token, LATITUDE/LONGITUDE for position, PROSKIN for the last
 * provider, UID, and the provider tokens. Some helpers pass the AuthRequest object itself, while
 * others serialize it to jsonData first. AutoLogin picks a login path from the saved provider.
 * When a Google token is near expiry, it parks its callback in pendingAutoLoginListener and asks
 * for a new token; GetRefreshTokenResponse stores that token and runs AutoLogin again.
 */
namespace GarsaVik.Auth.Request
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using UnityEngine;
	using GarsaVik.Auth.Request;
	using GarsaVik.HTTPService;
	using GarsaVik.Notifications;
	using GarsaVik.Payment;
	using SimpleJSON;


	public class SendAuthRequest
	{
		public SendAuthRequest()
		{

		}

		/// <summary>
		/// Holds AutoLogin's callback while a Google token refresh is in flight. Only one callback
		/// can be held, so a second AutoLogin during a refresh replaces the first.
		/// </summary>
		static HTTPResponseDelegate pendingAutoLoginListener;
		/// <summary>
		/// Sends the device identifier and, if saved, the position. It sends no session token.
		/// </summary>
		public static void VerifyLocation(HTTPResponseDelegate responseCB)
		{
			AuthRequest authRequest = new AuthRequest(true);
			authRequest.udid = SystemInfo.deviceUniqueIdentifier;
			authRequest.network = NetworkType.Get;
			// Position is sent only when both keys exist; with just one, gps is omitted. Floats
			// are formatted to six decimals, so 12.5f becomes "12.500000".
			if(PlayerPrefs.HasKey("LATITUDE") && PlayerPrefs.HasKey("LONGITUDE")){
				authRequest.gps = new GPS();
				authRequest.gps.latitude = PlayerPrefs.GetFloat("LATITUDE").ToString("0.000000");
				authRequest.gps.longitude = PlayerPrefs.GetFloat("LONGITUDE").ToString("0.000000");
			}
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.VERIFY_LOCATION;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}

		public static void ValidateGPS(HTTPResponseDelegate responseCB, string isPermissionEnabled)
		{
			AuthRequest authRequest = new AuthRequest(true);
			// PlayerPrefs.GetString returns an empty string when SESID is missing. An empty string
			// is not null, so ToJSON still sends "garsaVikToken": "".
			authRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
			authRequest.network = NetworkType.Get;
			authRequest.AppVersion = "1.0.4";
			if(PlayerPrefs.HasKey("LATITUDE") && PlayerPrefs.HasKey("LONGITUDE")){
				authRequest.gps = new GPS();
				authRequest.gps.latitude = PlayerPrefs.GetFloat("LATITUDE").ToString("0.000000");
				authRequest.gps.longitude = PlayerPrefs.GetFloat("LONGITUDE").ToString("0.000000");
			}
			// Empty input is ignored here, and ToJSON also drops any value other than "true" or
			// "false".
			if(isPermissionEnabled != null && isPermissionEnabled.Length > 0)
			{
				authRequest.isLocationEnabled = isPermissionEnabled;
			}
			if(PlayerPrefs.HasKey("PROSKIN"))
			{
				authRequest.provider = PlayerPrefs.GetString("PROSKIN");
			}
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.VALIDATE_GPS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}


		public static void GuestUserLogin(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			// Pending in-app purchases ride along for reconciliation. A non-null but empty list is
			// attached, but ToJSON then omits "txnReconcile".
			List<TransactionInfo> txnInfoList = InAppPurchase.GetPendingTransactionInfo();
			if(txnInfoList != null)
			{
				authRequest.txnReconcile = txnInfoList;
			}
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.GUEST_LOGIN;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}


		/// <summary>
		/// Used by AutoLogin for both Facebook and Twitter tokens and for Google tokens. Like the
		/// guest and sign-in calls, it adds pending purchases before posting.
		/// </summary>
		public static void VerifySocialTokenRequest(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			List<TransactionInfo> txnInfoList = InAppPurchase.GetPendingTransactionInfo();
			if(txnInfoList != null)
			{
				authRequest.txnReconcile = txnInfoList;
			}
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.VERIFY_SOCIAL_TOKEN;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}
				
		/// <summary>
		/// Resumes a saved session using the stored token, the device id, the position and pending
		/// purchases. The push token is added only while remote notifications are enabled.
		/// </summary>
		public static void VerifyGarsaVikToken(HTTPResponseDelegate responseCB)
		{
			AuthRequest authRequest = new AuthRequest(true);
			authRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
			authRequest.udid = SystemInfo.deviceUniqueIdentifier;
			authRequest.network = NetworkType.Get;
			authRequest.AppVersion = "1.0.4";
			if(PlayerPrefs.HasKey("LATITUDE") && PlayerPrefs.HasKey("LONGITUDE")){
				authRequest.gps = new GPS();
				authRequest.gps.latitude = PlayerPrefs.GetFloat("LATITUDE").ToString("0.000000");
				authRequest.gps.longitude = PlayerPrefs.GetFloat("LONGITUDE").ToString("0.000000");
			}
			List<TransactionInfo> txnInfoList = InAppPurchase.GetPendingTransactionInfo();
			if(txnInfoList != null)
			{
				authRequest.txnReconcile = txnInfoList;
			}
			if(PushNotification.Instance.IsRemoteNotificationEnabled)
			{
				authRequest.pnToken = PushNotification.Instance.Token;
			}
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.VERIFY_GARSAVIK_TOKEN;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}


		/// <summary>
		/// Posts the caller's AuthRequest unchanged, with no purchases or saved state added.
		/// </summary>
		public static void VerifyUsernameAndEmail(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.VERIFY_USERNAME_EMAIL;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}

		public static void SignUpGarsaVikAccount(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.GARSAVIK_SIGNUP;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}

		public static void CidVerification(CidverificationRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			// The body is built here, so changes made to authRequest after this call do not reach
			// the request. It is posted under VERIFY_FREECHIPS_PROMOCODE.
			request.jsonData = authRequest.ToJSON;
			request.requestMethod =  HTTPRequestMethod.VERIFY_FREECHIPS_PROMOCODE;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}

		public static void AcceptTermsOfService(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			// Serialized at call time, like CidVerification, so the clientIdentity timestamp is
			// fixed now.
			request.jsonData = authRequest.ToJSON;
			request.requestMethod =  HTTPRequestMethod.ACCEPT_TERMS_OF_SERVICE;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}
		public static void SignInGarsaVikAccount(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			// Reached from AutoLogin's password path as well as from callers, and adds pending
			// purchases in both cases.
			List<TransactionInfo> txnInfoList = InAppPurchase.GetPendingTransactionInfo();
			if(txnInfoList != null)
			{
				authRequest.txnReconcile = txnInfoList;
			}
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.GARSAVIK_SIGNIN;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}

		public static void ConvertGuestUserToRegisteredUser(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.CONVERT_GUEST_USER_TO_REGISTERED_USER;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}
			
		/// <summary>
		/// Returns true once a login request is sent or a Google token refresh has started. It
		/// returns false when PROSKIN is empty, the provider is not handled (for example
		/// "CALVILIO"), or the saved credentials do not fit any path. The callback is invoked later
		/// by the posted request, not by this method.
		/// </summary>
		public static bool AutoLogin(HTTPResponseDelegate autoLoginListener)
		{
			bool state = false; //this variable indicate is auto login request has been send or not.
			string lastUsedSkin = PlayerPrefs.GetString("PROSKIN"); 
			if(lastUsedSkin != null && lastUsedSkin.Length > 0)
			{
		  		string token = null;
				string secret = null;
				string skin = null;
				string uid = null;
				string pwd = null;
				if(lastUsedSkin.Equals(AuthDataConstants.PROVIDER_ID_FACEBOOK))
				{
				  	skin = AuthDataConstants.SKIN_ID_FACEBOOK;
				 	token = PlayerPrefs.GetString("FBTK");
				}
				else if(lastUsedSkin.Equals(AuthDataConstants.PROVIDER_ID_GOOGLE))
				{
					skin = AuthDataConstants.SKIN_ID_GOOGLE;
					DateTime currentTime = DateTime.Now;
					// Ticks divided by 10000 gives milliseconds, the same unit
					// GetRefreshTokenResponse writes to GPTKEXP. GPTKEXP must hold a number: a
					// missing key reads as an empty string, which Convert.ToInt64 rejects with a
					// FormatException.
					long ctime = currentTime.Ticks/ 10000;
					string expirationTime = PlayerPrefs.GetString("GPTKEXP");
					long lExpirationTime = Convert.ToInt64(expirationTime);
					// The saved token is reused only if more than 300000 ms (five minutes) remain.
					// For example, an expiry of ctime+400000 reuses it, while ctime+200000
					// triggers a refresh.
					if(lExpirationTime > ctime+300000)
					{
						token = PlayerPrefs.GetString("GPTK");
					}else
					{
					
						// Deletes the stale token, parks the listener and requests a new token,
						// then returns true at once. The real login happens when
						// GetRefreshTokenResponse runs AutoLogin again.
						PlayerPrefs.DeleteKey("GPTK");
						pendingAutoLoginListener = autoLoginListener;
						getNewGooglePlusAccessToken();
					
						return true;
					}
				}else if(lastUsedSkin.Equals(AuthDataConstants.PROVIDER_ID_TWITTER))
				{
					skin = AuthDataConstants.SKIN_ID_TWITTER;
					token = PlayerPrefs.GetString("TWTK");
					// The Twitter secret becomes a second "secret" credential after the token.
					secret = PlayerPrefs.GetString("TWSE");
				}else if(lastUsedSkin.Equals("GARSAVIK"))
				{
					skin = AuthDataConstants.SKIN_ID_GARSAVIK;
					uid = PlayerPrefs.GetString("UID");
					pwd = PlayerPrefs.GetString("IPROPWD");
				}else if(lastUsedSkin.Equals(AuthDataConstants.PROVIDER_ID_GUEST))
				{
					// PROVIDER_ID_GUEST has the same value as SKIN_ID_GUEST, so the guest test
					// below matches.
					skin  = AuthDataConstants.PROVIDER_ID_GUEST;
					uid = PlayerPrefs.GetString("UID");
				}else
				{
					return state;
				}

				// There are three accepted cases: any non-empty token, a UID with a password, or a
				// guest with a UID. The branches below test them in that order, so a token always
				// wins.
				if((token != null && token.Length > 0) || (uid != null && uid.Length > 0 && pwd  != null && pwd.Length >0) || (uid != null && uid.Length >0 && skin.Equals(AuthDataConstants.SKIN_ID_GUEST)))
				{
					AuthRequest authRequest = new AuthRequest(true);
					authRequest.provider = skin;
					// provider receives the skin code and skin receives the raw stored value;
					// these are equal for every handled provider.
					authRequest.skin = lastUsedSkin;
					authRequest.network = NetworkType.Get;
					authRequest.AppVersion = "1.0.4";
					if(PushNotification.Instance.IsRemoteNotificationEnabled)
					{
						authRequest.pnToken = PushNotification.Instance.Token;
					}
					authRequest.udid = SystemInfo.deviceUniqueIdentifier;
					if(PlayerPrefs.HasKey("LATITUDE") && PlayerPrefs.HasKey("LONGITUDE")){
						authRequest.gps = new GPS();
						authRequest.gps.latitude = PlayerPrefs.GetFloat("LATITUDE").ToString("0.000000");
						authRequest.gps.longitude = PlayerPrefs.GetFloat("LONGITUDE").ToString("0.000000");
					}
					if(token != null && token.Length > 0)
					{
						// Social logins also send the saved UID as the username next to the token.
						authRequest.username = PlayerPrefs.GetString("UID");
						authRequest.credential = new List<Credential>();
						Credential credToken = new Credential();
						credToken.CredentialType = "token";
						credToken.CredentialValue = token;
						authRequest.credential.Add(credToken);
						
						if(secret != null && secret.Length > 0)
						{
							Credential credSecret = new Credential();
							credSecret.CredentialType = "secret";
							credSecret.CredentialValue = secret;
							authRequest.credential.Add(credSecret);
						}
						VerifySocialTokenRequest(authRequest,autoLoginListener);
					}else if(uid != null && uid.Length > 0 && pwd != null && pwd.Length > 0)
					{
						string login = PlayerPrefs.GetString("UID");
						if(login.Contains("@"))
						{
							authRequest.useremail = login;
						}else
						{
							authRequest.username = login;
						}
						
						authRequest.credential = new List<Credential>();
						Credential credToken = new Credential();
						credToken.CredentialType = "password";
						credToken.CredentialValue = pwd;
						authRequest.credential.Add(credToken);
						SignInGarsaVikAccount(authRequest,autoLoginListener);
					}else if(skin.Equals(AuthDataConstants.SKIN_ID_GUEST))
					{
						// For guests this replaces the device id set above with the stored UID.
						authRequest.udid = PlayerPrefs.GetString("UID");
						authRequest.skin = AuthDataConstants.PROVIDER_ID_GUEST;
						GuestUserLogin(authRequest,autoLoginListener);
					}
					state =  true;
				}
			}
			return state;
		}

		/// <summary>
		/// Shows the status dialog, which GetRefreshTokenResponse hides after any outcome. The
		/// request carries no body object.
		/// </summary>
		static void getNewGooglePlusAccessToken()
		{
			StatusDialog.Show();
			HTTPRequest request = new HTTPRequest ();
			request.requestMethod = HTTPRequestMethod.GET_GOOGLE_PLUS_ACCESSTOKEN;
			request.requestType = HTTPRequestType.POST;
			HTTPResponseDelegate responseHandler = GetRefreshTokenResponse;
			request.responseCB = responseHandler;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}

		/// <summary>
		/// On success it stores the token and an expiry of now in milliseconds plus
		/// expires_in*1000. For example, expires_in "3600" gives now+3600000, which passes
		/// AutoLogin's five-minute check.
		/// </summary>
		public static void GetRefreshTokenResponse(HTTPResponse response)
		{
			switch(response.responseStatus)
			{
			case ResponseStatus.Success:
				
				PickitUtils.Log ("response:::::access token received", 300);
				JSONNode jsonNode = JSON.Parse (response.responseData);
				string token = jsonNode["access_token"].Value;
				string expiresIn = jsonNode["expires_in"].Value;
				PlayerPrefs.SetString("GPTK",token);
				DateTime currentTime = DateTime.Now;
				long ctime = currentTime.Ticks/ 10000;
				long sec = Convert.ToInt64(expiresIn);
				long resultantTime = ctime + (sec*1000);
				PlayerPrefs.SetString("GPTKEXP",resultantTime.ToString());
				if(pendingAutoLoginListener != null)
				{
					// The field is cleared before AutoLogin runs again, so a fresh token does not
					// leave a stale listener behind.
					HTTPResponseDelegate listener = pendingAutoLoginListener;
					pendingAutoLoginListener = null;
					AutoLogin(listener);
				}
				break;
			case ResponseStatus.Fail :
			case ResponseStatus.ServerError :
				// On Fail or ServerError the parked listener is left set and is not invoked.
				if(response.alertinfo != null)
				{
					AlertDialog.Create(response.alertinfo);
				}
				break;
			default :
				
				PickitUtils.Log ("default : " + response.responseData.ToString (), 300);
				break;

			}

			StatusDialog.Hide ();
		}



		/// <summary>
		/// Returns false and sends nothing when SESID is absent. It does not remove SESID itself.
		/// </summary>
		public static bool Logout(HTTPResponseDelegate responseCB)
		{
			bool state = false;
			if(PlayerPrefs.HasKey("SESID"))
			{
				JSONNode jsonNode = JSONNode.Parse ("{}");
				jsonNode.Add ("garsaVikToken", PlayerPrefs.GetString("SESID"));
				
				HTTPRequest request = new HTTPRequest ();
				request.jsonData = jsonNode.ToString();
				request.requestMethod =  HTTPRequestMethod.LOGOUT;
				request.requestType = HTTPRequestType.POST;
				request.responseCB = responseCB;

				// The SFS logout runs before the HTTP logout is posted.
				SFSAbstract.SFSManager.RequestHandler.Logout();
				
				HTTPManager.Instance.PostRequest (request, 50, true);
				state = true;
			}
			return state;
		}

		public static void ChangePlayMode(string playMode, HTTPResponseDelegate responseCB)
		{
			// Passing false leaves appIden out of this request. The mode reaches the body only if
			// playMode is not null, because ToJSON requires Mode.
			AuthRequest authRequest = new AuthRequest(false);
			authRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
			authRequest.AppVersion = "1.0.4";
			if(PlayerPrefs.HasKey("LATITUDE") && PlayerPrefs.HasKey("LONGITUDE")){
				authRequest.gps = new GPS();
				authRequest.gps.latitude = PlayerPrefs.GetFloat("LATITUDE").ToString("0.000000");
				authRequest.gps.longitude = PlayerPrefs.GetFloat("LONGITUDE").ToString("0.000000");
			}
			authRequest.userPlayMode = new UserAccessOrPlayMode();
			authRequest.userPlayMode.Mode = playMode;
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.CHANGE_PLAYMODE;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}


		public static void ValidateVersionRequest(HTTPResponseDelegate responseCB, GPS gpsData)
		{
			AuthRequest authRequest = new AuthRequest(true);
			authRequest.udid = SystemInfo.deviceUniqueIdentifier;
			authRequest.AppVersion = "1.0.4";
			// Position comes from the caller rather than PlayerPrefs. The session token is sent
			// only when SESID exists, unlike ValidateGPS, which sends an empty one.
			authRequest.gps = gpsData;
			if(PlayerPrefs.HasKey("SESID"))
			{
				authRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
			}
			List<TransactionInfo> txnInfoList = InAppPurchase.GetPendingTransactionInfo();
			if(txnInfoList != null)
			{
				authRequest.txnReconcile = txnInfoList;
			}
			
			HTTPRequest request = new HTTPRequest ();
			request.authRequest = authRequest;
			request.requestMethod =  HTTPRequestMethod.VALIDATE_VERSION;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50 , true);
		}


		public static void GuestUserEmail(AuthRequest authRequest,HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			// Serialized at call time. A guestemail set on authRequest goes out under the
			// "useremail" key.
			request.jsonData = authRequest.ToJSON;
			request.requestMethod =  HTTPRequestMethod.GUEST_EMAIL_ID;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 20 , true);
		}

	}	
		

}
