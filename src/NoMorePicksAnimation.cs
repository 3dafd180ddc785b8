/*
 * Removes its game object once a given audio clip's length has passed, or at once through
 * DestroyGO.
 */
using UnityEngine;

public class NoMorePicksAnimation : MonoBehaviour
{
	AudioClip adClip ;
	
	public void PlaySoundWithCallback(AudioClip clip)
	{
		StartCoroutine(DelayedCallback(clip.length));
	}
	
	System.Collections.IEnumerator DelayedCallback(float time)
	{
		yield return new WaitForSeconds(time);
		DestroyGO() ;
	}
	
	public void DestroyGO()
	{
		DestroyImmediate(gameObject);
	}
}
