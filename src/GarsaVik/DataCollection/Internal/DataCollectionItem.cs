/*
 * Holds the settings for one data-collection channel and the queue of JSON entries waiting for it.
 * Each entry appended through NextViewDataItem adds its text length to mDataLength and lowers the
 * in-progress counter. The counter is raised by setting IsProcessing to true. ClearCurrentViewData
 * empties the queue and resets the length. Nothing here sends or writes data.
 */
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;

namespace GarsaVik.DataCollection.Internal
{
    /// <summary>
    /// Per-type settings. It is serializable so Unity can edit it in the inspector.
    /// </summary>
    [System.Serializable]
    public class DataCollectionItemConfig
    {
        #region Fields
        public DataCollectionType Type;
        public string ServerURI;
        public List<string> SensetiveKeys;
        public int FileSize;
        public string FileExtension;

        /// <summary>
        /// Kept out of the inspector but still serialized, so it is left for code to set.
        /// </summary>
        [HideInInspector]
        public string LogDirectory;
        #endregion
    }

    public class DataCollectionItem {

        #region Fields

        private List<JSONNode> mViewDataCollection;
        /// <summary>
        /// Counts pending operations rather than holding a flag.
        /// </summary>
        private int mItemsProcessing;
        /// <summary>
        /// Running total of the characters in the queued entries' ToString output, reset only by
        /// ClearCurrentViewData.
        /// </summary>
        public int mDataLength;

        #endregion

        #region Constructor

        public DataCollectionItem()
        {
            this.mViewDataCollection = new List<JSONNode>();
            this.mItemsProcessing = 0;
        }

        #endregion

        #region Properties

        public List<JSONNode> ViewDataCollection
        {
            get
            {
                return this.mViewDataCollection;
            }
        }

        /// <summary>
        /// Setting true adds one and setting false takes one away, so each true needs a matching
        /// false. Two starts and one finish still read as processing.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return this.mItemsProcessing > 0;
            }

            set
            {
                if (value)
                    this.mItemsProcessing++;
                else
                    this.mItemsProcessing--;
            }
        }

        /// <summary>
        /// The getter returns the most recently added entry without removing it, or null when the
        /// list is empty.
        /// </summary>
        public JSONNode NextViewDataItem
        {
            get
            {
                if (this.mViewDataCollection == null || this.mViewDataCollection.Count == 0)
                    return null;

                return this.mViewDataCollection[this.mViewDataCollection.Count - 1];
            }
            set
            {
                if (this.mViewDataCollection == null)
                    this.mViewDataCollection = new List<JSONNode>();
                this.mViewDataCollection.Add(value);
                // A null value would throw here, after it has already been added to the list.
                this.mDataLength += value.ToString().Length;

                // Each stored item counts as one finished operation, which balances an earlier
                // IsProcessing = true.
                IsProcessing = false;
            }
        }
        #endregion

        /// <summary>
        /// Clears the current view data.
        /// </summary>
        public void ClearCurrentViewData()
        {
            // The list object stays the same, so any reference a caller got from
            // ViewDataCollection now sees it empty.
            this.mViewDataCollection.Clear();
            this.mDataLength = 0;
        }
    }

}
