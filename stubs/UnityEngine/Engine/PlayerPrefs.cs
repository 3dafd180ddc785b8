// Stand-in for Unity's UnityEngine.PlayerPrefs (not the engine): key/value settings kept in one JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
		}

		static Store store;
		static string file;

		internal static void Reload()
		{
			file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			store = null;
			if (File.Exists(file))
			{
				try { store = JsonSerializer.Deserialize<Store>(File.ReadAllText(file)); }
				catch (JsonException) { store = null; }
			}
			if (store == null) store = new Store();
		}

		static Store S { get { if (store == null) Reload(); return store; } }

		public static void Save()
		{
			Store s = S;
			File.WriteAllText(file, JsonSerializer.Serialize(s, new JsonSerializerOptions { WriteIndented = true }));
		}

		static void Remove(string key)
		{
			S.strings.Remove(key);
			S.ints.Remove(key);
			S.floats.Remove(key);
		}

		/// <summary>
		/// Each setter writes the whole file at once in this stub, unlike Unity, which keeps
		/// changes in memory until Save is called or the application quits.
		/// </summary>
		public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Save(); }
		public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Remove(key); S.floats[key] = value; Save(); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return S.strings.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return S.ints.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			float v;
			return S.floats.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static bool HasKey(string key) { return S.strings.ContainsKey(key) || S.ints.ContainsKey(key) || S.floats.ContainsKey(key); }
		public static void DeleteKey(string key) { Remove(key); Save(); }
	}
}
