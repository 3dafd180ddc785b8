/*
 * Holds a serialized integer scroll ID with a setter and getter.
 */
using UnityEngine;

public class ScrollIconID : MonoBehaviour {

	[SerializeField] private int ScrollID;


	public void SetID (int pID) {
		ScrollID = pID;
	}

	public int GetID () {
		return ScrollID;
	}
}
