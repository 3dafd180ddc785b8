// Stand-in for the inside of Unity's player (not the engine): object registry, life-cycle calls, activation, destroy, instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static bool inEndOfFrame;

		internal static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			pendingDestroys.Clear();
			Scheduler.Reset();
		}

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static List<GameObject> AllObjects() { return new List<GameObject>(objects); }
		internal static List<GameObject> Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject g in objects)
				if (!g.destroyed && g.transform.parentT == null) roots.Add(g);
			return roots;
		}
		internal static int RootIndex(Transform t) { return Roots().IndexOf(t.go); }

		internal static IEnumerable<Object> FindObjects(Type type)
		{
			foreach (GameObject g in AllObjects())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) { yield return g; continue; }
				foreach (Component c in g.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static Transform TransformOf(Object o)
		{
			if (o is GameObject) return ((GameObject)o).transform;
			if (o is Component) return ((Component)o).transform;
			return null;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && t.Name == name) return t;
			}
			return null;
		}

		// ---- reflection calls ----
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methodCache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		internal static MethodInfo[] MethodsNamed(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
						&& !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			}
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}

		// Calls a method by name (public or private, also of base classes) with no or one argument.
		internal static bool TryCall(object target, string name, object arg, out object result)
		{
			result = null;
			MethodInfo chosen = null;
			object[] args = null;
			foreach (MethodInfo m in MethodsNamed(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
				{
					chosen = m;
					args = new object[] { arg };
					break;
				}
				if (ps.Length == 0 && chosen == null)
				{
					chosen = m;
					args = new object[0];
				}
			}
			if (chosen == null) return false;
			try
			{
				result = chosen.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}

		internal static bool CallMessage(Component c, string name, object arg)
		{
			object result;
			if (!TryCall(c, name, arg, out result)) return false;
			if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			return true;
		}

		// Life-cycle messages: Awake, Start, OnEnable, ... (a Start that returns IEnumerator runs as a coroutine).
		internal static void CallLifecycle(Object target, string name)
		{
			MethodInfo m = null;
			foreach (MethodInfo x in MethodsNamed(target.GetType(), name))
				if (x.GetParameters().Length == 0) { m = x; break; }
			if (m == null) return;
			object result = null;
			try
			{
				result = m.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			// Any lifecycle message that returns IEnumerator is started as a coroutine here, Awake
			// included, while Unity refuses to run Awake as a coroutine.
			if (result is IEnumerator && target is MonoBehaviour && !target.destroyed)
				((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
		}
		internal static bool HasLifecycle(Object target, string name)
		{
			foreach (MethodInfo x in MethodsNamed(target.GetType(), name))
				if (x.GetParameters().Length == 0) return true;
			return false;
		}

		// ---- components ----
		internal static Component AddComponent(GameObject go, Type type, bool fill, int depth)
		{
			if (go.destroyed) return null;
			if (type == null || !GameObject.CanAdd(type))
			{
				Debug.LogError("AddComponent: cannot add a component of type " + (type == null ? "null" : type.Name));
				return null;
			}
			// Unity makes a component without running a constructor that takes arguments.
			Component c = (Component)(type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type));
			c.go = go;
			go.components.Add(c);
			if (fill) SceneData.FillFields(c, depth, go);
			if (go.activeInHierarchy) Wake(c);
			return c;
		}

		static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				CallLifecycle(mb, "Awake");
			}
			if (mb.enabledFlag && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy)
			{
				mb.enableCalled = true;
				CallLifecycle(mb, "OnEnable");
			}
		}

		static void Sleep(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.enableCalled) return;
			mb.enableCalled = false;
			CallLifecycle(mb, "OnDisable");
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.enabledFlag == value) return;
			b.enabledFlag = value;
			if (b.destroyed || b.go == null || !b.go.activeInHierarchy) return;
			if (value) Wake(b);
			else Sleep(b);
		}

		// ---- activation ----
		static void Subtree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (Transform c in g.transform.children.ToArray()) Subtree(c.go, list);
		}

		static void ChangeActivation(GameObject top, Action change)
		{
			List<GameObject> list = new List<GameObject>();
			Subtree(top, list);
			bool[] before = new bool[list.Count];
			for (int i = 0; i < list.Count; i++) before[i] = list[i].activeInHierarchy;
			change();
			for (int i = 0; i < list.Count; i++)
			{
				GameObject g = list[i];
				if (g.destroyed) continue;
				bool now = g.activeInHierarchy;
				if (now == before[i]) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c.destroyed) continue;
					if (now) Wake(c);
					else Sleep(c);
				}
				if (!now) Scheduler.StopAll(g);
			}
		}

		internal static void SetActive(GameObject g, bool value)
		{
			if (g.activeFlag == value || g.destroyed) return;
			ChangeActivation(g, delegate { g.activeFlag = value; });
		}

		internal static void Reparent(Transform t, Transform p)
		{
			ChangeActivation(t.go, delegate
			{
				if (t.parentT != null) t.parentT.children.Remove(t);
				t.parentT = p;
				if (p != null) p.children.Add(t);
			});
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}

		internal static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> p in pendingDestroys.ToArray())
			{
				if (p.Value > Time.time) continue;
				pendingDestroys.Remove(p);
				DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject) { DestroyObject((GameObject)obj); return; }
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				bool active = c.go != null && c.go.activeInHierarchy;
				if (active) Sleep(c);
				if (c is MonoBehaviour)
				{
					Scheduler.StopAll((MonoBehaviour)c);
					Scheduler.CancelInvoke((MonoBehaviour)c, null);
					if (((MonoBehaviour)c).awoken) CallLifecycle(c, "OnDestroy");
				}
				c.destroyed = true;
				if (c.go != null) c.go.components.Remove(c);
				return;
			}
			if (obj is ScriptableObject)
			{
				CallLifecycle(obj, "OnDisable");
				CallLifecycle(obj, "OnDestroy");
			}
			obj.destroyed = true;
		}

		static void DestroyObject(GameObject g)
		{
			List<GameObject> list = new List<GameObject>();
			Subtree(g, list);
			if (g.activeInHierarchy)
				ChangeActivation(g, delegate { g.activeFlag = false; });
			for (int i = list.Count - 1; i >= 0; i--)
			{
				GameObject x = list[i];
				foreach (Component c in x.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
					{
						Scheduler.StopAll(mb);
						Scheduler.CancelInvoke(mb, null);
						if (mb.awoken && !mb.destroyed) CallLifecycle(mb, "OnDestroy");
					}
				}
			}
			foreach (GameObject x in list)
			{
				foreach (Component c in x.components) c.destroyed = true;
				x.destroyed = true;
				objects.Remove(x);
			}
			Transform t = g.transform;
			if (t.parentT != null) t.parentT.children.Remove(t);
			t.parentT = null;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			Transform t = TransformOf(target);
			if (t == null) return;
			t.root.go.dontDestroy = true;
		}

		// ---- frame phases ----
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabledFlag && !mb.destroyed) list.Add(mb);
				}
			}
			return list;
		}

		internal static void RunStarts()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
				mb.started = true;
				CallLifecycle(mb, "Start");
			}
		}

		internal static void RunMessage(string name)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
				if (HasLifecycle(mb, name)) CallLifecycle(mb, name);
			}
		}

		// ---- instantiate ----
		internal static Object Instantiate(Object original, Transform parent)
		{
			if (ReferenceEquals(original, null) || original.destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component) srcGo = ((Component)original).go;
			if (srcGo == null)
			{
				// MemberwiseClone is a shallow copy, so the clone shares every reference-type
				// field, such as lists and arrays, with the original, whereas Unity's Instantiate
				// gives a non-GameObject copy its own serialized data.
				Object copy = (Object)CloneMemberwise(original);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			GameObject clone = CloneTree(srcGo, map);
			clone.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component && !(p.Key is Transform))
					SceneData.CopySerialized(p.Key, p.Value, map);
			// The root clone keeps the source's local position, rotation and scale as its own;
			// without a parent Unity places the clone at the source's world position and rotation
			// instead, which differs whenever the source has a parent.
			clone.transform.parentT = null;
			if (parent != null)
			{
				clone.transform.parentT = parent;
				parent.children.Add(clone.transform);
			}
			List<GameObject> list = new List<GameObject>();
			Subtree(clone, list);
			foreach (GameObject g in list)
				if (g.placeholder)
					foreach (Component c in g.components.ToArray())
						if (!(c is Transform)) SceneData.FillFields(c, g.depth, g);
			foreach (GameObject g in list)
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) if (!c.destroyed) Wake(c);
			}
			return original is GameObject ? (Object)clone : map[original];
		}

		static object CloneMemberwise(object o)
		{
			MethodInfo mc = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			Object copy = (Object)mc.Invoke(o, null);
			copy.NewIdentity();
			return copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, true);
			g.tag = src.tag;
			g.layer = src.layer;
			g.activeFlag = src.activeFlag;
			g.placeholder = src.placeholder;
			g.depth = src.depth;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = g;
				if (c is Behaviour) ((Behaviour)copy).enabledFlag = ((Behaviour)c).enabledFlag;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cc = CloneTree(child.go, map);
				cc.transform.parentT = g.transform;
				g.transform.children.Add(cc.transform);
			}
			return g;
		}

		internal sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}
}
