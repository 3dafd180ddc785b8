/*
 * Feeds play-field types into a swipe view and forwards the chosen item to the stored listener.
 * FillPlayFieldTypeList clears the view, registers this object for swipe events, adds each type
 * and refreshes.
 */
using GarsaVik;
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.GamePlay;

public class PlayFieldTypeSwipeHandler : AbstractPlayFieldType, ISwipeViewListener 
{
	public SwipeViewHandler swipeViewHandler;
	
	public override void FillPlayFieldTypeList(IAbstractPlayFieldType pfType, List<PlayFieldTypeInfo> playFieldTypeList)
	{
		_pfType = pfType;
		
		if (swipeViewHandler != null)
		{
			swipeViewHandler.Reset();
		}
		
		if(playFieldTypeList != null && playFieldTypeList.Count > 0)
		{
			swipeViewHandler.RegisterSwipeListener(this);
			for(int pltLoop = 0; pltLoop < playFieldTypeList.Count; pltLoop++)
			{
				swipeViewHandler.AddItem(playFieldTypeList[pltLoop]);
			}
			
			swipeViewHandler.Refresh();
		}
	}
	
	public void SelectedItem(GameObject go)
	{
		SwipeItemHandler sItem = go.GetComponent<SwipeItemHandler>();
		
		// Objects without a SwipeItemHandler, or whose item is not a PlayFieldTypeInfo, are
		// ignored.
		if (sItem != null && sItem.SwipeItemInfo is PlayFieldTypeInfo) 
		{
			PlayFieldTypeInfo pfTypeInfo = sItem.SwipeItemInfo as PlayFieldTypeInfo;
			_pfType.PlayFieldTypeSelected(pfTypeInfo);			
		}
	}
}
