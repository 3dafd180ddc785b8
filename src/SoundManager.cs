using UnityEngine;
using System.Collections;
using System.Collections.Generic;       //Allows us to use Lists. 

/// <summary>
/// Scene audio singleton. A second instance destroys its own GameObject in Awake, so the first one
/// stays.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private GameObject soundLooper;
	public AudioSource efxSource;                   
	public AudioSource musicSource;        
	public AudioSource efxLoop;
	public static SoundManager instance = null;   
	public float lowPitchRange = .95f;              
	public float highPitchRange = 1.05f;  
	           
	
	
	void Awake ()
	{
		if (instance == null)
			instance = this;
		else
			Destroy (gameObject);			
	}
	
	
	public void PlaySingle(AudioClip clip)
	{
		//Set the clip of our efxSource audio source to the clip passed in as a parameter.
		efxSource.clip = clip;
		
		//Play the clip.
		efxSource.Play ();
	}
	
	public void Randomefx (params AudioClip[] clips)
	{
		// Random.Range with int bounds excludes the upper bound, so the index always falls inside
		// the array. An empty array throws on the lookup.
		int randomIndex = UnityEngine.Random.Range(0, clips.Length);
		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = UnityEngine.Random.Range (lowPitchRange, highPitchRange);
		
		//Set the pitch of the audio source to the randomly chosen pitch.
		efxSource.pitch = randomPitch;
		
		//Set the clip to the clip at our randomly chosen index.
		efxSource.clip = clips[randomIndex];
		
		//Play the clip.
		efxSource.Play ();
	}

	/// <summary>
	/// Passing false for doStop stops the loop. Only true sets the clip and plays it looping.
	/// </summary>
	public void PlayLoop (AudioClip clip,bool doStop)
	{
		if (!doStop) {
			efxLoop.Stop();
			return;
		}		
		efxLoop.clip = clip;
		efxLoop.loop = true;
		efxLoop.Play();		
	}

	public void StopLoop ()
	{
		efxLoop.Stop ();
	}

	IEnumerator FadeOut(AudioSource audio) 
	{
		// The Lerp moves about 0.5 × deltaTime of the remaining volume each frame. The loop ends
		// below 0.1, then the volume is set to 0.
		while (audio.volume > .1) 
		{
			audio.volume = Mathf.Lerp(audio.volume, 0, .5f * Time.deltaTime);
			yield return null;
		}
		
		audio.volume = 0;
	}
}
