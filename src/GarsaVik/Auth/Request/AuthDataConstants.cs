/*
 * Holds the string codes for login providers and for skins. Each skin code equals the provider
 * code of the same name, and SendAuthRequest.AutoLogin compares the saved last-used value against
 * both sets.
 */
namespace GarsaVik.Auth.Request
{
	public class AuthDataConstants
	{
		public const string PROVIDER_ID_FACEBOOK = "FB";
		public const string PROVIDER_ID_GOOGLE = "G+";
		public const string PROVIDER_ID_TWITTER = "TWT";
		public const string PROVIDER_ID_GARSAVIK = "GARSAVIK";
		public const string PROVIDER_ID_GUEST = "GUST";
		public const string PROVIDER_ID_CALVILIO = "CALVILIO";
		
		/// <summary>
		/// Because these values match the provider codes one for one, code can compare a stored
		/// provider value against a skin constant and get the same result.
		/// </summary>
		public const string SKIN_ID_FACEBOOK = "FB";
		public const string SKIN_ID_GOOGLE = "G+";
		public const string SKIN_ID_TWITTER = "TWT";
		public const string SKIN_ID_GARSAVIK = "GARSAVIK";
		public const string SKIN_ID_GUEST = "GUST";
		public const string SKIN_ID_CALVILIO = "CALVILIO";

	}
}
