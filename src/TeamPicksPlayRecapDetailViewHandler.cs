/*
 * Cycles through this object's children one at a time, showing each for one second, and destroys
 * them all in cleanClones; a single child is simply shown.
 */
using UnityEngine;
using System.Collections;

public class TeamPicksPlayRecapDetailViewHandler : MonoBehaviour {

		// Use this for initialization
		void Start () {
		
		}		 
		
		IEnumerator activateClones() {
				int childCount = this.gameObject.transform.childCount;
				int i = 0;
				
				// childCount is re-read after every step, so children added or removed during the
				// cycle are picked up; the index wraps to 0, and once only one child remains the
				// loop ends and that child stays shown.
				if(childCount > 1){
						while(i < childCount)
						{
								Transform child = this.gameObject.transform.GetChild(i);
								child.gameObject.SetActive(true);
								
								yield return new WaitForSeconds(1);
								child.gameObject.SetActive(false);
								i++;
								
								childCount = this.gameObject.transform.childCount;
								if(childCount == 1)
										break;
								
								if(i >= childCount)
										i = 0;
						}
				}
				
				if(childCount == 1){
						this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
		}
		
		public void ShowClones() {
				if(this.gameObject.transform.childCount > 1){
						StartCoroutine(activateClones());
				}
				else if(this.gameObject.transform.childCount == 1){
						this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
		}
		
		public void cleanClones() {
				StopAllCoroutines();
				int childCount = this.gameObject.transform.childCount;
				for(int i = 0; i < childCount; i++)
				{
						// Always index 0, because DestroyImmediate removes the child at once and
						// the remaining children shift down.
						Transform child = this.gameObject.transform.GetChild(0);
						DestroyImmediate(child.gameObject);
				}
		}
}
