/*
 * Destroys its own object about two seconds after Start, timed by the system clock rather than by
 * game time.
 */
using UnityEngine;
using System;

public class WinnerAnimation : MonoBehaviour {

		private const int DESTROY_DURATION = 2;
		System.DateTime animationStartTime = System.DateTime.MinValue;
		
		// Use this for initialization
		void Start () {
				animationStartTime = System.DateTime.Now.AddSeconds(DESTROY_DURATION);
		}
		
		// Update is called once per frame
		void Update () {
				
				// MinValue means Start has not yet set the deadline.
				if (animationStartTime != System.DateTime.MinValue) {
						if (System.DateTime.Now.CompareTo (animationStartTime) >= 0) {
								Destroy (this.gameObject);
						}
				}
		}
}
