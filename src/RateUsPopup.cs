/*
 * Shows a row of star items that light up from the left up to a count. At start the count is the
 * stored rate count. OnRateItemFill only updates the display, while a click also sends that rating
 * through FeedbackPopup.Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateItem : MonoBehaviour {

	public GameObject RateEnableObj;
	public int id;
}
public class RateUsTable : MonoBehaviour {

	public List<RateItem> _RateItems;
	
	void Start()
	{		
		FillRateItems(UserProperty.RateCount);
	}

	public void OnRateItemClick (RateItem selectedObj) {
		FillRateItems(selectedObj.id);
		FeedbackPopup fbPopup = new FeedbackPopup();
		fbPopup.Init(selectedObj.id);
	}

	public void OnRateItemFill (RateItem selectedObj)
	{
		Debug.Log("Star Fill");
		FillRateItems(selectedObj.id);
	}

	public void FillRateItems(int Count)
	{
		if(_RateItems != null && _RateItems.Count > 0)
		{	
			for(int i=0;i<_RateItems.Count;i++)
			{
				// Items light by list position, not by id: with Count 3, the first three entries
				// are enabled, and a Count of 0 or less turns all of them off.
				if(i < Count)
				{				
					_RateItems[i].RateEnableObj.SetActive(true);				
				}
				else
				{
					_RateItems[i].RateEnableObj.SetActive(false);
				}
			}
		}
	}
}
