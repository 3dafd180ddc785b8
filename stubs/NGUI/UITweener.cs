// Stand-in for NGUI's UITweener, TweenAlpha/Color/Position/Rotation/Scale and UIPlayTween (not NGUI itself): a played tween jumps to its end value on the next frame and then raises onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Neither delay nor duration is read in this stub, unlike NGUI, where delay holds back the
	/// start and duration sets how long the tween runs.
	/// </summary>
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[NonSerialized] float mFactor = 0f;
	[NonSerialized] bool mForward = true;
	[NonSerialized] int mPlayFrame = -1;
	[NonSerialized] bool mDone = false;

	void OnEnable()
	{
		mPlayFrame = Time.frameCount;
		mDone = false;
	}

	// The tween ends in the first frame after it was played: the value jumps to the end of its direction.
	protected virtual void Update()
	{
		if (mDone || Time.frameCount <= mPlayFrame) return;
		mFactor = mForward ? 1f : 0f;
		Sample(mFactor, true);
		mDone = true;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		mForward = forward;
		mPlayFrame = Time.frameCount;
		mDone = false;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void RemoveOnFinished(EventDelegate del) { EventDelegate.Remove(onFinished, del); }

	/// <summary>
	/// In NGUI, a duration of zero or less makes Begin apply the end value at once; this stub still
	/// waits for the next frame.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = NGUITools.Find<T>(go);
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.Play(true);
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[NonSerialized] float mValue = 1f;

	public float value
	{
		get
		{
			UIRect rect = NGUITools.Find<UIRect>(gameObject);
			return rect != null ? rect.alpha : mValue;
		}
		set
		{
			mValue = value;
			UIRect rect = NGUITools.Find<UIRect>(gameObject);
			if (rect != null) rect.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	[NonSerialized] Color mValue = Color.white;

	public Color value
	{
		get
		{
			UIWidget w = NGUITools.Find<UIWidget>(gameObject);
			return w != null ? w.color : mValue;
		}
		set
		{
			mValue = value;
			UIWidget w = NGUITools.Find<UIWidget>(gameObject);
			if (w != null) w.color = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value
	{
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.Lerp(from, to, factor); }
}

public class UIPlayTween : MonoBehaviour
{
	// Plays the tweens on this object.
	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>()) tw.Play(forward);
	}
}
