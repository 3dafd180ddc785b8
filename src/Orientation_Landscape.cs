using UnityEngine;

/// <summary>
/// Locks the screen to landscape-left when the object starts.
/// </summary>
public class Orientation_Landscape : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
