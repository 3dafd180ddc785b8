/*
 * Footer controller that on Awake hides the embedded footer and shows the standalone one, and
 * opens an external games page in the browser when that icon is clicked.
 */
using UnityEngine;

/// <summary>
/// Obteto footer handler.
/// </summary>
public class ObtetoFooterHandler : MonoBehaviour
{
	public GameObject _FooterEmbedded;
	public GameObject _FooterStanadalone;

	void Awake()
	{
		_FooterEmbedded.SetActive(false);
		_FooterStanadalone.SetActive(true);
	}

	public void OnObtetoIconClick()
	{

	}

	public void OnRightsideIconsClick()
	{

	}

    public void OnQuavaRenIconClick()
    {
        Application.OpenURL("https://games.example/");
    }
}
