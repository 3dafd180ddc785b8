/*
 * Turns failed asset-bundle and variant loads into user alerts and decides, by resource type,
 * whether the resource manager is torn down or only the failing manifest is dropped. Bundle
 * failures are routed to the manifests that reference them. Each manifest failure then picks
 * between a retry/exit dialog followed by DeInit and an OK dialog followed by RemoveManifest.
 * Responses from these dialogs go to GarsaVikNetworkManager's alert listener.
 */
using GarsaVik.AssetBundleManagment;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using UnityEngine;

namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	public class ResourceManagerErrorHandler : MonoBehaviour
	{
		static ResourceManagerErrorHandler mInsatnce;

		/// <summary>
		/// Lazily builds a GameObject carrying this component on first access, so no scene setup is
		/// needed before use.
		/// </summary>
		public static ResourceManagerErrorHandler Instance
		{
			get
			{
				if(mInsatnce == null)
				{
					mInsatnce = new GameObject("ResourceManagerErrorHandler").AddComponent<ResourceManagerErrorHandler>();
				}
				return mInsatnce;
			}
		}

		public void AbortProcess(ManifestItem manifest, AssetProcessErrorType errorType, string errorMsg = "")
		{
			// Prefetch and game bundles are required, so their failure offers retry or exit and
			// deinitialises the resource manager; other types only alert and drop their manifest.
			if(manifest.ResourceType == ResourceType.PreFetchBundles || manifest.ResourceType == ResourceType.GameBundles)
			{
				JalvabexUtils.Log("Download Failed Stoping Process Unable To Load Item : " + manifest.BundleData.FullName + 
				                  "Error : " + errorMsg,40);
				ResourceFailed_Retry();
				GarsaVikResourceManager.Instance.DeInit();
			}
			else
			{
				JalvabexUtils.Log("Download Failed : " + manifest.BundleData.FullName,40);
				ResourceFailed();
				// Only this manifest is dropped from the resource manager, and the manager itself
				// is not deinitialised.
				GarsaVikResourceManager.Instance.RemoveManifest(manifest);
			}
		}

		public void AbortProcess(AssetBundleItem assetBundle, AssetProcessErrorType errorType, string errorMsg = "")
		{
			JalvabexUtils.Log("Download Failed Asset Bundle : " + assetBundle.BundleData.FullName + "Error : " + errorMsg,40);
			// One required manifest is enough. If any referring manifest is prefetch or game type,
			// only the first such match is aborted, giving one retry dialog and one DeInit instead
			// of one per manifest.
			ManifestItem tempManifestItem = assetBundle.AllReferingManifests.Find(x => 
			                                                                      (x.ResourceType == ResourceType.GameBundles|| x.ResourceType == ResourceType.PreFetchBundles)); 
			if(tempManifestItem == null)
			{
				// With no required manifest, each referring manifest is aborted in turn. A bundle
				// shared by three optional manifests shows three OK alerts and removes all three;
				// an empty list does nothing beyond the log.
				foreach(ManifestItem item in assetBundle.AllReferingManifests)
				{
					AbortProcess(item, errorType, errorMsg);
				}
			}
			else
			{
				AbortProcess(tempManifestItem, errorType, errorMsg);
			}
			
		}

		/// <summary>
		/// With abortProcess it shows the same retry/exit dialog as a required-bundle failure, and
		/// the manager is deinitialised before the dialog is created. Without it the failure is
		/// only logged.
		/// </summary>
		public void GetVariantFailed(string error, bool abortProcess = false)
		{
			if(abortProcess)
			{
				System.Collections.Generic.List<AlertDialogAction> tAlertItems = new System.Collections.Generic.List<global::GarsaVik.Notifications.AlertDialogAction>();
				tAlertItems.Add(new AlertDialogAction(AlertButton.RETRY, "RETRY_ASSET_DOWNLOAD"));
				tAlertItems.Add(new AlertDialogAction(AlertButton.EXIT, "EXIT"));
				AlertDialogInfo dlgInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("RESOURCE_DOWNLOAD_FAILED_GAME_SCENES"),
				                                                                    tAlertItems,
				                                                                    new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener));
				GarsaVikResourceManager.Instance.DeInit();
				JalvabexUtils.Log("Unable To Get Variants from Server Quitting App || Reason : " + error,300);
				AlertDialog.Create(dlgInfo);
			}
			else
			{
				JalvabexUtils.Log("Unable To Get Variants from Server|| Reason : " + error,300);
			}
		}

		public void SceneLoadFailed(SceneID scene)
		{
			// Plain alert with a null response handler, so dismissing it triggers nothing here.
			AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("RESOURCE_DOWNLOAD_FAILED_AUX_SCENES"), null));
		}
		static void ResourceFailed_Retry()
		{
			System.Collections.Generic.List<AlertDialogAction> tAlertItems = new System.Collections.Generic.List<global::GarsaVik.Notifications.AlertDialogAction>();
			tAlertItems.Add(new AlertDialogAction(AlertButton.RETRY, "RETRY_ASSET_DOWNLOAD"));
			tAlertItems.Add(new AlertDialogAction(AlertButton.EXIT, "EXIT"));
			AlertDialogInfo dlgInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("RESOURCE_DOWNLOAD_FAILED_GAME_SCENES"),
			                                                                    tAlertItems,
			                                                                    new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener));
			AlertDialog.Create(dlgInfo);
		}
		/// <summary>
		/// Single OK button, yet its response is still routed to the network manager's listener.
		/// </summary>
		static void ResourceFailed()
		{
			System.Collections.Generic.List<AlertDialogAction> tAlertItems = new System.Collections.Generic.List<global::GarsaVik.Notifications.AlertDialogAction>();
			tAlertItems.Add(new AlertDialogAction(AlertButton.OK, "OK"));
			AlertDialogInfo dlgInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("RESOURCE_DOWNLOAD_FAILED_AUX_SCENES"),
			                                                                    tAlertItems,
			                                                                    new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener));
			AlertDialog.Create(dlgInfo);
		}
	}
}
