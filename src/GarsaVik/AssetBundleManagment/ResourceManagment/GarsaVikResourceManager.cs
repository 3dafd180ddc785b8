/*
 * Keeps one persistent resource manager that loads a resource config, tracks a ManifestItem per
 * scene and an AssetBundleItem per bundle name, and resolves asset names to bundles for loading.
 * Init creates the object and starts the config load, and later coroutines poll until mThisConfig
 * is set and not busy before reading ActiveScenes. GetAllVariants_Async sends GetVariantResuest,
 * applies the returned base path and writes per-scene variants into the config.
 * LoadAllScenesOfType then adds or updates manifests whose resource type matches. IsBusy, exposed
 * as IsResourceManagerProcessing, stays true until every tracked manifest and its bundles report
 * processed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using GarsaVik.NetworkServices.HTTPService;
using UnityEngine;
namespace GarsaVik.AssetBundleManagment.ResourceManagment
{	
	
	public class GarsaVikResourceManager : MonoBehaviour
	{
		
		/// <summary>
		/// Built from the config at the end of LoadConfigrations, so it stays null until the first
		/// config load completes.
		/// </summary>
		public static URLGenerator URLGenerator;
		
		AssetBundleDownloadManager DownloadManager;
		
		static GarsaVikResourceManager mInstance;
		
		/// <summary>
		/// Returns null and logs in red when Init has not run, so static callers such as Load and
		/// GetSceneVariant check for null first.
		/// </summary>
		public static GarsaVikResourceManager Instance
		{get{
			if(mInstance!=null)
			{
				return mInstance;
			}
			else
			{
				PickitUtils.Log("[ResourceManager] Not Iniated", Color.red);
				return null;
			}}}
		
		/// <summary>
		/// Null until LoadConfigrations finishes. SetBasePath_Async, UpdateManifestFiles and
		/// LoadAllScenesOfType poll until it is set, but IsSceneAvailable and
		/// ProcessLoadLevelSceneAsync read it directly and need it loaded.
		/// </summary>
		ResourceManagerConfig mThisConfig;
		
		/// <summary>
		/// Set at the start of LoadConfigrations, before the config exists, so other coroutines do
		/// not start a second load and instead wait for mThisConfig.
		/// </summary>
		bool mIsConfigLoadInit;
		
		Dictionary<SceneID, ManifestItem> mSceneCollection;
		
		Dictionary<string, AssetBundleItem> mAssetBundles;
		
		/// <summary>
		/// Maps an asset key to a bundle name. AddAsset stores the file name without extension,
		/// while LoadPrefab lowercases its argument before lookup, so LoadPrefab only finds
		/// lowercase keys.
		/// </summary>
		Dictionary<string, string> mAllAssetCollection;
		
		public bool IsResourceManagerProcessing
		{get{return IsBusy();}}
		
		ManifestItem mActiveScene;
		
		/// <summary>
		/// Stopped and cleared by RemoveManifest when its key equals the removed manifest's scene,
		/// and unconditionally by DeInit.
		/// </summary>
		KeyValuePair<SceneID, Coroutine_Stop<bool>>? mActiveSceneLoadProcess;
		
		/// <summary>
		/// A second call does nothing. Instance is usable as soon as this returns, but the config
		/// is still loading in the coroutine started here.
		/// </summary>
		public static void Init()
		{
			if(mInstance == null)
			{
				mInstance = new GameObject("ResourceManager").AddComponent<GarsaVikResourceManager>();
				// The download manager lives on a child object and is also marked
				// DontDestroyOnLoad, so both survive scene changes.
				mInstance.DownloadManager = new GameObject("DownloadManager").AddComponent<AssetBundleDownloadManager>();
				mInstance.DownloadManager.transform.parent = mInstance.transform;
				DontDestroyOnLoad(mInstance.gameObject);
				DontDestroyOnLoad(mInstance.DownloadManager);
				mInstance.mSceneCollection = new Dictionary<SceneID, ManifestItem>();
				mInstance.mAssetBundles = new Dictionary<string, AssetBundleItem>();
				mInstance.mAllAssetCollection = new Dictionary<string, string>();
				mInstance.StartCoroutine(mInstance.LoadConfigrations());
				PickitUtils.Log("[ResourceManager] Initiating", Color.cyan);
			}
		}
		
		/// <summary>
		/// Returns null both when the manager is not initialized and when the asset is not mapped
		/// to a tracked bundle.
		/// </summary>
		public static Object Load(string assetName)
		{
			return Instance != null?Instance.LoadPrefab(assetName):null;
		}
		
		public static void CleanConfig()
		{
			ResourceManagerConfig.ClearConfig();
		}
		
		public void LoadPrefetchScenes()
		{
			StartCoroutine(LoadAllScenesOfType(ResourceType.PreFetchBundles));
		}
		
		/// <summary>
		/// Waits until every prefetch manifest is added or updated, then polls
		/// IsResourceManagerProcessing each frame. The last yielded value is the result: false if
		/// the instance disappears while waiting, otherwise true.
		/// </summary>
		public  IEnumerator LoadPrefetchScenes_Async()
		{
			ResourceManaegrStatus.Show();
			yield return StartCoroutine(LoadAllScenesOfType(ResourceType.PreFetchBundles));
			// A null Instance still enters the loop, and the inner branch then ends it with false.
			while(Instance == null || Instance.IsResourceManagerProcessing)
			{
				if(Instance == null)
				{
					ResourceManaegrStatus.Hide();
					yield return false;
					yield break;
				}
				yield return null;
			}
			ResourceManaegrStatus.Hide();
			yield return true;
		}
		
		public void LoadGameScenes()
		{
			StartCoroutine(LoadAllScenesOfType(ResourceType.GameBundles));
		}
		
		/// <summary>
		/// Same flow as LoadPrefetchScenes_Async, for scenes whose resource type is GameBundles.
		/// </summary>
		public  IEnumerator LoadGameScenes_Async()
		{
			ResourceManaegrStatus.Show();
			yield return StartCoroutine(LoadAllScenesOfType(ResourceType.GameBundles));
			while(Instance == null || Instance.IsResourceManagerProcessing)
			{
				if(Instance == null)
				{
					ResourceManaegrStatus.Hide();
					yield return false;
					yield break;
				}
				yield return null;
			}
			ResourceManaegrStatus.Hide();
			yield return true;
		}
		
		public void UpdateAndLoadGameScenes()
		{
			StartCoroutine(UpdateAndLoadGameScenes_Async());
		}
		
		/// <summary>
		/// Fetches server variants first so the config holds them before game scenes load. The
		/// fetch result is not checked, so loading continues even if the request failed.
		/// </summary>
		public  IEnumerator UpdateAndLoadGameScenes_Async()
		{
			Coroutine<bool> resourceLoad = this.StartCoroutine<bool>(GetAllVariants_Async());
			yield return resourceLoad.mCoroutine;
			yield return StartCoroutine(LoadGameScenes_Async());
		}
		
		public void SetBasePath(string basePath, string repositoryVersion)
		{
			StartCoroutine(SetBasePath_Async(basePath, repositoryVersion));
		}
		
		public void UpdateVariants(VariantResponse variantResponse)
		{
			StartCoroutine(UpdateManifestFiles(variantResponse));
		}
		
		public  IEnumerator UpdateVariants_Async(VariantResponse variantResponse)
		{
			yield return StartCoroutine(UpdateManifestFiles(variantResponse));
		}
		
		[System.ObsoleteAttribute("Yet To implement")]
		public  IEnumerator LoadAsync(string assetName)
		{
			if(string.IsNullOrEmpty(assetName))
				yield return null;
			string bundleName = string.Empty;
			AssetBundleItem assetBundle;
			if(mAllAssetCollection.TryGetValue(assetName, out bundleName) && mAssetBundles.TryGetValue(bundleName, out assetBundle))
			{
				if(!assetBundle.IsBundleLoaded)
				{
				}
				Coroutine<Object> process = this.StartCoroutine<Object>(assetBundle.LoadAssetAsync(assetName));
				yield return process.mCoroutine;
				yield return process.Value;
			}
		}
		
		/// <summary>
		/// Example: "Hero" becomes "hero", which is looked up in mAllAssetCollection to get a
		/// bundle name, then in mAssetBundles to get the bundle that loads the asset. Any miss
		/// returns null.
		/// </summary>
		Object LoadPrefab(string assetName)
		{
			if(string.IsNullOrEmpty(assetName))
				return null;
			assetName = assetName.ToLower();
			string bundleName = string.Empty;
			AssetBundleItem assetBundle;
			if(mAllAssetCollection.TryGetValue(assetName, out bundleName) && mAssetBundles.TryGetValue(bundleName, out assetBundle))
			{
				return assetBundle.LoadAsset(assetName);
			}
			return null;
		}
		
		public bool IsSceneAvailable(string sceneName)
		{
			// Compares by scene name against the config's active scenes, not the tracked
			// manifests.
			return mThisConfig.ActiveScenes.Any(x => x.Key.SceneName.Equals(sceneName));
		}
		
		public bool IsSceneAvailable(SceneID scene)
		{
			return IsSceneAvailable(scene.SceneName);
		}
		
		public void RemoveManifest(ManifestItem manifest)
		{
			if(manifest == null) return;
			// Stops an in-flight load for the same scene before the manifest is unloaded, so the
			// load does not keep working on an unloaded manifest.
			if(mActiveSceneLoadProcess != null)
			{
				if(mActiveSceneLoadProcess.Value.Key == manifest.Scene)
				{
					PickitUtils.Log("Stopping Process : " + manifest.BundleData.FullName, Color.yellow);
					mActiveSceneLoadProcess.Value.Value.StopProcess();
					mActiveSceneLoadProcess = null;
				}
			}
			mSceneCollection.Remove(manifest.Scene);
			manifest.UnloadManifest();
			ResourceManaegrStatus.Hide();
		}
		

		[System.ObsoleteAttribute]
		public bool AddAssetBundle(SceneID scene, BundleDetails details, ManifestItem manifest, out AssetBundleItem assetBundleRef)
		{
			assetBundleRef = null;
			if(mAssetBundles.TryGetValue(details.BundleName, out assetBundleRef))
			{
				if(assetBundleRef.BundleData.HashId.Equals(details.HashId) && assetBundleRef.BundleData.Variant.Equals(details.Variant))
				{
					assetBundleRef.AddReferenceManifest(manifest);
					return false;
				}
				else
				{
					assetBundleRef.UpdateBundle(details);
				}
			}
			else
			{
				assetBundleRef = new AssetBundleItem(scene, details, manifest);
				mAssetBundles.Add(details.BundleName, assetBundleRef);
			}
			assetBundleRef.AddReferenceManifest(manifest);
			return true;
		}
		
		[System.ObsoleteAttribute]
		public bool AddAsset(string assetName, string bundleName)
		{
			// Example: "Models/Hero.prefab" gives the key "Hero". The first bundle registered for
			// a key keeps it, and later ones return false.
			string key = System.IO.Path.GetFileNameWithoutExtension(assetName);
			if(mAllAssetCollection.ContainsKey(key)) return false;
			mAllAssetCollection.Add(key, bundleName);
			return true;
		}
		
		[System.ObsoleteAttribute]
		public void LoadManifestFile(ManifestItem manifest)
		{
			DownloadManager.LoadManfest(manifest);
		}
		
		[System.ObsoleteAttribute]
		public void LoadAssetBundle(AssetBundleItem assetBundleItem)
		{
			DownloadManager.LoadBundle(assetBundleItem);
		}
		
		[System.ObsoleteAttribute]
		public void RemoveManifestItem(SceneID scene)
		{
			mSceneCollection.Remove(scene);
		}
		
		/// <summary>
		/// True only when every bundle referenced by the manifest's assets is loaded, and also true
		/// for a manifest with no assets.
		/// </summary>
		bool IsSceneLoaded(ManifestItem manifest)
		{
			foreach(KeyValuePair<string, AssetBundleKey> assetItem in manifest.AllAssets)
			{
				if(!assetItem.Value.AssetBundleRef.IsBundleLoaded)
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Busy while the config is missing or busy, while any manifest is unprocessed, or while
		/// any processed manifest has an unprocessed bundle. Only that last case also shows the
		/// status display. With no tracked scenes the result is false.
		/// </summary>
		bool IsBusy()
		{
			if(mThisConfig == null || mThisConfig.IsBusy) return true;
			if(mSceneCollection != null)
			{
					foreach(var item in mSceneCollection)
					{
						if(item.Value.IsManifestProcessed)
						{
							foreach(var assetItem in item.Value.AllAssets)
							{
								if(!assetItem.Value.AssetBundleRef.IsBundleProcessed)
								{
									ResourceManaegrStatus.Show();
									return true;
								}
							}
						}
						else
						{
							return true;
						}
					}
			}
			return false;
		}
		
		IEnumerator SetBasePath_Async(string basePath, string repositoryVersion)
		{
			// Only non-empty values overwrite ApplicationProperty, but SetBaseUrl below receives
			// the raw arguments, including empty ones.
			if(!string.IsNullOrEmpty(basePath))
			{
				ApplicationProperty.AssetRepoURL = basePath;
			}
			if(!string.IsNullOrEmpty(repositoryVersion))
			{
				ApplicationProperty.AssetRepoVersion = repositoryVersion;
			}
			if(!mIsConfigLoadInit)
				yield return StartCoroutine(LoadConfigrations());
			while(mThisConfig == null)
				yield return null;
			mThisConfig.SetBaseUrl(basePath, repositoryVersion);
		}
		
		IEnumerator LoadConfigrations()
		{
			mIsConfigLoadInit = true;
			// Runs the config's own Init coroutine and waits for it before storing its result and
			// building URLGenerator.
			Coroutine<ResourceManagerConfig> routine = this.StartCoroutine<ResourceManagerConfig>(ResourceManagerConfig.Init());
			yield return routine.mCoroutine;
			mThisConfig = routine.Value;
			URLGenerator = new URLGenerator(mThisConfig);
		}
		
		IEnumerator UpdateManifestFiles(VariantResponse response)
		{
			if(!mIsConfigLoadInit)
				yield return StartCoroutine(LoadConfigrations());
			while(mThisConfig == null)
				yield return null;
			// Waiting for IsBusy to clear and then setting it keeps two updates from rewriting the
			// config at once.
			while(mThisConfig.IsBusy)
				yield return null;
			if(response != null)
			{
				mThisConfig.IsBusy = true;
				// The loop below enumerates this snapshot of ActiveScenes, taken before any
				// UpdateSceneData or ResetDefaultConfig call.
				Dictionary<SceneID, VariantItem> availableScenes = new Dictionary<SceneID, VariantItem>();
				foreach(KeyValuePair<SceneID, VariantItem> item in mThisConfig.ActiveScenes)
				{
					availableScenes.Add(item.Key, item.Value);
				}
				foreach(KeyValuePair<SceneID, VariantItem> availableVariant in availableScenes)
				{
					if(response != null && response.SceneCollection != null)
					{
						// Scenes are matched by id. Example: if the config has scenes A and B and
						// the response lists only A, then A gets the server variant, manifest file
						// name and resource type, and B is reset to its default.
						VariantResponse.Variant updatedVariant = response.SceneCollection.Find(x => x.SceneID == availableVariant.Key.SceneId);
						if(updatedVariant != null)
						{
							PickitUtils.Log("[ResourceManager] || Updating Variant -> Scene : " + SylaTixtate.GetSceneFromId(updatedVariant.SceneID).SceneName + " || Variant : " + updatedVariant.VariantKey, Color.cyan);
							mThisConfig.UpdateSceneData(SylaTixtate.GetSceneFromId(updatedVariant.SceneID),updatedVariant.VariantKey, updatedVariant.ManifestFileName, updatedVariant.ResourceType);
							continue;
						}
					}
					mThisConfig.ResetDefaultConfig(availableVariant.Key);
				}
				mThisConfig.SaveFile();
				mThisConfig.IsBusy = false;
			}
			else
			{
				// With no response, every active scene is reset to its default and the config is
				// saved.
				mThisConfig.IsBusy = true;
				foreach(KeyValuePair<SceneID, VariantItem> availableVariant in mThisConfig.ActiveScenes)
				{
					mThisConfig.ResetDefaultConfig(availableVariant.Key);
				}
				mThisConfig.SaveFile();
				mThisConfig.IsBusy = false;
			}
		}
		
		/// <summary>
		/// Waits for the config, creates a manifest if the scene is untracked but present in the
		/// config, then waits until the manifest and all its assets are processed. It yields true
		/// even when the scene is in neither, because the manifest then stays null.
		/// </summary>
		public IEnumerator ProcessLoadLevelSceneAsync(SceneID scene)
		{
			PickitUtils.Log("[ResourceManager] Loading : " + scene.SceneName, Color.cyan);
			ResourceManaegrStatus.Show();
			while(mThisConfig.IsBusy)
				yield return null;
			
			ManifestItem manifestItem;
			VariantItem sceneItem;
			if(!mSceneCollection.TryGetValue(scene, out manifestItem) && mThisConfig.ActiveScenes.TryGetValue(scene, out sceneItem))
			{
				manifestItem = new ManifestItem(scene, sceneItem.Variant, sceneItem.FileName, sceneItem.ResourceType);
				mSceneCollection.Add(scene, manifestItem);
			}
			if(manifestItem != null)
			{
				while(!manifestItem.IsManifestProcessed)
					yield return null;
				
				while(!manifestItem.IsAllAssetsProcessed())
					yield return null;
			}
			PickitUtils.Log("Processed Scene : " + scene.SceneName, Color.cyan);
			ResourceManaegrStatus.Hide();
			yield return true;
		}
		
		IEnumerator LoadAllScenesOfType(ResourceType type)
		{
			// The null check comes first because this can run before LoadConfigrations has
			// produced the config.
			while(mThisConfig == null ? true : mThisConfig.IsBusy)
				yield return null;
			foreach(KeyValuePair<SceneID, VariantItem> sceneItem in mThisConfig.ActiveScenes)
			{
				VariantItem variant = sceneItem.Value;
				if(variant.ResourceType == type)
				{
					PickitUtils.Log("[ResourceManager] Loading : " + sceneItem.Key.SceneName + " || Type :" + type.ToString(), Color.cyan);
					ManifestItem manifest = null;
					if(mSceneCollection.TryGetValue(sceneItem.Key, out manifest))
					{
						// A manifest whose variant and file name already match the config is left
						// alone. Otherwise it is updated in place, and an untracked scene gets a
						// new manifest. This method does not wait for processing, so callers poll
						// IsBusy.
						if(manifest.Variant.Equals(sceneItem.Value.Variant) && manifest.FileName.Equals(sceneItem.Value.FileName))
						{
							continue;
						}
						else
						{
							manifest.UpdateManifest(sceneItem.Value.Variant, sceneItem.Value.FileName);
						}
					}
					else
					{
						mSceneCollection.Add(sceneItem.Key, new ManifestItem(sceneItem.Key, sceneItem.Value.Variant, sceneItem.Value.FileName, sceneItem.Value.ResourceType));
					}
				}
			}
		}
		
		void RemoveAssetBundle(AssetBundleItem assetBundle)
		{
			if(assetBundle == null) return;
			// ToList copies the matching entries first, because removing from a Dictionary while
			// enumerating it throws.
			foreach(KeyValuePair<string, string> assetNameKey in mAllAssetCollection.Where(x => x.Value.Equals(assetBundle.BundleData.BundleName)).ToList())
			{
				mAllAssetCollection.Remove(assetNameKey.Key);
			}
			assetBundle.UnloadBundle(false);
			mAssetBundles.Remove(assetBundle.BundleData.BundleName);
		}
		/// <summary>
		/// Returns an empty string when the manager is not initialized or the scene has no tracked
		/// manifest.
		/// </summary>
		public static string GetSceneVariant(SceneID scene)
		{
			if(Instance != null && Instance.mSceneCollection != null)
			{
				ManifestItem item = null;
				if(Instance.mSceneCollection.TryGetValue(scene, out item) && item != null)
				{
					return item.BundleData.Variant;
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Unloads manifests and bundles before clearing the maps, stops any active load, destroys
		/// both objects and clears Unity's asset bundle cache.
		/// </summary>
		public void DeInit()
		{
			foreach(KeyValuePair<SceneID, ManifestItem> scene in mSceneCollection)
			{
				scene.Value.UnloadManifest();
			}
			mSceneCollection.Clear();
			foreach(KeyValuePair<string, AssetBundleItem> bundle in mAssetBundles)
			{
				bundle.Value.UnloadBundle(false);
			}
			mAssetBundles.Clear();
			mAllAssetCollection.Clear();
			if(mActiveSceneLoadProcess != null)
			{
				mActiveSceneLoadProcess.Value.Value.StopProcess();
			}
			mActiveSceneLoadProcess = null;
			Destroy(mInstance.DownloadManager);
			Destroy(mInstance.gameObject);
			Caching.CleanCache();
		}
		
		/// <summary>
		/// Always ends by yielding true, so the result does not distinguish success from failure. A
		/// failure is only reported to ResourceManagerErrorHandler. SetBasePath starts its own
		/// coroutine and is not awaited, while the manifest update is awaited.
		/// </summary>
		public  IEnumerator GetAllVariants_Async()
		{
			GetVariantResuest variantRequest = GetVariantResuest.CreateGetVariantRequest();
			Coroutine_State<HTTPResponse, GarsaVik.NetworkServices.HTTPService.HTTPRequestState> process = this.StartCoroutine_State<HTTPResponse, GarsaVik.NetworkServices.HTTPService.HTTPRequestState>(variantRequest.SendReq_Async());
			yield return process.mCoroutine;
			if(process.CurrentState == GarsaVik.NetworkServices.HTTPService.HTTPRequestState.ResponseValidated)
			{
				if(!string.IsNullOrEmpty(variantRequest.BasePath))
				{
					SetBasePath(variantRequest.BasePath, variantRequest.RepositoryVersion);
				}
				if(variantRequest.VariantResponse != null)
				{
					yield return StartCoroutine(UpdateManifestFiles(variantRequest.VariantResponse));
				}
				yield return true;
				yield break;
			}
			ResourceManagerErrorHandler.Instance.GetVariantFailed("Download Failed", false);
			yield return true;
		}	
	}

	/// <summary>
	/// POSTs to the auth server under AuthUri. REQUEST_METHOD returns the path set in
	/// CreateGetVariantRequest, and the parsed variants, base path and repository version are kept
	/// on the instance for the caller.
	/// </summary>
	public class GetVariantResuest : GarsaVik.NetworkServices.HTTPService.HTTPRequest
	{
		
		const string AuthUri = "ringitgames-auth/auth";
		
		string mRequestPath = string.Empty;
		
		public override string SERVER_URL
		{
			get { return ApplicationProperty.AuthServerUrl; }
		}
		
		/// <summary>
		/// Zero retry attempts, returned through RetryAttemptsCount.
		/// </summary>
		const int RetryCount = 0;
		
		public override string UriPath
		{
			get
			{
				return AuthUri;
			}
		}
		
		public override  string REQUEST_METHOD{
			get{
				return mRequestPath;
			}
		}

		public override RequestProperty REQUEST_PROPERTY
		{
			get
			{
				return RequestProperty.SEQ_OVERRIDE;
			}
		}
		
		protected override int RetryAttemptsCount
		{
			get
			{
				return RetryCount;
			}
		}
		
		public override ThreadPriority  WWWThreadThreadPriority {
			get {
				return ThreadPriority.High;
			}
		}
		VariantResponse mVariantResponse;
		public VariantResponse VariantResponse
		{
			get { return mVariantResponse; }
		}
		string mBasePath;
		public string BasePath
		{
			get{ return mBasePath;}
		}
		string mRepositoryVersion;
		public string RepositoryVersion
		{
			get{ return mRepositoryVersion; }
		}
		public static GetVariantResuest CreateGetVariantRequest()
		{
			GetVariantResuest getVariantsRequestInstance = GetVariantResuest.CreateInstance<GetVariantResuest>();
			getVariantsRequestInstance.Initialize(GarsaVik.NetworkServices.HTTPService.RequestType.POST, HttpRequestPriority.AUTH);
			getVariantsRequestInstance.mRequestPath = "clientVariantList/get";
			// Adds the app identity and version pair and the client identity and token pair as
			// request data.
			getVariantsRequestInstance.AddData(GarsaVik.NetworkServices.HTTPService.HTTPRequestData.AppIdentity, GarsaVik.NetworkServices.HTTPService.HTTPRequestData.AppVersion);
			getVariantsRequestInstance.AddData(HTTPParamKey.ClientIdentity, HTTPParamKey.GarsaVikTocken);
			return getVariantsRequestInstance;
		}

		public override HTTPResponse ParseHTTPResponse(WWW wwwData)
		{
			HTTPResponse response = base.ParseHTTPResponse(wwwData);
			if (response != null)
			{
				switch (response.responseStatus)
				{
				case ResponseStatus.Success:
					// Builds the variant data only for a successful status with a non-empty body.
					// Base path and repository version are copied only when non-empty, so BasePath
					// stays null otherwise and GetAllVariants_Async then skips SetBasePath.
					if (!string.IsNullOrEmpty(response.responseData))
					{
						this.mVariantResponse = new VariantResponse(response.responseData);
						if (this.mVariantResponse != null)
						{
							if (!string.IsNullOrEmpty(this.mVariantResponse.BasePath))
							{
								this.mBasePath = this.mVariantResponse.BasePath;
							}
							if (!string.IsNullOrEmpty(this.mVariantResponse.RepositotyVersion))
							{
								this.mRepositoryVersion = this.mVariantResponse.RepositotyVersion;
							}
						}
						
					}
					break;
				default:
					break;
				}
			}
			return response;
		}
	}
}
