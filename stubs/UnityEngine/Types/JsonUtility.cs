// Stand-in for Unity's UnityEngine.JsonUtility (not the engine): JSON to and from the fields Unity serializes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	// Unity's rules: public fields and [SerializeField] private ones, not static, const, readonly
	// or [NonSerialized], of a primitive, string, enum, [Serializable] class or struct, or an
	// array or List<> of those. Serializable class fields, arrays and lists are never null after
	// FromJson (a missing one is created empty) and are written empty by ToJson when null;
	// strings and numbers keep what the constructor gave them when the JSON lacks them.
	public static class JsonUtility
	{
		const int MaxDepth = 10;

		/// <summary>
		/// Unity also has ToJson(obj, prettyPrint) and FromJsonOverwrite, which fills an existing
		/// object and accepts UnityEngine.Object types; this stub has neither, so output is always
		/// compact and FromJson always builds a new object.
		/// </summary>
		public static string ToJson(object obj)
		{
			if (obj == null) return "";
			StringBuilder sb = new StringBuilder();
			WriteObject(sb, obj, 0);
			return sb.ToString();
		}

		public static T FromJson<T>(string json)
		{
			return (T)FromJson(json, typeof(T));
		}

		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			if (typeof(Object).IsAssignableFrom(type))
				throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			JsonDocument doc;
			try
			{
				doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
			}
			catch (JsonException e)
			{
				throw new ArgumentException("JSON parse error: " + e.Message);
			}
			using (doc)
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object)
					throw new ArgumentException("JSON must represent an object type.");
				object target = NewInstance(type);
				ReadObject(doc.RootElement, target, 0);
				return target;
			}
		}

		static List<FieldInfo> SerializedFields(Type type)
		{
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object); t = t.BaseType) chain.Insert(0, t);
			List<FieldInfo> fields = new List<FieldInfo>();
			foreach (Type t in chain)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && !HasSerializeField(f)) continue;
					if (!IsSerializableType(f.FieldType, true)) continue;
					fields.Add(f);
				}
			}
			return fields;
		}

		static bool HasSerializeField(FieldInfo f)
		{
			foreach (object a in f.GetCustomAttributes(false)) if (a.GetType().Name == "SerializeField") return true;
			return false;
		}

		static bool IsSerializableType(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t == typeof(string) || t.IsEnum) return t != typeof(IntPtr) && t != typeof(UIntPtr);
			Type elem = ElementType(t);
			if (elem != null) return allowCollection && IsSerializableType(elem, false);
			if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsAbstract || t.IsInterface || t.IsPointer || t.Assembly == typeof(object).Assembly) return false;
			return t.IsSerializable;
		}

		static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static bool IsComposite(Type t) { return !t.IsPrimitive && !t.IsEnum && t != typeof(string) && ElementType(t) == null; }

		static object NewInstance(Type t)
		{
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		// ---- reading

		static void ReadObject(JsonElement obj, object target, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				JsonElement value;
				object current = f.GetValue(target);
				if (obj.TryGetProperty(f.Name, out value))
				{
					object read;
					if (ReadValue(value, f.FieldType, current, depth + 1, out read)) f.SetValue(target, read);
				}
				else if (current == null && !f.FieldType.IsValueType && f.FieldType != typeof(string) && depth < MaxDepth)
				{
					object created = NewInstance(f.FieldType);
					if (IsComposite(f.FieldType)) FillEmpty(created, depth + 1);
					f.SetValue(target, created);
				}
			}
		}

		// A missing object is created with its own missing parts, down to MaxDepth.
		static void FillEmpty(object target, int depth)
		{
			if (depth >= MaxDepth) return;
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (f.FieldType.IsValueType || f.FieldType == typeof(string) || f.GetValue(target) != null) continue;
				object created = NewInstance(f.FieldType);
				if (IsComposite(f.FieldType)) FillEmpty(created, depth + 1);
				f.SetValue(target, created);
			}
		}

		static bool ReadValue(JsonElement e, Type t, object current, int depth, out object result)
		{
			result = null;
			if (t == typeof(string))
			{
				switch (e.ValueKind)
				{
					case JsonValueKind.String: result = e.GetString(); return true;
					case JsonValueKind.Number: result = e.GetRawText(); return true;
					case JsonValueKind.True: result = "true"; return true;
					case JsonValueKind.False: result = "false"; return true;
					case JsonValueKind.Null: result = null; return true;
					default: return false;
				}
			}
			if (t == typeof(bool))
			{
				if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False) { result = e.GetBoolean(); return true; }
				double d;
				if (TryNumber(e, out d)) { result = d != 0; return true; }
				if (e.ValueKind == JsonValueKind.String)
				{
					bool b;
					if (bool.TryParse(e.GetString(), out b)) { result = b; return true; }
				}
				return false;
			}
			if (t.IsEnum)
			{
				double d;
				if (TryNumber(e, out d)) { result = Enum.ToObject(t, (long)d); return true; }
				if (e.ValueKind == JsonValueKind.String)
				{
					object parsed;
					if (Enum.TryParse(t, e.GetString(), true, out parsed)) { result = parsed; return true; }
				}
				return false;
			}
			if (t.IsPrimitive)
			{
				if (t == typeof(long) && e.ValueKind == JsonValueKind.Number)
				{
					long l;
					if (e.TryGetInt64(out l)) { result = l; return true; }
				}
				if (t == typeof(ulong) && e.ValueKind == JsonValueKind.Number)
				{
					ulong ul;
					if (e.TryGetUInt64(out ul)) { result = ul; return true; }
				}
				double d;
				if (!TryNumber(e, out d)) return false;
				if (t == typeof(float)) result = (float)d;
				else if (t == typeof(double)) result = d;
				else if (t == typeof(char)) result = (char)(long)d;
				else result = Convert.ChangeType((long)Math.Truncate(d), t, CultureInfo.InvariantCulture);
				return true;
			}
			Type elem = ElementType(t);
			if (elem != null)
			{
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
				if (e.ValueKind == JsonValueKind.Array)
				{
					foreach (JsonElement item in e.EnumerateArray())
					{
						object v;
						if (!ReadValue(item, elem, null, depth + 1, out v)) v = elem.IsValueType ? Activator.CreateInstance(elem) : (IsComposite(elem) ? NewInstance(elem) : null);
						list.Add(v);
					}
				}
				else if (e.ValueKind != JsonValueKind.Null) return false;
				if (t.IsArray)
				{
					Array arr = Array.CreateInstance(elem, list.Count);
					list.CopyTo(arr, 0);
					result = arr;
				}
				else result = list;
				return true;
			}
			if (depth > MaxDepth) return false;
			if (e.ValueKind == JsonValueKind.Object)
			{
				object target = current ?? NewInstance(t);
				ReadObject(e, target, depth);
				result = target;
				return true;
			}
			if (e.ValueKind == JsonValueKind.Null)
			{
				object created = NewInstance(t);
				FillEmpty(created, depth);
				result = created;
				return true;
			}
			return false;
		}

		static bool TryNumber(JsonElement e, out double d)
		{
			d = 0;
			if (e.ValueKind == JsonValueKind.Number) { d = e.GetDouble(); return true; }
			if (e.ValueKind == JsonValueKind.String)
				return double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
			return false;
		}

		// ---- writing

		static void WriteObject(StringBuilder sb, object obj, int depth)
		{
			sb.Append('{');
			bool first = true;
			foreach (FieldInfo f in SerializedFields(obj.GetType()))
			{
				if (depth >= MaxDepth && IsComposite(f.FieldType)) continue;
				if (!first) sb.Append(',');
				first = false;
				SimpleJSON.JSONNode.WriteString(sb, f.Name);
				sb.Append(':');
				WriteValue(sb, f.GetValue(obj), f.FieldType, depth + 1);
			}
			sb.Append('}');
		}

		static void WriteValue(StringBuilder sb, object value, Type t, int depth)
		{
			if (t == typeof(string)) { SimpleJSON.JSONNode.WriteString(sb, (string)value ?? ""); return; }
			if (t == typeof(bool)) { sb.Append((bool)value ? "true" : "false"); return; }
			if (t.IsEnum) { sb.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)); return; }
			if (t == typeof(float)) { WriteReal(sb, ((float)value).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (t == typeof(double)) { WriteReal(sb, ((double)value).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (t == typeof(char)) { sb.Append(((int)(char)value).ToString(CultureInfo.InvariantCulture)); return; }
			if (t.IsPrimitive) { sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture)); return; }
			Type elem = ElementType(t);
			if (elem != null)
			{
				sb.Append('[');
				if (value != null)
				{
					bool first = true;
					foreach (object item in (IEnumerable)value)
					{
						if (!first) sb.Append(',');
						first = false;
						WriteValue(sb, item, elem, depth);
					}
				}
				sb.Append(']');
				return;
			}
			WriteObject(sb, value ?? NewInstance(t), depth);
		}

		static void WriteReal(StringBuilder sb, string text)
		{
			if (text == "NaN" || text.Contains("Infinity")) { sb.Append('0'); return; }
			sb.Append(text);
			if (text.IndexOf('.') < 0 && text.IndexOf('E') < 0) sb.Append(".0");
		}
	}
}
