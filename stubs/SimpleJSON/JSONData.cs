// Stand-in for the SimpleJSON library's JSONData (not its source): a string, number, true/false or null value.
using System.Text;

namespace SimpleJSON
{
	public class JSONData : JSONNode
	{
		internal enum Kind { String, Number, Bool, Null }

		private string mValue;
		private Kind mKind;

		// A null string is kept as JSON null.
		public JSONData(string value)
		{
			if (value == null)
			{
				mValue = "null";
				mKind = Kind.Null;
			}
			else
			{
				mValue = value;
				mKind = Kind.String;
			}
		}

		// Numbers, true/false and null as read from JSON text keep that text and are written unquoted.
		internal JSONData(string text, Kind kind)
		{
			mValue = text;
			mKind = kind;
		}

		public override string Value
		{
			get { return mValue; }
			set
			{
				mValue = value ?? "";
				mKind = Kind.String;
			}
		}

		internal override void Write(StringBuilder sb)
		{
			if (mKind == Kind.String)
				WriteString(sb, mValue);
			else
				sb.Append(mValue);
		}
	}
}
