/*
 * Opens the settings popup. Init instantiates the prefab under a UI parent, shows a status dialog
 * and requests the settings menu links. The listener passes the returned data to the popup's
 * AssetParser and then hides the dialog.
 */
using UnityEngine;
using GarsaVik;
using GarsaVik.Notifications;
using GarsaVik.SettingsMenuLinks;
using GarsaVik.NetworkServices.HTTPService;

public class SlotGameSettings : GarsaVik.GarsaVikSceneManager.PopupManager
{
	private static GameObject mSettingsPrefab;
	private static	SlotGameSettings mInstance;
	/// <summary>
	/// Loaded once from the config asset named by ApplicationConfig and cached in a static field.
	/// If the config or its settings prefab is missing, it logs and returns null, and the next
	/// access tries the load again.
	/// </summary>
	public static GameObject pSettingsPrefab
	{
		get
		{
			if(mSettingsPrefab == null)
			{
				SlotPopupConfig common = Resources.Load<SlotPopupConfig>(ApplicationConfig.Instance._CommonAlerts.AssetName);
				if(common != null && common._EvsSettings != null)
				{
					mSettingsPrefab = common._EvsSettings;
				}
				else
				{
					JalvabexUtils.LogCriticalError("SlotPopupConfig || Settings Not available");
				}
			}

			return mSettingsPrefab;
		}
	}

	public static void	Init(GameObject UIParent,string data)
	{
		// mInstance is static, and the listener writes to it rather than to its own object, so
		// each Init replaces the instance that later replies fill.
		mInstance = NGUITools.AddChild(UIParent ,pSettingsPrefab).GetComponent<SlotGameSettings>();
		StatusDialog.Show ();
		SettingsRequest.CreateSettingMenuLinksRequest (mInstance.SettingsMenuLinksListener).SendReq ();
	}
	
		private void SettingsMenuLinksListener (HTTPResponse response)
		{
				switch (response.responseStatus) {
				case ResponseStatus.Success:
						
					
					if (response.responseData != null) {
						mInstance.gameObject.GetComponent<GarsaVik.Asset.AssetParser>().SetAsset<string>(string.Empty,response.responseData);
					}
						break;
				case ResponseStatus.Fail:
						if (response.alertinfo != null) {
								AlertDialog.Create (response.alertinfo);
						}
						break;
				case ResponseStatus.ServerError:
						if (response.alertinfo != null) {
								AlertDialog.Create (response.alertinfo);
						}
						break;
				default:
						if (response.alertinfo != null) {
								AlertDialog.Create (response.alertinfo);
						}
						// responseData may be null here; the concatenation handles that.
						JalvabexUtils.Log ("default : " + response.responseData, 300);
						break;
				}
				// Runs after every branch, so the status dialog shown in Init is always hidden.
				StatusDialog.Hide();
		}

    public override void OnClickBackListener()
    {

    }
}
