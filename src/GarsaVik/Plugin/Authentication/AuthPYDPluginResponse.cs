/*
 * Turns JSON text from an authentication plugin into read-only objects.
 * ThirdPartyAuthPluginResponse.Parse parses the text once and reads the integer status_code. It
 * then hands the "auth" and "error" sub-nodes to AuthPluginResponse.Parse and ErrorResponse.Parse.
 * Setters are private, so only the Parse methods fill the fields.
 */
using System;
using UnityEngine;
using SimpleJSON;

namespace GarsaVik.Plugin.Authentication
{
	/// <summary>
	/// Holds eight string fields of a login result. Each field keeps its default null unless Parse
	/// found a non-empty value under the matching key.
	/// </summary>
	public class AuthPluginResponse
	{
		private string access_token;
		private string refresh_token;
		private string secret;
		private string user_name;
		private string user_id;
		private string email;
		private string expiration_date;
		private string profile_picture;

		public AuthPluginResponse()
		{
		}

		public string AccessToken
		{
			get { return access_token; }
			private set { access_token = value; }
		}

		public string RefreshToken
		{
			get { return refresh_token; }
			private set { refresh_token = value; }
		}

		public string Secret
		{
			get { return secret; }
			private set { secret = value; }
		}

		public string UserName
		{
			get { return user_name; }
			private set { user_name = value; }
		}

		public string UserID
		{
			get { return user_id; }
			private set { user_id = value; }
		}

		public string Email
		{
			get { return email; }
			private set { email = value; }
		}

		public string ExpirationDate
		{
			get { return expiration_date; }
			private set { expiration_date = value; }
		}

		public string ProfilePicture
		{
			get { return profile_picture; }
			private set { profile_picture = value; }
		}

		/// <summary>
		/// Null or empty text returns null without calling the JSON parser. Any other text is
		/// parsed and passed to the node overload, so both entry points apply the same per-key
		/// rules.
		/// </summary>
		public static AuthPluginResponse Parse(string jsonStr)
		{
			if (!string.IsNullOrEmpty(jsonStr))
			{
				return AuthPluginResponse.Parse(SimpleJSON.JSON.Parse(jsonStr));
				
			}
			return null;
		}

		public static AuthPluginResponse Parse(SimpleJSON.JSONNode jsonStr)
		{
			// Starts as null so that a null node produces a null result rather than an empty
			// object.
			AuthPluginResponse pAr_Response = null;
			if (jsonStr != null)
			{
				pAr_Response = new AuthPluginResponse();
				// A key is copied only when its string form is non-empty, so a value of "" leaves
				// the property null instead of the empty string; the same rule repeats for every
				// key below.
				if(!string.IsNullOrEmpty(jsonStr["access_token"]))
				{
					pAr_Response.AccessToken = jsonStr["access_token"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["refresh_token"]))
				{
					pAr_Response.RefreshToken = jsonStr["refresh_token"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["secret"]))
				{
					pAr_Response.Secret = jsonStr["secret"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["user_name"]))
				{
					pAr_Response.UserName = jsonStr["user_name"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["user_id"]))
				{
					pAr_Response.UserID = jsonStr["user_id"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["email"]))
				{
					pAr_Response.Email = jsonStr["email"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["expiration_date"]))
				{
					pAr_Response.ExpirationDate = jsonStr["expiration_date"].Value;
				}

				if(!string.IsNullOrEmpty(jsonStr["profile_picture"]))
				{
					pAr_Response.ProfilePicture = jsonStr["profile_picture"].Value;
				}
			}
			return pAr_Response;
		}


	}

	/// <summary>
	/// Top-level envelope: an integer status plus an optional authentication part and an optional
	/// error part, each parsed from its own sub-node.
	/// </summary>
	public class ThirdPartyAuthPluginResponse
	{
		private Int32 status_code;
		private AuthPluginResponse auth;
		private GarsaVik.Plugin.Error.ErrorResponse error;

		public ThirdPartyAuthPluginResponse()
		{

		}

		public Int32 StatusCode
		{
			get { return status_code; }
			private set { status_code = value;}
		}

		public AuthPluginResponse Authentication
		{
			get { return auth; }
			private set { auth = value; }
		}
		
		public GarsaVik.Plugin.Error.ErrorResponse Error
		{
			get { return error; }
			private set { error = value; }
		}

		/// <summary>
		/// Empty or null text gives null. Otherwise the status, the "auth" node and the "error"
		/// node are all read from the one parsed tree. Authentication and Error are set
		/// independently, so either can be null whatever StatusCode holds.
		/// </summary>
		public static ThirdPartyAuthPluginResponse Parse(string jsonStr)
		{
			ThirdPartyAuthPluginResponse data = null;
			if (!string.IsNullOrEmpty(jsonStr))
			{
				JSONNode s_Json = SimpleJSON.JSON.Parse(jsonStr);
				
				data = new ThirdPartyAuthPluginResponse();
				data.StatusCode = s_Json["status_code"].AsInt;
				data.Authentication = AuthPluginResponse.Parse(s_Json["auth"]);
				data.Error = GarsaVik.Plugin.Error.ErrorResponse.Parse(s_Json["error"]);
			}
			return data;
		}
		
	}
}
