/*
 * Shows a break-the-bank offer popup and starts the chip purchase it offers. The static
 * RequestBreakTheBank fetches the offer from the app server and keeps the coins saved, currency
 * and package in static fields. It then adds the popup prefab under the current scene manager when
 * the purchase asset config has one. The instance's Start points the InAppPurchase callbacks at
 * its own handlers and fills its labels from those statics, so they must be set before the popup
 * starts.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using SimpleJSON;
using GarsaVik.Payment;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;

public class BreakTheBankPopUpHandler : PopupHandler 
{
	public UILabel _CoinSaved;
	public UIButton _BreakNowBtn;
	public UILabel _OrginalPrice;
	public UILabel _BreakTheBankLable;

	private ProductInfo pInfo;

	/// <summary>
	/// Filled by the static response handler and read by the popup instance; a successful response
	/// without data leaves the earlier values in place.
	/// </summary>
	private static ProductInfo package;
	private static string coinsSaved;
	private static Currency currency;

	private void Start() 
	{
		Init();
		FillProductInfo();
	}

	private void FillProductInfo()
	{
		// Nothing is written unless package, currency and both price labels exist; the coins label
		// also stays as it is when coinsSaved is empty.
		if(package != null && currency != null && _BreakTheBankLable != null && _OrginalPrice != null)
		{
			// E.g. symbol "$" and Orgprice "9.99" give "$9.99" followed by the localized VALUE
			// text.
			_OrginalPrice.text = currency.CurrencySymbol + package.Orgprice+Localization.Get("VALUE");
			_BreakTheBankLable.text = Localization.Get("BREAK_NOW_FOR") +currency.CurrencySymbol + package.Price;

			if (_CoinSaved != null && !string.IsNullOrEmpty(coinsSaved))
			{
				_CoinSaved.text = coinsSaved;
			}
		}
	}

	public override void OnClickBackListener ()
	{
		OnCloseBtn ();
	}

	public void OnCloseBtn()
	{
		Destroy (gameObject);
	}

	public void OnBreakTheBankBtn()
	{
		InAppPurchase.Instance.Init (TransactionType.BUY_CHIP, TransactionMethod.BREAK_THE_BANK, null, null, package);
	}

	/// <summary>
	/// BreakTheBankResponseReceived hides this status dialog at its end, whatever the response
	/// status.
	/// </summary>
	public static void RequestBreakTheBank()
	{
		StatusDialog.Show();
		RequestAppServer.GetBreakTheBank(BreakTheBankResponseReceived);
	}

	private static void BreakTheBankResponseReceived(HTTPResponse httpResponse)
	{
		switch (httpResponse.responseStatus) 
		{
		case ResponseStatus.Success:
			if(httpResponse!=null && httpResponse.responseData!=null)
			{
				JSONNode resultsInfo = JSON.Parse(httpResponse.responseData);

				// A missing or empty coinSaved becomes string.Empty, which FillProductInfo skips;
				// absent currency or package keys become null and block the popup below.
				coinsSaved = (string.IsNullOrEmpty(resultsInfo["coinSaved"]) ? string.Empty : resultsInfo["coinSaved"].Value);
				currency = (resultsInfo["currency"] == null ? null : Currency.Parse(resultsInfo["currency"]));
				package = (resultsInfo["productPackage"] == null ? null : ProductInfo.Parse(resultsInfo["productPackage"].ToString()));
			}

			PurchaseAssetConfig _Config = Resources.Load<PurchaseAssetConfig>(ApplicationConfig.Instance._PurchaseConfig.AssetName);

			// The popup appears only when the config asset, its prefab, the package and the
			// currency all exist.
			if(_Config != null && _Config.BreakTheBankChipPurchasePackageListPopup !=null && package!=null && currency!=null && coinsSaved!=null)
			{
				GameObject _Popup = _Config.BreakTheBankChipPurchasePackageListPopup;
				NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, _Popup);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(httpResponse.alertinfo!=null)
			{
				AlertDialog.Create(httpResponse.alertinfo);
			}							
			StatusDialog.Hide();
			break;
		}
		
		StatusDialog.Hide();
	}

	/// <summary>
	/// Overwrites whatever handlers the InAppPurchase singleton held, so payment events reach this
	/// popup while it is registered.
	/// </summary>
	private void Init()
	{
		InAppPurchase.Instance.paymentInit = new PaymentInit(PaymentInit);
		InAppPurchase.Instance.paymentInitFailed = new PaymentInitFailed(PaymentInitFailed);		
		InAppPurchase.Instance.paymentPendingTransactionInit = new PaymentPendingTransactionInit(PaymentPendingTransactionInit);
		InAppPurchase.Instance.paymentPendingTransactionCompleted = new PaymentPendingTransactionCompleted(PaymentPendingTransactionCompleted);
		InAppPurchase.Instance.paymentPendingTransactionFailed = new PaymentPendingTransactionFailed(PaymentPendingTransactionFailed);
		InAppPurchase.Instance.paymentCompleted = new PaymentCompleted(PaymentCompleted);
		InAppPurchase.Instance.paymentFailed = new PaymentFailed(PaymentFailed);
		InAppPurchase.Instance.paymentCancled = new PaymentCancled(PaymentCancelled);
	}
	
	private void DeInit()
	{
		InAppPurchase.Instance.paymentInit = null;
		InAppPurchase.Instance.paymentInitFailed = null;		
		InAppPurchase.Instance.paymentPendingTransactionInit = null;
		InAppPurchase.Instance.paymentPendingTransactionCompleted = null;
		InAppPurchase.Instance.paymentPendingTransactionFailed = null;		
		InAppPurchase.Instance.paymentCompleted = null;
		InAppPurchase.Instance.paymentFailed = null;
		InAppPurchase.Instance.paymentCancled = null;
	}
	
	private void ClearSession()
	{		
		DeInit();
	}
	
	/// <summary>
	/// Code 1003 and the CONTINUE, BACK and BUYCHIPS commands return without closing anything or
	/// hiding the status dialog. LOGIN clears the callbacks. CLOSE and other commands go to
	/// GarsaVikNetworkManager's listener and then the status dialog is hidden, as it also is for a
	/// null alert.
	/// </summary>
	public void AlertDialogActionListener(AlertDialogInfo alertInfo)
	{
		if(alertInfo!=null)
		{
			if(alertInfo.message.Code=="1003")
			{
				return;
			}
			else if(alertInfo.command.Equals("CLOSE"))
			{
			}
			else if(alertInfo.command.Equals("LOGIN"))
			{
				DeInit();
				return;
			}
			else if(alertInfo.command.Equals("CONTINUE")||alertInfo.command.Equals("BACK") || alertInfo.command.Equals("BUYCHIPS"))
			{
				return;
			}
			
			GarsaVikNetworkManager.AlertDialogActionListener(alertInfo);
		}
		StatusDialog.Hide();
	}

	public void PaymentInit(int statusCode, string result)
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 				
	}
	
	/// <summary>
	/// Alerts here are answered by GarsaVikNetworkManager's listener, not this class's; with no
	/// alert the popup closes.
	/// </summary>
	public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
		if(aInfo!=null)
		{			
			aInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);			
			AlertDialog.Create(aInfo);
			StatusDialog.Hide();			
		}
		else
		{
			OnCloseBtn();
			StatusDialog.Hide();
		}
	}		
	
	public void PaymentPendingTransactionInit()
	{	
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
	}
	
	public void PaymentPendingTransactionCompleted()
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
	}
	
	public void PaymentPendingTransactionFailed()
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
	}
	
	public void PaymentCompleted(int statusCode, string result)
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
		OnCloseBtn();
	}
	
	/// <summary>
	/// The alert is answered by AlertDialogActionListener, which decides whether the status dialog
	/// gets hidden.
	/// </summary>
	public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
		if(aInfo!=null)
		{			
			aInfo.actionCB = new AlertResponseDelegate(AlertDialogActionListener);						
			AlertDialog.Create(aInfo);						
		}
		else
		{
			OnCloseBtn();
			StatusDialog.Hide();
		}
	}
	
	/// <summary>
	/// A null result closes the popup; any other text is shown in an alert with one OK button
	/// carrying the BACK command, answered by AlertDialogActionListener.
	/// </summary>
	public void PaymentCancelled(string result)
	{
		JalvabexUtils.Log("["+MethodBase.GetCurrentMethod().Name+"]",LogLevel.VERBOSE); 
		if(result == null)
		{
			OnCloseBtn();
		}
		else
		{
			AlertDialogInfo alertInfo = new AlertDialogInfo();
			alertInfo.message = new AlertMessage();
			alertInfo.message.Value = result;
			alertInfo.message.Actions = new List<AlertDialogAction>();
			
			AlertDialogAction buttonOne = new AlertDialogAction();
			buttonOne.Button = AlertButton.OK;
			buttonOne.Command = "BACK";							
			alertInfo.message.Actions.Add(buttonOne);	
			
			alertInfo.actionCB = new AlertResponseDelegate(AlertDialogActionListener);
			AlertDialog.Create(alertInfo);
		}
	}
}
