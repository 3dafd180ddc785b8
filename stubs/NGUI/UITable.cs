// Stand-in for NGUI's UITable and UIGrid (not NGUI itself): list their children (by name when sorted alphabetically, else in sibling order) and lay them out in rows and columns.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public enum Direction
	{
		Down,
		Up,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
	}

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool keepWithinPanel = false;
	public Vector2 padding = Vector2.zero;

	[NonSerialized] protected UIPanel mPanel;
	[NonSerialized] protected bool mInitDone = false;
	[NonSerialized] protected bool mReposition = false;

	public bool repositionNow
	{
		get { return mReposition; }
		set
		{
			if (!value) return;
			mReposition = true;
			enabled = true;
		}
	}

	public List<Transform> GetChildList()
	{
		return ChildList(transform, true, (int)sorting);
	}

	// Children in sibling order, without the inactive ones if asked; sorting 1 = by name, 2 = by x, 3 = top to bottom.
	internal static List<Transform> ChildList(Transform parent, bool hideInactive, int sorting)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform t = parent.GetChild(i);
			if (!hideInactive || NGUITools.GetActive(t.gameObject)) list.Add(t);
		}
		// OrderBy is stable: equal keys keep their sibling order.
		switch (sorting)
		{
			case 1: return list.OrderBy(t => t.name, StringComparer.Ordinal).ToList();
			case 2: return list.OrderBy(t => t.localPosition.x).ToList();
			case 3: return list.OrderBy(t => -t.localPosition.y).ToList();
			default: return list;
		}
	}

	protected virtual void Init()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	protected virtual void Start()
	{
		Init();
		Reposition();
	}

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
	}

	public virtual void Reposition()
	{
		if (!mInitDone && NGUITools.GetActive(this)) Init();
		mReposition = false;

		List<Transform> list = GetChildList();
		if (list.Count > 0) RepositionVariableSize(list);

		if (keepWithinPanel && mPanel != null) mPanel.ConstrainTargetToBounds(transform, true);
	}

	// Each column is as wide as its widest child and each row as tall as its tallest, plus padding on both sides.
	protected void RepositionVariableSize(List<Transform> children)
	{
		int cols = columns > 0 ? columns : children.Count;
		int rows = (children.Count + cols - 1) / cols;

		Bounds[] bounds = new Bounds[children.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];

		for (int i = 0; i < children.Count; i++)
		{
			Transform t = children[i];
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t);
			Vector3 scale = t.localScale;
			b.SetMinMax(Vector3.Scale(b.min, scale), Vector3.Scale(b.max, scale));
			bounds[i] = b;
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b.size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b.size.y);
		}

		float[] colStart = new float[cols];
		for (int c = 1; c < cols; c++) colStart[c] = colStart[c - 1] + colWidth[c - 1] + padding.x * 2f;
		float[] rowStart = new float[rows];
		for (int r = 1; r < rows; r++) rowStart[r] = rowStart[r - 1] + rowHeight[r - 1] + padding.y * 2f;

		for (int i = 0; i < children.Count; i++)
		{
			Transform t = children[i];
			Bounds b = bounds[i];
			Vector3 pos = t.localPosition;
			pos.x = colStart[i % cols] + padding.x - b.min.x;
			if (direction == Direction.Down) pos.y = -(rowStart[i / cols] + padding.y + b.max.y);
			else pos.y = rowStart[i / cols] + padding.y - b.min.y;
			t.localPosition = pos;
		}
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	[NonSerialized] bool mReposition = false;

	public bool repositionNow
	{
		get { return mReposition; }
		set
		{
			if (!value) return;
			mReposition = true;
			enabled = true;
		}
	}

	public List<Transform> GetChildList()
	{
		return UITable.ChildList(transform, true, (int)sorting);
	}

	void Start()
	{
		Reposition();
	}

	void LateUpdate()
	{
		if (mReposition) Reposition();
	}

	// Cells of cellWidth by cellHeight, maxPerLine to a line (0: one line), lines going down.
	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			Vector3 pos = t.localPosition;
			if (arrangement == Arrangement.Horizontal)
			{
				pos.x = cellWidth * x;
				pos.y = -cellHeight * y;
			}
			else
			{
				pos.x = cellWidth * y;
				pos.y = -cellHeight * x;
			}
			t.localPosition = pos;
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
