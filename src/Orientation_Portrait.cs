using UnityEngine;

/// <summary>
/// Locks the screen to portrait when the object starts.
/// </summary>
public class Orientation_Portrait : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Screen.orientation = ScreenOrientation.Portrait;
    }
	
	// Update is called once per frame
	void Update () {
        
    }
}
