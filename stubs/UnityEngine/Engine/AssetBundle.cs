// Stand-in for Unity's asset bundle types (not the engine): AsyncOperation, AssetBundle, AssetBundleRequest, AssetBundleManifest, Caching. No bundle can be had here.
using System;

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

	// A bundle with no assets (WWW never hands one out, since bundles cannot be downloaded here).
	public class AssetBundle : Object
	{
		internal AssetBundle() { }

		public Object LoadAsset(string name) { return null; }
		public AssetBundleRequest LoadAssetAsync(string name)
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.done = true;
			return r;
		}
		public AssetBundleRequest LoadAllAssetsAsync()
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.done = true;
			return r;
		}
		public string[] GetAllAssetNames() { return new string[0]; }
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public class AssetBundleManifest : Object
	{
		internal AssetBundleManifest() { }
		public string[] GetAllAssetBundles() { return new string[0]; }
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
