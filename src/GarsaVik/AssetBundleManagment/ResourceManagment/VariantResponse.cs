/*
 * Parses a JSON response text into a download path, a group, a repository version and a list of
 * variant entries. The constructor reads each top-level key only when it is present, so a missing
 * key leaves its property null, and a text that yields no root leaves all of them null. Each
 * element of the variant list goes to the nested Variant constructor, which reads its own keys and
 * maps the resource type text onto the enum. Callers can replace the parsed values through setters
 * afterwards, except the repository version, which only the constructor can set.
 */
using UnityEngine;
using System.Collections.Generic;
using System; 
using System.Text.RegularExpressions;
using SimpleJSON;

namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	public class VariantResponse
	{
	    // Collection
		private List<Variant> 			mSceneCollection;
		/// <summary>
		/// Filled from the "downloadPath" key.
		/// </summary>
		private string 					mBasePath;
		private string 					mRepositoryVersion;
		private string 					group;

		public VariantResponse ( string jsonData ) { 
			JSONNode root = JSON.Parse ( jsonData );
            
			if (root != null) {
				// Parsing Base Path
				if ( root ["downloadPath"] != null ) { 
					mBasePath = (string) root ["downloadPath"];
				}
                // Parsing Group
                if (root ["group"] != null) {
                    Group = (string) root ["group"]; 
                }
                                    
				// Parsing Game Repository Version
				if ( root ["rpVer"] != null ) { 					
					// The version text is split on hyphens, and only a two-part result is
					// considered: for "app-12_3" the part "12_3" is checked, while "a-b-3" (three
					// parts) leaves the version null.
					string gameRepositoryVersion = (string) root ["rpVer"];
					string [] rpMasterVersion = gameRepositoryVersion.Split ( '-' );

					if ( rpMasterVersion.Length == 2 ) {
						if ( !string.IsNullOrEmpty ( rpMasterVersion [1] ) ) {							
							// The pattern accepts a number with no leading zero, optionally
							// followed by underscore-separated digit groups, such as 7, 40 or
							// 2_05; "012" or "1__2" fail, so the version stays null.
							if ( Regex.IsMatch ( rpMasterVersion [1] , @"^[1-9]$|^[1-9][0-9]+$|^[1-9]([_][0-9]+)*$|^[1-9][0-9]+([_][0-9]+)*$" ) ) {
								mRepositoryVersion = rpMasterVersion [1];
							}
						}
					} 
				}

				if ( root ["variantList"] != null ) { 
					JSONArray sceneArray = root ["variantList"].AsArray;
					// The list is created only when "variantList" exists, so without that key
					// SceneCollection is null rather than empty. Elements are added in array
					// order.
					SceneCollection = new List<VariantResponse.Variant>();
					
					foreach (JSONNode sceneData in sceneArray) {
						SceneCollection.Add ( new VariantResponse.Variant ( sceneData) );
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value>The scene collection.</value>
		public List<VariantResponse.Variant> SceneCollection { 
			get { return mSceneCollection; }
			set { mSceneCollection = value; }
		}		
		
		/// <summary>
		/// 
		/// </summary>
		/// <value>The base path.</value>
		public string 		   BasePath	{ 
            get { return mBasePath; }
            set { mBasePath = value; }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value>The reposito ty version.</value>
		public string 		   RepositotyVersion { 
			get { return mRepositoryVersion; }
		}

        public string Group {
            get { return group; }
            set { group = value; }
        }
		
		[System.Serializable]
		public class Variant {
			private int 			mFileId;
			private int 			mSceneID;
			private string 			mVariantKey;
			private string 			mMessage;
			private string 			mSceneName;
			private string 			mManifestFileName;
            private ResourceType    mResourceType;

			public Variant ( JSONNode jsonData ) { 
				// Each entry's "id", "component", "msg", "manifest" and "key" values become the
				// scene ID, scene name, message, manifest file name and variant key.
				mSceneID  				= jsonData ["id"].AsInt;				
				mSceneName				= (string) jsonData ["component"];
				mMessage 				= (string) jsonData ["msg"];
				mManifestFileName		= (string) jsonData ["manifest"];
				mVariantKey				= (string) jsonData ["key"];
                string resourceType     = (string) jsonData ["resourceType"];

                // The text must equal an enum name exactly, case included, so "gamebundles" in
                // lower case does not match. Any missing or unmatched value falls back to
                // PreFetchBundles.
                if (ResourceType.AuxBundles.ToString().Equals(resourceType)) {
                    mResourceType       = ResourceType.AuxBundles;
                } else if (ResourceType.GameBundles.ToString().Equals(resourceType)) {
                    mResourceType       = ResourceType.GameBundles;
                } else {
                    mResourceType       = ResourceType.PreFetchBundles;
                }
			}

			/// <summary>
			/// 
			/// </summary>
			/// <value>The scene I.</value>
			public int       	SceneID 		         { get { return mSceneID;  } set { mSceneID = value; } }

			/// <summary>
			/// Variant Key
			/// </summary>
			/// <value>The variant key.</value>
			public string       VariantKey               { get { return mVariantKey.ToLower();  } set { mVariantKey = value; } }
			
			/// <summary>
			/// 
			/// </summary>
			/// <value>The message.</value>
			public string      	Message          	     { get { return mMessage; } set { mMessage = value; } }
			
			/// <summary>
			/// 
			/// </summary>
			/// <value>The name of the scene.</value>
			public string      	SceneName          	     { get { return mSceneName; } set { mSceneName = value; } }
			
			/// <summary>
			/// 
			/// </summary>
			/// <value>The name of the manifest file.</value>
			public string      	ManifestFileName		 { get { return mManifestFileName; } set { mManifestFileName = value; } }

            /// <summary>
            /// 
            /// </summary>
            /// <value>The type of the resource.</value>
            public ResourceType ResourceType             { get { return mResourceType; } set { mResourceType = value; } }
        }        
	}
}
