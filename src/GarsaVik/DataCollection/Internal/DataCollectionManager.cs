/*
 * Owns one file handler per data collection type and routes log calls to them. Init loads a prefab
 * once as a persistent singleton, then creates a handler for each requested type that has a
 * matching config, pointing all of them at a DCLogs folder in the temporary cache. JSON entries
 * are filed under the active view's id, and each view change tells every handler to write out the
 * previous view's data. DeInit asks a handler to finish its queued work and forgets it.
 */
namespace GarsaVik.DataCollection.Internal
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;
    using SimpleJSON;
    using GarsaVik.Core;
    public class DataCollectionManager : MonoBehaviour
    {
        #region Constants

        public const string PREFABNAME = "DataCollectionManager";

        #endregion

        #region Properties
        /// <summary>
        /// Searched by Type in Init; the first match is used, and a type with no config gets no
        /// handler.
        /// </summary>
        public List<DataCollectionItemConfig> _Configs;
        public static DataCollectionManager mInstance;
        private Dictionary<DataCollectionType, DataCollecionFileHandler> mDataHandlers;
        #endregion

        #region Public Methods
        /// <summary>
        /// Null input is ignored and repeated calls add only missing types. Handlers share one
        /// directory, but each lists only files with its own extension, so each uploads only its
        /// own files.
        /// </summary>
        public static void Init(DataCollectionType[] types)
        {
            if (types == null)
            {
                return;
            }
            if (mInstance == null)
            {
                GameObject obj = (GameObject)Instantiate(Resources.Load(PREFABNAME));
                mInstance = obj.GetComponent<DataCollectionManager>();
                mInstance.mDataHandlers = new Dictionary<DataCollectionType, DataCollecionFileHandler>();
                // Keeps the manager and its child handler objects across scene loads.
                DontDestroyOnLoad(obj);
            }

            foreach (DataCollectionType type in types)
            {
                if (!mInstance.mDataHandlers.ContainsKey(type))
                {
                    DataCollectionItemConfig config = mInstance._Configs.Find(x => x.Type == type);
                    if (config != null)
                    {
                        config.LogDirectory = Application.temporaryCachePath + "/DCLogs";
                        mInstance.mDataHandlers.Add(type, DataCollecionFileHandler.Init(config, mInstance.gameObject));
                    }
                }
            }
        }

        public static void DeInit(DataCollectionType[] types)
        {
            foreach (DataCollectionType type in types)
            {
                DeInit(type);
            }
        }

        /// <summary>
        /// The handler finishes queued work before destroying itself, but it leaves the dictionary
        /// at once, so a later Init for the type creates a fresh handler.
        /// </summary>
        public static void DeInit(DataCollectionType type)
        {
            if (mInstance != null && mInstance.mDataHandlers != null && mInstance.mDataHandlers.ContainsKey(type))
            {
                mInstance.mDataHandlers[type].DeInit();
                mInstance.mDataHandlers.Remove(type);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Names passed to AddObserver in Awake; two of them match LogJSONData and SendData here.
        /// </summary>
        public class Method
        {
            public const string SENDDATA = "SendData";
            public const string LOGJSONDATA = "LogJSONData";
            public const string LOGCLICK = "LogClickEvent";
        }

        private void Awake()
        {
            DataCollectionNotifier.AddObserver(this, Method.LOGJSONDATA);
            DataCollectionNotifier.AddObserver(this, Method.SENDDATA);
            DataCollectionNotifier.AddObserver(this, Method.LOGCLICK);

        }

        private void Start()
        {
            ViewController.pInstance.AddVewUpdateListner(ViewUpdatedCallBack);
        }
        private void OnDestroy()
        {
        }

        /// <summary>
        /// Only the previous view is written out; a null previous view, as on the first switch, has
        /// nothing to flush.
        /// </summary>
        private void ViewUpdatedCallBack(ViewID currView, ViewID PrevView)
        {

            if (PrevView != null)
            {
                LogViewSwitch(PrevView.ViewId, PrevView.ViewName);
            }
        }

        #endregion

        #region Log

        /// <summary>
        /// Dropped silently when there is no view controller, no handler for the type or no active
        /// view.
        /// </summary>
        public void LogJSONData(KeyValuePair<DataCollectionType, string> data)
        {
            if (ViewController.pInstance != null && mDataHandlers.ContainsKey(data.Key) && ViewController.pInstance.ActiveView != null)
            {
                mDataHandlers[data.Key].AddData(data.Value, ViewController.pInstance.ActiveView.ViewId);
            }
        }

        private void LogViewSwitch(int viewId, string viewName)
        {
            foreach (var item in mDataHandlers)
            {
                switch (item.Key)
                {
                    case DataCollectionType.DataCollectionLog: item.Value.AddViewData(viewId, viewName, DataCollectionKeys.Actions); break;
                    case DataCollectionType.ClickLog: item.Value.AddViewData(viewId, viewName, DataCollectionKeys.ClickCollection); break;
                    case DataCollectionType.NotificationLog: item.Value.AddViewData(viewId, viewName, DataCollectionKeys.NotificationCollection); break;
                    default: item.Value.AddViewData(viewId, viewName, DataCollectionKeys.Datas); break;
                }
            }
        }

        /// <summary>
        /// Skips per-view collection and needs no active view; the handler uploads the data
        /// directly.
        /// </summary>
        public void SendData(KeyValuePair<DataCollectionType, string> data)
        {
            if (ViewController.pInstance != null && mDataHandlers.ContainsKey(data.Key))
            {
                mDataHandlers[data.Key].SendData(data.Value);
            }
        }

        #endregion
    }
}
