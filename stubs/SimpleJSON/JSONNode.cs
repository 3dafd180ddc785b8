// Stand-in for the SimpleJSON library's JSONNode (not its source): the base node of a parsed or built JSON tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		// A value has no children: what it gives for a key or index is missing, and writes through it go nowhere.
		public virtual JSONNode this[string key]
		{
			get { return new JSONMissing(null, key, -1); }
			set { }
		}

		public virtual JSONNode this[int index]
		{
			get { return new JSONMissing(null, null, index); }
			set { }
		}

		public virtual string Value
		{
			get { return ""; }
			set { }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual void Add(string key, JSONNode item)
		{
		}

		public virtual void Add(JSONNode item)
		{
			Add("", item);
		}

		public virtual JSONNode Remove(string key)
		{
			return null;
		}

		public virtual IEnumerable<string> Keys
		{
			get { yield break; }
		}

		public virtual IEnumerable<KeyValuePair<string, JSONNode>> KeyValuePairs
		{
			get { yield break; }
		}

		public int AsInt
		{
			get
			{
				int v;
				if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
					return v;
				return (int)AsDouble;
			}
		}

		public double AsDouble
		{
			get
			{
				double v;
				if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
					return v;
				return 0;
			}
		}

		public float AsFloat
		{
			get { return (float)AsDouble; }
		}

		// "true"/"false" in any case; otherwise a nonzero number is true.
		public bool AsBool
		{
			get
			{
				bool b;
				if (bool.TryParse(Value, out b))
					return b;
				return AsDouble != 0;
			}
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal virtual void Write(StringBuilder sb)
		{
		}

		public static JSONNode Parse(string json)
		{
			return JSONParser.Parse(json);
		}

		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s);
		}

		// A missing node converts to a null string.
		public static implicit operator string(JSONNode node)
		{
			return (node == null) ? null : node.Value;
		}

		// A missing node equals null; any other node only itself.
		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a is JSONMissing;
			bool bNull = ReferenceEquals(b, null) || b is JSONMissing;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}

	// What an absent key or index gives: it compares equal to null and reads as "" / 0 / false.
	// Writing into it (Value, an indexer, Add) puts a new node where it was missing, making
	// missing parents objects (or arrays, for an index) on the way.
	internal class JSONMissing : JSONNode
	{
		private readonly JSONNode mParent;
		private readonly string mKey;
		private readonly int mIndex;
		private JSONNode mMade;

		internal JSONMissing(JSONNode parent, string key, int index)
		{
			mParent = parent;
			mKey = key;
			mIndex = index;
		}

		// The node written into this place, if any.
		internal JSONNode Made
		{
			get { return mMade; }
		}

		private void Place(JSONNode node)
		{
			mMade = node;
			if (ReferenceEquals(mParent, null))
				return;
			if (mKey != null)
				mParent[mKey] = node;
			else
				mParent[mIndex] = node;
		}

		private JSONNode Container(bool array)
		{
			if (ReferenceEquals(mMade, null) || mMade is JSONData)
				Place(array ? (JSONNode)new JSONArray() : new JSONClass());
			return mMade;
		}

		public override JSONNode this[string key]
		{
			get { return !ReferenceEquals(mMade, null) ? mMade[key] : new JSONMissing(this, key, -1); }
			set { Container(false)[key] = value; }
		}

		public override JSONNode this[int index]
		{
			get { return !ReferenceEquals(mMade, null) ? mMade[index] : new JSONMissing(this, null, index); }
			set { Container(true)[index] = value; }
		}

		public override string Value
		{
			get { return !ReferenceEquals(mMade, null) ? mMade.Value : ""; }
			set { Place(new JSONData(value ?? "")); }
		}

		public override void Add(string key, JSONNode item)
		{
			Container(false).Add(key, item);
		}

		public override void Add(JSONNode item)
		{
			Container(true).Add(item);
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			return JSONParser.Parse(json);
		}
	}
}
