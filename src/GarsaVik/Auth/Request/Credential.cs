/*
 * Holds one credential entry: a type, a value and an optional new password. AuthRequest.ToJSON
 * writes these as "type", "value" and, when non-empty, "newpwd". JSONToCredential reads the same
 * three keys back, returns null for null or empty input, and leaves any absent key's property
 * null.
 */
using SimpleJSON;

namespace GarsaVik.Auth.Request
{
	public class Credential
	{
		private string type;
		private string value;
		private string newpwd;
		public Credential ()
		{
		}

		public string CredentialType
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string CredentialValue
		{
			get
			{
				return value;
			}
			set
			{
				// The setter needs "this." because its implicit value parameter hides the field of
				// the same name.
				this.value = value;
			}
		}

		public string NewPwd
		{
			get
			{
				return newpwd;
			}
			set
			{
				newpwd = value;
			}
		}

		public static Credential JSONToCredential(string jsonData)
		{
			Credential credential = null;
			if (jsonData == null || jsonData.Length <= 0)
			{
				return credential;
			}
			credential = new Credential ();
			JSONNode jsonConvertNode = JSON.Parse(jsonData);

			if (jsonConvertNode != null)
			{
				if (jsonConvertNode["type"] != null)
				{
					credential.CredentialType = jsonConvertNode["type"].Value;
				}
				if (jsonConvertNode["value"] != null)
				{
					credential.CredentialValue = jsonConvertNode["value"].Value;
				}
				if(jsonConvertNode["newpwd"] != null){
					credential.NewPwd = jsonConvertNode["newpwd"].Value;
				}
			}
			return credential;
		}
	}
}
