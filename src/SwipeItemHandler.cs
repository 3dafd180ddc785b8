/*
 * Shows the name of a SwipeItem found in the data given to SetAsset and keeps that item so
 * SwipeItemInfo can return it, typed as object.
 */
using UnityEngine;
using GarsaVik.Asset;

public class SwipeItemHandler: AssetParser {
	
	public UILabel _lblPlayFieldTypeName;
	
	private object mSwipeItem;
	
	void Start(){	
		
	}
	
	void Update(){	
		
	}
	
	public object SwipeItemInfo{
		get{ return mSwipeItem; }
	}
	
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if (dataList == null || dataList.Length <= 0) {
			throw new System.ArgumentNullException ();
		}
		
		
		// When several SwipeItems are passed, the last one sets the label and is the one kept.
		for (int iter = 0; iter < dataList.Length; iter++) {
			
			if (dataList [iter] is SwipeItem) {
				SwipeItem pickItemInfo = dataList [iter] as SwipeItem;

				_lblPlayFieldTypeName.text = pickItemInfo.Name;

				mSwipeItem = dataList [iter];
			}
		}
	}
	
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}	
	
	public override void Reset ()
	{
	}
	public override void DeInit ()
	{
	}
}
