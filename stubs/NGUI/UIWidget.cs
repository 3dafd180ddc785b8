// Stand-in for NGUI's UIRect and UIWidget (not NGUI itself): rectangles that keep color, alpha, size and anchors; nothing is drawn.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
	}

	[NonSerialized] AnchorPoint mLeft = new AnchorPoint();
	[NonSerialized] AnchorPoint mRight = new AnchorPoint();
	[NonSerialized] AnchorPoint mBottom = new AnchorPoint();
	[NonSerialized] AnchorPoint mTop = new AnchorPoint();

	public AnchorPoint leftAnchor { get { return mLeft; } set { mLeft = value ?? new AnchorPoint(); } }
	public AnchorPoint rightAnchor { get { return mRight; } set { mRight = value ?? new AnchorPoint(); } }
	public AnchorPoint bottomAnchor { get { return mBottom; } set { mBottom = value ?? new AnchorPoint(); } }
	public AnchorPoint topAnchor { get { return mTop; } set { mTop = value ?? new AnchorPoint(); } }

	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public delegate void OnDimensionsChanged();

	// Raised when the width or height changes.
	public OnDimensionsChanged onChange;

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public virtual int width
	{
		get { return mWidth; }
		set
		{
			int w = value < 2 ? 2 : value;
			if (w == mWidth) return;
			mWidth = w;
			if (onChange != null) onChange();
		}
	}

	public virtual int height
	{
		get { return mHeight; }
		set
		{
			int h = value < 2 ? 2 : value;
			if (h == mHeight) return;
			mHeight = h;
			if (onChange != null) onChange();
		}
	}

	// A widget shows when it is enabled, active and not transparent (clipping aside: see clippedAway).
	public bool isVisible
	{
		get { return enabled && gameObject.activeInHierarchy && mColor.a > 0.001f; }
	}

	// Hidden by the clipping of the panel that holds it (the screen shows nothing of it).
	internal bool clippedAway
	{
		get
		{
			UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
			return p != null && p.ClipsAway(this);
		}
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}
