using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	/// <summary>
	/// One per scene variant index file; creating it immediately asks the resource manager to load
	/// the index, so the constructor has side effects.
	/// </summary>
	public class ManifestItem
	{ 
		public SceneID 					    		Scene;
		public string 					    		Variant;
		public string 					    		FileName;
		public AssetBundleManifest 			ManifestFile = null;
		public ResourceType				    	ResourceType;
		public BundleDetails			    		BundleData;
		
		private AssetBundle               mAssetBundle;
		private Dictionary<string,AssetBundleKey> 	mAllAssets;
		private bool						                  mIsManifestProcessed = false;

		/// <summary>
		/// 
		/// </summary>
		/// <value><c>true</c> if is manifest processed; otherwise, <c>false</c>.</value>
		public bool IsManifestProcessed {
			get { return mIsManifestProcessed; }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value>All assets.</value>
		public Dictionary<string,AssetBundleKey> AllAssets {
			get { return mAllAssets; }
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="scene">Scene.</param>
		/// <param name="variant">Variant.</param>
		/// <param name="fileName">File name.</param>
		/// <param name="type">Type.</param>
		public ManifestItem ( SceneID scene , string variant , string fileName , ResourceType type ) {
			Scene = scene;
			Variant = variant;
			FileName = fileName;
			ResourceType = type;
			
			// Parse Manifest File Name
			BundleData = new BundleDetails (fileName);
			
			// Initializing
			mAllAssets = new Dictionary<string, AssetBundleKey> ();
			
			// Load the Asset Bundle
			GarsaVikResourceManager.Instance.LoadManifestFile (this);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="Bundle">Bundle.</param>
		public IEnumerator ProcessManifest( AssetBundle Bundle = null ) { 
			// With no bundle passed, ManifestFile must already be set, or the process aborts as
			// unparseable.
			PickitUtils.Log	("[ResourceManager] Processing Manifest File : " + BundleData.FullName , 800) ;
			
			// If the Bundle is not empty , then load the Manifest from the bundle
			if ( Bundle != null ) {
				// Save the bundle pointer			
				mAssetBundle = Bundle;
				
				// Process the Manifest File
				AssetBundleRequest request = mAssetBundle.LoadAssetAsync ( "assetbundlemanifest" );
				// The index bundle stores its manifest under the fixed asset name
				// "assetbundlemanifest"; any other name leaves request.asset null.
				yield return request;
				
				if ( request.asset != null ) { 
					ManifestFile = request.asset as AssetBundleManifest;
				} else {				
					// Oppss Failed to Parse File
					ResourceManagerErrorHandler.Instance.AbortProcess ( this , AssetProcessErrorType.ManifestNotFound , "Manifest Is Null");
					
					// Exiting
					yield break;
				}					
			}
			
			// Asset Manifest Available
			if ( ManifestFile != null ) { 
				
				// Get all All Asset Bundles Names 
				string[] assetNames = ManifestFile.GetAllAssetBundles();
				
				AssetBundleItem assetBundleRef = null;
				AssetBundleKey	assetKey = null;
				
				// For Each Asset Bundle
				foreach ( string assetName in assetNames )  { 					
					// A name that yields an empty bundle name, variant or full name aborts the
					// whole index, and bundles already added to the pool stay there.
					BundleDetails data = new BundleDetails ( assetName , ManifestFile.GetAssetBundleHash ( assetName ) );
					
					// Validate whether the Scene name was properly parsed
					if ( string.IsNullOrEmpty ( data.BundleName ) || string.IsNullOrEmpty ( data.Variant ) || string.IsNullOrEmpty ( data.FullName ) ) {
						// Oppss Failed to Parse File
						ResourceManagerErrorHandler.Instance.AbortProcess ( this , AssetProcessErrorType.UnableToParseManifest , "Unable To Parse Manifest");
						
						// Exiting
						yield break;
					}

					// Add Asset Bundle to the Pool
					GarsaVikResourceManager.Instance.AddAssetBundle( Scene , data ,  this , out assetBundleRef );
										
					// Keyed by bundle id, so a bundle listed again keeps its existing pool
					// reference and only has its details replaced.
					if ( !mAllAssets.TryGetValue( data.GetBundleId() , out assetKey ) ) { 
						mAllAssets.Add ( data .GetBundleId(), new AssetBundleKey ()
						               {
											AssetBundleRef = assetBundleRef ,
							                AssetBundleInfo = data
						                });
					} else {
						assetKey.AssetBundleInfo = data;
					}		
					
					// Freeing up memory
					assetBundleRef = null;
					assetKey = null;
				} 
				
				// Setting Manifest Process flag
				mIsManifestProcessed = true;
			} else { 				
				// Oppss Failed to Parse File
				ResourceManagerErrorHandler.Instance.AbortProcess ( this , AssetProcessErrorType.UnableToParseManifest , "Unable To Parse Manifest");

				// Exiting
				yield break;				
			}
			
			// Reached only on success; every abort path exits before the completion count is
			// bumped.
			ResourceManaegrStatus.UpdateProcessCompletion ();
		}	

		/// <summary>
		/// 
		/// </summary>
		/// <param name="variant">Variant.</param>
		/// <param name="fileName">File name.</param>
		public void UpdateManifest( string variant , string fileName ) { 
			PickitUtils.Log ("Updating Variant : " + FileName + " || TO : " + fileName , 300) ;				
			
			// Cleared first so callers polling IsManifestProcessed wait for the reload instead of
			// reading the old asset list.
			mIsManifestProcessed = false;
			
			ManifestFile = null;
			FileName = fileName;
			Variant = variant;
			
			// Unload the previous Asset Bundle
			if ( mAssetBundle != null ) { 
				mAssetBundle.Unload ( true );
			}
			
			// mAllAssets is not cleared here; reprocessing overwrites details for matching ids and
			// keeps entries for bundles the new index no longer lists.
			GarsaVikResourceManager.Instance.LoadManifestFile (this);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns>The manifest identifier.</returns>
		public string GetManifestId() {
			// Example: scene "Lobby" with variant "hd" gives "Lobby-hd.manifest".
			return Scene.SceneName + "-" + Variant + ".manifest";
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns><c>true</c>, if all assets processed was ised, <c>false</c> otherwise.</returns>
		public bool IsAllAssetsProcessed() { 
			// Throws if any entry lacks a bundle reference; an empty index counts as fully
			// processed.
			foreach ( KeyValuePair<string,AssetBundleKey> pair in AllAssets ) { 
				if ( !pair.Value.AssetBundleRef.IsBundleProcessed ) { 
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Unloads the manifest.
		/// </summary>
		public void UnloadManifest() { 
			if ( mAssetBundle != null ) { 
				mAssetBundle.Unload ( true );
			}
			
			ManifestFile = null;
			mAllAssets.Clear ();
		}
	}
}
