using System.Collections;

using UnityEngine;

public class DestroyAfterDelay : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DestroyGO());
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	// Destroy this object after the number of seconds given by its name
	IEnumerator DestroyGO ()
	{
		// The object's name is read as the lifetime in seconds, so "3" destroys it after three
		// seconds; a name that isn't a positive integer keeps it alive.
		int duration = 0;
		if(int.TryParse(gameObject.name, out duration) && duration > 0){
			yield return new WaitForSeconds(duration);
			NGUITools.DestroyImmediate(gameObject);
		}
	}
}
