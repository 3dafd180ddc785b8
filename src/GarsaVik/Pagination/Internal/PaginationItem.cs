/*
 * Keeps one data row of a paginated list and the optional scene item that shows it. PaginationData
 * holds a row's indexes, key, type and payload. Its InitGO creates a PaginationItem from the
 * handler's prefab, and DestroyGO removes it. While the handler reports dragging, each item tests
 * its bounds sprite against the handler's panel every frame and reports visibility changes back to
 * the handler, which decides which rows to create or destroy. The payload goes to the AssetParser
 * each time a row's data is set.
 */
using UnityEngine;
using GarsaVik.Pagination;
using System;
using GarsaVik.Asset;

namespace GarsaVik.Pagination.Internal
{

    [Serializable]
    public class PagingItemStateEvent : UnityEngine.Events.UnityEvent<bool>
    { }

    //Template Item
    public class PaginationItem : MonoBehaviour
    {
        public AssetParser _ParserHandle;

        public UIBasicSprite _BoundsSprite;

        [Header("Item Busy State CallBack")]
        public PagingItemStateEvent _BusyCallBack = new PagingItemStateEvent();

        private PaginationData mThisData;

        private PaginationHandler mHandler;

        private bool mIsVisible;

        private Vector3 mTempPosition;

        public PaginationHandler paginationHandler { get { return mHandler; } }

        #region Static Methods
        /// <summary>
        /// Creates the prefab as a child of the handler's object and pushes the row's payload at
        /// once, so the item is filled before Start runs.
        /// </summary>
        public static PaginationItem Init(PaginationHandler handler, MonoBehaviour target, PaginationData data)
        {
            PaginationItem ret = NGUITools.AddChild(handler.gameObject, handler._Prefab).GetComponent<PaginationItem>();

            ret.mHandler = handler;

            ret.mThisData = data;

            ret.SetData(data.DataCollection);

            return ret;
        }
        #endregion

        private void Start()
        {
            // A zero InitPos, the default from PaginationData.InitGO, leaves the item where the
            // table placed it.
            if (mThisData.InitPos != default(Vector3))
            {
                transform.localPosition = mThisData.InitPos;
            }
        }

        private void Update()
        {
            // Visibility is only polled while the scroll view has momentum. Reading IsDraging can
            // also start the handler's refresh once movement stops.
            if (mHandler.IsDraging)
                UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            bool visibility = mHandler._Panel.IsVisible(_BoundsSprite);
            // The handler is told before the row records the new state, so inside OnStateChanged
            // data.IsVisible still holds the previous value.
            if (mIsVisible != visibility)
            {
                mHandler.OnStateChanged(visibility, ref mThisData);
                mIsVisible = visibility;
            }

            mThisData.Visibility(visibility);
        }
        
        public void DestroyItem()
        {
            Destroy(gameObject);
        }

        public void UpdateItem()
        {
            SetData(mThisData.DataCollection);
        }

        private void SetData(object[] dataCollection)
        {
            // A null or empty payload skips the parser and reports not busy. The callback fires
            // only when listeners were set in the inspector, since GetPersistentEventCount ignores
            // ones added at runtime.
            if (dataCollection != null && dataCollection.Length > 0)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                _ParserHandle.SetAsset(this, dataCollection);
#pragma warning restore CS0618 // Type or member is obsolete

                if (_BusyCallBack.GetPersistentEventCount() > 0)
                    _BusyCallBack.Invoke(true);
            }
            else
            {
                if (_BusyCallBack.GetPersistentEventCount() > 0)
                    _BusyCallBack.Invoke(false);
            }
        }

        public int GetItermID()
        {
            return mThisData.ItemIndex;
        }

    }
    
    public class PaginationData 
    {
        public int ItemIndex;
        public int DataIndex;
        public int Key;
        public int TypeId;

        public MonoBehaviour Target;
        public PaginationItem Instance;

        public Vector3 InitPos;

        protected bool mIsVisible;

        private PaginationHandler mHandler;
        private object[] mDataCollection;

        public PaginationData(int itemIndex, int dataIndex, int key, int typeId, object[] objects, PaginationHandler handler, MonoBehaviour target)
        {
            ItemIndex = itemIndex;
            DataIndex = dataIndex;
            Key = key;
            TypeId = typeId;
            DataCollection = objects;

            mHandler = handler;
            Target = target;
            mIsVisible = false;
        }


        /// <summary>
        /// Setting the payload refreshes the scene item at once when one exists. Otherwise the
        /// value waits for InitGO.
        /// </summary>
        public object[] DataCollection
        {
            get { return mDataCollection; }
            set
            {
                mDataCollection = value;
                if (IsInit)
                    UpdateItem();
            }
        }

        public bool IsVisible { get { return mIsVisible; } }

        public bool IsInit { get { return Instance != null ? true : false; } }


        /// <summary>
        /// Does nothing when an item already exists, so repeated calls keep the first position.
        /// </summary>
        public void InitGO(Vector3 position = default(Vector3))
        {
            if (!IsInit)
            {
                InitPos = position;
                Instance = PaginationItem.Init(mHandler, Target, this);
            }
        }

        /// <summary>
        /// Only valid when IsInit is true, since it goes straight to the instance.
        /// </summary>
        public void UpdateItem()
        {
            Instance.UpdateItem();
        }

        public void Visibility(bool isVisible)
        {
            mIsVisible = isVisible;
        }

        /// <summary>
        /// Resetting the visible flag lets the handler treat the row as newly shown if it is
        /// created again.
        /// </summary>
        public void DestroyGO()
        {
            if (IsInit)
            {
                Instance.DestroyItem();
                mIsVisible = false;
                Instance = null;
            }
        }
    }
}
