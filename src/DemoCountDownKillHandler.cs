using UnityEngine;

/// <summary>
/// Demo count down kill handler.
/// </summary>
public class DemoCountDownKillHandler : MonoBehaviour
{

	/// <summary>
	/// Raises the click next event.
	/// </summary>
	public void OnClickNext()
	{
		// The flag is set to false and then true, so the start event fires even if it was already
		// true.
		DemoGameHandler.Instance.IsStartGameEvent = false;
		DemoGameHandler.Instance.IsStartGameEvent = true;
		Destroy(gameObject);
	}
}
