/*
 * Removes its own GameObject when DestroyPopup is called; the other methods are empty.
 */
using UnityEngine;

public class Logout : MonoBehaviour 
{
	void Start()
	{
	}

	void LogoutListener(HTTPResponse response)
	{
	}

	public void DestroyPopup()
	{
		Destroy(gameObject);
	}
}
