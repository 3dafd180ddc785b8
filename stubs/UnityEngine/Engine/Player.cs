// Stand-in for Unity's player loop (not the engine): runs frames, and between frames takes typed input lines (call/set/wait/show/quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Player
	{
		internal static int exceptions;
		internal static Exception lastException;

		public static int ExceptionCount { get { return exceptions; } }
		public static Exception LastException { get { return lastException; } }
		public static bool QuitRequested { get { return Application.quitRequested; } }

		// Resets all engine state and loads the first scene. prefabs: "DeclaringType.field" -> the components of the prefab it references;
		// assets: Resources path -> the ScriptableObject asset there; values: "DeclaringType.field" -> the value a scene sets there.
		public static void Start(IDictionary<string, Type[]> sceneTable, string firstScene, IDictionary<string, Type[]> prefabs = null,
			IDictionary<string, Func<ScriptableObject>> assets = null, IDictionary<string, object> values = null)
		{
			SceneData.Prefabs = prefabs;
			SceneData.Assets = assets;
			SceneData.Values = values;
			WWW.AbortAll();
			Engine.Reset();
			Time.Reset();
			Application.Reset();
			PlayerPrefs.Reload();
			Resources.Reset();
			SceneManager.Reset(sceneTable);
			exceptions = 0;
			lastException = null;
			SceneManager.LoadScene(firstScene);
			SceneManager.LoadPending();
		}

		// One frame: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame, destroys, scene change.
		public static void Frame()
		{
			Time.Advance();
			SceneManager.LoadPending();
			Engine.RunStarts();
			// FixedUpdate runs exactly once per frame in this stub, unlike Unity, which runs it
			// zero or more times per frame, once for each fixed time step that has passed.
			Engine.RunMessage("FixedUpdate");
			Engine.RunMessage("Update");
			Scheduler.RunInvokes();
			Scheduler.Run(false);
			Engine.RunMessage("LateUpdate");
			Engine.inEndOfFrame = true;
			try { Scheduler.Run(true); }
			finally { Engine.inEndOfFrame = false; }
			// Destroys run here after the end-of-frame coroutines, unlike Unity, which carries out
			// Destroy after the current Update loop and before rendering, so ahead of
			// WaitForEndOfFrame.
			Engine.RunDestroys();
			SceneManager.LoadPending();
			// While requests are out (HTTP, else a SmartFox post), a frame lasts (up to) its real length, so they can finish.
			Task[] pending = WWW.Pending();
			if (pending.Length == 0) pending = Sfs2X.SmartFox.Pending();
			// With no request pending, a frame here takes no real time at all, unlike a Unity
			// frame, which lasts as long as running and rendering it takes.
			if (pending.Length > 0) Task.WaitAny(pending, (int)(Time.Step * 1000f));
		}

		// Runs the given seconds of game time as frames.
		public static void Wait(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / Time.Step - 0.001);
			for (int i = 0; i < n && !Application.quitRequested; i++) Frame();
		}

		public static T Find<T>() where T : class { return Find(typeof(T)) as T; }

		// The active component of the type (enabled ones first).
		public static Component Find(Type type)
		{
			Component fallback = null;
			foreach (Object o in Engine.FindObjects(type))
			{
				Component c = o as Component;
				if (c == null) continue;
				if (!(c is Behaviour) || ((Behaviour)c).enabled) return c;
				if (fallback == null) fallback = c;
			}
			return fallback;
		}

		// "Type", or "Path/Of/Object/Type" for the component on the first active object of that path (as `show` prints it).
		static Component FindByName(string typeName)
		{
			Component fallback = null;
			int slash = typeName.LastIndexOf('/');
			string path = slash < 0 ? null : typeName.Substring(0, slash);
			if (slash >= 0) typeName = typeName.Substring(slash + 1);
			foreach (GameObject g in path != null ? AtPath(path) : Engine.AllObjects())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c.destroyed) continue;
					bool match = false;
					for (Type t = c.GetType(); t != null && !match; t = t.BaseType)
						match = t.Name == typeName || t.FullName == typeName;
					if (!match) continue;
					if (!(c is Behaviour) || ((Behaviour)c).enabled) return c;
					if (fallback == null) fallback = c;
				}
			}
			return fallback;
		}

		// The active objects in the order `show` lists them.
		static void ShowOrder(GameObject g, List<GameObject> list)
		{
			if (!g.activeInHierarchy) return;
			list.Add(g);
			foreach (Transform t in g.transform.children.ToArray()) ShowOrder(t.go, list);
		}

		// The active objects of a path as `show` prints it; "Path#n" is the n-th of them (rows of a list share a path).
		static List<GameObject> AtPath(string path)
		{
			int n, hash = path.LastIndexOf('#');
			if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n)) path = path.Substring(0, hash);
			else n = 0;
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in Engine.Roots()) ShowOrder(root, all);
			List<GameObject> found = all.FindAll(g => PathOf(g) == path);
			if (n > 0) return n <= found.Count ? found.GetRange(n - 1, 1) : new List<GameObject>();
			return found;
		}

		static string PathOf(GameObject g)
		{
			string path = g.name;
			for (Transform t = g.transform.parentT; t != null; t = t.parentT) path = t.gameObject.name + "/" + path;
			return path;
		}

		// Reads lines until the input ends or the game quits; one frame runs between lines.
		public static void Run(TextReader input, TextWriter output)
		{
			TextWriter old = Console.Out;
			Console.SetOut(output);
			try
			{
				string line;
				while (!Application.quitRequested && (line = input.ReadLine()) != null)
				{
					output.Write(Execute(line));
					output.Flush();
					if (Application.quitRequested) break;
					Frame();
				}
			}
			finally
			{
				Console.SetOut(old);
			}
		}

		// Runs one input line and returns what it printed.
		public static string Execute(string line)
		{
			StringWriter sw = new StringWriter();
			TextWriter old = Console.Out;
			Console.SetOut(sw);
			try
			{
				ExecuteLine(line);
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("error: " + e.Message);
			}
			finally
			{
				Console.SetOut(old);
			}
			return sw.ToString();
		}

		static void ExecuteLine(string line)
		{
			line = (line ?? "").Trim();
			if (line.Length == 0 || line.StartsWith("#")) return;
			int sp = line.IndexOfAny(new char[] { ' ', '\t' });
			string cmd = sp < 0 ? line : line.Substring(0, sp);
			string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			switch (cmd)
			{
				case "call": Call(rest); Frame(); break;
				case "set": Set(rest); Frame(); break;
				case "wait":
					float s;
					if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) { Console.Out.WriteLine("error: wait needs seconds"); return; }
					Wait(s);
					break;
				case "press": Press(rest); Frame(); break;
				case "send": Send(rest); Frame(); break;
				case "push": Push(rest); Frame(); break;
				case "show": Console.Out.Write(Show()); break;
				case "quit": Application.Quit(); break;
				default: Console.Out.WriteLine("error: unknown command '" + cmd + "' (call, set, press, send, push, wait, show, quit)"); break;
			}
		}

		static bool SplitTarget(string target, out Component c, out string member)
		{
			c = null;
			member = null;
			int dot = target.LastIndexOf('.');
			if (dot <= 0 || dot == target.Length - 1) { Console.Out.WriteLine("error: expected Type.member, got '" + target + "'"); return false; }
			string typeName = target.Substring(0, dot);
			member = target.Substring(dot + 1);
			c = FindByName(typeName);
			if (c == null) { Console.Out.WriteLine("error: no active " + typeName); return false; }
			return true;
		}

		static List<string> Tokens(string s)
		{
			List<string> list = new List<string>();
			int i = 0;
			while (i < s.Length)
			{
				if (char.IsWhiteSpace(s[i])) { i++; continue; }
				StringBuilder sb = new StringBuilder();
				if (s[i] == '"')
				{
					i++;
					while (i < s.Length && s[i] != '"') sb.Append(s[i++]);
					i++;
				}
				else
				{
					while (i < s.Length && !char.IsWhiteSpace(s[i])) sb.Append(s[i++]);
				}
				list.Add(sb.ToString());
			}
			return list;
		}

		static bool Convert(string text, Type type, out object value)
		{
			value = null;
			CultureInfo ci = CultureInfo.InvariantCulture;
			if (type == typeof(string) || type == typeof(object)) { value = text; return true; }
			if (text == "null" && !type.IsValueType) return true;
			if (type == typeof(bool))
			{
				bool b;
				if (bool.TryParse(text, out b)) { value = b; return true; }
				if (text == "1" || text == "on" || text == "yes") { value = true; return true; }
				if (text == "0" || text == "off" || text == "no") { value = false; return true; }
				return false;
			}
			if (type == typeof(int)) { int v; if (int.TryParse(text, NumberStyles.Integer, ci, out v)) { value = v; return true; } return false; }
			if (type == typeof(long)) { long v; if (long.TryParse(text, NumberStyles.Integer, ci, out v)) { value = v; return true; } return false; }
			if (type == typeof(float)) { float v; if (float.TryParse(text, NumberStyles.Float, ci, out v)) { value = v; return true; } return false; }
			if (type == typeof(double)) { double v; if (double.TryParse(text, NumberStyles.Float, ci, out v)) { value = v; return true; } return false; }
			if (type.IsEnum)
			{
				try { value = Enum.Parse(type, text, true); return true; }
				catch (ArgumentException) { return false; }
			}
			// A widget or other component: the object's path as `show` prints it.
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = ObjectAt(text);
				value = g == null ? null : g.GetComponent(type);
				return value != null;
			}
			return false;
		}

		// The first active object with that path (as `show` prints it, "#n" for the n-th), or else with that name.
		static GameObject ObjectAt(string path)
		{
			List<GameObject> found = AtPath(path);
			if (found.Count > 0) return found[0];
			foreach (GameObject g in Engine.AllObjects())
				if (!g.destroyed && g.activeInHierarchy && g.name == path) return g;
			return null;
		}

		// A touch on a widget: its OnClick (a button's or toggle's) runs the delegates wired to it.
		static void Press(string path)
		{
			GameObject g = ObjectAt(path);
			if (g == null) { Console.Out.WriteLine("error: no active object " + path); return; }
			g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		// A native plugin's answer, as UnitySendMessage gives it: "Object.Method text" (private methods too).
		static void Send(string rest)
		{
			int sp = rest.IndexOfAny(new char[] { ' ', '\t' });
			string target = sp < 0 ? rest : rest.Substring(0, sp);
			string text = sp < 0 ? "" : rest.Substring(sp + 1).Trim();
			int dot = target.LastIndexOf('.');
			GameObject g = dot <= 0 ? null : ObjectAt(target.Substring(0, dot));
			if (g == null) { Console.Out.WriteLine("error: no active object for '" + target + "'"); return; }
			g.SendMessage(target.Substring(dot + 1), text);
		}

		// A message that the game server sends unasked: a file of events in the form of its replies.
		static void Push(string file)
		{
			if (!File.Exists(file)) { Console.Out.WriteLine("error: no file " + file); return; }
			if (!Sfs2X.SmartFox.Push(File.ReadAllText(file))) Console.Out.WriteLine("error: not connected to the game server");
		}

		static void Call(string rest)
		{
			List<string> tokens = Tokens(rest);
			if (tokens.Count == 0) { Console.Out.WriteLine("error: call Type.Method [args]"); return; }
			Component c;
			string method;
			if (!SplitTarget(tokens[0], out c, out method)) return;
			tokens.RemoveAt(0);
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
			{
				if (m.Name != method || m.IsGenericMethodDefinition) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != tokens.Count) continue;
				object[] args = new object[ps.Length];
				bool ok = true;
				for (int i = 0; i < ps.Length && ok; i++) ok = Convert(tokens[i], ps[i].ParameterType, out args[i]);
				if (!ok) continue;
				object result = null;
				try
				{
					result = m.Invoke(c, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException ?? e);
					return;
				}
				if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
				return;
			}
			Console.Out.WriteLine("error: " + c.GetType().Name + " has no public method " + method + " taking " + tokens.Count + " argument(s) of those kinds");
		}

		static bool FindMember(Type type, string name, out FieldInfo field, out PropertyInfo prop)
		{
			field = null;
			prop = null;
			for (Type t = type; t != null; t = t.BaseType)
			{
				BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				field = t.GetField(name, f);
				if (field != null) return true;
				prop = t.GetProperty(name, f);
				if (prop != null && prop.GetIndexParameters().Length == 0) return true;
				prop = null;
			}
			return false;
		}

		static void Set(string rest)
		{
			int sp = rest.IndexOfAny(new char[] { ' ', '\t' });
			string target = sp < 0 ? rest : rest.Substring(0, sp);
			string text = sp < 0 ? "" : rest.Substring(sp + 1).Trim();
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
			Component c;
			string member;
			if (!SplitTarget(target, out c, out member)) return;
			FieldInfo field;
			PropertyInfo prop;
			if (!FindMember(c.GetType(), member, out field, out prop)) { Console.Out.WriteLine("error: " + c.GetType().Name + " has no field " + member); return; }
			Type memberType = field != null ? field.FieldType : prop.PropertyType;
			object converted;
			if (Convert(text, memberType, out converted) && (memberType.IsPrimitive || memberType == typeof(string) || memberType.IsEnum))
			{
				if (field != null) field.SetValue(c, converted);
				else if (prop.CanWrite) prop.SetValue(c, converted);
				else Console.Out.WriteLine("error: " + member + " cannot be set");
				return;
			}
			object holder = field != null ? field.GetValue(c) : prop.GetValue(c);
			if (holder == null || (holder is Object && !(Object)holder)) { Console.Out.WriteLine("error: " + c.GetType().Name + "." + member + " is null"); return; }
			// A label that an input shows is typed into through that input, as on the device.
			if (holder is UILabel)
				foreach (UIInput input in ((UILabel)holder).GetComponents<UIInput>())
					if (input.label == holder) holder = input;
			foreach (string name in new string[] { "value", "text" })
			{
				PropertyInfo p = holder.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public)
					?? holder.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
				FieldInfo f = p == null ? holder.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public) : null;
				if (p != null && (!p.CanWrite || p.GetIndexParameters().Length > 0)) continue;
				if (p == null && f == null) continue;
				Type vt = p != null ? p.PropertyType : f.FieldType;
				object v;
				if (!Convert(text, vt, out v)) { Console.Out.WriteLine("error: '" + text + "' is not a " + vt.Name); return; }
				if (p != null) p.SetValue(holder, v);
				else f.SetValue(holder, v);
				return;
			}
			Console.Out.WriteLine("error: " + holder.GetType().Name + " has no settable value or text");
		}

		// The screen: each active object's path, with the texts and values of its UI widgets (a sprite's name), except
		// objects whose widget a panel clips away.
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in Engine.Roots())
				ShowObject(root, root.name, sb);
			return sb.ToString();
		}

		static void ShowObject(GameObject g, string path, StringBuilder sb)
		{
			if (!g.activeInHierarchy) return;
			bool clipped = false;
			foreach (Component c in g.components.ToArray())
				clipped |= !c.destroyed && c is UIWidget && ((UIWidget)c).clippedAway;
			if (!clipped) ShowWidgets(g, path, sb);
			foreach (Transform t in g.transform.children.ToArray())
				ShowObject(t.go, path + "/" + t.go.name, sb);
		}

		static void ShowWidgets(GameObject g, string path, StringBuilder sb)
		{
			sb.Append(path);
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed || !c.GetType().Name.StartsWith("UI")) continue;
				if (c is UISprite && ((UISprite)c).spriteName.Length > 0) sb.Append("  UISprite.spriteName=\"").Append(((UISprite)c).spriteName).Append('"');
				foreach (string name in new string[] { "value", "text" })
				{
					PropertyInfo p = c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
					FieldInfo f = p == null ? c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public) : null;
					if (p != null && p.GetIndexParameters().Length > 0) continue;
					if (p == null && f == null) continue;
					object v;
					try { v = p != null ? p.GetValue(c) : f.GetValue(c); }
					catch (Exception) { continue; }
					if (v is string) sb.Append("  ").Append(c.GetType().Name).Append('.').Append(name).Append("=\"").Append((string)v).Append('"');
					else if (v is bool || v is int || v is float || v is double) sb.Append("  ").Append(c.GetType().Name).Append('.').Append(name).Append('=').Append(System.Convert.ToString(v, CultureInfo.InvariantCulture));
					else continue;
					break;
				}
			}
			sb.Append('\n');
		}
	}
}
