using GarsaVik;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Coordinates expanding and collapsing the bands under _Table, allowing only one tween at a time.
/// </summary>
public class BandOperations : MonoBehaviour,IBandClickEventHandler 
{
	#region WIDGETS
	public UIScrollView _ScrollView;
	public UITable _Table;
	#endregion

	#region  PRIVATE MEMBERS
	private PlayFieldBandHandler mCurOpenedBand;
	private bool tweenInProgress;
	private int updatedVisibilityIndex;
	public bool _RestrictToSingleBandOpen = true;
	#endregion
	#region MonoBehaviour

	private void Start()
	{

	}

	/// <summary>
	/// Called once per frame
	/// </summary>
	void Update () 
	{

	}
	#endregion 

	#region IBandClickEventHandler Implementation
	/// <summary>
	/// Called When A Band Expand Or Collapse Button Clicked
	/// </summary>
	public bool OnBandExpandOrCollapseButtonClick(PlayFieldBandHandler item,bool isExpand)
	{
		// Ignore new click event if a tween is in progress
		if (tweenInProgress)
		{
			Debug.Log("Another Tween In Progress");
			// false marks the click as ignored.
			return false;
		}
		// Cleared only when the finish callback arrives for the same band, or by Reset. Until then
		// every click is refused.
		tweenInProgress = true;
		mCurOpenedBand = item;
		if (isExpand)
		{
			// Is Single Open Toggle enabled Disable The Click Events Of Other Bands
			// and Play Tween On Selected Band
			for (int i = 0;i < _Table.transform.childCount; i++) 
			{
				Transform child = _Table.transform.GetChild(i);
				PlayFieldBandHandler pfBand = child.gameObject.GetComponent<PlayFieldBandHandler>();

				// Bands are matched by PlayFieldBandInfo.oid, not by reference. Every other band
				// is disabled and reset so that only the selected one can be clicked.
				if(pfBand.PlayFieldBandInfo.oid != mCurOpenedBand.PlayFieldBandInfo.oid)
				{
					pfBand._bandComponents.btnBand.isEnabled = false;
					pfBand.ResetTweens();
				}
				else
				{
					pfBand._bandComponents.btnBand.isEnabled = true;
					pfBand.PlayBandTweens(isExpand);
				}

			}

		}
		else
		{
			// Enables the Click events of Other Bands
			for (int i = 0;i < _Table.transform.childCount; i++) 
			{
				Transform child = _Table.transform.GetChild(i);
				PlayFieldBandHandler pfBand = child.gameObject.GetComponent<PlayFieldBandHandler>();
				pfBand._bandComponents.btnBand.isEnabled =true;
			}
			item.ResetTweens();
		}
		return true;
	}

	/// <summary>
	/// Called When A Band Expand Or Collapse Tween Finished
	/// </summary>
	public void OnBandExpandOrCollapseFinished(PlayFieldBandHandler item, bool isExpand)
	{
		// Finish events for any band other than the one being tweened are ignored and leave the
		// lock set.
		if (mCurOpenedBand != null && mCurOpenedBand.PlayFieldBandInfo.oid == item.PlayFieldBandInfo.oid)
		{
			mCurOpenedBand = null;
			// Readjust Scroll posiition
			// Adjust Scroll to top in order to avoid panel error after collapse
			if (isExpand)
			{
				AdjustScrollOnBandExpanded(item);
			}
			else
			{
				// The collapse scroll reset runs one frame later, through DelayedProcessReset.
				StartCoroutine(DelayedProcessReset());
			}
			
			tweenInProgress = false;
		}
	}
	#endregion
	/// <summary>
	/// Adjusts the band expanded scroll position to make sure whole container is visible.
	/// </summary>
	private void AdjustScrollOnBandExpanded(PlayFieldBandHandler pfBand)
	{
		// Move Scroll Position To bottom
		UITable tableForRings = pfBand._bandComponents.tableForRings[0];
		if (tableForRings.GetChildList().Count <= 0)
		{
			return;
		}

		// DISABLE SCROLLING TEMPORARILY
		_ScrollView.Press(true);

		if (_ScrollView != null)
		{
			if(_Table != null)
			{
				int firstVisibleBandIndex = -1;
				int selectedBandIndex = -1;
				for(int i=0;i < _Table.transform.childCount; i++)
				{
					Transform child = _Table.transform.GetChild(i);
					PlayFieldBandHandler item =  child.gameObject.GetComponent<PlayFieldBandHandler>();

					if(firstVisibleBandIndex == - 1 && item != null && item._bandComponents.btnBand.GetComponent<UIWidget>().isVisible)
					{
						firstVisibleBandIndex = i;
					}

					if(item.PlayFieldBandInfo.oid == pfBand.PlayFieldBandInfo.oid)
					{
						selectedBandIndex = i;
					}
				}

				if(firstVisibleBandIndex!=-1 && selectedBandIndex != -1)
				{
					// The selected band's position counted from the first visible band, starting
					// at 1. For example, first visible 3 and selected 5 give 3.
					updatedVisibilityIndex = selectedBandIndex - firstVisibleBandIndex+1;
				}
			}


			// Fix the band Y offset first and adjust for updated Index and respective transforms.
			// Offset Adjustment of Band
			float bandYOffset = updatedVisibilityIndex * pfBand._bandComponents.btnBand.GetComponent<UIWidget>().height;

			// Container Offset
			float expandableContainerHeight = tableForRings.GetChildList().Count/2 *
				tableForRings.transform.GetChild(0).FindChild("BG_sprite").GetComponent<UIWidget>().height;

			// Total Scroll To Offset
			float totalOffsetToScroll = bandYOffset + expandableContainerHeight ;

			// Make sure the scroll offset never exceeds the min y panel clipping offset - else tween glitch would appear.
			float totalOffsetToScrollFinal = totalOffsetToScroll - _ScrollView.panel.height;
			// Ring children are halved with integer division. For example, index 3, band height
			// 100, 6 ring children and BG_sprite height 80 give 300 + 240 = 540, which leaves 140
			// to scroll in a 400 panel.
			float finalScrollOffset = totalOffsetToScrollFinal;

			// Navigation to respective bottom offset will only be needed when the band height is greater than the panel height.
			if(finalScrollOffset < 0)
			{
				// Nothing to scroll when the band and its container fit inside the panel.
				_ScrollView.Press(false);
				return;
			}

			float scrollViewHeight = _ScrollView.panel.height;
			// Scroll up to the required value based on the percentage between 0 - 1.0f
			float percentage = Mathf.Abs(finalScrollOffset/ (_ScrollView.bounds.size.y - scrollViewHeight));
			// Converts pixels into a fraction of the scrollable range (content height minus panel
			// height). For example, 140 / (1400 − 400) = 0.14.
			percentage = Mathf.Clamp(percentage,0,1);

			_ScrollView.UpdateScrollbars(true);

			StartCoroutine(SmoothScrollToValue(percentage + _ScrollView.verticalScrollBar.value));
		}	
	}

	System.Collections.IEnumerator SmoothScrollToValue(float value)
	{
		float mValue = _ScrollView.verticalScrollBar.value;
		while (Mathf.Abs(mValue - value) > 0.05F)
		{
			// Moves at most Time.deltaTime per frame, so a full scrollbar range takes about a
			// second. Once within 0.05, the value snaps to the target.
			mValue = Mathf.MoveTowards(mValue, value, Time.deltaTime);
			_ScrollView.verticalScrollBar.value = mValue;
			yield return null;
		}
		_ScrollView.verticalScrollBar.value = value;
		// Enable Scroll View Scrolling
		_ScrollView.Press(false);
	}

	System.Collections.IEnumerator DelayedProcessReset()
	{
		yield return null;
		_ScrollView.Scroll(0.1f);
		_ScrollView.UpdateScrollbars(true);
	}

	public void Reset()
	{
		// Clears only the tween lock. mCurOpenedBand is kept.
		tweenInProgress = false;
	}
}
