// Stand-in for Unity's serialized scene data (not the engine): fills a component's null serialized fields as a scene would, and copies them on Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class SceneData
	{
		internal const int MaxDepth = 5;

		// What the scenes' prefab references hold: "DeclaringType.field" -> the prefab's component types (from the host).
		internal static IDictionary<string, Type[]> Prefabs;

		// What the ScriptableObject assets under Resources hold: path -> the asset as set up (from the host).
		internal static IDictionary<string, Func<ScriptableObject>> Assets;
		// The values that the scenes set (from the host): "DeclaringType.field", or "Object/Path.field" for the
		// object at the end of that path only -> a plain value; an int for an array (its length); Type[] for a
		// GameObject or Component field (a scene object carrying those components); a Func<GameObject, object>
		// (worked out from the object that holds the field, e.g. the object of another field or a wired delegate).
		internal static IDictionary<string, object> Values;

		// The value the scene sets on this field of a component held by the object at ownerPath: a path key first.
		static bool ValueOf(FieldInfo f, string ownerPath, out object set)
		{
			set = null;
			if (Values == null) return false;
			if (ownerPath != null)
			{
				string path = "/" + ownerPath + "." + f.Name;
				foreach (KeyValuePair<string, object> e in Values)
					if (e.Key.IndexOf('/') >= 0 && path.EndsWith("/" + e.Key.TrimStart('/'), StringComparison.Ordinal)) { set = e.Value; return true; }
			}
			return Values.TryGetValue(f.DeclaringType.Name + "." + f.Name, out set);
		}

		internal static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.Name.IndexOf('<') >= 0) continue;
					if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					list.Add(f);
				}
			}
			return list;
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& t != typeof(string) && !t.IsArray && !t.IsGenericTypeDefinition
				&& t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		// A field that holds nothing yet (an empty list, or an array of nothing but nulls, too: a scene's own list replaces the one the class starts with).
		static bool IsDefault(object v, Type t) { return v == null || (t.IsValueType && v.Equals(Activator.CreateInstance(t))) || (v is ICollection && ((ICollection)v).Count == 0) || (v is object[] && Array.TrueForAll((object[])v, e => e == null)); }

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// Fills the null serialized fields of a component (or a [Serializable] object) held by owner.
		// depth is the level of owner below the scene root (0 = root); GameObjects are made only below MaxDepth.
		internal static void FillFields(object target, int depth, GameObject owner)
		{
			FillFields(target, depth, owner, 0);
		}

		static void FillFields(object target, int depth, GameObject owner, int nesting)
		{
			string ownerPath = owner != null ? PathOf(owner) : null;
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				object set;
				if (ValueOf(f, ownerPath, out set) && IsDefault(f.GetValue(target), f.FieldType))
				{
					if (set is Func<GameObject, object>) set = ((Func<GameObject, object>)set)(owner);
					// An int for an array or list is its length: that many elements, each as the scene fills it.
					if (set is int && (f.FieldType.IsArray || IsList(f.FieldType)))
					{
						Type et = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
						Array a = Array.CreateInstance(et, (int)set);
						for (int i = 0; i < a.Length; i++) a.SetValue(ValueFor(et, f.Name, depth, owner, nesting), i);
						set = f.FieldType.IsArray ? (object)a : Activator.CreateInstance(f.FieldType, a);
					}
					// Types for an object: a scene object (not a prefab) that carries those components.
					else if (set is Type[] && owner != null && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
					{
						GameObject g = Placeholder(f.Name, owner, depth);
						foreach (Type t in (Type[])set) g.GetComponent(t);
						set = f.FieldType == typeof(GameObject) ? (object)g : g.GetComponent(f.FieldType);
					}
					// The elements of an array of scene structs or classes are filled as the scene holds them.
					else if (set is Array && nesting < MaxDepth)
					{
						Array a = (Array)set;
						for (int i = 0; i < a.Length; i++)
						{
							object e = a.GetValue(i);
							if (e == null || !e.GetType().IsDefined(typeof(SerializableAttribute), false) || e.GetType().IsPrimitive || e.GetType().IsEnum) continue;
							FillFields(e, depth, owner, nesting + 1);
							a.SetValue(e, i);
						}
					}
					f.SetValue(target, set);
					continue;
				}
				Type ft = f.FieldType;
				if (ft.IsValueType && !ft.IsPrimitive && !ft.IsEnum && nesting < MaxDepth && ft.IsDefined(typeof(SerializableAttribute), false))
				{
					// A [Serializable] struct is filled in place, as a scene holds it.
					object boxed = f.GetValue(target);
					FillFields(boxed, depth, owner, nesting + 1);
					f.SetValue(target, boxed);
					continue;
				}
				if (f.GetValue(target) != null) continue;
				Type[] parts;
				if (ft == typeof(GameObject) && owner != null && depth < MaxDepth && Prefabs != null && (Prefabs.TryGetValue(ownerPath + "." + f.Name, out parts) || Prefabs.TryGetValue(f.DeclaringType.Name + "." + f.Name, out parts)))
				{
					// A prefab is an asset, not a part of the scene: only its instances are.
					GameObject p = new GameObject(f.Name.TrimStart('_'), false);
					p.asset = true;
					p.placeholder = true;
					p.depth = depth + 1;
					foreach (Type c in parts) p.AddComponent(c);
					f.SetValue(target, p);
					continue;
				}
				object v = ValueFor(f.FieldType, f.Name, depth, owner, nesting);
				if (v != null) f.SetValue(target, v);
			}
		}

		static object ValueFor(Type t, string fieldName, int depth, GameObject owner, int nesting)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray && t.GetArrayRank() == 1) return Array.CreateInstance(t.GetElementType(), 0);
			if (IsList(t)) return Activator.CreateInstance(t);
			if (owner != null && depth < MaxDepth)
			{
				if (t == typeof(GameObject)) return Placeholder(fieldName, owner, depth);
				if (t == typeof(Transform)) return Placeholder(fieldName, owner, depth).transform;
				if (typeof(Component).IsAssignableFrom(t))
				{
					// A reference to a component that an enclosing object carries (e.g. the scene's manager) is that one.
					for (Transform a = owner.transform; a != null; a = a.parentT)
					{
						Component own = a.gameObject.FindOwn(t);
						if (own != null) return own;
					}
					if (!GameObject.CanAdd(t))
					{
						// An abstract type: the component of that kind on one of the scene's roots.
						foreach (GameObject root in Engine.Roots())
						{
							Component own = root.dontDestroy ? null : root.FindOwn(t);
							if (own != null) return own;
						}
						return null;
					}

					GameObject g = Placeholder(fieldName, owner, depth);
					return g.GetComponent(t);
				}
			}
			if (nesting < MaxDepth && (IsSerializableClass(t) || (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.IsDefined(typeof(SerializableAttribute), false))))
			{
				object o = Activator.CreateInstance(t, true);
				FillFields(o, depth, owner, nesting + 1);
				return o;
			}
			return null;
		}

		// "Root/child/...": the names of owner and its parents, which also name a prefab's place in a scene.
		static string PathOf(GameObject owner)
		{
			string path = owner.name;
			for (Transform a = owner.transform.parentT; a != null; a = a.parentT) path = a.gameObject.name + "/" + path;
			return path;
		}

		// A blank child GameObject standing for an object that the scene or prefab would hold.
		static GameObject Placeholder(string fieldName, GameObject owner, int depth)
		{
			string n = fieldName.TrimStart('_');
			GameObject g = new GameObject(n, true);
			g.placeholder = true;
			g.depth = depth + 1;
			g.transform.parentT = owner.transform;
			owner.transform.children.Add(g.transform);
			return g;
		}

		// ---- Instantiate: copy serialized fields, mapping references inside the copied tree ----
		internal static void CopySerialized(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				object v = f.GetValue(from);
				bool ok;
				object copy = Copy(v, f.FieldType, map, 0, out ok);
				if (ok) f.SetValue(to, copy);
			}
		}

		static object Copy(object v, Type declared, Dictionary<Object, Object> map, int nesting, out bool ok)
		{
			ok = true;
			if (v == null) return null;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return v;
			if (v is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)v, out mapped) ? mapped : v;
			}
			if (t.IsValueType) return v;
			if (nesting > 8) { ok = false; return null; }
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = (Array)v;
				Array c = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					bool eok;
					object e = Copy(a.GetValue(i), t.GetElementType(), map, nesting + 1, out eok);
					c.SetValue(eok ? e : a.GetValue(i), i);
				}
				return c;
			}
			if (IsList(t))
			{
				IList src = (IList)v;
				IList c = (IList)Activator.CreateInstance(t);
				Type et = t.GetGenericArguments()[0];
				foreach (object x in src)
				{
					bool eok;
					object e = Copy(x, et, map, nesting + 1, out eok);
					c.Add(eok ? e : x);
				}
				return c;
			}
			if (IsSerializableClass(t))
			{
				object c = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in SerializedFields(t))
				{
					bool fok;
					object x = Copy(f.GetValue(v), f.FieldType, map, nesting + 1, out fok);
					if (fok) f.SetValue(c, x);
				}
				return c;
			}
			ok = false;
			return null;
		}
	}
}
