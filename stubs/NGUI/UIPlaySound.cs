// Stand-in for NGUI's UIPlaySound (not NGUI itself): plays its clip through NGUITools.PlaySound when asked.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;
	public float pitch = 1f;

	public void Play()
	{
		NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
