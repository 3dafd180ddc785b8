// Stand-in for NGUI's UIPanel and UICamera (not NGUI itself): a panel that keeps depth, alpha and a view region (its clipping rectangle, else the screen, offset by clipOffset); no touch input or drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	// The clipping rectangle as the scene sets it (corner and size in the panel's space); none (no size): nothing clips.
	[SerializeField] Rect mClipRegion = new Rect(0f, 0f, 0f, 0f);

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	internal Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	bool clips { get { return mClipRegion.width > 0f && mClipRegion.height > 0f; } }

	public void SetRect(float x, float y, float width, float height)
	{
		mClipRegion = new Rect(x, y, width, height);
	}

	// A panel that does not clip sees what the screen shows.
	public Vector2 GetViewSize()
	{
		return clips ? mClipRegion.size : new Vector2(Screen.width, Screen.height);
	}

	public float height { get { return GetViewSize().y; } }

	// The view region in the panel's local space, centered on clipOffset.
	internal Rect viewRect
	{
		get
		{
			Vector2 size = GetViewSize();
			if (clips) return new Rect(mClipOffset + mClipRegion.position, size);
			return new Rect(mClipOffset.x - size.x * 0.5f, mClipOffset.y - size.y * 0.5f, size.x, size.y);
		}
	}

	public bool IsVisible(UIWidget w)
	{
		if (w == null || !w.isVisible) return false;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, w.transform);
		Rect r = viewRect;
		return b.max.x >= r.xMin && b.min.x <= r.xMax && b.max.y >= r.yMin && b.min.y <= r.yMax;
	}

	// A widget that this panel's clipping hides: it lies wholly outside the view region.
	internal bool ClipsAway(UIWidget w)
	{
		if (!clips) return false;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, w.transform);
		Rect r = viewRect;
		return b.max.x <= r.xMin || b.min.x >= r.xMax || b.max.y <= r.yMin || b.min.y >= r.yMax;
	}

	// Moves target (at once) so that its widgets lie within the view region where they fit.
	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		if (target == null) return false;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, target);
		Vector3 offset = NGUIMath.ConstrainRect(viewRect, b);
		if (offset.sqrMagnitude < 0.0001f) return false;
		Vector3 p = transform.InverseTransformPoint(target.position) + offset;
		target.position = transform.TransformPoint(p);
		return true;
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 totalDelta;
	}

	// No touch screen here: the host's calls stand for taps, so the current touch is one that never moved.
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static List<MouseOrTouch> activeTouches = new List<MouseOrTouch>();
	public static Camera currentCamera;
}
