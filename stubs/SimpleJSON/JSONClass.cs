// Stand-in for the SimpleJSON library's JSONClass (not its source): a JSON object whose keys keep their order.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public class JSONClass : JSONNode
	{
		private readonly List<KeyValuePair<string, JSONNode>> mItems = new List<KeyValuePair<string, JSONNode>>();

		private int IndexOf(string key)
		{
			for (int i = 0; i < mItems.Count; i++)
			{
				if (mItems[i].Key == key)
					return i;
			}
			return -1;
		}

		// What gets stored for a value: C# null is JSON null, a missing node an empty string.
		internal static JSONNode Stored(JSONNode item)
		{
			if (ReferenceEquals(item, null))
				return new JSONData(null);
			JSONMissing missing = item as JSONMissing;
			if (!ReferenceEquals(missing, null))
				return missing.Made ?? new JSONData("");
			return item;
		}

		public override JSONNode this[string key]
		{
			get
			{
				int i = IndexOf(key);
				return i < 0 ? new JSONMissing(this, key, -1) : mItems[i].Value;
			}
			set { Add(key, value); }
		}

		public override JSONNode this[int index]
		{
			get
			{
				if (index < 0 || index >= mItems.Count)
					return new JSONMissing(null, null, index);
				return mItems[index].Value;
			}
			set
			{
				if (index < 0 || index >= mItems.Count)
					return;
				mItems[index] = new KeyValuePair<string, JSONNode>(mItems[index].Key, Stored(value));
			}
		}

		public override int Count
		{
			get { return mItems.Count; }
		}

		// A key that is already there gets the new value in its old place.
		public override void Add(string key, JSONNode item)
		{
			if (key == null)
				key = "";
			KeyValuePair<string, JSONNode> pair = new KeyValuePair<string, JSONNode>(key, Stored(item));
			int i = IndexOf(key);
			if (i < 0)
				mItems.Add(pair);
			else
				mItems[i] = pair;
		}

		public override JSONNode Remove(string key)
		{
			int i = IndexOf(key);
			if (i < 0)
				return null;
			JSONNode node = mItems[i].Value;
			mItems.RemoveAt(i);
			return node;
		}

		public override IEnumerable<string> Keys
		{
			get
			{
				foreach (KeyValuePair<string, JSONNode> pair in mItems.ToArray())
					yield return pair.Key;
			}
		}

		public override IEnumerable<KeyValuePair<string, JSONNode>> KeyValuePairs
		{
			get
			{
				foreach (KeyValuePair<string, JSONNode> pair in mItems.ToArray())
					yield return pair;
			}
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < mItems.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				WriteString(sb, mItems[i].Key);
				sb.Append(':');
				mItems[i].Value.Write(sb);
			}
			sb.Append('}');
		}
	}
}
