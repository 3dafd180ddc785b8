/*
 * Key-based publish/subscribe hub. Static methods front a single persistent component whose
 * dictionary maps each key to a BroadcastItem holding that key's listeners. Adding creates the
 * item on the first listener, removing deletes it once its last listener leaves, and broadcasting
 * hands the data to the item, which calls every listener with the key. Add, broadcast and
 * RemoveAllListners create the hub on demand, while the RemoveLisnter overloads do nothing until
 * it exists.
 */
using System.Collections.Generic;
using GarsaVik.BroadcastService.Internal;
using UnityEngine;

namespace GarsaVik.BroadcastService
{
    public class BroadcastManager : MonoBehaviour
    {

        private static BroadcastManager mInstance;
        private Dictionary<BroadcastKeys, BroadcastItem> mBroadcastItemCollection;

        /// <summary>
        /// The dictionary is set here because the component is created through AddComponent.
        /// DontDestroyOnLoad keeps subscriptions across scene loads.
        /// </summary>
        private static BroadcastManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new GameObject("BroadcastManager").AddComponent<BroadcastManager>();
                    mInstance.mBroadcastItemCollection = new Dictionary<BroadcastKeys, BroadcastItem>();
                    DontDestroyOnLoad(mInstance.gameObject);
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Adds the listner for the specified key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="listner"></param>
        public static void AddListner(BroadcastKeys key, IBroadcastListner listner)
        {
            // Null listeners are ignored. Adding the same listener twice to one key keeps a single
            // entry, since BroadcastItem checks Contains first.
            if (listner != null)
            {
                BroadcastItem lItem = null;
                if (Instance.mBroadcastItemCollection.TryGetValue(key, out lItem))
                {
                    lItem.AddListner(listner);
                }
                else
                {
                    Instance.mBroadcastItemCollection.Add(key, new BroadcastItem(key, listner));
                }
            }
        }

        /// <summary>
        /// Adds the same liner for multiple keys
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="listner"></param>
        public static void AddListner(IBroadcastListner listner, params BroadcastKeys[] keys)
        {
            // Each key goes through the single-key overload, so a repeated key still adds the
            // listener only once.
            if (listner != null && keys != null)
            {
                foreach (var item in keys)
                {
                    AddListner(item, listner);
                }
            }
        }

        public static void AddListner(List<BroadcastKeys> keys, IBroadcastListner listner)
        {
            if (listner != null && keys != null)
            {
                foreach (var item in keys)
                {
                    AddListner(item, listner);
                }
            }
        }

        /// <summary>
        /// Removes the listner for the specified key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="listner"></param>
        public static void RemoveLisnter(BroadcastKeys key, IBroadcastListner listner)
        {
            // Uses mInstance rather than Instance, so removing a listener never creates the hub.
            if (mInstance != null)
            {
                BroadcastItem lItem = null;
                if (mInstance.mBroadcastItemCollection.TryGetValue(key, out lItem))
                {
                    lItem.RemoveListner(listner);
                    // An empty item is dropped, so the next AddListner for this key builds a new
                    // one.
                    if (lItem.ListnerCount == 0)
                    {
                        mInstance.mBroadcastItemCollection.Remove(key);
                    }
                }
            }

        }

        /// <summary>
        /// Removes the same listner for all keys
        /// </summary>
        /// <param name="key"></param>
        /// <param name="listner"></param>
        public static void RemoveLisnter(List<BroadcastKeys> key, IBroadcastListner listner)
        {
            if (mInstance != null)
            {
                BroadcastItem lItem = null;
                for (int i = 0; i < key.Count; i++)
                {
                    if (mInstance.mBroadcastItemCollection.TryGetValue(key[i], out lItem))
                    {
                        lItem.RemoveListner(listner);
                        if (lItem.ListnerCount == 0)
                        {
                            mInstance.mBroadcastItemCollection.Remove(key[i]);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Broadcasts The Message to  active subscribers(Listeners) for the given Broadcast Key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="datas"></param>
        public static void BroadcastMessage(BroadcastKeys key, params object[] datas)
        {
            BroadcastItem Items = null;
            // A key with no listeners does nothing, though the call still creates the hub if none
            // exists.
            if (Instance.mBroadcastItemCollection.TryGetValue(key, out Items))
            {
                Items.BroadcastMessage(datas);
            }
        }

        /// <summary>
        /// Removes all listners for the key.
        /// </summary>
        /// <param name="key">Key.</param>
        public static void RemoveAllListners (BroadcastKeys key)
        {
            // Drops the key's item whatever its listener count; an absent key leaves the
            // dictionary unchanged.
            Instance.mBroadcastItemCollection.Remove (key);
        }
    }
}
