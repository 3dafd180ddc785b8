/*
 * Keeps object items under unique int keys and files each key in a list for its priority, inside a
 * sorted map where the smallest priority number counts as highest. Add stores the item, then files
 * the key, and both maps are created lazily on the first Add. Remove and RemoveAllItemsOf drop
 * entries from both maps, while UpdatePriority moves only the key's filing. Until something is
 * added, most lookups return null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PriorityQueue
{
	// multiple list pointers and dictionary to item
	SortedDictionary<int, List<int>> mPriorityKeyCollection;
	Dictionary<int, object> mKeyDataCollection;
	/// <summary>
	/// Used whenever Add receives -1 as its priority; it stays 0 with the parameterless
	/// constructor.
	/// </summary>
	int mDefaultPriority;

	public PriorityQueue(int DefaultPriority)
	{
		mDefaultPriority = DefaultPriority;
	}

	public PriorityQueue()
	{

	}

	public object this[int Key]
	{
		get
		{
			return mKeyDataCollection[Key];
		}

	}

	public bool Add(int key, object item , int priority = -1)
	{
		if(mKeyDataCollection == null)
		{
			mKeyDataCollection = new Dictionary<int, object>();
		}

		// -1 is the marker for "use the default", so -1 itself can never be stored as a priority.
		if(priority == -1)
		{
			priority = mDefaultPriority;
		}

		// A duplicate key leaves the existing item and its priority untouched and returns false
		// before anything is filed.
		if(!mKeyDataCollection.ContainsKey(key))
		{
			mKeyDataCollection.Add(key , item);
		}
		else
		{
			return false;
		}

		AddPriorityCollection (priority, key);

		return true;
	}

	private void AddPriorityCollection(int priority, int key)
	{
		if(mPriorityKeyCollection == null)
		{
			mPriorityKeyCollection = new SortedDictionary<int , List<int>>();
		}

		if(mPriorityKeyCollection.ContainsKey(priority))
		{
			if(mPriorityKeyCollection[priority] == null)
			{
				mPriorityKeyCollection[priority] = new List<int>();
			}
			mPriorityKeyCollection[priority].Add(key);
		}
		else
		{
			mPriorityKeyCollection.Add(priority , new List<int> () { key });
		}

	}


	public object GetHighPriorityItem()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}
		int key = 0;

		// SortedDictionary enumerates in ascending key order, so the first non-empty bucket has
		// the smallest priority number, and its first key is the earliest one filed there.
		foreach(var item in mPriorityKeyCollection)
		{
			if(item.Value.Count > 0)
			{
				foreach(var sub in item.Value)
				{
					key = sub;
					break;
				}
				break;
			}
		}
		if(key != 0)
		{
			return mKeyDataCollection[key];
		}
		return null;
	}

	public object[] GetHighPriorityItems()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}

		int key = 0;

		foreach(var item in mPriorityKeyCollection)
		{
			if(item.Value.Count > 0)
			{
				key = item.Key;
				break;
			}
		}

		if(!mPriorityKeyCollection.ContainsKey(key))
		{
			return null;
		}
		return	GetAllItemsOf(key);
	}

	public object GetLowPriorityItem()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}

		int key = 0;

		// The loop never stops early, so key ends as the last-filed key of the largest non-empty
		// priority number. The inner loop reads only index Count - 1 and then breaks.
		foreach(var item in mPriorityKeyCollection)
		{
			if(item.Value.Count > 0)
			{
				for(int i = item.Value.Count - 1 ; i >= 0; i--)
				{
					key = item.Value[i];
					break;
				}

			}
		}
		if(key > 0)
		{
			return mKeyDataCollection[key];
		}
		return null;
	}

	public object[] GetLowPriorityItems()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}

		int key = 0;

		// Every bucket is visited without a break, so key ends as the largest priority number that
		// still has keys.
		foreach(var item in mPriorityKeyCollection)
		{
			if(item.Value.Count > 0)
			{
				key = item.Key;
			}
		}

		// If no bucket has items, null is returned.
		if(!mPriorityKeyCollection.ContainsKey(key))
		{
			return null;
		}
		return	GetAllItemsOf(key);
	}

	public object[] GetAllItemsOf(int Priority)
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}
		// Keys are turned into items in filing order; if no bucket exists for Priority, the
		// indexer throws KeyNotFoundException.
		object[] retData = new object[mPriorityKeyCollection[Priority].Count];
		for(int i = 0; i < mPriorityKeyCollection[Priority].Count ; i++)
		{
			retData[i] = mKeyDataCollection[mPriorityKeyCollection[Priority][i]];
		}
		return retData;
	}

	public bool Remove(int key)
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return false;
		}

		// The data entry goes first, then the key's filing, and the returned result comes from the
		// filing step.
		if(mKeyDataCollection.ContainsKey(key))
		{
			mKeyDataCollection.Remove(key);
			return RemovePriority(key);
		}
		return false;
	}

	/// <summary>
	/// A linear search over the buckets in ascending priority order; it stops at the first list
	/// that contains key.
	/// </summary>
	private bool RemovePriority(int key)
	{
		int priority = 0;
		bool found = false;

		foreach(var item in mPriorityKeyCollection)
		{
			if(item.Value.Contains(key))
			{
				priority = item.Key;
				found = true;
				break;
			}
		}

		// Only a key found in some bucket, priority 0 included, is removed.
		if(found)
		{
			var list = mPriorityKeyCollection[priority];
			list.Remove(key);
			if(list != null && list.Count > 0)
			{
				mPriorityKeyCollection[priority] = list;
			}
			else
			{
				mPriorityKeyCollection.Remove(priority);
			}
			return true;
		}
		
		return false;
	}

	public bool RemoveAllItemsOf(int Priority)
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return false;
		}

		if(mPriorityKeyCollection.ContainsKey(Priority))
		{
			// Each filed key's item is dropped before the whole bucket is removed, which keeps the
			// two maps in step.
			foreach(var item in mPriorityKeyCollection[Priority])
			{
				mKeyDataCollection.Remove(item);
			}

			mPriorityKeyCollection.Remove(Priority);
			return true;
		}
		return false;
	}

	public int Count
	{
		get
		{
			if(mKeyDataCollection == null)
			{
				return 0;
			}
			return mKeyDataCollection.Count;
		}
	}

	public bool ContainsKey(int key)
	{
		if(mKeyDataCollection == null || mKeyDataCollection.Count == 0)
		{
			return false;
		}

		return mKeyDataCollection.ContainsKey(key);
	}

	/// <summary>
	/// The key is appended to the end of the new bucket, even when newPriority equals its current
	/// priority.
	/// </summary>
	public bool UpdatePriority(int newPriority , int key)
	{
		if(RemovePriority(key))
		{
			AddPriorityCollection(newPriority, key);
			return true;
		}
		return false;
	}
}
