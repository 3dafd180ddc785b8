// Stand-in for the Facebook SDK for Unity's Facebook.Unity.IFacebookCallbackHandler (not the SDK): the base of src's IMobileFacebookCallbackHandler; src calls none of its members.
namespace Facebook.Unity
{
    public interface IFacebookCallbackHandler
    {
    }
}
