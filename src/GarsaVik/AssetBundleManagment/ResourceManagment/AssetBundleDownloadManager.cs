/*
 * Queues manifest and asset bundle downloads as coroutines and runs at most MaxParellelDownloads
 * of them at once. LoadManfest and LoadBundle increase the process count and enqueue an
 * AssetProcess that wraps a coroutine which has not yet started. Each frame, Update starts the
 * item at the head of the queue if a slot is free and its id is not already active. Each download
 * coroutine removes its id from mActiveProcess on success and in each failure branch, which frees
 * the slot. Start must run before any Load call, because it creates the queue and the dictionary
 * and sets the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	public class AssetProcess
	{
		public string Id;
		public AssetBundleType ProcessType;
		public IEnumerator Process;

		public AssetProcess(string id, AssetBundleType type,IEnumerator process)
		{
			this.Id = id;
			this.ProcessType = type;
			this.Process  = process;
		}
	}

	public class AssetBundleDownloadManager : MonoBehaviour
	{
		/// <summary>
		/// The limit is shared and read by every Update. Lowering it stops new downloads from
		/// starting but does not stop ones already running.
		/// </summary>
		public static int MaxParellelDownloads = 7;

		/// <summary>
		/// Only started processes count; items still waiting in the queue do not. The value is
		/// false before Start has run.
		/// </summary>
		public static bool IsDownloadInProgress{
			get{
				return (mInstance != null && mInstance.mActiveProcess != null && mInstance.mActiveProcess.Count > 0);
			}
		}


		static AssetBundleDownloadManager mInstance = null;

		AssetBundleDownloadManager(){}

		public Queue<AssetProcess> mProcessQueue;

		/// <summary>
		/// Keyed by process id, this dictionary serves both as the slot count and as a guard
		/// against running two processes with the same id at once.
		/// </summary>
		Dictionary<string, AssetProcess> mActiveProcess;


		void Start()
		{
			mInstance = this;
			mProcessQueue = new Queue<AssetProcess>();
			mActiveProcess = new Dictionary<string, AssetProcess>();
			// Bundles written to Unity's cache are stored compressed.
			Caching.compressionEnabled = true;
			PickitUtils.Log("[ResourceManager] Download Manager started", 300);
		}

		public void LoadManfest(ManifestItem manifest)
		{
			// The process count rises when the item is queued, not when it starts.
			ResourceManaegrStatus.IncrementProcessCount();

			// Calling DownloadManifest here only creates the iterator. None of its body runs until
			// Update passes it to StartCoroutine.
			this.mProcessQueue.Enqueue(new AssetProcess(manifest.GetManifestId(), AssetBundleType.Manifest, DownloadManifest(manifest)));
		}

		public void LoadBundle(AssetBundleItem assetBundleItem)
		{
			ResourceManaegrStatus.IncrementProcessCount();
			this.mProcessQueue.Enqueue(new AssetProcess(assetBundleItem.GetBundleId(), assetBundleItem.BundleData.BundleType, DownloadAssetBundle(assetBundleItem)));
		}

		IEnumerator DownloadManifest(ManifestItem manifest)
		{
			PickitUtils.Log("[ResourceManager] Downloading Manifest File : "+ manifest.BundleData.FullName+"|| In URL: "+ GarsaVikResourceManager.URLGenerator.GetManifestPath(manifest.Scene, manifest.Variant, manifest.FileName), 800);

			// A manifest that is already loaded is processed again with a null bundle, with no
			// network request.
			if(manifest.ManifestFile != null)
			{
				yield return StartCoroutine(manifest.ProcessManifest(null));
			}
			else
			{
				// wait for caching to be ready
				while (!Caching.ready)
				{
					// This log repeats every frame until the cache is ready.
					PickitUtils.Log("[ResourceManager] Waiting For Device Caching", 300);
					yield return null;
				}

				// The timeout is checked only inside the polling loop below, once per frame.
				TimeOut timeOut = new TimeOut(Constants.ASSET_DOWNLOAD_TIMEOUT);
				string url =  GarsaVikResourceManager.URLGenerator.GetManifestPath(manifest.Scene, manifest.Variant, manifest.FileName);
				PickitUtils.Log(url, 300);

				// start download
				WWW www =  new WWW(url);

				// The request is polled once per frame. A timeout ends the coroutine and leaves
				// the request unfinished.
				while (!www.isDone)
				{
					if (timeOut.mIsTimeExceeded)
					{
						// After an abort, the id is removed from mActiveProcess, so that slot
						// and id are freed.
						ResourceManagerErrorHandler.Instance.AbortProcess(manifest, AssetProcessErrorType.Timeout, "Timeout");
						mActiveProcess.Remove(manifest.GetManifestId());
						yield break;
					}
					yield return null;
				}

				// Success requires both an empty error string and a non-null bundle; each failure
				// is reported to the error handler with its own error type.
				if (string.IsNullOrEmpty(www.error))
				{
					if (www.assetBundle != null)
					{
						yield return StartCoroutine(manifest.ProcessManifest(www.assetBundle));
					}
					else 
					{
						ResourceManagerErrorHandler.Instance.AbortProcess(manifest, AssetProcessErrorType.AssetBundleNotFound, "Manifest Is Null");
						mActiveProcess.Remove(manifest.GetManifestId());
						yield break;
					}
				}
				else 
				{					
					ResourceManagerErrorHandler.Instance.AbortProcess(manifest, AssetProcessErrorType.ServerError, www.error);
					mActiveProcess.Remove(manifest.GetManifestId());
					yield break;
				}
			}

			// On success the id is removed here, which frees the slot for the next queued item.
			mActiveProcess.Remove(manifest.GetManifestId());

			yield break;
		}

		IEnumerator DownloadAssetBundle(AssetBundleItem assetItem)
		{
			bool mIsBundleCached = false;

			string url = string.Empty;

			// Only scene, main-asset and dependency bundles get a URL; any other type leaves it
			// empty.
			switch (assetItem.BundleData.BundleType)
			{
			case AssetBundleType.Scene:
				url = GarsaVikResourceManager.URLGenerator.GetScenePath(assetItem.Scene, assetItem.BundleData);
				break;
			case AssetBundleType.MainAsset:
				url = GarsaVikResourceManager.URLGenerator.GetAssetPath(assetItem.Scene, assetItem.BundleData);
				break;
			case AssetBundleType.Dependency:
				url = GarsaVikResourceManager.URLGenerator.GetDependencyPath(assetItem.BundleData);
				break;
			}

			PickitUtils.Log("[ResourceManager] Downloading Asset Bundle File : "+ assetItem.BundleData.FullName+"|| In URL: "+ url , 800);

			if(assetItem.Bundle != null)
			{
				yield return StartCoroutine(assetItem.ProcessBundle(null));
			}
			else
			{
				while (!Caching.ready)
				{
					PickitUtils.Log("[ResourceManager] Waiting For Device Caching", 40);
					yield return null;
				}

				// The cache is checked before the request is made, so only bundles that are not
				// cached count as downloads.
				mIsBundleCached = Caching.IsVersionCached(url, assetItem.BundleData.HashId);
				if(!mIsBundleCached)
				{
					ResourceManaegrStatus.IncrementDownloadCount();
				}

				TimeOut timeOut = new TimeOut(Constants.ASSET_DOWNLOAD_TIMEOUT);
				PickitUtils.Log(url, 300);
				// Unity returns the cached copy whose hash matches, or downloads the bundle and
				// caches it under that hash.
				WWW www =  WWW.LoadFromCacheOrDownload(url, assetItem.BundleData.HashId);

				while (!www.isDone)
				{
					if (timeOut.mIsTimeExceeded)
					{
						ResourceManagerErrorHandler.Instance.AbortProcess(assetItem, AssetProcessErrorType.Timeout, "Timeout");
						mActiveProcess.Remove(assetItem.GetBundleId());
						yield break;
					}
					yield return null;
				}

				// A timeout exits before this point, so completion is recorded only for uncached
				// requests that finished, whether or not they failed.
				if(!mIsBundleCached)
				{
					ResourceManaegrStatus.UpdateDownloadCompletion();
				}
				if (string.IsNullOrEmpty(www.error))
				{
					if (www.assetBundle != null)
					{
						yield return StartCoroutine(assetItem.ProcessBundle(www.assetBundle));
					}
					else 
					{
						ResourceManagerErrorHandler.Instance.AbortProcess(assetItem, AssetProcessErrorType.AssetBundleNotFound, "AssetBundle Is Null");
						mActiveProcess.Remove(assetItem.GetBundleId());
						yield break;
					}
				}
				else 
				{					
					ResourceManagerErrorHandler.Instance.AbortProcess(assetItem, AssetProcessErrorType.ServerError, www.error);
					mActiveProcess.Remove(assetItem.GetBundleId());
					yield break;
				}
			}

			// The id is freed only after ProcessBundle has finished, so the slot stays busy during
			// processing as well as during the download.
			mActiveProcess.Remove(assetItem.GetBundleId());

			yield break;
		}

		void Update()
		{
			// At most one process starts per frame, and only the head of the queue is considered.
			// If the head's id is already active, it waits and blocks every item behind it until
			// that id is removed. For example, with the limit at 7 and 7 processes active, nothing
			// starts.
			if(this.mProcessQueue != null && mProcessQueue.Count > 0)
			{
				if(mActiveProcess.Count < MaxParellelDownloads)
				{
					AssetProcess peek = mProcessQueue.Peek();
					if(!mActiveProcess.ContainsKey(peek.Id))
					{
						mActiveProcess.Add(peek.Id,peek);
						StartCoroutine(peek.Process);
						// The item is dequeued only after it is registered and started, so a head
						// that cannot start stays at the front.
						mProcessQueue.Dequeue();
					}
				}
			}
		}
	}

}
