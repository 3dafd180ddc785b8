/*
 * Advances a progress bar by _Speed each frame until it reaches 1, then removes this component; at
 * the default 0.004 per frame, a bar starting at 0 fills in about 250 frames.
 */
using UnityEngine;
using System.Collections;

public class PreLoaderProgressBar : MonoBehaviour {

    public UIProgressBar _ProgressBar;
    public float _Speed = 0.004f;
	// Use this for initialization
	void Start () {

        StartCoroutine("LoadProgressBar");
	}

    IEnumerator LoadProgressBar()
    {
        if (_ProgressBar != null)
        {
            while (_ProgressBar.value < 1)
            {
                _ProgressBar.value += _Speed;
                yield return null;
            }
        }
        Destroy(this);
    }
}
