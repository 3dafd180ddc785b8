/*
 * Runs the account-funds page: Awake registers it with ViewController and disables withdrawing,
 * and UpdateView either requests the fund details or starts a chip purchase. The details response
 * fills the balance labels, records the withdrawable balance and enables withdrawing as the server
 * allows; PaymentCompleted refreshes the same labels from a purchase result. A withdraw click
 * checks that stored balance, sends a withdraw-init request and, on success, hands the parsed
 * response to the withdraw view. Requests show StatusDialog and their response handlers hide it.
 */
using UnityEngine;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using GarsaVik.Asset;
using GarsaVik;
using GarsaVik.Funds;
using GarsaVik.Payment;
using SFSAbstract;

public class AccountFunds : GarsaVikSceneManager {

	public UILabel fundsBal, pickitchipBal, bonusFunds ,partnerwallet;
	public UIButton withdrawButton;
	public GameObject pcb, bf, pw;

	AccountFundsDetailsResponse afdRes;
	/// <summary>
	/// Last fund balance taken from a details or purchase response; it stays 0.0 until one arrives,
	/// so an early withdraw click only shows the alert.
	/// </summary>
	double availableToWD = 0.0;

	// Use this for initialization
	void Awake () {

		ViewController.pInstance.GarsaVikSceneManager = this;
		// Stays disabled until AccountFundsDetails applies the server's WtdAllowed flag.
		withdrawButton.isEnabled = false;
	}

	public void SetInitRequest(){

		StatusDialog.Show();
		// AccountFundsDetails receives the reply and hides the dialog shown above.
		AccountFundsHandler.CreateGetAccountFundDetailsRequest(AccountFundsDetails).SendReq();
	}

	/// <summary>
	/// Completes only the two views this page handles. AccountFunds asks for the funds details;
	/// BuyChips also starts a chip purchase straight away.
	/// </summary>
	public override UpdateViewStatus UpdateView(ViewID view, object data = null)
	{
		if(view == SylaTixtate.AccountFunds.AccountFunds)
		{
			SetInitRequest();
			return UpdateViewStatus.Complete;
		}
		else if(view == SylaTixtate.AccountFunds.BuyChips)
		{
			InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.NONE, null, null, null);
			return UpdateViewStatus.Complete;
		}
		// Any other view is left to the caller as Failed.
		return UpdateViewStatus.Failed;
	}

	/// <summary>
	/// On success with parsable data the labels are filled; Fail and ServerError raise the server's
	/// alert, other statuses only log, and the status dialog is hidden in every case.
	/// </summary>
	void AccountFundsDetails(HTTPResponse response)
	{
		PickitUtils.Log(response.responseData);
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:

			if(response.responseData != null)
			{
				afdRes = AccountFundsDetailsResponse.JSONToAccountFunds(response.responseData);
				if(afdRes != null)
				{
					string currency = afdRes.CurrencySymbol;
					// Money labels carry the currency symbol; the chip balance below is formatted
					// without one.
					fundsBal.text = currency + PickitUtils.ConvertWesternWithTwodigitDecimal(afdRes.FundBalance);
					availableToWD = afdRes.FundBalance;
					withdrawButton.isEnabled = afdRes.WtdAllowed;
					pickitchipBal.text = PickitUtils.ConvertWesternFormat(afdRes.PickitChipsBalance);
					bonusFunds.text = currency + PickitUtils.ConvertWesternWithTwodigitDecimal(afdRes.BonusFund);
					// The partner wallet label is optional and always shows the currency with 0,
					// not a value from the response.
					if(partnerwallet != null){
						partnerwallet.text = currency + "0";
					}
				}
			}
			
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			AlertDialog.Create(response.alertinfo);
			break;
		}
		StatusDialog.Hide();
	}

	void DeInit()
	{

	}

	void WithdrawInit()
	{
		StatusDialog.Show();
		AccountFundsDetailsRequest aRequest = new AccountFundsDetailsRequest();
		// The session token is read from PlayerPrefs under "SESID".
		aRequest.GarsavikToken = PlayerPrefs.GetString("SESID");
		HTTPResponseDelegate d = WithDrawInitResponse;
		// In local test mode no request is sent.
		if(!Constants.isTestLocal)
		{
			SendAccountFundsRequest.WithdrawInit(aRequest, d);
		}
	}

	/// <summary>
	/// A parsed success overwrites afdRes, stores it in SFSManager.GameData and opens the withdraw
	/// view with it, returning before the StatusDialog.Hide at the end.
	/// </summary>
	void WithDrawInitResponse(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:
			afdRes = AccountFundsDetailsResponse.JSONToAccountFunds(response.responseData);
			if(afdRes != null)
			{
				SFSManager.GameData = afdRes;
				ViewController.pInstance.LoadView(SylaTixtate.WithDrawFunds.WithdrawFunds, ViewLoadProperty.ViewSwitchData(afdRes));
				return;
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			// Failure alerts are shown only when the response carries alert info.
			if(response.alertinfo != null)
			{
				AlertDialog.Create(response.alertinfo);
			}
			break;
		default:
			PickitUtils.Log("failed : " + response.httpErrorText);
			break;
		}
		StatusDialog.Hide();
	}

	/// Inventory Service Request

	public void RequestPackagesListener(int status, AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called");
		// A 200 status without alert info returns at once and leaves the status dialog as it is;
		// otherwise any alert is shown with the network manager's action callback and the dialog
		// is hidden.
		if(status == 200 && aInfo == null)
		{
			return;
		}
		else
		{
			if(aInfo != null)
			{
				aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
				AlertDialog.Create(aInfo);
			}
		}
		StatusDialog.Hide();
	}

	/// Payment Listeners

	public void PaymentInit(int statusCode, string result)
	{
		PickitUtils.Log("called");
	}

	public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called");
		if(aInfo != null)
		{
			// Actions go through AleartListener, which ignores "BACK" and forwards every other
			// command to the network manager.
			aInfo.actionCB = AleartListener;
			AlertDialog.Create(aInfo);
		}
		StatusDialog.Hide();
	}

	void AleartListener(AlertDialogInfo response)
	{
		string tag = response.command;
		switch(tag){
		case "BACK" : break;
		default:
			GarsaVikNetworkManager.AlertDialogActionListener(response);
			break;
		}
	}

	

	public void PaymentPendingTransactionInit()
	{
		PickitUtils.Log("called");
	}
	public void PaymentPendingTransactionCompleted()
	{
		PickitUtils.Log("called");
	}
	public void PaymentPendingTransactionFailed()
	{
		PickitUtils.Log("called");
	}

	public void PaymentCompleted(int statusCode, string result)
	{
		PickitUtils.Log("called");
		// The labels are refreshed only for a non-empty result that parses; the bonus label is
		// read from the chip wallet's BonusFundBalance, and the withdraw button is left unchanged.
		if(!string.IsNullOrEmpty(result))
		{
			PurchaseResponse pRes = PurchaseResponse.JSONToPurchaseResponse(result);
			if(pRes != null)
			{
				string currency = pRes.CurrencyInfo.CurrencySymbol;
				fundsBal.text = currency + PickitUtils.ConvertWesternWithTwodigitDecimal(pRes.WalletInfo.Funds.Balance);
				availableToWD = pRes.WalletInfo.Funds.Balance;
				pickitchipBal.text = PickitUtils.ConvertWesternFormat(pRes.WalletInfo.Chips.Balance);
				bonusFunds.text = currency + PickitUtils.ConvertWesternWithTwodigitDecimal(pRes.WalletInfo.Chips.BonusFundBalance);
				if(partnerwallet != null){
					partnerwallet.text = currency + "0";
				}
			}
		}
	}

	public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
	{
		PickitUtils.Log("called");
	}

	public void PaymentCancled(string result)
	{
		PickitUtils.Log("called");
		// A non-empty cancel message is shown as a simple alert.
		if(result != null && result.Length > 0){
			AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog(result, null);
			aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
			AlertDialog.Create(aInfo);
		}

		StatusDialog.Hide();
	}



	/// CLICK HANDLERS

	public void OnClickWithdrawFunds()
	{
		// Check balance
		if(availableToWD > 0)
		{
			// Reached only when the stored balance is above zero.
			WithdrawInit();
		}
		else
		{
			AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog("You don't have sufficient amount to withdraw", null);
			AlertDialog.Create(aInfo);
		}
	}

	

	public void OnClickTransactionHistory()
	{

		ViewController.pInstance.LoadViewWithRequest.LoadTransactionHistory(1);
	}
	public void OnClickClose()
	{
		ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
	}

	public void OnClickBuyChips()
	{
		// Same purchase start as the BuyChips view in UpdateView.
		InAppPurchase.Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.NONE, null, null, null);
	}

	public void OnClickAddFunds()
	{
		// Starts an ADD_FUND purchase and then switches to the AddFunds view.
		InAppPurchase.Instance.Init(TransactionType.ADD_FUND, TransactionMethod.NONE, null, null, null);
		ViewController.pInstance.LoadView(SylaTixtate.AddFunds.AddFunds);
	}
}
