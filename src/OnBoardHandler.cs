/*
 * Sits on an onboarding popup. ShowDuration removes the popup after the given number of seconds,
 * and the skip button marks onboarding skipped for the current sport, ends demo play and opens the
 * game lobby.
 */
using UnityEngine;
using System.Collections;

public class OnBoardHandler : MonoBehaviour
{

	public OnBoardHandler ()
	{

	}

	/// <summary>
	/// Zero or negative, such as the default -1 passed by OnBoardViewController, leaves the popup
	/// up until it is cleared elsewhere.
	/// </summary>
	public void ShowDuration (int duration)
	{
		if (duration > 0) {
			StartCoroutine (DestroyOnBoardView (duration));
		}
	}

	private IEnumerator DestroyOnBoardView (int duration)
	{
		if (duration > 0) {
			yield return new WaitForSeconds (duration);
			NGUITools.Destroy (gameObject);
		}
	}

    public void OnClickSkipDemo()
    {
        OnBoardViewController.SkipOnBoard(UserProperty.CurrentSportName);
        Constants.IsDemoGamePlay = false;
        ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
    }

    void OnDestroy ()
	{
	}
}
