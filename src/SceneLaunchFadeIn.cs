/*
 * Hides its own GameObject _ClearAfter seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class SceneLaunchFadeIn : MonoBehaviour {

    public float _ClearAfter = 1;

	void Start () {
        Invoke("ClearLoader", _ClearAfter);
	}

    void ClearLoader(){
        gameObject.SetActive(false);
    }
}
