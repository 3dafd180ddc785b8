/*
 * Handles a package click by looking up a ProductInfo through ProductManager, using this
 * GameObject's name as the instance id key. A found package triggers nothing here; a missing one
 * is logged and a localized error alert is shown.
 */
using GarsaVik.Payment;
using GarsaVik.Notifications;
using UnityEngine;

public class BuyChipsPackageEventListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPackageCLicked(){
		
		ProductInfo package = ProductManager.Instance.GetPackageByInstanceId(gameObject.name);
		if(package != null){
			 
		}else{
			PickitUtils.Log("package not found.",300);
			var alertDialog = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_PACKAGE_NOT_FOUND"),null);
			GarsaVik.Notifications.AlertDialog.Create(alertDialog);
		}
	}
}
