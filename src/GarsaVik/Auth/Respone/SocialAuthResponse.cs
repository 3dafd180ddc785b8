/*
 * Maps the JSON result of a social sign-in into a SocialAuthResponse, copying each of its seven
 * known keys only when it is present.
 */
using SimpleJSON;

namespace GarsaVik.Auth.Respone
{
	/// <summary>
	/// Plain holder for the social sign-in result. Every property is a settable string that starts
	/// out null.
	/// </summary>
	public class SocialAuthResponse
	{
		private string errorMessage;
		private string accessToken;
		private string tokenSecret;
		private string userId;
		private string userName;
		private string usermailId;
		private string userProfilePicURL;
		private string statusCode;

		public SocialAuthResponse ()
		{
		}

		public string ErrorMessage {
			get {
				return errorMessage;
			}
			set {
				errorMessage = value;
			}
		}

		public string AccessToken {
			get {
				return accessToken;
			}
			set {
				accessToken = value;
			}
		}

		public string TokenSecret {
			get {
				return tokenSecret;
			}
			set {
				tokenSecret = value;
			}
		}

		public string UserId {
			get {
				return userId;
			}
			set {
				userId = value;
			}
		}

		public string UserName {
			get {
				return userName;
			}
			set {
				userName = value;
			}
		}

		public string UserEMailId {
			get {
				return usermailId;
			}
			set {
				usermailId = value;
			}
		}

		public string StatusCode {
			get {
				return statusCode;
			}
			set {
				statusCode = value;
			}
		}

		public string UserProfilePictureURL {
			get {
				return userProfilePicURL;
			}
			set {
				userProfilePicURL = value;
			}
		}

		/// <summary>
		/// Returns null for null or empty input, otherwise the filled instance. Keys are renamed on
		/// the way: userToken becomes AccessToken, userTokenSecret becomes TokenSecret, userGmail
		/// becomes UserEMailId and userPicUrl becomes UserProfilePictureURL. This parser never
		/// fills ErrorMessage.
		/// </summary>
		public static SocialAuthResponse JSONToSocialAuthResponse (string jsonData)
		{
			// Created before the input check, but returned only when the input is non-empty.
			SocialAuthResponse socialAuthResponse = new SocialAuthResponse ();

			if (jsonData != null && jsonData.Length > 0) {
				JSONNode jsonNode = JSON.Parse (jsonData);

				if (jsonNode ["userToken"] != null) {
					socialAuthResponse.AccessToken = jsonNode ["userToken"].Value;
				}

				if (jsonNode ["userTokenSecret"] != null) {
					socialAuthResponse.TokenSecret = jsonNode ["userTokenSecret"].Value;
				}

				if (jsonNode ["userId"] != null) {
					socialAuthResponse.UserId = jsonNode ["userId"].Value;
				}

				if (jsonNode ["userName"] != null) {
					socialAuthResponse.UserName = jsonNode ["userName"].Value;
				}

				if (jsonNode ["userGmail"] != null) {
					socialAuthResponse.UserEMailId = jsonNode ["userGmail"].Value;
				}

				if (jsonNode ["userPicUrl"] != null) {
					socialAuthResponse.UserProfilePictureURL = jsonNode ["userPicUrl"].Value;
				}

				if (jsonNode ["statusCode"] != null) {
					socialAuthResponse.StatusCode = jsonNode ["statusCode"].Value;
				}											
				return socialAuthResponse;
			}
			return null;
		}
	}

}
