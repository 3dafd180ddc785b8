// Stand-in for Unity's UnityEngine.Resources and TextAsset (not the engine): text files from the output's Resources folder, blank placeholder prefabs, the host's ScriptableObject assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] data) { this.data = data; }

		public byte[] bytes { get { return (byte[])data.Clone(); } }
		public string text
		{
			get
			{
				string s = Encoding.UTF8.GetString(data);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] textExtensions = { ".json", ".txt", ".xml", ".bytes" };
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Reset() { loaded.Clear(); }

		static TextAsset LoadText(string path)
		{
			string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('\\', '/'));
			foreach (string ext in textExtensions)
			{
				string file = baseName + ext;
				if (File.Exists(file))
				{
					TextAsset t = new TextAsset(File.ReadAllBytes(file));
					t.name = Path.GetFileName(path);
					return t;
				}
			}
			return null;
		}

		static GameObject LoadPrefab(string path)
		{
			Object o;
			if (loaded.TryGetValue(path, out o) && o is GameObject && o) return (GameObject)o;
			string n = path;
			int slash = n.LastIndexOf('/');
			if (slash >= 0) n = n.Substring(slash + 1);
			GameObject g = new GameObject(n, false);
			g.asset = true;
			g.placeholder = true;
			Type[] parts;
			if (SceneData.Prefabs != null && SceneData.Prefabs.TryGetValue(path, out parts))
				foreach (Type c in parts) g.AddComponent(c);
			// "path/Child": a named child of the prefab with its components.
			if (SceneData.Prefabs != null)
				foreach (KeyValuePair<string, Type[]> e in SceneData.Prefabs)
				{
					if (!e.Key.StartsWith(path + "/", StringComparison.Ordinal) || e.Key.IndexOf('/', path.Length + 1) >= 0) continue;
					GameObject child = new GameObject(e.Key.Substring(path.Length + 1), false);
					child.placeholder = true;
					child.depth = 1;
					child.transform.parentT = g.transform;
					g.transform.children.Add(child.transform);
					foreach (Type c in e.Value) child.AddComponent(c);
				}
			loaded[path] = g;
			return g;
		}

		// A prefab of a downloaded bundle, asked for by its name in any case: as the host names it in its prefabs.
		internal static GameObject BundlePrefab(string name)
		{
			if (SceneData.Prefabs != null)
				foreach (string key in SceneData.Prefabs.Keys)
					if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase)) return LoadPrefab(key);
			return LoadPrefab(name);
		}

		static Object LoadAsset(string path)
		{
			Object o;
			if (loaded.TryGetValue(path, out o) && o) return o;
			Func<ScriptableObject> make;
			if (SceneData.Assets == null || !SceneData.Assets.TryGetValue(path, out make)) return null;
			o = make();
			o.name = Path.GetFileName(path);
			loaded[path] = o;
			return o;
		}

		// A text file when one is there, else a blank prefab: the only kinds of asset that exist here.
		public static Object Load(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			TextAsset t = LoadText(path);
			if (t != null) return t;
			return LoadPrefab(path);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path) || systemTypeInstance == null) return null;
			if (systemTypeInstance == typeof(TextAsset)) return LoadText(path);
			if (systemTypeInstance == typeof(GameObject)) return LoadPrefab(path);
			if (systemTypeInstance == typeof(Object)) return Load(path);
			if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance))
			{
				Object o = LoadAsset(path);
				return systemTypeInstance.IsInstanceOfType(o) ? o : null;
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}
}
