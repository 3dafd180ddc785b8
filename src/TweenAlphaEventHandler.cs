/*
 * Loops a fade between two objects: when the tween reaches value 1 it holds for 2.5 seconds and
 * plays back, then the two objects swap their active state and the tween plays forward again.
 */
using UnityEngine;
using System.Collections;

public class TweenAlphaEventHandler : MonoBehaviour {

		public TweenAlpha ta;
		public GameObject obj1;
		public GameObject obj2;
		
		// Use this for initialization
		void Start () {
			
				if (obj1 != null) {
						obj1.SetActive (true);
				}
				if (obj2 != null) {
						obj2.SetActive (false);
				}
				
				if (ta != null) {
						EventDelegate bindTweenAlphaEvt = new EventDelegate(this, "OnFinishTweenAlpha");
						EventDelegate.Add(ta.onFinished, bindTweenAlphaEvt);
				}
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnFinishTweenAlpha(){
				if (ta != null) {
						// The coroutine is started by name, so WaitforReverseAlpha must keep that
						// name.
						if(ta.value == 1.0f)
								StartCoroutine("WaitforReverseAlpha",2.5f);
						else{
								ta.PlayForward();
					
								if(obj1 != null){
										// Toggling rather than setting keeps the two objects
										// opposite, given that Start turned obj1 on and obj2 off.
										obj1.SetActive(!obj1.activeSelf);
								}
								if(obj2 != null){
										obj2.SetActive(!obj2.activeSelf);
								}
						}
				}
		}
		
		IEnumerator WaitforReverseAlpha(float seconds) {
				yield return new WaitForSeconds(seconds);
				if (ta != null) {
						ta.PlayReverse();
				}
		}
}
