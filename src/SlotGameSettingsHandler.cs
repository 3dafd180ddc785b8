/*
 * Fills the settings popup's menu table from settings JSON. FillSettingMenu parses the JSON,
 * clears the old rows, adds rows for a few known item IDs and ends with a Logout row. Closing
 * waits half a second, stops the looping sound and destroys the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik;
using GarsaVik.Asset;

public class SlotGameSettingsHandler : AssetParser {

	public UIButton _Close;
	public UITable _MenuTable;
	public GameObject _MenuItemPrefab;
	public GameObject _RadioItemPrefab;
	public UILabel _UUID;
	public UILabel _AppVersion;

	void Start()
	{
		// Appends to the label's existing text, so the prefab's text acts as the prefix; Truncate
		// is given a limit of 16 for the UDID.
		_UUID.text = _UUID.text + JalvabexUtils.Truncate (UserProperty.UDID_EXTERNAL, 16);
		_AppVersion.text = _AppVersion.text + "1.0.4";
	}

	public override void SetAsset<T> (T target, params System.Object[] dataList)
	{
		// Does nothing unless the first entry is non-null. After that, each string entry fills the
		// menu in turn, and entries that are not strings are skipped.
		if (dataList != null && dataList.Length > 0 && dataList [0] != null) {
						for (int i = 0; i < dataList.Length; i++) {
								System.Object obj = dataList [i];
								if (obj != null) {
										if (obj is string) {
												FillSettingMenu ((string)obj);
										}
								}
						}
				}
	}
	
		public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
		{
		}
	
		public override void Reset ()
		{
		}
	
		public override void DeInit ()
		{
		}

	private void	FillSettingMenu(string mData)
	{
		if(_MenuTable != null && _MenuItemPrefab != null)
			{

						MenuResponse settingMenu = null;
						try {
								settingMenu = JsonUtility.FromJson<MenuResponse> (mData);
						} catch (System.Exception e) {
								// On a parse failure, the existing rows are left untouched and no
								// Logout row is added.
								JalvabexUtils.Log ("JSON Parsing Failed : " + e.Message + "\nDATA : " + mData, 300);
								return;
						}
		
		
		
			if(_MenuTable.transform.childCount>0)
			{
				ClearList();
			}

						// Server items are added only if the table has no children after clearing.
						if (_MenuTable.transform.childCount <= 0) {
								if (settingMenu != null && settingMenu.Menu != null) {
										foreach (MenuItemParentResponse mh in settingMenu.Menu) {
												foreach (MenuItemResponse mi in mh.Items) {
														if (!string.IsNullOrEmpty (mi.ID)) {
																// Only the IDs support, sound and pushnotif make
																// rows. support uses the menu item prefab and the
																// other two use the radio prefab; each row's
																// AssetParser receives this handler and the item.
																if ("support".Equals (mi.ID)) {
																		_MenuTable.gameObject.AddChild (_MenuItemPrefab).GetComponent<AssetParser> ().SetAsset(this,mi);
																}
																if ("sound".Equals (mi.ID)) {
																		_MenuTable.gameObject.AddChild (_RadioItemPrefab).GetComponent<AssetParser> ().SetAsset(this,mi);
																}
																if("pushnotif".Equals (mi.ID)){
																		_MenuTable.gameObject.AddChild (_RadioItemPrefab).GetComponent<AssetParser> ().SetAsset(this,mi);
																}
														}
												}
										}
								}
						}
								// Added whenever parsing succeeded, even when the menu list was
								// null.
								MenuItemResponse model = new MenuItemResponse ();
								model.DisplayName = "Logout";
								model.ID = "logout";
								_MenuTable.gameObject.AddChild (_MenuItemPrefab).GetComponent<AssetParser> ().SetAsset(this,model);
				_MenuTable.Reposition();

			}
		}

	public void ClearList()
	{
		if(_MenuTable != null)
		{
						_MenuTable.GetChildList ().ForEach (child => {
								NGUITools.Destroy (child);
						});
		}
	}

		public void OnClickBack ()
		{
				StartCoroutine( ClosePopUp());
		}

		IEnumerator	ClosePopUp(){
				yield return new WaitForSeconds (0.5f);
				SoundManager.instance.StopLoop ();
				NGUITools.Destroy (this.gameObject);
		}
}
