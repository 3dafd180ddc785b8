/*
 * Records which on-screen button was pressed, plus optional key/value details, and sends each
 * press to DataCollectionNotifier.LogClickEvent. The static helpers find or add the ClickTracker
 * on a button's GameObject. SetButtonId stores a ClickData and puts OnButtonClicked at the front
 * of the button's onClick list, so the tracker runs before the button's own handlers.
 * SetButtonInfo fills a per-component dictionary that LogData copies into a JSON object on each
 * press. When pressed, the ClickData whose ViewId equals ViewController.pInstance.ActiveView is
 * chosen, falling back to the first entry.
 */
using GarsaVik.DataCollection;
using SimpleJSON;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GarsaVik.DataCollection.ClickTracking
{
    public class ClickTracker : MonoBehaviour
    {
        #region Fields
        
        /// <summary>
        /// Prefix for keys made when SetButtonInfo gets a value with no key.
        /// </summary>
        private const string DEFAULTKEY = "k";

        public List<ClickData> _ClickDataItems;
        private Dictionary<string, string> mClickInfo;

        #endregion

        #region Properties

        /// <summary>
        /// The key numbers one past the current entry count: with no dictionary it is "k1", with
        /// two entries it is "k3". If a caller already used "k3" by hand, the new value is dropped,
        /// because SetButtonInfo keeps the first value for a key.
        /// </summary>
        private string DefaultKey
        {
            get
            {
                if (mClickInfo == null)
                    return DEFAULTKEY + 1;

                return DEFAULTKEY + (mClickInfo.Count + 1);
            }
        }

        #endregion

        /// <summary>
        /// Reached through the EventDelegate that SetButtonId or AttachClickTracker adds to the
        /// button's onClick.
        /// </summary>
        public void OnButtonClicked()
        {
            if (_ClickDataItems.Count <= 0)
                return;

            ClickData clickData = null;

            // Prefers the entry for the view now active, so one button can report a different id
            // per view.
            clickData = _ClickDataItems.FirstOrDefault(x => x.ViewId == ViewController.pInstance.ActiveView);

            // With no match, the first registered entry is used, so a press is still logged.
            if (clickData == null)
                clickData = _ClickDataItems[0];

            if (clickData != null)
                LogData(clickData);

            
        }

        /// <summary>
        /// If an entry with this buttonId already exists, nothing happens at all, including the
        /// callback wiring. The new entry's VarientId is "-1".
        /// </summary>
        public void SetButtonId(int buttonId, string buttonName, UIButton button, ViewID view = null)
        {
            if (_ClickDataItems == null)
                _ClickDataItems = new List<ClickData>();


            // Lets make sure we dont already have the click data
            if (!_ClickDataItems.Exists(x => x.ButtonId == buttonId)) {
                SetButtonId(new ClickData(buttonId, buttonName, view, "-1"), button);
            }
        }

        /// <summary>
        /// The data is added only for a new ButtonId, but the callback is rewired on every call.
        /// </summary>
        public void SetButtonId(ClickData data, UIButton button)
        {
            if (_ClickDataItems == null)
                _ClickDataItems = new List<ClickData>();

            if (!_ClickDataItems.Exists(x => x.ButtonId == data.ButtonId))
                _ClickDataItems.Add(data);


            // Removing before inserting keeps repeated calls from adding the tracker more than
            // once, as long as EventDelegate.Remove finds the earlier delegate equal to this new
            // one.
            EventDelegate onClickTracker = new EventDelegate(this, "OnButtonClicked");
            
            // Also remove old callback, if any
            EventDelegate.Remove(button.onClick, onClickTracker);

            // Check whether button already has any onclick listeners and insert before it
            if (button.onClick != null && button.onClick.Count > 0)
            {
                // Index 0 makes the tracker fire before the listeners that are already there.
                button.onClick.Insert(0, onClickTracker);
            }

            else
            {
                // Form trackerDelegate to attached
                onClickTracker.AttachTo(button.onClick);
            }
        }
        
        /// <summary>
        /// Null or empty values are ignored. Other values are stored under the next generated key.
        /// </summary>
        public void SetButtonInfo(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            SetButtonInfo(DefaultKey, value);
        }

        /// <summary>
        /// Entries need a non-empty key and value. A repeated key keeps its first value.
        /// </summary>
        public void SetButtonInfo(string key, string value)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
                return;

            if (mClickInfo == null)
                mClickInfo = new Dictionary<string, string>();

            if (!mClickInfo.ContainsKey(key))
                mClickInfo.Add(key, value);
            
        }

        /// <summary>
        /// Does nothing when the button has no ClickTracker. Unlike SetButtonInfo, it never adds
        /// one. It appends the delegate without checking whether it is already there.
        /// </summary>
        public static void AttachClickTracker(UIButton button)
        {
            ClickTracker clickTracker = button.gameObject.GetComponent<ClickTracker>();
            
            if(clickTracker != null)
            {
                // Form trackerDelegate to attached
                EventDelegate trackerDelegate = new EventDelegate(clickTracker, "OnButtonClicked");

                // Add Listeners
                trackerDelegate.AttachTo(button.onClick);
            }
            
        }

        public static void AttachClickTracker(int buttonId, UIButton button)
        {
            ClickTracker.AttachClickTracker(buttonId, "none", button);
        }

        /// <summary>
        /// Both steps need an existing ClickTracker. SetButtonId then also inserts the tracker at
        /// the front of onClick, after this method has already appended it.
        /// </summary>
        public static void AttachClickTracker(int buttonId, string buttonName, UIButton button) {
            ClickTracker clickTracker = button.gameObject.GetComponent<ClickTracker>();

            if (clickTracker != null) {
                // Form trackerDelegate to attached
                EventDelegate trackerDelegate = new EventDelegate(clickTracker, "OnButtonClicked");

                // Add Listeners
                trackerDelegate.AttachTo(button.onClick);
            }

            // Also lets set button id
            if (clickTracker != null)
                clickTracker.SetButtonId(buttonId, buttonName, button);
        }

        /// <summary>
        /// Adds a ClickTracker to the button if it has none, so info can be set before any id is
        /// registered.
        /// </summary>
        public static void SetButtonInfo(UIButton button, string value)
        {
            ClickTracker clickTracker = button.GetComponent<ClickTracker>();

            if (clickTracker == null)
                clickTracker = button.gameObject.AddComponent<ClickTracker>();

            clickTracker.SetButtonInfo(value);
        }

        public static void SetButtonInfo(UIButton button, string key, string value)
        {
            ClickTracker clickTracker = button.GetComponent<ClickTracker>();

            if (clickTracker == null)
                clickTracker = button.gameObject.AddComponent<ClickTracker>();

            clickTracker.SetButtonInfo(key, value);
        }

        #region PrivateMethods
        /// <summary>
        /// With no info, the event is sent with null details instead of an empty object.
        /// </summary>
        private void LogData(ClickData data)
        {
            if (mClickInfo != null && mClickInfo.Count > 0)
            {
                // Starts from an empty JSON object and adds each dictionary pair as a string
                // field.
                JSONNode clickInfo = JSONNode.Parse("{}");
                
                foreach(KeyValuePair<string,string> item in mClickInfo)
                    clickInfo.Add(item.Key, item.Value);

                DataCollectionNotifier.LogClickEvent(data, clickInfo);
                return;
            }

            DataCollectionNotifier.LogClickEvent(data, null);
        }
        #endregion
    }

    /// <summary>
    /// Marked serializable so Unity can store and edit the public fields, and so the
    /// _ClickDataItems list, in the inspector.
    /// </summary>
    [System.Serializable]
    public class ClickData
    {
        public string ButtonName = "none";
        public ViewID ViewId;
        public int ButtonId;
        public string VarientId;

        /// <summary>
        /// This overload leaves ButtonName at its default "none".
        /// </summary>
        public ClickData(int buttonId, ViewID view = null, string varientId = "-1")
        {
            this.ViewId = view;
            this.ButtonId = buttonId;
            this.VarientId = varientId;
        }

        public ClickData(int buttonId, string buttonName, ViewID view = null, string varientId = "-1") {
            this.ViewId = view;
            this.ButtonId = buttonId;
            this.VarientId = varientId;
            this.ButtonName = buttonName;
        }
    }
}
