using System.Collections.Generic;

namespace GarsaVik.BroadcastService.Internal
{
    /// <summary>
    /// Listeners for one key, in order of subscription.
    /// </summary>
    public class BroadcastItem
    {
        /// <summary>
        /// Indicates the key
        /// </summary>
        BroadcastKeys Key;
        /// <summary>
        /// List Contains All the Object which are listning to the current broadcast key.
        /// </summary>
        List<IBroadcastListner> mListners;

        public BroadcastItem(BroadcastKeys key, IBroadcastListner listner)
        {
            Key = key;
            mListners = new List<IBroadcastListner>();
            AddListner(listner);
        }

        public int ListnerCount
        {
            get
            {
                if (mListners != null)
                {
                    return mListners.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Adds The Listner to the List.
        /// </summary>
        /// <param name="listner"></param>
        public void AddListner(IBroadcastListner listner)
        {
            // Each listener is held at most once, so one broadcast reaches it once however often
            // it subscribes.
            if (!mListners.Contains(listner))
            {
                mListners.Add(listner);
            }
        }
        /// <summary>
        /// Removes the listner from the List
        /// </summary>
        /// <param name="listner"></param>
        public void RemoveListner(IBroadcastListner listner)
        {
            mListners.Remove(listner);
        }

        /// <summary>
        /// Broad Cast the message to all the Listner Available for the Key.
        /// </summary>
        /// <param name="datas"></param>
        public void BroadcastMessage(object[] datas)
        {
            if (mListners != null)
            {
                // A listener may unsubscribe from this key while being notified, so a snapshot
                // of the list is walked.
                foreach (var item in mListners.ToArray())
                {
                    // Null listeners are skipped rather than failing the broadcast.
                    if (item != null)
                    {
                        item.BroadcastMessage(Key, datas);
                    }
                }
            }

        }

        /// <summary>
        /// Check For bool Availablity.
        /// </summary>
        /// <param name="lisner"></param>
        /// <returns></returns>
        public bool IsListnerAvailable(IBroadcastListner lisner)
        {
            return mListners.Contains(lisner);

        }
    }
}
