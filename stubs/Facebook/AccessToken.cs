// Stand-in for the Facebook SDK for Unity's Facebook.Unity.AccessToken (not the SDK): the signed-in user's token, which stays null here.
namespace Facebook.Unity
{
    public class AccessToken
    {
        internal AccessToken(string tokenString, string userId)
        {
            TokenString = tokenString;
            UserId = userId;
        }

        // null while no user is signed in, which here is always.
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }
    }
}
