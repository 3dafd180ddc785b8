// Stand-in for NGUI's UISpriteAnimation (not NGUI itself): steps a UISprite through the frames named with its prefix; no atlas lists sprites here, so there are no frames to show.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;
	[SerializeField] protected bool mSnap = true;

	[NonSerialized] protected UISprite mSprite;
	[NonSerialized] protected float mDelta = 0f;
	[NonSerialized] protected int mIndex = 0;
	[NonSerialized] protected bool mActive = true;
	[NonSerialized] protected List<string> mSpriteNames = new List<string>();

	protected virtual void Start() { RebuildSpriteList(); }

	protected virtual void Update()
	{
		if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		while (rate < mDelta)
		{
			mDelta = (rate > 0f) ? mDelta - rate : 0f;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
			if (mActive && mSprite != null) mSprite.spriteName = mSpriteNames[mIndex];
		}
	}

	// The frames would be the atlas sprites whose names start with the prefix; the atlas stand-in holds none.
	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = NGUITools.Find<UISprite>(gameObject);
		mSpriteNames.Clear();
	}
}
