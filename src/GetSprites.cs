using UnityEngine;

/// <summary>
/// Has only empty Unity lifecycle methods.
/// </summary>
public class GetSprites : MonoBehaviour {

	// Use this for initialization
	void Start () {
  
	}
	
	// Update is called once per frame
	void Update () {
    
	}
}
