/*
 * Keeps handlers keyed by instance id, each with a layer and an active flag, and re-sorts the
 * dictionary by ascending layer after most changes through SortCollection. Sorting also marks only
 * the first (lowest-layer) entry visible and fires each item's callback. Pop and Peek read the
 * last active entry in that order, which is the active handler with the highest layer. New entries
 * enter only through EnableHandler, which calls the private Push.
 */
using System.Linq;
using System.Collections.Generic;

public class CustomStack<T> 
{
    public delegate void OnStateChanged(bool isVisible, bool isActive);

    public class StackItem
    {
        public T Handler;
        public int Layer;
        public OnStateChanged OnStateChange;

        private bool mIsActive = false;
        private bool mIsVisible = false;

        public bool IsVisible 
        {
            get { return mIsVisible; }
            set 
            {
                mIsVisible = value;
                // Only the IsVisible setter raises the callback, passing the current active flag.
                // Setting IsActive notifies no one, and the callback fires on every assignment
                // even when the value is unchanged.
                if (OnStateChange != null)
                {
                    OnStateChange(mIsVisible, mIsActive);
                }
            }
        }

        public bool IsActive 
        {
            get { return mIsActive; }
            set 
            { 
                mIsActive = value;
            }
        }
    }
	
    readonly object mLockObject;
    Dictionary<int, StackItem> mCollection;

    public CustomStack() 
    {
        mLockObject = new object();
        mCollection = new Dictionary<int, StackItem>();
    }

    public int Count 
    {
        get 
        {
            if (mCollection != null && mCollection.Count > 0)
            {
                // Only active items are counted; inactive ones stay stored and still take part in
                // sorting and visibility.
                return mCollection.Count(x =>
                { 
                    bool activeState = true;
                    return x.Value != null && x.Value.IsActive == activeState; 
                });
            }
            return 0;
        }
    }

    void Push(int key, T data, int layer, OnStateChanged stateChangeCB, bool isActicve = true)
    {
        if (mCollection == null)
            mCollection = new Dictionary<int, StackItem>();

        StackItem current = null;
        // For an existing key only the active flag is updated; the new data, layer and callback
        // are ignored.
        if (mCollection.TryGetValue(key, out current))
        {
            current.IsActive = isActicve;
        }
        else 
        {
            mCollection.Add(key, new StackItem() 
                {
                    Handler = data,
                    IsActive = isActicve,
                    Layer = layer,
                    OnStateChange = stateChangeCB
                });
        }
        PickitUtils.Log("[CStack] Push Count : " + mCollection.Count);
        SortCollection();
    }
    
    public T Pop()
    {
        // Example: B at layer 0, A at layer 2 and an inactive C at layer 5 sort as B, A, C. The
        // last active entry is A, so A is removed and returned while B stays visible. With no
        // active item the result is default(T).
        KeyValuePair<int, StackItem> lastActive = GetLastActiveItem();
        T result = default(T);
        if (lastActive.Value != null)
        {
            mCollection.Remove(lastActive.Key);
            PickitUtils.Log("[CStack] Pop Count : " + mCollection.Count);
            result = lastActive.Value.Handler;
        }
        SortCollection();
        return result;
    }

    public T Peek()
    {
        KeyValuePair<int, StackItem> lastActive = GetLastActiveItem();
        if (lastActive.Value != null)
        {
            return lastActive.Value.Handler; 
        }
        return default(T);
    }

    public void DisableHandler(int instanceId)
    {
        lock (mLockObject)
        {
            StackItem handler;
            if (mCollection != null && mCollection.TryGetValue(instanceId, out handler))
            {
                // No sort follows, so visibility is not recomputed here.
                handler.IsActive = false;
            }
        }
    }

    public void EnableHandler(int instanceId, T data, int layer, OnStateChanged stateChangeCB)
    {
        lock (mLockObject)
        {
            StackItem handler;
            if (mCollection != null && mCollection.TryGetValue(instanceId, out handler))
            {
                handler.IsActive = true;
                SortCollection();
            }
            else
            {
                Push(instanceId, data, layer, stateChangeCB);
            }
        }
    }

    public bool RemoveHandler(int instanceId)
    {
        lock (mLockObject)
        {
            if (mCollection != null)
            {
                bool result = mCollection.Remove(instanceId);
                SortCollection();
                return result;
            }
        }
        return false;
    }

    void SortCollection()
    {
        lock (mLockObject)
        {
            if (mCollection != null)
            {
                // Rebuilds the dictionary by inserting entries in ascending Layer order, because
                // later steps treat enumeration order as stack order. OrderBy is stable, so equal
                // layers keep their previous relative order.
                mCollection = mCollection.OrderBy(x => x.Value.Layer).ToDictionary(x => x.Key, x => x.Value);
            }
            int itr = 0;
            // Every entry is visited, so each item's callback fires on every sort, and only the
            // first entry is marked visible.
            foreach (var kvPair in mCollection)
            {
                kvPair.Value.IsVisible = itr == 0;
                ++itr;
            }
        }
    }

    KeyValuePair<int, StackItem> GetLastActiveItem() 
    {
        lock (mLockObject)
        {
            if (mCollection != null && mCollection.Count > 0)
            {
                // When nothing is active, this returns a default pair with a null Value, which the
                // callers check for.
                return mCollection.LastOrDefault(x => 
                    { 
                        bool activeState = true;
                    return x.Value != null && x.Value.IsActive == activeState; 
                });
            }
        }
        return new KeyValuePair<int, StackItem>();
    }
}
