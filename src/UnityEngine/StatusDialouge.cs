using UnityEngine;

namespace UnityEngine
{
	/// <summary>
	/// Single NGUI pop-up shown at a time; asking for another type destroys the current one and
	/// creates its replacement.
	/// </summary>
	public class StatusDialog : GarsaVik.GarsaVikSceneManager.PopupManager {
		public GarsaVik.Asset.AssetParser _AssetParser;

		/// <summary>
		/// singlton instance of the class
		/// </summary>
		private static StatusDialog mInstance;
		
		/// <summary>
		/// The m this dialoug.
		/// </summary>
		private StatusDialougeItem mThisItem;
		
		/// <summary>
		/// Gets the this config.
		/// </summary>
		/// <value>The this config.</value>
		private static StatusDialougeConfig mThisConfig;
		public static StatusDialougeConfig pThisConfig {
			get {
				//! config not created load it from res
				if(mThisConfig == null){
					// Falls back to an empty config when the asset fails to load, so the getter
					// never returns null and only logs the failure.
					if(ApplicationConfig.Instance._StatusDialougeConfig != null){
						mThisConfig = Resources.Load<StatusDialougeConfig>( ApplicationConfig.Instance._StatusDialougeConfig.AssetName);
					}
					if(mThisConfig == null) {
						mThisConfig = ScriptableObject.CreateInstance<StatusDialougeConfig>();
						JalvabexUtils.LogCriticalError("Unable to load Status Diag Config");
					}
				}
				return mThisConfig;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="StatusDialog"/> is active and in state of existance.
		/// </summary>
		/// <value><c>true</c> if status dialouge is iactive; otherwise, <c>false</c>.</value>
		public static bool pIsActive {
			get {
				if(mInstance != null){
					return true;
				}
				return false;
			}
		}
		
		public static void Show (string title = null, string message = null, 
		                         GarsaVik.Asset.LabelCasing titleCasing = GarsaVik.Asset.LabelCasing.None,
		                         GarsaVik.Asset.LabelCasing messageCasing = GarsaVik.Asset.LabelCasing.None)
		{
			Show (StatusDialougeType.Default, title, message, titleCasing,
			      messageCasing);
		}
		
		/// <summary>
		/// Show the specified type, title and message.
		/// Creates a status dialouge  and displays the content given or sets the content for already available dialouge
		/// </summary>
		/// <param name="type">status dialouges type like api error, technical error etc</param>
		/// <param name="title">Title of the dialouge.</param>
		/// <param name="message">Message to be displayed.</param>
		public static void Show (StatusDialougeType type, string title = null, string message = null, 
		                         GarsaVik.Asset.LabelCasing titleCasing = GarsaVik.Asset.LabelCasing.None,
		                         GarsaVik.Asset.LabelCasing messageCasing = GarsaVik.Asset.LabelCasing.None)
		{
			StatusDialougeItem item = null;
			
			//! instance not available
			if (mInstance == null) {
				item = GetStatusDialougeItem (type);
				if (item!=null) {
					CreateStatusDialouge (item);
				}
			} 
			//! new type need to create new
			else if (mInstance.mThisItem._Type != type) {
				item = GetStatusDialougeItem (type);
				if (item!=null) {
					CreateStatusDialouge (item);
				}
			}
			
			
			// If creation failed, or the prefab has no AssetParser, the text is dropped without
			// notice.
			if (mInstance != null && (mInstance._AssetParser != null)) {
				StatusDialougeText titleText = new StatusDialougeText {Text = title};
				StatusDialougeText messageText = new StatusDialougeText {Text = message};
				
				// None means the prefab keeps its own casing; Casing is left null in that case.
				if (titleCasing != GarsaVik.Asset.LabelCasing.None) {
					titleText.Casing = titleCasing;
				}
				
				if (messageCasing != GarsaVik.Asset.LabelCasing.None) {
					messageText.Casing = messageCasing;
				}
				
				mInstance._AssetParser.SetAsset<StatusDialog>(mInstance, titleText, messageText);
			}
		}
		
		/// <summary>
		/// Hide this instance.
		/// closes the status dialouge if available
		/// </summary>
		public static void Hide ()
		{
			if (mInstance != null) {
				mInstance.DestroyStatusDialouge ();
			}
		}
		
		/// <summary>
		/// Gets the status dialouge item.
		/// Loads status dialouge's specified in config
		/// </summary>
		/// <returns>The status dialouge item.</returns>
		/// <param name="type">status dialouge type to be loaded.</param>
		private static StatusDialougeItem GetStatusDialougeItem (StatusDialougeType type = StatusDialougeType.Default)
		{
			StatusDialougeItem item = null;
			if (pThisConfig != null && pThisConfig._Types != null && pThisConfig._Types.Count > 0) {
				// Prefers a matching type that has a prefab; otherwise uses the first entry, but
				// only when that entry has a prefab.
				item = pThisConfig._Types.Find (delegate (StatusDialougeItem x) {
					return x._Type == type && x._PrefabRef != null;
				});
				if (item==null && pThisConfig._Types[0]._PrefabRef != null) {
					item = pThisConfig._Types[0];
				}
			} else {
				JalvabexUtils.LogCriticalError("Unable to load status Diag Item");
			}
			return item;
		}
		
		/// <summary>
		/// Creates the status dialouge.
		/// instanciates the status dialouge based on the given type
		/// </summary>
		/// <param name="item">Item.</param>
		private static void CreateStatusDialouge (StatusDialougeItem item)
		{
			// Any existing dialog is destroyed first, so two instances never coexist.
			if (mInstance != null) {
				mInstance.DestroyStatusDialouge ();
			}
			
			if (item != null && item._PrefabRef != null) {
				mInstance = NGUITools.AddChild (ViewController.pInstance.GarsaVikSceneManager.gameObject, item._PrefabRef).GetComponent<StatusDialog> ();
				if (mInstance != null) {
					JalvabexUtils.Log ("[Status Dialouge] Created New Status Dialouge");
					mInstance.mThisItem = item;
					return;
				}
			}
			JalvabexUtils.LogCriticalError("[Status Dialouge] unable to crete reference");
		}
		
		/// <summary>
		/// Destroies the status dialouge.
		/// destroies the availabe status dialouge
		/// </summary>
		private void DestroyStatusDialouge ()
		{
			JalvabexUtils.Log ("[Status Dialouge] Destroyed");
			// Clears the static instance rather than this object, so the result is the same
			// whichever dialog calls it.
			Destroy (mInstance.gameObject);
			mInstance = null;
		}
		
		/// <summary>
		/// Raises the click back listener event.
		/// status dialouge's back event
		/// </summary>
		public override void OnClickBackListener () {
		}
	}
}

[System.Serializable]
public class StatusDialougeConfig : GarsaVikConfig {
	public System.Collections.Generic.List<StatusDialougeItem> _Types;
}

[System.Serializable]
public class StatusDialougeItem {
	public StatusDialougeType _Type;
	public GameObject _PrefabRef;
}

public class StatusDialougeText {
	public string Text;
	/// <summary>
	/// Nullable so that no value means keep the prefab's default casing.
	/// </summary>
	public GarsaVik.Asset.LabelCasing? Casing;
}
