using UnityEngine;

public class coin_animation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 125 degrees per second around Z whatever the frame rate.
		transform.Rotate (0,0,Time.deltaTime * 125);
	}

}
