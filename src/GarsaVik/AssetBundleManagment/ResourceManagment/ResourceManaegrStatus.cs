/*
 * Shows a download and verification overlay under the scene manager and tracks two pairs of
 * counters, processes and downloads, which other code bumps through static calls. Show must
 * succeed before any counter moves. Update then rewrites the labels each frame, preferring
 * download counts while any are pending, and sets the progress bar speed from the download ratio.
 * Hide destroys the overlay, and its counters go with it.
 */
using UnityEngine;

namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	/// <summary>
	/// Loading overlay kept as a single static instance; counters live on that instance, so every
	/// static helper is a no-op while no overlay exists; IncrementDownloadCount first tries to show one.
	/// </summary>
	public class ResourceManaegrStatus : MonoBehaviour 
	{
		const string mPrefabName = "Resources_Loading";
		static ResourceManaegrStatus mInstance;

		public UILabel _Downloadcount;
		public UILabel _BusyText;
		public PreLoaderProgressBar _ProgressBar;
		public float _SpeedFactor = 0.1f;
		static GameObject mResourceManagerLoadUIPrefab;
		System.DateTime mDownloadStartTime;
		/// <summary>
		/// Loads the prefab from Resources by mPrefabName on first use and caches it for later Show
		/// calls.
		/// </summary>
		static GameObject ResourceManagerLoadUIPrefab
		{
			get
			{
				if(mResourceManagerLoadUIPrefab == null)
				{
					mResourceManagerLoadUIPrefab = (GameObject)Resources.Load(mPrefabName);
				}
				return mResourceManagerLoadUIPrefab;
			}
		}
		public static bool IsActive
		{
			get
			{
				return mInstance != null;
			}
		}
		
		int mTotalProcessCount;
		int mCompletedProcessCount;
		int mTotalDownloadsCount;
		int mCompletedDownloadsCount;

		/// <summary>
		/// Does nothing when an overlay already exists or the scene manager is missing. Otherwise
		/// it instantiates the prefab as the scene manager's child and starts the timer that Hide
		/// reports.
		/// </summary>
		public static void Show()
		{
			if(mInstance == null)
			{
				JalvabexUtils.Log("[ResourceManager] DownLoad UI Show",300);
				if (ViewController.pInstance.GarsaVikSceneManager != null)
				{
					mInstance = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, 
			                                                      ResourceManagerLoadUIPrefab).GetComponent<ResourceManaegrStatus>();
					mInstance.mDownloadStartTime = System.DateTime.Now;

				}

			}
		}

		public static void Hide()
		{
			JalvabexUtils.Log("[ResourceManager] DownLoad UI Hide",300);
			if(ResourceManaegrStatus.mInstance != null)
			{
				// TimeSpan.Seconds and Milliseconds are components, not totals, so 65.25 s elapsed
				// logs as 5 seconds (250 milliseconds).
				JalvabexUtils.Log("[ResourceManager] DownLoad took : " + System.DateTime.Now.Subtract(mInstance.mDownloadStartTime).Seconds + 
				                " seconds"
					+ "(" + System.DateTime.Now.Subtract(mInstance.mDownloadStartTime).Milliseconds + " milliseconds" + ")",300); 
				
				// mInstance is not cleared here. Once the deferred destroy takes effect, Unity's
				// overloaded null comparison makes it read as null, so IsActive and the counter
				// guards then treat the overlay as gone and a later Show builds a fresh one.
				GameObject.Destroy(ResourceManaegrStatus.mInstance.gameObject);
			}

		}

		public static void IncrementProcessCount()
		{
			if(mInstance != null)
			{
				mInstance.mTotalProcessCount++;

			}
		}

		public static void UpdateProcessCompletion()
		{
			// Completion is capped at the total, so extra completion calls cannot push the shown
			// count past it.
			if(mInstance != null && mInstance.mCompletedProcessCount < mInstance.mTotalProcessCount)
			{
				mInstance.mCompletedProcessCount++;

			}
		}

		public static void IncrementDownloadCount()
		{
			if(mInstance == null)
			{
				// Show can leave mInstance null when there is no scene manager, and the increment
				// below is then skipped.
				Show();
			}
			if(mInstance != null)
			{
				mInstance.mTotalDownloadsCount++;
			}
		}
		
		public static void UpdateDownloadCompletion()
		{
			if(mInstance != null && mInstance.mCompletedDownloadsCount < mInstance.mTotalDownloadsCount)
			{
				
				mInstance.mCompletedDownloadsCount++;
				
			}
		}


		void Start()
		{
			_BusyText.text = Localization.Get("VERIFIYING_ASSETS_STRING");
			_Downloadcount.text = Localization.Get("VERIFIYING_ASSETS_STRING") + "  " + mCompletedProcessCount.ToString() + "/" + (mTotalProcessCount+ 1).ToString();
		}
		/// <summary>
		/// Runs every frame and overwrites whatever Start put in the labels.
		/// </summary>
		void Update()
		{
			if(mTotalDownloadsCount > mCompletedDownloadsCount)
			{
				_BusyText.text = Localization.Get("DOWNLOADING_ASSETS_STRING");
				_Downloadcount.text = Localization.Get("DOWNLOADING_STRING") + "  " + mCompletedDownloadsCount.ToString() + "/" + mTotalDownloadsCount.ToString();
			}
			else
			{
				_BusyText.text = Localization.Get("VERIFIYING_ASSETS_STRING");
				_Downloadcount.text = Localization.Get("VERIFIYING_ASSETS_STRING") + "  " + mCompletedProcessCount.ToString() + "/" + mTotalProcessCount.ToString();
			}
			if(_ProgressBar != null && mTotalProcessCount > 0 && mCompletedDownloadsCount > 0 )
			{
				// Completed never exceeds total, so a positive completed count means the divisor
				// is at least one. Example: 3 of 4 downloads done with factor 0.1 gives 0.75 × 0.1
				// = 0.075.
				_ProgressBar._Speed =  Mathf.Clamp(((float)mCompletedDownloadsCount / mTotalDownloadsCount) * _SpeedFactor,0,1); 
			}
		}
	}
}
