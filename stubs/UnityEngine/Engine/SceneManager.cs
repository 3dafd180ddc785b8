// Stand-in for Unity's UnityEngine.SceneManagement (not the engine): scenes built from the scene table the host hands in.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string sceneName;
		readonly int index;

		internal Scene(string name, int index) { sceneName = name; this.index = index; }

		public string name { get { return sceneName; } }
		public int buildIndex { get { return index; } }
	}

	public static class SceneManager
	{
		static IDictionary<string, Type[]> table = new Dictionary<string, Type[]>();
		static Scene active = new Scene("", -1);
		static string pending;

		internal static void Reset(IDictionary<string, Type[]> sceneTable)
		{
			table = sceneTable ?? new Dictionary<string, Type[]>();
			active = new Scene("", -1);
			pending = null;
		}

		public static Scene GetActiveScene() { return active; }

		// The scene changes when the current frame ends, as in Unity.
		public static void LoadScene(string sceneName) { pending = sceneName; }

		internal static void LoadPending()
		{
			while (pending != null)
			{
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		internal static void Load(string name)
		{
			foreach (GameObject root in Engine.Roots())
				if (!root.dontDestroy) Engine.DestroyNow(root);
			int index = -1, i = 0;
			Type[] types = null;
			foreach (KeyValuePair<string, Type[]> e in table)
			{
				if (e.Key == name) { index = i; types = e.Value; break; }
				i++;
			}
			active = new Scene(name, index);
			if (types == null)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not in the scene table.");
				return;
			}
			// All of the scene's objects exist (with their scene data) before the first Awake runs.
			List<GameObject> roots = new List<GameObject>();
			foreach (Type t in types)
			{
				GameObject g = new GameObject(t.Name, true);
				g.placeholder = true;
				g.activeFlag = false;
				Engine.AddComponent(g, t, false, 0);
				roots.Add(g);
			}
			// Filled once every root is there, so a reference may name another root's component.
			foreach (GameObject g in roots) SceneData.FillFields(g.components[1], 0, g);
			foreach (GameObject g in roots) g.SetActive(true);
		}
	}
}
