using UnityEngine;

public class GameSearch_PopupEventListener : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// close this popup
	public void Close(){
		// Wired to the popup's close button; the popup is removed at the end of this frame.
		Destroy(gameObject);
	}
}
