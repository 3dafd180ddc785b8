// Stand-in for NGUI's UIScrollView, SpringPanel, UICenterOnChild and UIWrapContent (not NGUI itself): content moves by offsets (the panel's view follows), springs jump to their target on the next frame; no dragging.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public float scrollWheelFactor = 0.25f;
	public UIProgressBar verticalScrollBar;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onStoppedMoving;

	[NonSerialized] Vector3 mMomentum = Vector3.zero;
	[NonSerialized] int mMovedFrame = -1;
	[NonSerialized] bool mPressed = false;
	[NonSerialized] bool mIgnoreCallbacks = false;
	[NonSerialized] UICenterOnChild mCenterOnChild;

	public Vector3 currentMomentum { get { return mMomentum; } }

	// The panel is required on the scroll view's object, as in NGUI.
	public UIPanel panel
	{
		get
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p == null) p = gameObject.AddComponent<UIPanel>();
			return p;
		}
	}

	public UICenterOnChild centerOnChild
	{
		get
		{
			if (mCenterOnChild == null) mCenterOnChild = GetComponentInChildren<UICenterOnChild>();
			return mCenterOnChild;
		}
	}

	public Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	internal bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || movement == Movement.Custom; }
	}

	internal bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || movement == Movement.Custom; }
	}

	void OnEnable()
	{
		if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
	}

	// Moves the content; the panel's view moves the other way, so the content stays where it was in the world.
	internal void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		p.clipOffset = p.clipOffset - new Vector2(relative.x, relative.y);
		mMomentum = relative;
		mMovedFrame = Time.frameCount;
	}

	// x: 0 shows the left end, 1 the right end; y: 0 shows the top, 1 the bottom.
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		Bounds b = bounds;
		if (b.size.x == 0f && b.size.y == 0f) return;
		Rect r = panel.viewRect;

		Vector3 offset = Vector3.zero;
		if (canMoveHorizontally)
		{
			float left = b.size.x > r.width ? Mathf.Lerp(b.min.x, b.max.x - r.width, x) : b.min.x;
			offset.x = r.xMin - left;
		}
		if (canMoveVertically)
		{
			float top = b.size.y > r.height ? Mathf.Lerp(b.max.y, b.min.y + r.height, y) : b.max.y;
			offset.y = r.yMax - top;
		}
		if (offset.x != 0f || offset.y != 0f) MoveRelative(offset);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, true);
	}

	public void UpdateScrollbars(bool recalculateBounds)
	{
		Bounds b = bounds;
		Rect r = panel.viewRect;
		mIgnoreCallbacks = true;
		try
		{
			if (verticalScrollBar != null && b.size.y > r.height)
				verticalScrollBar.value = (b.max.y - r.yMax) / (b.size.y - r.height);
		}
		finally
		{
			mIgnoreCallbacks = false;
		}
	}

	// Moves the content to where the scroll bar says.
	public void UpdatePosition()
	{
		SetDragAmount(0f, verticalScrollBar != null ? verticalScrollBar.value : 0f, false);
	}

	public void OnScrollBar()
	{
		if (!mIgnoreCallbacks) UpdatePosition();
	}

	// Like a turn of the mouse wheel: positive delta shows what lies above (or to the left); one unit moves a
	// scrollWheelFactor share of the view.
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || delta == 0f) return;
		Rect r = panel.viewRect;
		Vector3 move = Vector3.zero;
		if (canMoveVertically) move.y = -delta * scrollWheelFactor * r.height;
		else move.x = delta * scrollWheelFactor * r.width;
		MoveRelative(move);
		UpdateScrollbars(false);
	}

	public void Press(bool pressed)
	{
		mPressed = pressed;
		if (pressed) mMomentum = Vector3.zero;
	}

	// A move made in one frame has stopped by the next, unless the content is held.
	void LateUpdate()
	{
		if (mPressed || mMovedFrame == Time.frameCount || mMomentum == Vector3.zero) return;
		mMomentum = Vector3.zero;
		if (onStoppedMoving != null) onStoppedMoving();
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public OnFinished onFinished;

	[NonSerialized] Vector3 mTarget = Vector3.zero;
	[NonSerialized] int mStartFrame = -1;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.Find<SpringPanel>(go);
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.mTarget = pos;
		sp.onFinished = null;
		sp.mStartFrame = Time.frameCount;
		sp.enabled = true;
		return sp;
	}

	// The spring reaches its target in the first frame after it began; a panel on the object keeps its view on the content.
	void Update()
	{
		if (Time.frameCount <= mStartFrame) return;
		Vector3 delta = mTarget - transform.localPosition;
		UIScrollView sv = NGUITools.Find<UIScrollView>(gameObject);
		UIPanel p = NGUITools.Find<UIPanel>(gameObject);
		if (sv != null) sv.MoveRelative(delta);
		else
		{
			transform.localPosition = mTarget;
			if (p != null) p.clipOffset = p.clipOffset - new Vector2(delta.x, delta.y);
		}
		if (sv != null) sv.UpdateScrollbars(false);
		enabled = false;
		if (onFinished != null) onFinished();
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	// Centers on the active child nearest to the middle of the view.
	public void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		Vector3 center = ViewCenter(sv);
		Transform best = null;
		float bestDist = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < bestDist)
			{
				bestDist = d;
				best = t;
			}
		}
		if (best != null) CenterOn(best);
	}

	// The middle of the view in world space (this object's position without a scroll view).
	static Vector3 ViewCenter(UIScrollView sv)
	{
		if (sv == null) return Vector3.zero;
		UIPanel p = sv.panel;
		Rect r = p.viewRect;
		return p.transform.TransformPoint(new Vector3(r.center.x, r.center.y, 0f));
	}

	// Springs the scroll view so that target sits in the middle of the view; onFinished runs when the spring ends.
	public void CenterOn(Transform target)
	{
		if (target == null) return;

		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		GameObject springGo = gameObject;
		Vector3 pos = transform.localPosition;
		if (sv != null)
		{
			Transform pt = sv.transform;
			Rect r = sv.panel.viewRect;
			Vector3 offset = pt.InverseTransformPoint(target.position) - new Vector3(r.center.x, r.center.y, 0f);
			if (!sv.canMoveHorizontally) offset.x = 0f;
			if (!sv.canMoveVertically) offset.y = 0f;
			offset.z = 0f;
			springGo = sv.gameObject;
			pos = pt.localPosition - offset;
		}
		SpringPanel.Begin(springGo, pos, springStrength).onFinished = onFinished;

		if (onCenter != null) onCenter(target.gameObject);
	}
}

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	bool Horizontal()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		return sv == null || sv.movement == UIScrollView.Movement.Horizontal;
	}

	// Orders the children along the scroll direction and sets them itemSize apart.
	public void SortBasedOnScrollMovement()
	{
		bool horizontal = Horizontal();
		List<Transform> list = UITable.ChildList(transform, false, horizontal ? 2 : 3);
		for (int i = 0; i < list.Count; i++)
		{
			Transform t = list[i];
			t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
		}
	}

	// Moves each child that is more than half the row's length from the middle of the view to the other end.
	public void WrapContent()
	{
		bool horizontal = Horizontal();
		int count = transform.childCount;
		if (count == 0) return;
		float extents = itemSize * count * 0.5f;

		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		Vector3 center = Vector3.zero;
		if (sv != null)
		{
			Rect r = sv.panel.viewRect;
			center = transform.InverseTransformPoint(sv.transform.TransformPoint(new Vector3(r.center.x, r.center.y, 0f)));
		}

		for (int i = 0; i < count; i++)
		{
			Transform t = transform.GetChild(i);
			Vector3 pos = t.localPosition;
			float distance = horizontal ? pos.x - center.x : pos.y - center.y;
			float shift = 0f;
			if (distance < -extents) shift = extents * 2f;
			else if (distance > extents) shift = -extents * 2f;
			if (shift == 0f) continue;
			if (horizontal) pos.x += shift;
			else pos.y += shift;
			t.localPosition = pos;
		}
	}
}
