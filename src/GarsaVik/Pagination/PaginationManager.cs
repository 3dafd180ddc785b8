/*
 * Runs a recycled vertical list inside an NGUI scroll view. AddData queues display entries, and
 * RefreshPool creates one pooled item per entry. InitTableView then binds the pool slots to
 * consecutive data indices and stacks them cellHeight apart. ItemIsInvisible takes a pool slot
 * number and moves items that have left view by a whole pool height, rebinding each to the data
 * index one pool length away while dataTracker maps data index to pool slot. Press and click
 * indices are stripped of section offsets before the events fire, and Paging holds integer fields
 * read from JSON.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.Pagination;


/// <summary>
/// Plain holder for five integer paging values, filled by JSONToPaging.
/// </summary>
public class Paging
{
	public const int ITEM_PER_PAGE = 10;

	private int tp;
	private int cp;
	private int ipp;
	private int np;
	private int pp;

	public int Tp {
		set { tp = value; }
		get { return tp; }
	}

	public int Cp {
		set { cp = value; }
		get { return cp; }
	}
	
	public int Ipp {
		set { ipp = value; }
		get { return ipp; }
	}
	
	public int Np {
		set { np = value; }
		get { return np; }
	}
	
	public int Pp {
		set { pp = value; }
		get { return pp; }
	}

	// convert JSON string to Paging class
	public static Paging JSONToPaging(string jsonStr)
	{
		// A null string returns null instead of an empty Paging, so callers must check the result.
		Paging paging = null;
		if (jsonStr != null) {
			SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(jsonStr);
			paging = new Paging();
			paging.Tp = jsonNode["tp"].AsInt;
			paging.Cp = jsonNode["cp"].AsInt;
			paging.Ipp = jsonNode["ipp"].AsInt; // item per page
			paging.Np = jsonNode["np"].AsInt;
			paging.Pp = jsonNode["pp"].AsInt;
		}
		return paging;
	}
}

namespace GarsaVik.Pagination
{
	/// <summary>
	/// Marked serializable so Unity can store and show this event type in the inspector.
	/// </summary>
	[System.Serializable]
	public class PaginationEvent : UnityEvent <PageData>
	{

	}
}

/// <summary>
/// Needs table, draggablePanel and an itemPrefab carrying both PaginationItemSupportHandler and
/// AssetParser, because every pooled item is read through those components.
/// </summary>
public class PaginationManager : MonoBehaviour 
{
	public const string listItemTag = "listItem";

	public UITable table;
	public UIScrollView draggablePanel;
	public AudioClip scrolSound;
	public GameObject itemPrefab;
	public Paging pageInfo = null;
	public bool isStartPagination = false;

	/// <summary>
	/// Vertical spacing between stacked items, and also the unit for the jump a recycled item
	/// makes.
	/// </summary>
	public float cellHeight = 94; 

	private List<Transform> itemsPool = new List<Transform> ();
	int startIndex = 0;
	/// <summary>
	/// Replaced by the count of display entries each time RefreshPool runs.
	/// </summary>
	int poolSize = 5; 

	/// <summary>
	/// Halved to 3 in ItemIsInvisible, the offset from the triggering item where the recycling scan
	/// begins.
	/// </summary>
	int extraBuffer = 6;
	/// <summary>
	/// Maps each bound data index to the pool slot number (itemNumber) currently showing it, with
	/// one entry per bound slot.
	/// </summary>
	private Hashtable dataTracker = new Hashtable ();
	private ArrayList dataList = new ArrayList ();
	private List<DisplayData> displayDataList;

	private List<int> sectionsIndices = new List<int>();
	private int numberOfSections = 0;

	public delegate void InfiniteItemIsPressed(int itemDataIndex,bool isDown);
	public event InfiniteItemIsPressed InfiniteItemIsPressedEvent;

	public delegate void InfiniteItemIsClicked(int itemDataIndex);
	public event InfiniteItemIsClicked InfiniteItemIsClickedEvent;

	public delegate void AccessnextItems();
	public event AccessnextItems PaginationAccessnextItems;

	/// <summary>
	/// Guards ItemIsInvisible against running while another pass is in progress.
	/// </summary>
	private bool isUpdatingList;

	/// <summary>
	/// Resets paging state and destroys every pooled item, so entries must be added again before
	/// the next pool is built.
	/// </summary>
	public void  ClearItemInfo()
	{
		pageInfo = null;
		if(displayDataList != null && displayDataList.Count > 0)
		{
			displayDataList.Clear();
		}
		isStartPagination = false;
		ClearList();
	}

	private void ClearList()
	{
		foreach (Transform item in itemsPool)
		{
			NGUITools.Destroy(item.gameObject);
		}

		itemsPool.Clear();
		table.repositionNow = true;
	}

	public void StartPagination()
	{
		if(isStartPagination == false)
		{
			// Placeholder rows "row0" to "row999" under a single section starting at 0; only their
			// count matters for scroll bounds.
			ArrayList tempDataList = new ArrayList();
			for(int i =0;i<1000;i++)
			{
				string value = "row"+i;
				tempDataList.Add(value);
			}
			List<int> tempSectionIndices = new List<int>();
			tempSectionIndices.Add(0);
			InitTableView(tempDataList, tempSectionIndices, 0);
			isStartPagination = true;
		}
	}

	void Start () 
	{
		if (draggablePanel != null)
		{
			// Registers the scroll callbacks; a drag start plays scrolSound.
			draggablePanel.onStoppedMoving = new UIScrollView.OnDragNotification(OnScrollMoveStopped);			
			draggablePanel.onDragStarted = new UIScrollView.OnDragNotification(OnScrollStart);
			draggablePanel.OnScrollBar();
		}
	}

	void OnScrollMoveStopped()
	{	
	}

	void OnScrollStart()
	{	
		NGUITools.PlaySound(scrolSound);
	}

	private void PopulateListItemWithIndex(Transform item, int dataIndex)
	{
	}

	public void InitTableView(ArrayList inDataList, List<int> inSectionsIndices, int inStartIndex)
	{
		InitTableViewImp(inDataList, inSectionsIndices, inStartIndex);
	}

	/// <summary>
	/// RefreshPool must run first, because it sets poolSize and needs at least one AddData call so
	/// displayDataList exists.
	/// </summary>
	private void InitTableViewImp(ArrayList inDataList, List<int> inSectionsIndices, int inStartIndex)
	{
		RefreshPool();
		
		startIndex = inStartIndex;
		dataTracker.Clear();
		// Copies are kept so later changes to the caller's collections do not affect tracking.
		dataList = new ArrayList (inDataList);
		sectionsIndices = new List<int>(inSectionsIndices);
		numberOfSections = sectionsIndices.Count;

	
		int poolIndex = 0;
		// Binds consecutive data indices to slots 0, 1, 2 and so on until GetItemFromPool returns
		// null past the pool size.
		for (int i = startIndex; i < dataList.Count; i++) 
		{
			Transform item = GetItemFromPool(poolIndex);
			
			if(item != null) 
			{
				InitListItemWithIndex(item, i, poolIndex);
				poolIndex++;
			}
			else 
			{
				break;
			}
		}
		// Positioning is delayed by 0.1s, after the table has been flagged for repositioning.
		Invoke ("RepositionList", 0.1f);
	}

	void RepositionList(){
		draggablePanel.SetDragAmount (0, 0, false);
		for(int i=0;i<itemsPool.Count;i++){
			Transform t = itemsPool[i];
			// Item i is centred at y = -(cellHeight/2 + i*cellHeight); with 94 that gives -47,
			// -141, -235 and so on.
			t.localPosition = new Vector3(t.localPosition.x,-((cellHeight/2)+(i*cellHeight)),t.localPosition.z);
		}
		draggablePanel.ResetPosition();
	}

	void InitListItemWithIndex(Transform item, int dataIndex, int poolIndex)
	{
		item.GetComponent<PaginationItemSupportHandler> ().itemDataIndex = dataIndex;
		item.GetComponent<PaginationItemSupportHandler> ().listPopulator = this;
		item.GetComponent<PaginationItemSupportHandler> ().panel = draggablePanel.panel;
		item.name = "item"+dataIndex;
		PopulateListItemWithIndex(item, dataIndex);

		// Records data index to slot number; dataTracker was cleared just before the loop, so keys
		// do not collide.
		dataTracker.Add (itemsPool [poolIndex].GetComponent<PaginationItemSupportHandler> ().itemDataIndex, itemsPool [poolIndex].GetComponent<PaginationItemSupportHandler>().itemNumber);
	}

	/// <summary>
	/// Rebinds a slot from oldIndex to newIndex, shifting it poolSize*cellHeight up when moving to
	/// a lower index and down otherwise; with 5 slots and 94 that is 470 units.
	/// </summary>
	void PrepareListItemWithIndex(Transform item, int newIndex, int oldIndex)
	{
		if (newIndex < displayDataList.Count) {
			if (newIndex < oldIndex) {
				item.localPosition += new Vector3(0,(poolSize)*cellHeight,0);
			} else {
				item.localPosition -= new Vector3(0,(poolSize)*cellHeight,0);
			}
			item.GetComponent<PaginationItemSupportHandler> ().itemDataIndex = newIndex;
			item.name = "item" + newIndex;
			PopulateListItemWithIndex (item, newIndex);
			// Adds the new key before removing the old one, because the slot number is read from
			// the old entry.
			dataTracker.Add (newIndex, (int)dataTracker [oldIndex]);
			dataTracker.Remove (oldIndex);
			DisplayData data = getDisplayData(newIndex);
			if(data != null)
			{
				item.GetComponent<AssetParser>().SetData(data.target, data.obj1, data.obj2, data.obj3);
			}
		}
		else
		{
			// Past the end of the display entries, the item stays put and
			// PaginationAccessnextItems is raised.
			PaginationAccessnextItems();
		}
	}

	public IEnumerator ItemIsInvisible( int itemNumber )
	{
		if(isUpdatingList)
		{
			yield return null;

		}
		isUpdatingList = true;
		// With no more rows than slots there is nothing to recycle.
		if(dataList.Count > poolSize)
		{
			Transform item = itemsPool[itemNumber];
			
			int itemDataIndex = 0;
			if (item.tag.Equals (listItemTag)) 
			{
				itemDataIndex = item.GetComponent<PaginationItemSupportHandler>().itemDataIndex;
			}
		
			int indexToCheck = 0;
			PaginationItemSupportHandler infItem = null;
			// If the next index is visible, the scan starts 3 below the triggering item and walks
			// downward, sending each tracked, invisible item poolSize ahead. For example, item 10
			// with 5 slots scans 7, 6 and so on, so 7 becomes 12.
			if (dataTracker.ContainsKey (itemDataIndex + 1)) {
			
				infItem = itemsPool [(int)dataTracker [itemDataIndex + 1]].GetComponent<PaginationItemSupportHandler> ();
				if (infItem != null && infItem.verifyVisibility ()) {
					indexToCheck = itemDataIndex - (extraBuffer / 2);
				
					if (dataTracker.ContainsKey (indexToCheck)) {
						for (int i = indexToCheck; i >= 0; i--) {
							if (dataTracker.ContainsKey (i)) {
							
								infItem = itemsPool [(int)dataTracker [i]].GetComponent<PaginationItemSupportHandler> ();
							
								if (infItem != null && !infItem.verifyVisibility ()) {
									item = itemsPool [(int)dataTracker [i]];
								
									if ( (i + poolSize) < dataList.Count && i > - 1) {
										PrepareListItemWithIndex (item, i + poolSize, i);
									}
								}
							} else {
								// The scan stops at the first index no slot is bound to.
								break;
							}
						}
					}
				}
			}
		
			// Mirror case: if the previous index is visible, the scan starts 3 above and walks
			// upward, sending invisible items poolSize back.
			if (dataTracker.ContainsKey (itemDataIndex - 1)) {
			
				infItem = itemsPool [(int)dataTracker [itemDataIndex - 1]].GetComponent<PaginationItemSupportHandler> ();
				if (infItem != null && infItem.verifyVisibility ()) {
					indexToCheck = itemDataIndex + (extraBuffer / 2);
				
					if (dataTracker.ContainsKey (indexToCheck)) {
						for (int i = indexToCheck; i < dataList.Count; i++) {
							if (dataTracker.ContainsKey (i)) {
								infItem = itemsPool [(int)dataTracker [i]].GetComponent<PaginationItemSupportHandler> ();
								if (infItem != null && !infItem.verifyVisibility ()) {
									item = itemsPool [(int)dataTracker [i]];
									if ((i - poolSize) > - 1 && i < dataList.Count ) {
										PrepareListItemWithIndex (item, i - poolSize, i);
									}
								}
							} else {
								break;
							}
						}
					}
				}
			}
		}
		isUpdatingList = false;
	}

	/// <summary>
	/// Finds the last section start below the index and subtracts that section's position plus one.
	/// With sections [0,5], 7 becomes 5 and 3 becomes 2, while 0 stays 0 because it is not above
	/// the first start.
	/// </summary>
	public int GetRealIndexForItem( int itemDataIndex )
	{
		if (numberOfSections > 0)
		{
			if (itemDataIndex > sectionsIndices[0])
			{
				for (int i = numberOfSections - 1; i >= 0; i--)
				{
					if (itemDataIndex > sectionsIndices[i])
					{
						itemDataIndex -= i + 1; 
						break;
					}
				}
			}
		}
		return itemDataIndex;
	}

	public void itemIsPressed( int itemDataIndex, bool isDown )
	{
		// Converts to the section-free index before notifying subscribers, and the event fires
		// only if something is subscribed.
		itemDataIndex = GetRealIndexForItem (itemDataIndex);
		if(InfiniteItemIsPressedEvent != null)
		{
			InfiniteItemIsPressedEvent(itemDataIndex,isDown);
		}
    }
    
    public void itemClicked( int itemDataIndex )
    {
		itemDataIndex = GetRealIndexForItem (itemDataIndex);
     
       if(InfiniteItemIsClickedEvent != null)
       {
			InfiniteItemIsClickedEvent(itemDataIndex);
		}
    }

	private Transform GetItemFromPool(int i)
	{
		// Out-of-range slots return null, which ends the binding loop in InitTableViewImp.
		if (i >= 0 && i < poolSize) 
		{
			itemsPool[i].gameObject.SetActive(true);

			return itemsPool[i];
		}

		return null;
	}

	public void RefreshPool()
	{
		// One slot is created per display entry, each inactive until GetItemFromPool activates it.
		poolSize = displayDataList.Count;
		itemsPool.Clear();
		for (int i=0; i< poolSize; i++) 
		{
			GameObject item = itemPrefab;
			if(itemPrefab != null) 
			{
				item = NGUITools.AddChild(table.gameObject, item);
				
				item.SetActive(false);
				item.GetComponent<PaginationItemSupportHandler>().itemNumber = i;
				item.name="item"+i;
				
				itemsPool.Add(item.transform);

				DisplayData data = getDisplayData(i);
				if(data != null)
				{
					item.GetComponent<AssetParser>().SetData(data.target, data.obj1, data.obj2, data.obj3);
				}
			}
		}
		table.repositionNow = true;
	}

	/// <summary>
	/// Rejects a null target with false; otherwise wraps the target and up to three objects for
	/// AssetParser.SetData.
	/// </summary>
	public bool AddData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
		if(target == null)
			return false;

		DisplayData data = new DisplayData();
		data.target = target;
		data.obj1 = obj1;
		data.obj2 = obj2;
		data.obj3 = obj3;
		AddData(data);


		return true;
	}

	void AddData(DisplayData data)
	{
		if(data == null)
			return;

		if(displayDataList == null)
			displayDataList = new List<DisplayData>();
		
		displayDataList.Add(data);
	}

	private DisplayData getDisplayData(int index)
	{
		// A null list or an index beyond the entries gives null, and callers then skip SetData.
		if( (displayDataList == null) ||
		    (displayDataList.Count <= index) ||
		    (displayDataList.Count <= 0))
			return null;
		
		return displayDataList[index];
	}

	private class DisplayData
	{
		public MonoBehaviour target;
		public object obj1;
		public object obj2;
		public object obj3;
	}
}
