/*
 * Cycles the children of this object like a slideshow, showing one at a time for transistionTime
 * seconds and wrapping back to the first. With a single child, that child stays shown, and
 * disabling the object hides every child. The isSwitchingGOStarted flag keeps OnGUI from starting
 * a second cycle while one is running.
 */
using UnityEngine;
using System.Collections;

public class HTPScreenChangeHandler : MonoBehaviour {

	bool isSwitchingGOStarted = false;
	public int transistionTime = 2;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {
		StartCoroutine("activateClones");
	}

	void OnDisable() {
		for (int i =0; i< this.gameObject.transform.childCount; i++)
		{
			if(this.gameObject.transform.GetChild(i).gameObject.activeSelf== true)
			{
				this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		StopCoroutine("activateClones");
	}

	IEnumerator activateClones()
	{
		isSwitchingGOStarted = true;
		// With 3 children and the default of 2 seconds, child 0 shows for 0–2 s, child 1 for 2–4
		// s, child 2 for 4–6 s, then child 0 again.
		int childCount = this.gameObject.transform.childCount;

		int index = 0;
		if(childCount > 1)
		{
			while (index < childCount) 
			{
				Transform t = this.gameObject.transform.GetChild(index);
				t.gameObject.SetActive(true);
				yield return new WaitForSeconds(transistionTime);
				t.gameObject.SetActive(false);
				index++;
				// The count is read again after each wait, so children added or removed during the
				// wait change where the loop wraps or whether it stops.
				childCount = this.gameObject.transform.childCount;

				if(childCount == 1)
				{
					break;
				}
				if(index >= childCount)
				{
					index = 0;
				}

			}
		}
		if(childCount == 1){
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);

		}
		isSwitchingGOStarted = false;
	}
	
	void OnGUI() {
		
		if(!isSwitchingGOStarted && this.gameObject.transform.childCount > 1)
		{
			StartCoroutine(activateClones());
		}
		if(!isSwitchingGOStarted && this.gameObject.transform.childCount == 1)
		{
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			
		}
	}
}
