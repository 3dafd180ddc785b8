/*
 * Header and cookie key names that HTTPManager.UpdateCookies reads session ids from and stores
 * them under.
 */
namespace GarsaVik.NetworkServices.HTTPService
{
	public class SessionConstants
	{
		#region KEYS
		public const string JSessionKey = "SET-COOKIE";
		public const string HazzleCastSessionKey = "HAZELCAST.SESSIONID";
		public const string JSessionCookieKey = "Cookie";
		public const string HazzleCastCookieKey = "hazelcast.sessionId";
		public const string JSESSIONID = "JSESSIONID";
		#endregion KEYS
	}
}
