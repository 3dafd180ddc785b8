using SimpleJSON;
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService.Auth;
using HttpRefactoring;


namespace GarsaVik.NetworkServices.HTTPService.Auth.Validation
{
	/// <summary>
	/// Validation Request
	/// 
	/// This class exposes the abstraction of http http request objects by feeding proper parameters 
	/// to the abstraction. the abstraction creates a related http request out of these poroper params
	/// this hides the complexities of the http protocol, info execution, error handling and also 
	/// the http async interation.
	/// 
	/// This class wraps a set of methods, each method basically a factory method
	/// to produces a corresponding http reuest object, serves different purposes.
	/// like validation, login, logout & user management request.
	/// </summary>
	public sealed class ValidationRequest: AuthRequest
	{	
		#region Constructor
		
		/// <summary>
		/// To Restrict Direct Instantiation of Client Request
		/// </summary>
		public ValidationRequest ()
		{
		}
		#endregion
		
		#region Factory Methods
		
		/// <summary>
		/// Creates GarsaVik Login Validation Request
		/// </summary>
		/// <returns>
		/// The GarsaVik validate login request.
		/// </returns>
		/// <param name='responseCB'>
		/// Http response callback.
		/// </param>
		public static HTTPRequest CreateValidateLoginRequest(HTTPResponseDelegate responseCB)
		{
			// VALIDATION priority separates keep-alives from login traffic; the session token is
			// the only payload.
			HTTPRequest mRequest = AuthRequest.CreateRequest(RequestType.POST, "user/keepsessionalive", responseCB, null, HttpRequestPriority.VALIDATION);
			mRequest.AddData (HTTPParamKey.GarsaVikTocken);
			return mRequest;
		}
		
		/// <summary>
		/// Creates GarsaVik GPS Validation Request
		/// </summary>
		/// <returns>
		/// The GarsaVik validate gps request.
		/// </returns>
		/// <param name='gps'>
		/// Gps.
		/// </param>
		/// <param name='responseCB'>
		/// Http response callback.
		/// </param>
		public static HTTPRequest CreateValidateGPSRequest(GPS gps, HTTPResponseDelegate responseCB)
		{
			HTTPRequest mRequest = AuthRequest.CreateRequest(RequestType.POST, "validategps", responseCB, null, HttpRequestPriority.VALIDATION);
			mRequest.AddData (HTTPParamKey.ClientIdentity);
			// The session token is optional here, so GPS can be reported before a session exists.
			if (AuthService.IsGarsaVikTockenAvailable)
			{
				mRequest.AddData(HTTPParamKey.GarsaVikTocken);
			}

			//JALVABEX -1 headers
			mRequest.AddData (HTTPRequestData.GetGpsJson (gps));
			mRequest.AddData (HTTPRequestData.AppIdentity);
			mRequest.AddData (HTTPRequestData.AppVersion);
			return mRequest;
		}
		#endregion
	}
}
