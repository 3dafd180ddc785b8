// Stand-in for NGUI's NGUITools (not NGUI itself): adding children from prefabs, destroying, activity checks and playing sounds.
using UnityEngine;

/// <summary>
/// Adds children from prefabs, destroys objects, checks activity and plays UI sounds.
/// </summary>
public static class NGUITools
{
	static AudioListener mListener;

	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }

	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null || volume <= 0.01f) return null;

		if (mListener == null) mListener = Object.FindObjectOfType<AudioListener>();
		if (mListener == null)
		{
			GameObject go = new GameObject("_AudioListener");
			mListener = go.AddComponent<AudioListener>();
		}

		AudioSource source = Find<AudioSource>(mListener.gameObject);
		if (source == null) source = mListener.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		// Unlike NGUI, which plays the clip with PlayOneShot and scales the volume by its global
		// sound volume, this stub assigns the clip and calls Play, so a new sound stops one still
		// playing on the shared source.
		source.Play();
		return source;
	}

	public static GameObject AddChild(this GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null) Attach(go, parent);
		return go;
	}

	public static GameObject AddChild(this GameObject parent, GameObject prefab)
	{
		GameObject go = parent != null
			? (GameObject)Object.Instantiate(prefab, parent.transform)
			: (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null) Attach(go, parent);
		return go;
	}

	static void Attach(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		if (t.parent != parent.transform) t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static T AddMissingComponent<T>(GameObject go) where T : Component
	{
		T comp = Find<T>(go);
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	// A component that go already has; unlike GetComponent, never adds one to a placeholder.
	internal static T Find<T>(GameObject go) where T : class
	{
		if (go == null) return null;
		T[] found = go.GetComponents<T>();
		return found.Length > 0 ? found[0] : null;
	}

	internal static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = Find<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	internal static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	// A destroyed GameObject leaves its parent at once, so lists of children no longer see it.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		// A transform stands for its object, as in NGUI.
		if (obj is Transform) obj = ((Transform)obj).gameObject;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.SetParent(null, true);
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	public static void DestroyChildren(Transform t)
	{
		if (t == null) return;
		while (t.childCount > 0) Destroy(t.GetChild(0).gameObject);
	}
}
