using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	/// <summary>
	/// One downloadable bundle shared across scenes; the constructor starts loading it right away.
	/// </summary>
	public class AssetBundleItem 
	{
		public AssetBundle Bundle = null;
		public BundleDetails	BundleData;
		public SceneID		Scene;

		private AssetBundleRequest				mProcessRequest;
		private bool  						      mIsBundleProcessed;
		
		private List<ManifestItem>			mManifestReferences;
		
		/// <summary>
		/// 
		/// </summary>
		/// <value><c>true</c> if is bundle processed; otherwise, <c>false</c>.</value>
		public bool IsBundleProcessed {
			// Needs both a bundle in memory and a finished pass; unloading the bundle makes this
			// false even if the pass completed.
			get { return Bundle != null && mIsBundleProcessed; }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value><c>true</c> if is bundle loaded; otherwise, <c>false</c>.</value>		
		public bool IsBundleLoaded {
			// Also true once an all-assets request finishes.
			get { return Bundle != null || ( mProcessRequest != null && mProcessRequest.isDone ) ; }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value>All refering manifests.</value>
		public List<ManifestItem> AllReferingManifests {
			get { return mManifestReferences; }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="scene">Scene.</param>
		/// <param name="data">Data.</param>
		/// <param name="manifest">Manifest.</param>
		public AssetBundleItem ( SceneID scene , BundleDetails data , ManifestItem manifest ) {
			BundleData = data;
			Scene = scene;						
			mIsBundleProcessed = false;
			
			mManifestReferences = new List<ManifestItem> ();
			// The creating index is always the first reference.
			mManifestReferences.Add ( manifest );
			
			GarsaVikResourceManager.Instance.LoadAssetBundle ( this );			
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="details">Details.</param>
		public void UpdateBundle( BundleDetails details ) {
			mIsBundleProcessed = false;
			
			// Unload Asset Bundle If Available
			if ( Bundle != null ) { 
				Bundle.Unload ( true );			
				Bundle = null;
			}			
			
			BundleData = details;			
			mProcessRequest = null;
			GarsaVikResourceManager.Instance.LoadAssetBundle (this);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manifest">Manifest.</param>
		public void AddReferenceManifest( ManifestItem manifest ) {	
			// Deduplicates by scene, not by index instance, so a second index for the same scene
			// is never recorded.
			if ( !mManifestReferences.Exists ( x => x.Scene == manifest.Scene ) ) {
				PickitUtils.Log ( "[ResourceManager] Adding Manifest Reference :" + manifest.Scene + " To Bundle : "+ BundleData.FullName , 800);
				mManifestReferences.Add ( manifest );
			} else {
				PickitUtils.Log ( "[ResourceManager] Manifest Reference :" + manifest.Scene + " Available in Bundle : "+ BundleData.FullName , 800);
			}
		}
				
		/// <summary>
		/// 
		/// </summary>
		/// <param name="bundle">Bundle.</param>
		public IEnumerator ProcessBundle ( AssetBundle bundle = null ) { 			
			PickitUtils.Log("[ResourceManager] Processing Asset Bundle : " + BundleData.FullName , 800);
		
			// If Bundle is not empty it means we are loading the Bundle directly from the disk
			if ( bundle != null ) { 
				Bundle = bundle;
			}
			
			// If Memory dump is invalid
			if (Bundle == null) { 				
				// Oppss Failed to Parse File
				ResourceManagerErrorHandler.Instance.AbortProcess ( this , AssetProcessErrorType.AssetBundleNotFound , "Bundle Is Null");
				
				// Exiting
				yield break;
			}
			
			// Scene bundles hold no loadable assets, so only asset and dependency bundles are
			// registered by name.
			switch ( BundleData.BundleType ) {
				case AssetBundleType.Scene:
					// Nothing To Process Here
					break;
				case AssetBundleType.MainAsset:
				case AssetBundleType.Dependency:					
					// Processing the Assets in the Asset Bundle for Faster References
					string[] allAssets = Bundle.GetAllAssetNames();
					foreach ( string asset in allAssets ) { 
						GarsaVikResourceManager.Instance.AddAsset ( asset , BundleData.BundleName );
						// Yields one frame per asset to spread registration cost; a bundle with N
						// assets takes at least N frames.
						yield return null;
					}
					break;
			}			

			// Scene bundles and asset bundles alike count once toward completion.
			ResourceManaegrStatus.UpdateProcessCompletion ();
			
			// Set the Flag
			mIsBundleProcessed = true;
		}		
		
		/// <summary>
		/// 
		/// </summary>
		public IEnumerator LoadAllAssets() { 
			PickitUtils.Log ("[ResourceManager] Loading All assets In Bundle : " + BundleData.BundleName + "-> To Memeory" , 300);
			
			// If Not Already Loaded
			if ( Bundle == null ) { 	
				GarsaVikResourceManager.Instance.LoadAssetBundle( this );

				// Polls each frame; if loading fails and the bundle never processes, this loop
				// never ends.
				while ( !IsBundleProcessed ) {
					PickitUtils.Log ("Processing Bundles" , 300);
					yield return null;
				}
			}
			
			// Load the Asset
			mProcessRequest = Bundle.LoadAllAssetsAsync ();
			
			yield return mProcessRequest;			
			
			// Yields true as a final value after the request completes.
			yield return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns>The asset.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public UnityEngine.Object LoadAsset( string prefabName ) {
			Object asset = null;
			PickitUtils.Log("[ResourceManager] Request to Load Prefab : " + prefabName , 800);

			// It Has to be a Main Asset or Dependency Scene
			if ( BundleData.BundleType == AssetBundleType.MainAsset || BundleData.BundleType == AssetBundleType.Dependency) { 						
				
				// Returns null for scene bundles, an unloaded bundle or a failed load; errors are
				// logged, not thrown.
				try { 
					if (Bundle != null) { 
						asset = Bundle.LoadAsset(prefabName);					
						PickitUtils.Log("[ResourceManager] Loaded Prefab : " + prefabName , 800);
					}
				} catch ( System.Exception ex ) {
					PickitUtils.Log("[ResourceManager - ERROR] Error Loading Prefab : " + prefabName + " || Error : " + ex.Message, 40);
				}
			}
			
			return asset;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns>The asset async.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public IEnumerator LoadAssetAsync ( string prefabName ) { 
			
			// It Has to be a Main Asset or Dependency Scene
			if ( BundleData.BundleType == AssetBundleType.MainAsset || BundleData.BundleType == AssetBundleType.Dependency) { 			
				if ( mProcessRequest == null || !mProcessRequest.isDone ) { 					
					// Brings the bundle into memory first when it is not there
					if ( mProcessRequest == null && Bundle == null ) {
						GarsaVikResourceManager.Instance.LoadAssetBundle( this );
						while ( !IsBundleProcessed ) {
							yield return null;
						}
					}
					// If its not loaded then Load All Assets
					if ( mProcessRequest == null ) { 
						// Reuses an in-flight request rather than starting a second load of the
						// same bundle.
						mProcessRequest = Bundle.LoadAllAssetsAsync (); 
					}
					yield return mProcessRequest;
				} 
				
				// Yields every asset whose name matches, so duplicates produce several values; no
				// match yields nothing.
				foreach (Object prefabObject in mProcessRequest.allAssets) {
					if ( prefabObject.name.Equals ( prefabName ) ) { 
						yield return prefabObject;
					}
				}
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="forceClearAssets">If set to <c>true</c> force clear assets.</param>
		public void UnloadBundle ( bool forceClearAssets = false ) {
			PickitUtils.Log ("[ResourceManager] Unloading Bundle : " + BundleData.FullName , 800);

			if ( Bundle != null ) { 
				// With false, assets already loaded stay in memory while the bundle file is
				// released.
				Bundle.Unload ( forceClearAssets );
				Bundle = null;
			}			
			
			mProcessRequest = null;
		}	
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns>The bundle identifier.</returns>
		public string    GetBundleId()        		{ return BundleData.GetBundleId();      }
	}
}
