/*
 * Stores DataType items under unique Key values and files each key in a list for its int priority,
 * inside a sorted map where the smallest number ranks highest. Add fills both maps and creates
 * them on first use. The getters pick a bucket from the sorted map with LINQ and resolve its keys
 * through the dictionary. Remove, RemoveAllItemsOf and Clear empty both sides, while
 * UpdatePriority moves only the filing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class PriorityQueue<DataType, Key>
{
	// multiple list pointers and dictionary to item
	SortedDictionary<int, List<Key>> mPriorityKeyCollection;
	Dictionary<Key, DataType> mKeyDataCollection;
	int mDefaultPriority;

	public PriorityQueue(int DefaultPriority)
	{
		mDefaultPriority = DefaultPriority;
	}

	public PriorityQueue()
	{

	}

	public DataType this[Key a]
	{
		get
		{
			return mKeyDataCollection[a];
		}

	}

	/// <summary>
	/// int.MinValue means "use mDefaultPriority", so it can never be stored as a real priority. A
	/// duplicate key returns false and changes nothing.
	/// </summary>
	public bool Add(Key key, DataType item , int priority = int.MinValue)
	{
		if(mKeyDataCollection == null)
		{
			mKeyDataCollection = new Dictionary<Key, DataType>();
		}

		if(priority == int.MinValue)
		{
			priority = mDefaultPriority;
		}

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

	private void AddPriorityCollection(int priority, Key key)
	{
		if(mPriorityKeyCollection == null)
		{
			mPriorityKeyCollection = new SortedDictionary<int , List<Key>>();
		}

		if(mPriorityKeyCollection.ContainsKey(priority))
		{
			if(mPriorityKeyCollection[priority] == null)
			{
				mPriorityKeyCollection[priority] = new List<Key>();
			}
			mPriorityKeyCollection[priority].Add(key);
		}
		else
		{
			mPriorityKeyCollection.Add(priority , new List<Key> () { key });
		}

	}


	public DataType GetHighPriorityItem()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return default(DataType);
		}
		Key key = default(Key);

		// First with this predicate skips null and empty buckets. It throws
		// InvalidOperationException when no bucket has keys, for example after Clear or after
		// every key is removed. The key taken is the earliest one filed at the smallest priority
		// number.
		key = mPriorityKeyCollection.First(x => x.Value != null && x.Value.Count > 0).Value.First();
		{
			DataType retData = default(DataType);
			// If the key has no stored item, the method falls through and returns
			// default(DataType).
			if(mKeyDataCollection.TryGetValue(key , out retData))
			{	
				return retData;
			}
		}

		return default(DataType);
	}

	 public DataType[] GetHighPriorityItems()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}

		int key = 0;

		// Takes the smallest priority number that still has keys and returns all of its items; it
		// throws the same exception on an empty map.
		key = mPriorityKeyCollection.First(x => x.Value != null && x.Value.Count > 0).Key;
	
		return GetAllItemsOf(key);
	}

	public DataType GetLowPriorityItem()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return default(DataType);
		}
		Key key = default(Key);

		// Last takes the largest priority number that has keys, but it reads that bucket's first
		// key, the earliest one filed at that priority.
		key = mPriorityKeyCollection.Last(x => x.Value != null && x.Value.Count > 0).Value.First();
		{
			DataType retData = default(DataType);
			if(mKeyDataCollection.TryGetValue(key , out retData))
			{	
				return retData;
			}
		}

		return default(DataType);
	}

	public DataType[] GetLowPriorityItems()
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}

		int key = 0;

		key = mPriorityKeyCollection.Last(x => x.Value != null && x.Value.Count > 0).Key;

		return GetAllItemsOf(key);
	}

	public DataType[] GetAllItemsOf(int Priority)
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return null;
		}
		 
		// Items come out in filing order. A Priority with no bucket makes the sorted map's indexer
		// throw KeyNotFoundException.
		return mPriorityKeyCollection[Priority].Select(x => mKeyDataCollection[x]).ToArray();
	}

	public bool Remove(Key key)
	{
		if(mKeyDataCollection == null || mPriorityKeyCollection == null)
		{
			return false;
		}

		if(mKeyDataCollection.ContainsKey(key))
		{
			mKeyDataCollection.Remove(key);
			return RemovePriority(key);
		}
		return false;
	}

	/// <summary>
	/// Returns false if the key is not filed under any priority.
	/// </summary>
	private bool RemovePriority(Key key)
	{
		int priority = 0;
		bool found = false;

		if(mPriorityKeyCollection != null)
		{
			foreach(var item in mPriorityKeyCollection)
			{
				if(item.Value != null && item.Value.Contains(key))
				{
					priority = item.Key;
					found = true;
					break;
				}
			}

			if(found)
			{
				var list = mPriorityKeyCollection[priority];
				// Removing the last key leaves an empty list in the map instead of deleting the
				// bucket, and the getters' Count > 0 filters pass over it.
				if(list != null && list.Count > 0)
				{
					list.Remove(key);
					mPriorityKeyCollection[priority] = list;
				}
				else
				{
					mPriorityKeyCollection.Remove(priority);
				}
				return true;
			}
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
			// Each key's item is removed before the bucket itself, which keeps both maps in step.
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

	public bool ContainsKey(Key key)
	{
		if(mKeyDataCollection == null || mKeyDataCollection.Count == 0)
		{
			return false;
		}

		return mKeyDataCollection.ContainsKey(key);
	}

	/// <summary>
	/// Only the priority map changes; the data is kept. Fails if the key is not filed under any
	/// priority.
	/// </summary>
	public bool UpdatePriority(int newPriority , Key key)
	{
		if(RemovePriority(key))
		{
			AddPriorityCollection(newPriority, key);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Both collections stay allocated but empty, so afterwards the single-item getters reach First
	/// or Last and throw instead of returning default.
	/// </summary>
	public void Clear()
	{
		if(mKeyDataCollection != null)
		{
			mKeyDataCollection.Clear();
		}

		if(mPriorityKeyCollection != null)
		{
			mPriorityKeyCollection.Clear();
		}
	}

	/// <summary>
	/// Yields nothing if nothing was ever added, because the dictionary is created lazily.
	/// </summary>
	public IEnumerable<Key> Keys
	{
		get
		{
			if(mKeyDataCollection == null)
				yield break;
			foreach(var item in mKeyDataCollection)
				yield return item.Key;
		}
	}
}
