/*
 * Drives a virtualised paginated list. Every row of the full list exists as a PaginationData in
 * mItemCollection, but only rows inside a sliding window tracked by PaginationIndexer have a scene
 * item. Init builds placeholder rows from PageData.TotalItems. Data then arrives through SetData
 * or SetDataAt, and UpdateItems grows the window by at most one row per call, up to
 * _MaxItemsPerPage. While the scroll view moves, items report visibility to OnStateChanged, which
 * slides the window by destroying the item at one end and creating one at the other. When movement
 * stops, RefreshItems destroys items outside the window and asks listeners through
 * _RequestDataTrigger for the data range of shown rows that still lack data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Pagination;
using GarsaVik.Pagination.Internal;





//Float positions and Relative bounds are extremely prone for precision errors; hence if the pagination hovers b/w 2 indexes without dragging, 2 duplicate items are possible. damn floats!
namespace GarsaVik.Pagination
{
    public class PaginationHandler : MonoBehaviour 
    {
        public enum ListGrowingDirection
        {
            Append, // at bottom
            Prepend // at top
        }

        public GameObject _Prefab;
        public PaginationTable _Table;
        public UIPanel _Panel;
        public UIScrollView _ScrollView;

        public int _MaxItemsPerPage;
        public int _MaxVisibleItemsPesPage;
        public int _DefaultTypeId;

        public UILabel _CurrentIndex;
        public UILabel _TotalIndex;

        public GameObject _BusySprite;
        
        public ListGrowingDirection _ListDirection;

        public enum ListPosition
        {
            Top,
            Bottom
        };

        [Header("PagingRequestTrigger")]
        public PaginationEvent _RequestDataTrigger = new PaginationEvent();    
        
        #region Private Vars
        private PageData mPageData;
        private Vector3 _Offset;

        #pragma warning disable CS0414
        private bool doRefresh;
        /// <summary>
        /// Rows in list order. SetData and RemoveItem match on the pair's Key, which is -1 for
        /// placeholder rows.
        /// </summary>
        private List<KeyValuePair<int, PaginationData>> mItemCollection;
        /// <summary>
        /// Window of rows that currently have scene items, capped at _MaxItemsPerPage.
        /// </summary>
        private PaginationIndexer mActiveItems;

        private int mTotalItems;
        /// <summary>
        /// Range of item indexes seen on screen during a drag, used only for the index labels. The
        /// sentinel values mean nothing has been seen yet.
        /// </summary>
        private int mVisibleBottomIndex = int.MinValue;
        private int mVisibleTopIndex = int.MaxValue;

        private MonoBehaviour mTarget;

        private bool mIsbusy;
        #pragma warning restore CS0414
        #endregion

        [HideInInspector]
        public bool IsIniated { get { return mItemCollection != null; } }

        public bool IsDraging { get 
        {
                // Momentum above 0.0001 in magnitude counts as dragging. The getter flags a
                // pending refresh while moving, and on the first read after movement stops it
                // starts RefreshItems, which clears the flag.
                bool isDraging = _ScrollView.currentMomentum.magnitude * 1000 > 0.1f;
                if (isDraging)
                    doRefresh = true;
                else if(doRefresh)
                    StartCoroutine("RefreshItems");

                return isDraging;
            } 
        }

        public void Init(MonoBehaviour target, PageData data)
        {
            //Reset everything from previous flow
            ClearAll();

            // Set before the rows are built, since each PaginationData captures mTarget.
            mTarget = target;

            mItemCollection = new List<KeyValuePair<int, PaginationData>>();

            // A new indexer starts empty (TopIndex 0, BottomIndex -1). Items are created later by
            // UpdateItems.
            mActiveItems = new PaginationIndexer(_MaxItemsPerPage);
            mPageData = data;
            mTotalItems = data.TotalItems;

            InitDataContainer(data.TotalItems);

            _Table.InitTable();
            
        }

        public void DeInit()
        {
            ClearAll();

            // Lays the table out again after all items are destroyed.
            RefreshTable();

            mTarget = null;
            mItemCollection = null;
            mPageData = null;
            mTotalItems = 0;
        }

        public void SetDataAt(int index, int typeId = -1, params object[] data)
        {
            if (data == null)
                return;
            
            // A typeId of -1 means _DefaultTypeId. Rows are matched by DataIndex, which is 1-based
            // for placeholder rows, so index 1 is the first default row.
            KeyValuePair<int, PaginationData> item = mItemCollection.Find(x => x.Value.DataIndex == index && x.Value.TypeId == (typeId == -1? _DefaultTypeId : typeId));

            if (item.Value != null)
            {
                item.Value.DataCollection = data;

                // Only a row without an item triggers UpdateItems, which may grow the window by
                // one. A shown row was already refreshed by the DataCollection setter.
                if (!item.Value.IsInit)
                    UpdateItems();
            }
            else
                PickitUtils.Log("[Pagination Manager| GO " + gameObject.ToString() + " | View " + (ViewController.pInstance.ActiveView == null ? string.Empty : ViewController.pInstance.ActiveView.ToString()) + "] Item Not found for index" + index, 300);

        }

        public void SetData(int key, object[] data, int typeId = -1)
        {
            if (data == null)
                return;

            // If no entry matches, Find returns a default pair with a null Value, and nothing is
            // set.
            KeyValuePair<int, PaginationData> item = mItemCollection.Find(x => x.Key == key && x.Value.TypeId == (typeId == -1 ? _DefaultTypeId : typeId));
            if (item.Value == null)
                return;
            item.Value.DataCollection = data;

            // Called even when the row already has an item, so each SetData call may grow the
            // window by one row.
            UpdateItems();
        }

        public void UpdatePageData(PageData data ,int typeId = -1)
        {
            mTotalItems = data.TotalItems;

            // Counts the existing rows of the requested type. Rows of other types are not compared
            // with TotalItems.
            int changeInItems = mItemCollection.FindAll(x => x.Value.TypeId == (typeId == -1? _DefaultTypeId : typeId)).Count;

            if (changeInItems == data.TotalItems)
                return;
            
            //adding Items
            if (changeInItems < data.TotalItems)
            {

                switch (_ListDirection)
                {
                    case ListGrowingDirection.Append:
                        // Starts from the count of rows of this type, so rows of other types do not
                        // reduce the rows added.
                        for (int i = changeInItems; i < data.TotalItems; i++)
                        {
                            // New rows take the next list position as ItemIndex and a 1-based
                            // DataIndex, with no data and key -1. Example: 10 default rows and a
                            // TotalItems of 13 add DataIndex 11, 12 and 13.
                            mItemCollection.Add(new KeyValuePair<int, PaginationData>(-1, new PaginationData(mItemCollection.Count, i + 1, -1, (typeId == -1 ? _DefaultTypeId : typeId), null, this, mTarget)));
                        }
                        break;

                    case ListGrowingDirection.Prepend:

                        int added = data.TotalItems - changeInItems;
                        Debug.Log("Items Added : " + added);

                        // Existing rows are renumbered first, shifting ItemIndex and DataIndex by
                        // the number added, and rows with items refresh. Example: with 3 added,
                        // the row at position 0 becomes ItemIndex 3 and DataIndex 4.
                        for (int i = 0; i < mItemCollection.Count; i++)
                        {
                            int newIndx = added + i; //new index of already pre-existing index = increase by number of added items

                            mItemCollection[i].Value.ItemIndex = newIndx;
                            mItemCollection[i].Value.DataIndex = newIndx + 1;

                            if (mItemCollection[i].Value.IsInit)
                                mItemCollection[i].Value.UpdateItem();
                        }

                        // Inserting at the front puts the new rows at positions 0 to added-1. The
                        // window moves down by the same count, so it still covers the rows that
                        // have items.
                        for (int i = 0; i < added; i++)
                        {
                            mItemCollection.Insert(i, new KeyValuePair<int, PaginationData>(-1, new PaginationData(i, i + 1, -1, (typeId == -1 ? _DefaultTypeId : typeId), null, this, mTarget)));
                            mActiveItems.TopIndex++;
                            mActiveItems.BottomIndex++;
                        }
                        break;
                }
            }
            else
            {
                //remove Dat shit
                for (int i = 0; i < mItemCollection.Count; i++)
                {
                    // Default rows within the new total keep their slot but lose their data and
                    // key, so they can be refilled. Every other row is destroyed and removed, and
                    // i-- keeps the loop on the element that moved into position i.
                    if (i < data.TotalItems && mItemCollection[i].Value.TypeId == _DefaultTypeId)
                    {
                        mItemCollection[i].Value.DataCollection = null;
                        mItemCollection[i].Value.Key = -1;             // Reset r2 Key, for new Data  
                    }
                    else
                    {
                        mItemCollection[i].Value.DestroyGO();
                        mItemCollection.RemoveAt(i);
                        i--;
                    }
                }

                // The refresh then requests data for shown rows that were left empty.
                StartCoroutine("RefreshItems");
            }

            mPageData = data;
        }

        public bool InsertNextToItem(int itemIndex, int typeId, int dataIndex = 0, int key = -1, params object[] datas)
        {
            // Only non-default types can be inserted. Otherwise the call logs and returns false.
            if (typeId == _DefaultTypeId)
            {
                PickitUtils.Log("Invalid typeid or default typeid passed for inserting variable data item in pagination", 100);
                return false;
            }

            // The anchor is the first row whose DataIndex equals itemIndex. False is returned when
            // no row matches.
            int indx = mItemCollection.FindIndex(x => x.Value.DataIndex == itemIndex);

            if (indx >= 0)
            {
                mItemCollection.Insert(indx + 1, new KeyValuePair<int, PaginationData>(key, new PaginationData(indx + 1, dataIndex, key, typeId, datas, this, mTarget)));

                // The new row gets an item only if its position falls inside the window.
                // RefreshIndexes then renumbers every row to its list position, which shifts the
                // rows after it by one.
                if (mActiveItems.IsItemActive(indx + 1))
                    mItemCollection[indx + 1].Value.InitGO();                   // To Instanitate / Or Reuse new Pagination Item - Or During REsetup for same data - No pattern

                RefreshIndexes();

                UpdateItems();
            }
            else
                return false;

            return true;
        }

        public bool InsertBeforeItem(int itemIndex, int typeId, int dataIndex = 0, int key = -1, params object[] datas)
        {
            if (typeId == _DefaultTypeId)
            {
                PickitUtils.Log("Invalid typeid or default typeid passed for inserting variable data item in pagination", 100);
                return false;
            }

            int indx = mItemCollection.FindIndex(x => x.Value.DataIndex == itemIndex);

            if (indx >= 0)
            {
                // The new row takes the anchor's position, and the anchor and every later row move
                // down one.
                mItemCollection.Insert(indx, new KeyValuePair<int, PaginationData>(key, new PaginationData(indx, dataIndex, key, typeId, datas, this, mTarget)));

                if (mActiveItems.IsItemActive(indx))
                    mItemCollection[indx].Value.InitGO();                   // To Instanitate / Or Reuse new Pagination Item - Or During REsetup for same data - No pattern

                RefreshIndexes();

                UpdateItems();
            }
            else
                return false;

            return true;
        }

        public void RemoveItem(int key)
        {
            // Removes the first row whose pair key matches, destroying its item first. A key that
            // is not found is ignored.
            int indx = mItemCollection.FindIndex(x => x.Key == key);
            if (indx < 0)
                return;
            mItemCollection[indx].Value.DestroyGO();

            mItemCollection.RemoveAt(indx);
        }

        public List<Transform> GetActiveTransforms()
        {
            if (mItemCollection == null)
                return new List<Transform>();

            List<Transform> ret = new List<Transform>();

            // Only rows that currently have an item contribute, in list order.
            foreach (KeyValuePair<int, PaginationData> item in mItemCollection.FindAll(x => x.Value.IsInit == true))
            {
                ret.Add(item.Value.Instance.transform);
            }

            return ret;
        }

        public void SetBusy(bool isBusy)
        {
            if (_BusySprite != null)
                _BusySprite.SetActive(isBusy);

            // SendReq checks this flag, so no further data request goes out until SetBusy(false)
            // is called.
            mIsbusy = isBusy;
        }
        
        private void InitDataContainer(int index)
        {
            mItemCollection = new List<KeyValuePair<int, PaginationData>>();

            for (int i = 0; i < index; i++)
            {
                // Placeholder rows have a 0-based ItemIndex, a 1-based DataIndex, key -1 and no
                // data. Example: 3 items give DataIndex 1, 2 and 3.
                mItemCollection.Add(new KeyValuePair<int, PaginationData>(-1, new PaginationData(i, i + 1, -1, _DefaultTypeId, null,this, mTarget)));
            }
        }
        
        private void UpdateItems()
        {
            // Returns once the window span (BottomIndex minus TopIndex) reaches _MaxItemsPerPage.
            if (mActiveItems.Count >= mActiveItems.TotalItems)
                return;// no room for new item

            // Grows the window by one row at the bottom while rows remain past it, and creates
            // that row's item.
            if (mItemCollection.Count > 0 && mActiveItems.BottomIndex < mItemCollection.Count - 1)
            {
                mActiveItems++;
                mItemCollection[mActiveItems.BottomIndex].Value.InitGO();                   // To Instanitate / Or Reuse new Pagination Item - Or During REsetup for same data - No pattern
            }

            // With Count 0 there is no earlier neighbour, so the table lays out its children
            // itself. Otherwise the new bottom item is placed from the item above it.
            if (mActiveItems.Count == 0)
                _Table.Reposition();

            if (mActiveItems.Count > 0)
                _Table.SetPosition(mActiveItems.BottomIndex - 1, mItemCollection[mActiveItems.BottomIndex - 1].Value.Instance.transform, mActiveItems.BottomIndex, mItemCollection[mActiveItems.BottomIndex].Value.Instance.transform);
            
        }
        
        private void RefreshIndexes()
        {
            // Keeps ItemIndex equal to list position, which the window indexes and IsItemActive
            // rely on.
            for (int i = 0; i < mItemCollection.Count; i++)
            {
                mItemCollection[i].Value.ItemIndex = i;
            }
        }
        private IEnumerator RefreshItems()
        {
            // This is the same object as mPageData, so Reset also clears its stored range before
            // the range is rebuilt.
            PageData mNextReqData = mPageData;
            mNextReqData.Reset();

            // Items outside the window are destroyed. Shown rows with no data widen the From/To
            // range, which starts at the sentinels set by Reset. Example: empty rows with
            // DataIndex 4 and 7 give FromIndex 4 and ToIndex 7.
            foreach (KeyValuePair<int, PaginationData> item in mItemCollection.FindAll(x => x.Value.IsInit == true))
            {
                if (!mActiveItems.IsItemActive(item.Value.ItemIndex))
                    item.Value.DestroyGO();

                else if (item.Value.DataCollection == null)
                {
                    if (item.Value.DataIndex > mNextReqData.ToIndex)
                        mNextReqData.ToIndex = item.Value.DataIndex;

                    if (item.Value.DataIndex < mNextReqData.FromIndex)
                        mNextReqData.FromIndex = item.Value.DataIndex;
                }

            }

            // A request goes out only when at least one empty shown row was found.
            if (mNextReqData != null && mNextReqData.IsPageDataUpdated)
            {
                SendReq(mNextReqData);
                mNextReqData = null;
            }

            // Clearing doRefresh stops IsDraging from starting another refresh until movement is
            // seen again.
            doRefresh = false;

            yield return 0;
        }


        public void OnStateChanged(bool isActive, ref PaginationData data)
        {
            // The first and last rows in the list are ignored.
            if (data.ItemIndex <= 0 || data.ItemIndex >= mItemCollection.Count - 1)
                return;


            // Index labels update only while dragging, only for default rows, and only on the
            // change to visible, since data.IsVisible still holds the old state. The label shows
            // the highest index seen, and the other bound shifts by one to follow it.
            if (IsDraging && _TotalIndex != null && _CurrentIndex != null && data.TypeId == _DefaultTypeId && !data.IsVisible)
            {
                if (isActive)
                {
                    if (data.ItemIndex > mVisibleBottomIndex)
                    {
                        mVisibleBottomIndex = data.ItemIndex;
                        if (mVisibleTopIndex < int.MaxValue)
                            mVisibleTopIndex++;
                    }

                    if (data.ItemIndex < mVisibleTopIndex)
                    {
                        mVisibleTopIndex = data.ItemIndex;
                        if (mVisibleBottomIndex > int.MinValue)
                            mVisibleBottomIndex--;
                    }

                    _TotalIndex.text = mTotalItems.ToString();
                    _CurrentIndex.text = mVisibleBottomIndex.ToString();
                }
            }
            

            // When the row at the window's top edge becomes visible the window slides up, and at
            // the bottom edge it slides down. Rows in between change nothing.
            if (data.ItemIndex == mActiveItems.TopIndex)
            {
                if (!data.IsVisible)
                {
                    if (isActive) InitGO(ListPosition.Top);
                }
            }
            else if (data.ItemIndex == mActiveItems.BottomIndex)
            {
                if (!data.IsVisible)
                {
                    if (isActive) InitGO(ListPosition.Bottom);
                }
            }
        }

        private void InitGO(ListPosition pos)
        {
            switch (pos)
            {
                case ListPosition.Top:

                    // The bottom item is destroyed, the indexer steps back, and the row at
                    // TopIndex gets an item (no change if it already has one). That item is then
                    // placed from the row below it.
                    mItemCollection[mActiveItems.BottomIndex].Value.DestroyGO();
                    mActiveItems--;

                    mItemCollection[mActiveItems.TopIndex].Value.InitGO();
                    
                    _Table.SetPosition(mActiveItems.TopIndex + 1, mItemCollection[mActiveItems.TopIndex + 1].Value.Instance.transform, mActiveItems.TopIndex, mItemCollection[mActiveItems.TopIndex].Value.Instance.transform);

                    break;

                case ListPosition.Bottom:

                    // Mirrors the top case: the top item goes, the indexer steps forward, and the
                    // new bottom row is placed from the row above it.
                    mItemCollection[mActiveItems.TopIndex].Value.DestroyGO();
                    mActiveItems++;

                    mItemCollection[mActiveItems.BottomIndex].Value.InitGO();
                    
                    _Table.SetPosition(mActiveItems.BottomIndex - 1, mItemCollection[mActiveItems.BottomIndex - 1].Value.Instance.transform, mActiveItems.BottomIndex, mItemCollection[mActiveItems.BottomIndex].Value.Instance.transform);
                    
                    break;
            }
        }

        private void SendReq(PageData data)
        {
            // Skipped while busy. Busy is set only when an inspector listener exists to receive
            // the request.
            if (!mIsbusy && data != null)
            {
                if (_RequestDataTrigger.GetPersistentEventCount() > 0)
                {
                    SetBusy(true);
                    _RequestDataTrigger.Invoke(data);
                }
            }
        }
        
        private void ClearAll()
        {
            // Destroys every scene item and drops the window. The row list itself is left for the
            // caller to replace.
            if (mItemCollection != null)
                for (int i = 0; i < mItemCollection.Count; i++)
                {
                    mItemCollection[i].Value.DestroyGO();
                }

            mActiveItems = null;
        }

        public void RefreshTable()
        {
            // Uses UITable's own layout, not the chained one.
            if (_Table != null)
                _Table.RefreshTable();
        }
    }

    /// <summary>
    /// Tracks the window of rows with scene items as an index range, with TotalItems as the cap on
    /// its span.
    /// </summary>
    public class PaginationIndexer
    {
        public int TopIndex;
        public int BottomIndex;
        public int TotalItems;

        public PaginationIndexer(int maxItems)
        {
            TopIndex = 0;
            BottomIndex = -1;
            TotalItems = maxItems;
        }


        public int Count
        {
            get
            {
                // BottomIndex minus TopIndex, never below 0. The start state (0, -1) gives 0.
                return (BottomIndex - TopIndex) < 0 ? 0 : BottomIndex - TopIndex;
            }
        }

        public IEnumerable<int> GetIndexes()
        {
            int index = 0;
            // Yields 0, 1, 2 and so on, once per step from TopIndex to BottomIndex - 1, not the
            // indexes themselves.
            for (int i = TopIndex; i < BottomIndex; i++)
            {
                yield return index++;
            }
        }


        public bool IsItemActive(int index)
        {
            return index >= TopIndex && index <= BottomIndex;
        }


        /// <summary>
        /// Moves the bottom forward, and once the span reaches TotalItems the top moves too, so the
        /// window slides. Example with TotalItems 5: Top 0 and Bottom 5 become Top 1 and Bottom 6.
        /// </summary>
        public static PaginationIndexer operator ++(PaginationIndexer item)
        {
            if ((item.BottomIndex - item.TopIndex) >= item.TotalItems)
                item.TopIndex++;

            item.BottomIndex++;

            return item;
        }

        public static PaginationIndexer operator --(PaginationIndexer item)
        {
            // Moves the bottom back, and moves the top with it when the span is at the cap.
            if ((item.BottomIndex - item.TopIndex) >= item.TotalItems)
                item.TopIndex--;

            item.BottomIndex--;

            return item;
        }

    }
}
    
/// <summary>
/// Page request and response: a total item count plus a From/To range of DataIndex values.
/// </summary>
public class PageData
{
    public int TotalItems;
    public int FromIndex = int.MaxValue;
    public int ToIndex = int.MinValue;

    /// <summary>
    /// True once both bounds have moved off the sentinels that Reset sets.
    /// </summary>
    public bool IsPageDataUpdated { get { return FromIndex < int.MaxValue && ToIndex > int.MinValue; } }

    #region Init
    public PageData()
    {
        // Both bounds start at 0 here, so a new PageData already reports IsPageDataUpdated as
        // true.
        FromIndex = ToIndex = 0;
    }
    public PageData(string data)
    {
        // Null or empty input keeps the sentinel bounds and a total of 0.
        if (!string.IsNullOrEmpty(data))
        {
            // Reads the keys total, fromIndx and toIndx as integers.
            SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(data);
            TotalItems = json["total"].AsInt;
            FromIndex = json["fromIndx"].AsInt;
            ToIndex = json["toIndx"].AsInt;
        }
    }

    public static PageData JsonToPageData(string data)
    {
        // Reads the same JSON keys as the string constructor, but returns null for null or empty
        // input.
        if (!string.IsNullOrEmpty(data))
        {
            PageData pagedata = new PageData();
            SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(data);
            pagedata.TotalItems = json["total"].AsInt;

            pagedata.FromIndex = json["fromIndx"].AsInt;
            pagedata.ToIndex = json["toIndx"].AsInt;

            return pagedata;
        }
        else
            return null;
    }

    public void Reset()
    {
        FromIndex = int.MaxValue;
        ToIndex = int.MinValue;
    }
    #endregion
}
