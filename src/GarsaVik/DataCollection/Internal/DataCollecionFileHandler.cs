/*
 * Buffers JSON log entries per view, writes them to local files and uploads those files one at a
 * time. New entries go through a coroutine queue that strips configured sensitive keys before the
 * result is attached to the view's DataCollectionItem. View switches and size overflows queue
 * coroutines that write the view's collected entries as one JSON record file. Update starts
 * whichever queue runner is idle and uploads one matching log file per frame. Parse, queue or sync
 * failures call Kill, which tears the handler down; DeInit first waits for queued work to drain.
 */
using GarsaVik.NetworkServices.HTTPService;

namespace GarsaVik.DataCollection.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using SimpleJSON;
    using UnityEngine;
    using GarsaVik.Core;

    public class DataCollecionFileHandler : MonoBehaviour
    {
        #region Properties
        /// <summary>
        /// Gates the public entry points; set by Init and cleared by DeInit or Kill.
        /// </summary>
        private bool mIsActive;
        /// <summary>
        /// Collected data per view id; an entry is created on the first AddData for that view and
        /// removed when a view-switch write runs.
        /// </summary>
        private Dictionary<int, DataCollectionItem> mDataLibrary;
        private DataCollectionItemConfig mConfig;

        // Data parser queue
        private Queue<KeyValuePair<int, IEnumerator>> mParserQueue = new Queue<KeyValuePair<int, IEnumerator>>();
        /// <summary>
        /// True while StartParseQueue runs, so Update starts at most one runner and entries are
        /// parsed in queue order.
        /// </summary>
        private bool mIsParserQueueRunning;

        // File writing queue
        private Queue<IEnumerator> mFileProcessingQueue = new Queue<IEnumerator>();
        private bool mIsFielQueueProcessing;

        /// <summary>
        /// Lists files whose extension exactly equals a dot plus the configured extension. A
        /// missing directory is created and null returned, so nothing is uploaded that call; a
        /// listing error kills the handler and also returns null.
        /// </summary>
        private List<FileInfo> mLogFiles
        {
            get
            {
                if (Directory.Exists(mConfig.LogDirectory))
                {
                    try
                    {
                        DirectoryInfo directory = new DirectoryInfo(mConfig.LogDirectory);
                        List<FileInfo> files = new List<FileInfo>();
                        foreach (FileInfo file in directory.GetFiles())
                        {
                            if (file.Extension == "." + mConfig.FileExtension)
                            {
                                files.Add(file);
                            }
                        }
                        return files;
                    }
                    catch (Exception)
                    {
                        this.Kill();
                        return null;
                    }
                }
                else
                {
                    Directory.CreateDirectory(mConfig.LogDirectory);
                    return null;
                }
            }
        }
        #endregion

        #region Unity Methods

        /// <summary>
        /// Creates the handler on a new child object named after the config type; config and
        /// library must be set before mIsActive and SyncFiles, which read them.
        /// </summary>
        public static DataCollecionFileHandler Init(DataCollectionItemConfig config, GameObject parent)
        {
            GameObject obj = NGUITools.AddChild(parent, new GameObject(config.Type.ToString()));
            DataCollecionFileHandler handler = obj.AddComponent<DataCollecionFileHandler>();
            handler.mConfig = config;
            handler.mDataLibrary = new Dictionary<int, DataCollectionItem>();
            // Uploads one leftover file right away; a failure there kills the handler again.
            handler.mIsActive = true;
            handler.SyncFiles();
            return handler;
        }

        /// <summary>
        /// Each frame starts an idle queue runner that has work, then uploads at most one leftover
        /// file, so N files take N frames. The null checks cover queues that Kill has cleared
        /// before the object is destroyed.
        /// </summary>
        private void Update()
        {
            if (!this.mIsParserQueueRunning)
            {
                if (this.mParserQueue != null && this.mParserQueue.Count > 0)
                    this.StartCoroutine(this.StartParseQueue());
            }
            if (!this.mIsFielQueueProcessing)
            {
                if (this.mFileProcessingQueue != null && this.mFileProcessingQueue.Count > 0)
                    this.StartCoroutine(this.StartFileWriting());
            }
            SyncFiles();
        }

        #endregion

        public void SendData(JSONNode jsonData)
        {
            if (!mIsActive)
            {
                return;
            }
            SendToSevice(jsonData, mConfig);
        }

        public void AddData(string data, int viewId)
        {
            if (!mIsActive)
            {
                return;
            }
            AddToCollection(data, viewId);
        }

        public void AddViewData(int viewId, string viewName,string key)
        {
            if (!mIsActive)
            {
                return;
            }

            // Only queued here; the write runs when Update starts StartFileWriting, after any
            // writes queued earlier.
            mFileProcessingQueue.Enqueue(WriteViewDataToFile(key, viewId, viewName, DateTime.Now));
        }

        public void ForcKill()
        {
            Kill();
        }

        /// <summary>
        /// Clearing mIsActive first makes the entry points reject new data while WaitForProcesses
        /// lets queued parses and writes finish before Kill.
        /// </summary>
        public void DeInit()
        {
            if (!mIsActive)
            {
                return;
            }
            mIsActive = false;
            StartCoroutine(WaitForProcesses());
        }

        #region Collection

        /// <summary>
        /// Parses synchronously so malformed JSON throws here and kills the handler; key filtering
        /// runs later on the parser queue.
        /// </summary>
        private void AddToCollection(string jsonData, int viewId)
        {
            try
            {

                JSONNode parsedJsonData = JSONNode.Parse(jsonData);
                DataCollectionItem viewItem;
                if (mDataLibrary.TryGetValue(viewId, out viewItem))
                {
                    // Checked against the raw string length before filtering. Example: 900 counted
                    // characters, FileSize 1000 and a 200-character entry give 1100, so a flush
                    // write is queued that keeps the view in the library and names the record
                    // after the active view.
                    if (viewItem.mDataLength + jsonData.Length > mConfig.FileSize)
                    {
                        mFileProcessingQueue.Enqueue(WriteViewDataToFile("File", viewId, ViewController.pInstance.ActiveView.ViewName,
                            DateTime.Now, false));
                    }
                    // WriteViewDataToFile waits while this flag is set before reading the item's
                    // entries.
                    viewItem.IsProcessing = true;
                }
                else
                {
                    viewItem = new DataCollectionItem();
                    viewItem.IsProcessing = true;
                    mDataLibrary.Add(viewId, viewItem);
                }
                mParserQueue.Enqueue(new KeyValuePair<int, IEnumerator>(viewId, RemoveSensitiveKeys(parsedJsonData)));
            }
            catch (Exception e)
            {
                PickitUtils.Log("Data Collection Terminating || Reason :" + e.Message, LogColor.Red);
                Kill();
            }
        }
        private IEnumerator StartParseQueue()
        {
            mIsParserQueueRunning = true;
            while (mParserQueue.Count > 0)
            {
                KeyValuePair<int, IEnumerator> currentProcess = mParserQueue.Dequeue();
                Coroutine<string> routine = this.StartCoroutine<string>(currentProcess.Value);
                yield return routine.mCoroutine;
                try
                {
                    if (routine.Exception != null)
                    {
                        throw (routine.Exception);
                    }
                    // If a view-switch write has already removed the view, the entry is dropped.
                    DataCollectionItem parsedItem;
                    if (mDataLibrary.TryGetValue(currentProcess.Key, out parsedItem))
                    {
                        parsedItem.NextViewDataItem = JSONArray.Parse(routine.Value);
                    }
                }
                catch (Exception e)
                {
                    PickitUtils.Log("Data Collection Terminating || Reason :" + e.Message, LogColor.Red);
                    Kill();
                    // The break is required: Kill sets mParserQueue to null, so the next while
                    // check would throw.
                    break;
                }
            }
            mIsParserQueueRunning = false;
        }

        /// <summary>
        /// Top-level filter pass: sensitive keys are dropped, values with children are filtered
        /// recursively by RemoveKeys, and a frame is yielded after each such value. Example with
        /// sensitive key "email": {"a":"1","u":{"email":"x","n":"2"}} becomes
        /// {"a":"1","u":{"n":"2"}}.
        /// </summary>
        private IEnumerator RemoveSensitiveKeys(JSONNode jsonData)
        {
            if (mConfig.SensetiveKeys == null || mConfig.SensetiveKeys.Count == 0)
            {
                yield return jsonData.ToString();
            }

            JSONNode finalNode = JSONNode.Parse("{}");

            foreach (KeyValuePair<string, JSONNode> item in jsonData.KeyValuePairs)
            {
                // A count above zero marks an object or array with children; an empty one is
                // handled like a leaf value.
                if (item.Value.Count > 0)
                {
                    if (!mConfig.SensetiveKeys.Contains(item.Key))
                    {
                        finalNode.Add(item.Key, RemoveKeys(item.Value));
                    }
                    yield return null;
                }
                else if (!mConfig.SensetiveKeys.Contains(item.Key))
                {
                    finalNode.Add(item.Key, item.Value);
                }
            }

            yield return finalNode.ToString();
        }

        /// <summary>
        /// Synchronous recursion for nested values: arrays are rebuilt with each element filtered,
        /// and objects keep only non-sensitive keys, so a sensitive key is removed at any depth
        /// together with everything under it.
        /// </summary>
        private JSONNode RemoveKeys(JSONNode jsonData)
        {
            if (mConfig.SensetiveKeys == null || mConfig.SensetiveKeys.Count == 0)
            {
                return jsonData;
            }

            JSONNode finalNode = JSONNode.Parse("{}");
            JSONArray itemArray = jsonData.AsArray;
            if (itemArray != null)
            {
                JSONNode finalArray = JSONNode.Parse("[]");
                foreach (JSONNode item in itemArray)
                {
                    finalArray.Add(RemoveKeys(item));
                }
                return finalArray;
            }

            foreach (KeyValuePair<string, JSONNode> item in jsonData.KeyValuePairs)
            {
                if (item.Value.Count > 0)
                {
                    if (!mConfig.SensetiveKeys.Contains(item.Key))
                    {
                        finalNode.Add(item.Key, RemoveKeys(item.Value));
                    }
                }
                else if (!mConfig.SensetiveKeys.Contains(item.Key))
                {
                    finalNode.Add(item.Key, item.Value);
                }
            }

            return finalNode;
        }

        #region File Handling

        /// <summary>
        /// Runs queued writes strictly one after another; reading the result sits in the try so an
        /// exception from the finished routine kills the handler, and the break avoids the queue
        /// Kill set to null.
        /// </summary>
        private IEnumerator StartFileWriting()
        {
            mIsFielQueueProcessing = true;
            while (mFileProcessingQueue.Count > 0)
            {
                IEnumerator currentProcess = mFileProcessingQueue.Dequeue();
                Coroutine<bool> routine = this.StartCoroutine<bool>(currentProcess);
                yield return routine.mCoroutine;
                try
                {
                    bool isCompleted = routine.Value;
                }
                catch (Exception e)
                {
                    PickitUtils.LogCriticalError("Data Collection Terminating || Reason :" + e.Message);
                    Kill();
                    break;
                }
            }

            mIsFielQueueProcessing = false;
        }

        /// <summary>
        /// Builds one record: the view's entries under the given key plus view id, view name, UTC
        /// date stamp and both device identifiers. View switches pass doRemoveFromLib true and drop
        /// the view; size flushes pass false and only clear current data. An unknown view still
        /// yields a record with an empty array.
        /// </summary>
        private IEnumerator WriteViewDataToFile(string key, int viewID, string viewName, DateTime dateTime, bool doRemoveFromLib = true)
        {
            JSONNode jsonArray = JSONNode.Parse("[]");
            DataCollectionItem viewItem;
            if (mDataLibrary.TryGetValue(viewID, out viewItem))
            {
                while (viewItem.IsProcessing)
                {
                    yield return null;
                }
                for (int i = 0; i < viewItem.ViewDataCollection.Count; i++)
                {
                    // Rechecked because the collection can change during the per-entry yields.
                    if (i < viewItem.ViewDataCollection.Count)
                    {
                        jsonArray.Add(viewItem.ViewDataCollection[i]);
                    }
                    yield return null;
                }

                if (doRemoveFromLib)
                {
                    mDataLibrary.Remove(viewID);
                }
                else
                {
                    viewItem.ClearCurrentViewData();
                }
            }

            JSONNode jsonData = JSONNode.Parse("{}");

            jsonData.Add(key, jsonArray);
            jsonData.Add(DataCollectionKeys.ViewID, viewID.ToString());
            jsonData.Add(DataCollectionKeys.ViewName, viewName);
            jsonData.Add(DataCollectionKeys.DateStamp, PickitUtils.ConvertLocalTimeToUTC(DateTime.Now).ToString());
            jsonData.Add(DataCollectionKeys.UDID, SystemInfo.deviceUniqueIdentifier);
            jsonData.Add(DataCollectionKeys.UUID_EXT, UserProperty.UDID_EXTERNAL);

            WriteToFile(jsonData);
            yield return true;
        }

        private void WriteToFile(JSONNode data)
        {
            // Names come from UTC time on a 12-hour clock to the millisecond; 14:05:09.123 UTC
            // gives 02_05_09_123_PM plus the extension.
            string filePath = mConfig.LogDirectory + Path.DirectorySeparatorChar +
                              DateTime.UtcNow.ToUniversalTime().ToString("hh_mm_ss_fff_tt") + "." + mConfig.FileExtension;
            try
            {
                // A failed write is only logged, unlike the other steps, which kill the handler.
                File.WriteAllText(filePath, data.ToString());
            }
            catch (Exception e)
            {
                PickitUtils.LogCriticalError("File Ex : " + e.ToString());
            }
        }

        /// <summary>
        /// Uploads only the first listed file per call and deletes it as soon as the send call
        /// returns; an unreadable or unparsable file kills the handler.
        /// </summary>
        private void SyncFiles()
        {
            try
            {
                List<FileInfo> files = mLogFiles;
                if (files != null && files.Count > 0)
                {
                    string localFileData = File.ReadAllText(files[0].FullName);
                    JSONNode fileData = JSONNode.Parse(localFileData);
                    SendToSevice(fileData, mConfig);
                    File.Delete(files[0].FullName);
                }
            }
            catch (Exception e)
            {
                PickitUtils.LogCriticalError("Data Collection Terminating || Reason :" + e.Message);
                Kill();
            }
        }

        #endregion

        /// <summary>
        /// ServerURI becomes the request-method argument of SendRequest, which sends nothing when
        /// it is empty or the node is null.
        /// </summary>
        private void SendToSevice(JSONNode jsondata, DataCollectionItemConfig config)
        {
            DataCollectionRequest.SendRequest(mConfig.ServerURI, jsondata);
        }

        #endregion

        #region Operations
 
        /// <summary>
        /// Polls each frame until no parse or write work is queued or still running.
        /// </summary>
        private IEnumerator WaitForProcesses()
        {
            while (mParserQueue.Count > 0 || mFileProcessingQueue.Count > 0 || mIsParserQueueRunning || mIsFielQueueProcessing)
            {
                yield return null;
            }
            Kill();
        }

        /// <summary>
        /// Clears all state and destroys the GameObject. Later public calls return early only if
        /// they check mIsActive, which this method resets.
        /// </summary>
        private void Kill()
        {
            mIsActive = false;
            mDataLibrary = null;
            mConfig = null;
            mParserQueue = null;
            mFileProcessingQueue = null;
            // Unity's overloaded comparison reports a destroyed component as null, so a repeated
            // Kill skips StopAllCoroutines and Destroy.
            if (this != null && this.gameObject != null)
            {
                StopAllCoroutines();
                Destroy(this.gameObject);
            }
        }

        #endregion

    }
}
