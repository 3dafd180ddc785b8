// Stand-in for NGUI's NGUIMath (not NGUI itself): bounds of the widgets under a transform, and placing a transform over a point seen by another camera.
using UnityEngine;

public static class NGUIMath
{
	// The corners of a widget's rectangle in its own space, from its size and pivot.
	static void LocalCorners(UIWidget w, out Vector3 min, out Vector3 max)
	{
		float px, py;
		switch (w.pivot)
		{
			case UIWidget.Pivot.TopLeft: px = 0f; py = 1f; break;
			case UIWidget.Pivot.Top: px = 0.5f; py = 1f; break;
			case UIWidget.Pivot.TopRight: px = 1f; py = 1f; break;
			case UIWidget.Pivot.Left: px = 0f; py = 0.5f; break;
			case UIWidget.Pivot.Right: px = 1f; py = 0.5f; break;
			case UIWidget.Pivot.BottomLeft: px = 0f; py = 0f; break;
			case UIWidget.Pivot.Bottom: px = 0.5f; py = 0f; break;
			case UIWidget.Pivot.BottomRight: px = 1f; py = 0f; break;
			default: px = 0.5f; py = 0.5f; break;
		}
		min = new Vector3(-px * w.width, -py * w.height, 0f);
		max = new Vector3((1f - px) * w.width, (1f - py) * w.height, 0f);
	}

	// Bounds of the active widgets under content, in the space of relativeTo (world space when relativeTo is null).
	static Bounds WidgetBounds(Transform relativeTo, Transform content)
	{
		bool any = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		if (content == null) return b;

		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			Vector3 min, max;
			LocalCorners(w, out min, out max);
			Vector3[] corners =
			{
				new Vector3(min.x, min.y, 0f), new Vector3(min.x, max.y, 0f),
				new Vector3(max.x, max.y, 0f), new Vector3(max.x, min.y, 0f),
			};
			foreach (Vector3 c in corners)
			{
				Vector3 p = w.transform.TransformPoint(c);
				if (relativeTo != null) p = relativeTo.InverseTransformPoint(p);
				if (!any)
				{
					b = new Bounds(p, Vector3.zero);
					any = true;
				}
				else b.Encapsulate(p);
			}
		}
		return b;
	}

	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return WidgetBounds(trans, trans);
	}

	internal static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		return WidgetBounds(relativeTo, content);
	}

	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		return WidgetBounds(null, trans);
	}

	// Places trans where worldPos (seen through worldCam) shows through myCam.
	public static void OverlayPosition(Transform trans, Vector3 worldPos, Camera worldCam, Camera myCam)
	{
		Vector3 screen = worldCam.WorldToScreenPoint(worldPos);
		Vector3 pos = myCam.ScreenToWorldPoint(screen);
		Transform parent = trans.parent;
		trans.localPosition = parent != null ? parent.InverseTransformPoint(pos) : pos;
	}

	// The offset that moves bounds b inside rect r on each axis where b fits (else aligns its top-left).
	internal static Vector3 ConstrainRect(Rect r, Bounds b)
	{
		Vector3 offset = Vector3.zero;
		if (b.size.x <= r.width)
		{
			if (b.min.x < r.xMin) offset.x = r.xMin - b.min.x;
			else if (b.max.x > r.xMax) offset.x = r.xMax - b.max.x;
		}
		else offset.x = r.xMin - b.min.x;

		if (b.size.y <= r.height)
		{
			if (b.max.y > r.yMax) offset.y = r.yMax - b.max.y;
			else if (b.min.y < r.yMin) offset.y = r.yMin - b.min.y;
		}
		else offset.y = r.yMax - b.max.y;
		return offset;
	}
}
