// Stand-in for Unity's asset bundle types (not the engine): AsyncOperation, AssetBundle, AssetBundleRequest, AssetBundleManifest, Caching.
// No real bundle can be had here: a bundle that WWW downloads is a JSON text whose "assetbundlemanifest" key lists the bundle names of its index,
// or whose "assets" key lists the names of the prefabs it holds, each a blank placeholder prefab as Resources gives one.
using System;
using System.Text.Json;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object loadedAsset;
		internal Object[] loadedAssets = new Object[0];
		public Object asset { get { return loadedAsset; } }
		public Object[] allAssets { get { return loadedAssets; } }
	}

	public class AssetBundle : Object
	{
		readonly string[] manifestBundles;
		readonly string[] assets = new string[0];

		internal AssetBundle(string[] manifestBundles) { this.manifestBundles = manifestBundles; }
		AssetBundle(string[] manifestBundles, string[] assets) { this.manifestBundles = manifestBundles; this.assets = assets; }

		// The bundle in a downloaded JSON text, or null when the text is no such bundle.
		internal static AssetBundle FromText(string text)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text))
				{
					JsonElement list = default(JsonElement);
					bool index = doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("assetbundlemanifest", out list);
					if (!index && (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty("assets", out list)))
						return null;
					string[] names = new string[list.GetArrayLength()];
					for (int i = 0; i < names.Length; i++) names[i] = list[i].GetString();
					return index ? new AssetBundle(names) : new AssetBundle(null, names);
				}
			}
			catch (Exception) { return null; }
		}

		public Object LoadAsset(string name)
		{
			if (name == "assetbundlemanifest" && manifestBundles != null) return new AssetBundleManifest(manifestBundles);
			foreach (string asset in assets)
				if (string.Equals(System.IO.Path.GetFileNameWithoutExtension(asset), name, StringComparison.OrdinalIgnoreCase)) return Resources.BundlePrefab(name);
			return null;
		}
		public AssetBundleRequest LoadAssetAsync(string name)
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.loadedAsset = LoadAsset(name);
			r.done = true;
			return r;
		}
		public AssetBundleRequest LoadAllAssetsAsync()
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.loadedAssets = Array.ConvertAll(assets, a => LoadAsset(System.IO.Path.GetFileNameWithoutExtension(a)));
			r.done = true;
			return r;
		}
		public string[] GetAllAssetNames() { return (string[])assets.Clone(); }
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public class AssetBundleManifest : Object
	{
		readonly string[] bundles;
		internal AssetBundleManifest(string[] bundles) { this.bundles = bundles; }
		public string[] GetAllAssetBundles() { return bundles; }
		public Hash128 GetAssetBundleHash(string assetBundleName) { return new Hash128(); }
	}

	// The bundle cache: always ready, always empty.
	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool compressionEnabled { get; set; }
		public static bool IsVersionCached(string url, Hash128 hash) { return false; }
		public static bool CleanCache() { return true; }
	}
}
