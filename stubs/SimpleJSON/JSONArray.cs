// Stand-in for the SimpleJSON library's JSONArray (not its source): a JSON array.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> mItems = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get
			{
				if (index < 0 || index >= mItems.Count)
					return new JSONMissing(this, null, index);
				return mItems[index];
			}
			// An index outside the array appends.
			set
			{
				if (index < 0 || index >= mItems.Count)
					mItems.Add(JSONClass.Stored(value));
				else
					mItems[index] = JSONClass.Stored(value);
			}
		}

		public override int Count
		{
			get { return mItems.Count; }
		}

		// The key means nothing in an array: the item is appended.
		public override void Add(string key, JSONNode item)
		{
			mItems.Add(JSONClass.Stored(item));
		}

		public IEnumerator<JSONNode> GetEnumerator()
		{
			foreach (JSONNode node in mItems.ToArray())
				yield return node;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < mItems.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				mItems[i].Write(sb);
			}
			sb.Append(']');
		}
	}
}
