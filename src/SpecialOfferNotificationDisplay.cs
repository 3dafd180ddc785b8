/*
 * Shows a special-offer notification as a popup and turns a buy click into a special-offer chip
 * purchase. DisplayNotification also requires CurrencyInfo and a non-empty ProductList besides the
 * first Content action; otherwise it shows the localized error alert, logs and calls failcase.
 * OnStartActionClickOnNotification buys by promotion code when the clicked LOAD_VIEW action
 * carries "prid", and otherwise buys the ProductList entry at the clicked action's index within
 * its container.
 */
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using GarsaVik.Payment;
public class SpecialOfferNotificationDisplay : AbstractNotificationDisplay
{

	/// <summary>
	/// Kept after display so the click handler can match the clicked action against the payload's
	/// actions and products.
	/// </summary>
	private Notification.SpecialOfferNotification sploffNotif = null;
	
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		if (target != null && target as NotificationManager != null && notification != null) {
			this.target = target;
			sploffNotif = notification.DataObject as Notification.SpecialOfferNotification;
			JSONNode data_action;
			if (sploffNotif == null || sploffNotif.Content == null || sploffNotif.Content.Count <= 0 || sploffNotif.Content[0].Actions == null || sploffNotif.Content[0].Actions.Count <= 0 || sploffNotif.Content[0].Actions [0].Content == null || sploffNotif == null || sploffNotif.CurrencyInfo == null || sploffNotif.ProductList == null || sploffNotif.ProductList.Count <= 0) {
				CreateSimpleAlert (Localization.Get("ERROR_UNABLE_TO_PROCESS"));
				PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION");
				failcase();
				return;
				
			}else{
				data_action = sploffNotif.Content[0].Actions [0].Content as JSONNode;
			}
			// An empty ViewType ends here without a popup or failcase.
			if(!string.IsNullOrEmpty(sploffNotif.ViewType)){
				GameObject notifTypePrefab = GetNotificationPrefab(notification.Key, sploffNotif.ViewType);
					if(notifTypePrefab != null){
						CreatePopUp(notifTypePrefab, notification);
					}else{
						PickitUtils.Log("No Prefab Refered for "+notification.Key+" Type : "+sploffNotif.ViewType);
						failcase();
				}
			}
		}else{
			PickitUtils.Log("No Target Attached");
		}
	}
	
	public override bool OnStartActionClickOnNotification (Notification.Action notifAction)
	{
		bool isConsumed = false;
		switch(notifAction.Command){
		case "LOAD_VIEW":
			if(notifAction.Content != null){
				JSONNode data = notifAction.Content as JSONNode;
				string viewId = data["vid"].Value;
				string promoCode = data["prid"].Value;
				if(!string.IsNullOrEmpty(viewId)){
					if(!string.IsNullOrEmpty(promoCode)){
						if(viewId.Equals("BUY_CHIPS")){
							ProcessPromotion(promoCode);
							isConsumed = true;
						}
					}else if(sploffNotif.ProductList !=null && sploffNotif.ProductList.Count > 0){
						if(viewId.Equals("BUY_CHIPS")){
							for(int c = 0; c < sploffNotif.Content.Count ; c ++){
								for(int a = 0 ; sploffNotif.Content[c].Actions != null && a < sploffNotif.Content[c].Actions.Count ;a++)
								{
									// Actions whose index is past the end of ProductList are
									// skipped.
									if(sploffNotif.Content[c].Actions[a] != null && a < sploffNotif.ProductList.Count && notifAction.Equals(sploffNotif.Content[c].Actions[a])){
										ProcessPromotion (sploffNotif.ProductList[a]);
										// This break ends only the scan of the current container;
										// later containers are still searched.
										break;
									}
								}
							}
							
							// Marked consumed once "vid" is "BUY_CHIPS", even if no action matched
							// and nothing was bought.
							isConsumed = true;
						}
					}
				}
			}
			break;
		default:
			break;
		}
		return isConsumed;
	}
	
	/// <summary>
	/// Starts a special-offer purchase by promotion code, with no product info.
	/// </summary>
	private void ProcessPromotion(string promoCode){
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.SPECIAL_OFFER, null, promoCode);
	}
	
	/// <summary>
	/// Starts a special-offer purchase for a given product, passing null as the promotion code.
	/// </summary>
	private void ProcessPromotion(ProductInfo pInfo){
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.SPECIAL_OFFER, null, null,pInfo);
	}

    
}
