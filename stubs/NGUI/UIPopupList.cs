// Stand-in for NGUI's UIPopupList (not NGUI itself): a drop-down list that keeps its items and selected value and raises onChange; nothing pops up.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mSelectedItem = "";

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (value == null) value = "";
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			EventDelegate.Execute(onChange);
		}
	}

	public void AddItem(string text)
	{
		items.Add(text);
	}

	public void Clear()
	{
		items.Clear();
	}
}
