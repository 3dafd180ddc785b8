// Stand-in for the SimpleJSON library's parser (not its source): reads JSON text into JSONClass/JSONArray/JSONData nodes.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SimpleJSON
{
	internal class JSONParser
	{
		/// <summary>
		/// Numbers must match the strict JSON number grammar here, so a token such as 1.2.3 or 01
		/// throws a FormatException; the SimpleJSON library's own parser keeps such tokens instead
		/// of rejecting them.
		/// </summary>
		private static readonly Regex NumberText = new Regex(@"^-?(0|[1-9][0-9]*)(\.[0-9]+)?([eE][+-]?[0-9]+)?$");

		private readonly string mText;
		private int mPos;

		private JSONParser(string text)
		{
			mText = text;
		}

		// Null or blank text gives null; text that is not JSON throws a FormatException.
		internal static JSONNode Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return null;
			JSONParser parser = new JSONParser(text);
			JSONNode node = parser.ReadValue();
			parser.SkipSpace();
			if (parser.mPos < text.Length)
				throw parser.Error("unexpected text after the value");
			return node;
		}

		private FormatException Error(string what)
		{
			return new FormatException("JSON Parse: " + what + " at position " + mPos);
		}

		private void SkipSpace()
		{
			while (mPos < mText.Length && char.IsWhiteSpace(mText[mPos]))
				mPos++;
		}

		private char Peek()
		{
			SkipSpace();
			if (mPos >= mText.Length)
				throw Error("unexpected end of text");
			return mText[mPos];
		}

		private void Expect(char c)
		{
			if (Peek() != c)
				throw Error("expected '" + c + "'");
			mPos++;
		}

		private JSONNode ReadValue()
		{
			char c = Peek();
			if (c == '{')
				return ReadObject();
			if (c == '[')
				return ReadArray();
			if (c == '"')
				return new JSONData(ReadString());
			if (c == '-' || (c >= '0' && c <= '9'))
				return ReadNumber();
			if (ReadWord("true"))
				return new JSONData("true", JSONData.Kind.Bool);
			if (ReadWord("false"))
				return new JSONData("false", JSONData.Kind.Bool);
			if (ReadWord("null"))
				return new JSONData("null", JSONData.Kind.Null);
			throw Error("unexpected character '" + c + "'");
		}

		private bool ReadWord(string word)
		{
			if (string.CompareOrdinal(mText, mPos, word, 0, word.Length) != 0)
				return false;
			mPos += word.Length;
			return true;
		}

		private JSONClass ReadObject()
		{
			JSONClass obj = new JSONClass();
			Expect('{');
			if (Peek() == '}')
			{
				mPos++;
				return obj;
			}
			while (true)
			{
				if (Peek() != '"')
					throw Error("expected a key");
				string key = ReadString();
				Expect(':');
				obj.Add(key, ReadValue());
				char c = Peek();
				mPos++;
				if (c == '}')
					return obj;
				if (c != ',')
					throw Error("expected ',' or '}'");
			}
		}

		private JSONArray ReadArray()
		{
			JSONArray arr = new JSONArray();
			Expect('[');
			if (Peek() == ']')
			{
				mPos++;
				return arr;
			}
			while (true)
			{
				arr.Add(ReadValue());
				char c = Peek();
				mPos++;
				if (c == ']')
					return arr;
				if (c != ',')
					throw Error("expected ',' or ']'");
			}
		}

		private string ReadString()
		{
			mPos++; // opening quote
			StringBuilder sb = new StringBuilder();
			while (true)
			{
				if (mPos >= mText.Length)
					throw Error("unterminated string");
				char c = mText[mPos++];
				if (c == '"')
					return sb.ToString();
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (mPos >= mText.Length)
					throw Error("unterminated string");
				char e = mText[mPos++];
				switch (e)
				{
					case '"': sb.Append('"'); break;
					case '\\': sb.Append('\\'); break;
					case '/': sb.Append('/'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u':
						int code;
						if (mPos + 4 > mText.Length || !int.TryParse(mText.Substring(mPos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
							throw Error("bad \\u escape");
						sb.Append((char)code);
						mPos += 4;
						break;
					default:
						throw Error("bad escape '\\" + e + "'");
				}
			}
		}

		/// <summary>
		/// Only characters that can occur in a number are taken (digits, '.', 'e', 'E', '+', '-'),
		/// and the whole run is then checked against NumberText, so "-12e" stops the parse with an
		/// error.
		/// </summary>
		private JSONData ReadNumber()
		{
			int start = mPos;
			if (mText[mPos] == '-')
				mPos++;
			while (mPos < mText.Length && "0123456789.eE+-".IndexOf(mText[mPos]) >= 0)
				mPos++;
			string text = mText.Substring(start, mPos - start);
			if (!NumberText.IsMatch(text))
				throw Error("bad number '" + text + "'");
			return new JSONData(text, JSONData.Kind.Number);
		}
	}
}
