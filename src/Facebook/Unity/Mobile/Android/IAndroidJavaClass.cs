/*
 * Static call shapes: one with a typed return and no arguments, one void with arguments.
 */
namespace Facebook.Unity.Mobile.Android
{
	internal interface IAndroidJavaClass
	{
		T CallStatic<T>(string methodName);
		void CallStatic(string methodName, params object[] args);
	}
}
