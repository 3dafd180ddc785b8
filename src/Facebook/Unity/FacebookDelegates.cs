/*
 * Callback signatures; FacebookDelegate accepts only result types that implement IResult.
 */
namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void InitDelegate();
}
