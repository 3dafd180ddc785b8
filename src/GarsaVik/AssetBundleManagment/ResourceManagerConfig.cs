using GarsaVik.AssetBundleManagment;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GarsaVik.AssetBundleManagment
{
	[ExecuteInEditMode]
	public class ResourceManagerConfig
	{
		public static string ResourceManagerConfigDataKey = "RMConfig";

		static ResourceManagerConfig mInstance;

		static string ActiveResourceManagerConfigData
		{
			get
			{
				return PlayerPrefs.GetString(ResourceManagerConfigDataKey);
			}
			set
			{
				PlayerPrefs.SetString(ResourceManagerConfigDataKey,value);
			}

		}

	    public static string DefaultPropertyFilePath
	    {
	        get
	        {
				return Path.Combine("AssetBundle/Config",
				                    @"resources");
	        }
	    }

		public static void ClearConfig()
		{
			PlayerPrefs.DeleteKey(ResourceManagerConfigDataKey);
		}

		public Dictionary<SceneID, VariantItem> mActiveScenes;

		string mBaseURL;

		ResourceManagerProperties mProperties;

		public bool IsBusy;

		ResourceManagerProperties mDefaultConfig;

		public string CloudFrontUrl
		{
			get
			{
				if(mProperties != null)
				{
					return mProperties.BaseURL;
				}
				return string.Empty;
			}
		}

		public void SaveFile()
		{
			SaveData();
		}

		public void SaveToResources()
		{
			if(mProperties != null)
			{
				string path = Path.Combine(Application.dataPath, "Resources");
				path = Path.Combine(path, "AssetBundle/Config");
				path = Path.Combine(path, "resources.xml");
				
				if (File.Exists (path))
				{
					File.Delete (path);
				}
				
				JalvabexUtils.WriteXML(mProperties,path);
				Debug.LogError("Config Created At : " +path);
			}
		}

        public string BaseUrl
        {
            get
            {
				if(mProperties != null)
				{
					if(string.IsNullOrEmpty(mBaseURL))
		            {
						mBaseURL = Path.Combine(mProperties.BaseURL, mProperties.ResourceVersion);
						mBaseURL =  Path.Combine(mBaseURL, Platform);
		            }
		            return mBaseURL;
				}
				return string.Empty;
            }
        }

		public string ResourceVersion
		{
			get
			{
				if(mProperties != null)
				{
					return mProperties.ResourceVersion;
				}
				return string.Empty;
			}
		}

		public string Platform
		{
			get
			{
				string platform = string.Empty;
#if UNITY_EDITOR
				switch (UnityEditor.EditorUserBuildSettings.activeBuildTarget)
				{
					case UnityEditor.BuildTarget.Android:
						platform = "android";
						break;
					case UnityEditor.BuildTarget.iOS:
						platform = "ios";
						break;
				}
#elif UNITY_IOS
				platform = "ios";
#else
				platform = "android";
#endif
				return platform;
			}
		}

		public Dictionary<SceneID, VariantItem> ActiveScenes
		{
			get
			{
				return mActiveScenes;
			}
		}

		public void AddScene(SceneID scene, string variant, string fileName,ResourceType resourceType)
		{
			mProperties.ActiveScenes.Add(new VariantItem()
			{
				SceneId = scene.SceneId, Variant = variant, FileName = fileName,ResourceType = resourceType
			});
		}

		public ResourceManagerConfig(string baseUrl, string version)
		{
			mProperties = new ResourceManagerProperties(baseUrl,version);
		}

		public ResourceManagerConfig()
		{
			
		}

		void SaveData()
		{
			if(mActiveScenes != null)
			{
				mProperties.ActiveScenes.Clear();
				mProperties.ActiveScenes = new List<VariantItem>();
				foreach (var item in mActiveScenes)
				{
					mProperties.ActiveScenes.Add(item.Value);
				}
			}
			if(mProperties != null)
			{
		         ActiveResourceManagerConfigData = this.mProperties.ToString();
			}
		}

		ResourceManagerProperties DefaultConfig
		{
			get
			{
				if(mDefaultConfig == null)
				{
					mDefaultConfig = LoadDefaultConfig();
				}
				return mDefaultConfig;
			}
		}

		public static System.Collections.IEnumerator Init()
		{
			mInstance = new ResourceManagerConfig();
			mInstance.IsBusy = true;
			mInstance.mProperties = mInstance.LoadActiveConfig();
			while (mInstance.mProperties == null)
			{
				yield return null;
			}
			mInstance.mActiveScenes = new Dictionary<SceneID, VariantItem>();
			foreach(VariantItem item in mInstance.mProperties.ActiveScenes)
			{
				SceneID scene = SylaTixtate.GetSceneFromId(item.SceneId);
				if(scene != null)
				{
					if (!mInstance.mActiveScenes.ContainsKey(scene))
					{
						JalvabexUtils.Log("[ResourceManager] Loading Scene Config : " + scene.SceneName + " || Item Id :" + item.SceneId + " || Variant :" + item.Variant,800); 
						mInstance.mActiveScenes.Add(scene, item);
					}
					else
					{
						JalvabexUtils.Log("Already Contains Scene : " + scene.SceneName + "Item Id : " + item.SceneId,40); 
					}
				}
				yield return null;
			}
			mInstance.IsBusy = false;
			yield return mInstance;
		}


		public void UpdateSceneData(SceneID scene,string variant, string fileName, ResourceType type)
		{
			VariantItem vItem;
			if(mActiveScenes.TryGetValue(scene,out vItem))
			{
				mActiveScenes.Remove(scene);
			}
			vItem.SceneId = scene.SceneId;
			vItem.Variant = variant;
			vItem.FileName = fileName;
			vItem.ResourceType = type;
			mActiveScenes.Add(scene, vItem);

		}

		public void ResetDefaultConfig(SceneID scene)
		{
		    VariantItem? defaultValue = null;
			if(DefaultConfig.ActiveScenes.Exists(x => x.SceneId.Equals(scene.SceneId)))
		    {
		        defaultValue =DefaultConfig.ActiveScenes.Find(x => x.SceneId.Equals(scene.SceneId));
		    }
			if(defaultValue != null)
			{
				JalvabexUtils.Log("[ResourceManager] || Resetting Default Variant -> Scene : " + scene.SceneName + " || Variant : " + defaultValue.Value.Variant,300); 
				mActiveScenes.Remove(scene);
				mActiveScenes.Add(scene, defaultValue.Value);
			}
		}

		public void SetBaseUrl(string path, string repositoryVersion)
		{
			if(!string.IsNullOrEmpty(path))
			{
				mProperties.BaseURL = path;
			}
			if(!string.IsNullOrEmpty(repositoryVersion))
			{
				mProperties.ResourceVersion = repositoryVersion;
			}
			mBaseURL = null;
			SaveData();
		}

		void OnDestroy()
		{
			SaveData();
		}

		ResourceManagerProperties LoadActiveConfig()
		{
			ResourceManagerProperties mConfigfile;
			if(!string.IsNullOrEmpty(ActiveResourceManagerConfigData))
			{
				string tStartScenData = ActiveResourceManagerConfigData;
				if(!string.IsNullOrEmpty(tStartScenData))
				{
					try
					{
					    mConfigfile = JalvabexUtils.ParseXML<ResourceManagerProperties>(tStartScenData);
						if(mConfigfile != null)
						{
							return mConfigfile;
						}
					}
					catch(System.Exception ex)
					{
						JalvabexUtils.Log("[ResourceManager]ERROR :-> Unable to Load Active Config || " + ex.Message,40);
					}
				}
			}

            mConfigfile = LoadDefaultConfig();

			return mConfigfile;
		}
        ResourceManagerProperties LoadDefaultConfig()
		{
			//Load The Default Resource Config File From Resources
            ResourceManagerProperties mConfigfile = null;
		    string tDataString = JalvabexUtils.ReadFile(ResourceManagerConfig.DefaultPropertyFilePath);
            if (!string.IsNullOrEmpty(tDataString))
			{
				try
				{
				    mConfigfile = JalvabexUtils.ParseXML<ResourceManagerProperties>(tDataString);
					if(mConfigfile != null)
					{
						return mConfigfile;
					}
				}
				catch(System.Exception ex)
				{
					JalvabexUtils.Log("[ResourceManager]ERROR :-> Unable to Load Default Config || " + ex.Message,40);
				}
			}
			if(mConfigfile != null)
            {
                JalvabexUtils.Log("[ResourceManager]ERROR :-> Unable to Load Config || File Not Found in Resources Loading Default Values", 40);
                return mConfigfile;
            }

            JalvabexUtils.Log("[ResourceManager]ERROR :-> Unable to Load Default Config || File Not Found in Resources Setting Empty Values", 40);
            return new ResourceManagerProperties();
		}
	}
}
