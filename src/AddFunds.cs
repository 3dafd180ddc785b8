/*
 * Runs a deposit screen. It lists up to four purchase packages and accepts a custom amount checked
 * against the user's deposit limits. It previews a bonus and passes the chosen product to
 * InAppPurchase.Instance.Buy. Awake registers this scene's methods as the purchase callbacks, so
 * init, completion, failure and cancel results come back here and rebuild the list, show an alert
 * or return to the previous view. The state shared across methods is selectedPackage, which is set
 * by tapping a package or typing a valid amount; the deposit button is enabled exactly when it is
 * non-null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using GarsaVik;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using GarsaVik.Asset;
using GarsaVik.Payment;

public class AddFunds : GarsaVikSceneManager, AddfundPackageDelegates
{

	public UIGrid _packageTable;

	public UIInput _inptDepositAmt;
	public UILabel _lblMinMax;
	public UILabel _lblBonusAmt;
	public UILabel _lblCurrencySymbol;
	public UIToggle _chbxPolicy;
	public UILabel fundBalance;
	public UIButton _btnSubmit;
	public GameObject _GOPackageItem;
	public int _packageListCount;

	/// <summary>
	/// The product that Deposit buys: either a tapped package's ProductInfo or a custom one built
	/// from the typed amount. A null value disables the submit button.
	/// </summary>
	private ProductInfo selectedPackage;
	/// <summary>
	/// The package item currently highlighted, kept so its highlight can be cleared when another
	/// package is tapped or an amount is typed.
	/// </summary>
	private PurchasePackage packageReference;

	void Awake()
	{
		Init();
		ViewController.pInstance.GarsaVikSceneManager = this;
	}
	public override void StartState(System.Object data = null)
	{
		FillUI();
		selectedPackage = null;
	}

	public override UpdateViewStatus UpdateView(ViewID view, System.Object data = null)
	{
		return UpdateViewStatus.Complete;
	}

	public override void OnClickBackListener()
	{
		PickitUtils.Log ("called", 300);
		StatusDialog.Show();
		// While a transaction reference exists, the purchase is cancelled through InAppPurchase
		// instead of leaving directly; otherwise the previous view is loaded at once.
		if (!string.IsNullOrEmpty (UserTransactionInfo.ReferenceID))
			InAppPurchase.Instance.Cancel ("Transaction canceled by user.", false);
		else
			ReturnFromAddFund ();
	}

	public override void LoadViewFailed(LoadViewError errorType, AlertDialogInfo alert, System.Object pResponseData)
	{
	}

	public void OnSelectPackage(PurchasePackage packageItem, ProductInfo pInfo)
	{
		PickitUtils.Log("called ", 300);

		// A null pInfo keeps the current selection and only refreshes the button. Otherwise the
		// old highlight is cleared and the typed amount and bonus preview are reset so they cannot
		// disagree with the package. The new package is then stored and highlighted.
		if (pInfo != null)
		{
			AddFundPackageHandler.SetPackageStatus(packageReference, false);

			if (_inptDepositAmt != null)
				_inptDepositAmt.value = null;
			UpdateBonus(0);
			selectedPackage = pInfo;
			packageReference = packageItem;

			AddFundPackageHandler.SetPackageStatus(packageReference, true);
		}

		EnableDepositButton ();
	}

	public void OnValueChangeDepositAmount()
	{
		if (_inptDepositAmt != null)
		{
			// Typing always drops the package highlight. An amount within limits becomes a custom
			// product whose Price is the typed text and whose ProductId is CUSTOM. Any other input
			// clears the selection.
			AddFundPackageHandler.SetPackageStatus(packageReference, false);
			ProductInfo pInfo = null;
			if (ValidateDepositAmount(_inptDepositAmt.value, InAppPurchase.Instance.UserInfo.DpLimits.DpLimitMin, InAppPurchase.Instance.UserInfo.DpLimits.DpLimitMax))
			{
				pInfo = new ProductInfo ();
				pInfo.Price = _inptDepositAmt.value;
				pInfo.ProductId = "CUSTOM";

				selectedPackage = pInfo;
			}
			else
			{
				UpdateBonus(0);
				selectedPackage = null;
			}

			EnableDepositButton ();
		}
	}

	public void OnValueChangeAcceptPolicy()
	{
		PickitUtils.Log (_chbxPolicy.value.ToString (), 300);

		// Revalidating also recomputes the bonus, because ValidateDepositAmount calls UpdateBonus
		// and UpdateBonus reads the checkbox. An invalid amount resets the preview to not
		// applicable.
		if (!ValidateDepositAmount(_inptDepositAmt.value, InAppPurchase.Instance.UserInfo.DpLimits.DpLimitMin, InAppPurchase.Instance.UserInfo.DpLimits.DpLimitMax))
		{
			UpdateBonus(0);
		}
	}

	public void OnClickDeposit()
	{
		if (selectedPackage != null)
		{
			// UpdateBonus shows a bonus only while the checkbox is off, so the negated checkbox is
			// sent as the text true or false.
			selectedPackage.IsDepositBonusPolicyAccepted = (!_chbxPolicy.value).ToString().ToLower();
			InAppPurchase.Instance.Buy(selectedPackage);
		}
		else
		{
			PickitUtils.Log ("Package deposit amount.", 300);
			AlertDialogInfo aAlert1 = AlertDialogInfo.GetSimpleAlertDialog (Localization.Get("ADDFUNDS_PACKAGE_DESCRIPTION"), null);
			AlertDialog.Create(aAlert1);   
			StatusDialog.Hide();
			EnableDepositButton ();
		}
	}

	public void OnClickDepositPolicy()
	{
		WebViewController.Init (gameObject, Localization.Get("ADDFUNDS_POLICY_TITLE"), "https://games-auth.portal.example/terms_of_use/site/index.html");
	}

	void AlertDialogActionListener(AlertDialogInfo aInfo)
	{
		if (aInfo != null)
		{
			// Error code 1003 or a BACK command runs the back flow and returns early. LOGIN first
			// removes every purchase listener. All other commands fall through to the network
			// manager's handler, and the status dialog is then hidden.
			if ((aInfo.message != null && aInfo.message.Code == "1003") ||
				"BACK".Equals(aInfo.command))
			{
				OnClickBackListener ();            
				return;
			} else if ("LOGIN".Equals(aInfo.command)){
				DeInit ();            
			}
			GarsaVikNetworkManager.AlertDialogActionListener(aInfo);
		}
		StatusDialog.Hide();
	}

	void FillUI()
	{
		List<ProductInfo> packages = ProductManager.Instance.GetAllPackages();

		//Shows only 4 packages at a time.

		if (packages != null && packages.Count > 0)
		{
			// At most four packages are added. Each is instantiated from the item prefab under the
			// grid and filled through its AssetParser, with this scene as the target.
			for(int i =0; i < packages.Count && i<4; i++)
			{
				if (_packageTable != null && _GOPackageItem != null)
				{
					GameObject packageHandler;
					packageHandler = NGUITools.AddChild(_packageTable.gameObject, _GOPackageItem);
					if (packageHandler != null)
					{
						packageHandler.GetComponent<AssetParser>().SetAsset<AddFunds>(this, packages[i], packageHandler);
					}
					_packageTable.repositionNow = true;
				}
			}
		}

		UserTransactionInfo info = InAppPurchase.Instance.UserInfo;
		if (info != null)
		{
			string currencySymbol = info.CurrencyInfo.CurrencySymbol;

			if (_lblCurrencySymbol != null)
			{
				_lblCurrencySymbol.text = currencySymbol;
			}

			// Example: with symbol $ and limits 10 and 500, the localized template has #MIN#
			// replaced by $10 and #MAX# by $500.
			if (_lblMinMax != null)
			{
				string min = currencySymbol + info.DpLimits.DpLimitMin.ToString();
				string max = currencySymbol + info.DpLimits.DpLimitMax.ToString();

				string strMinMax = Localization.Get("ADDFUNDS_MIN_MAX");
				strMinMax = strMinMax.Replace("#MIN#", min);
				strMinMax = strMinMax.Replace("#MAX#", max);
				_lblMinMax.text = strMinMax;
			}
		}

		UpdateBonus(0);
		EnableDepositButton();
	}

	private void EnableDepositButton()
	{
		bool isValid = false;
		if (selectedPackage != null)
			isValid = true;

		if (_btnSubmit != null)
			_btnSubmit.isEnabled = isValid;
	}

	public void ReturnFromAddFund()
	{
		ViewController.pInstance.LoadPreviousView ();
	}

	private void Init()
	{
		InAppPurchase.Instance.paymentInit = new PaymentInit (PaymentInit);
		InAppPurchase.Instance.paymentInitFailed = new PaymentInitFailed (PaymentInitFailed);
		InAppPurchase.Instance.paymentPendingTransactionInit = new PaymentPendingTransactionInit (PaymentPendingTransactionInit);
		InAppPurchase.Instance.paymentPendingTransactionCompleted = new PaymentPendingTransactionCompleted (PaymentPendingTransactionCompleted);
		InAppPurchase.Instance.paymentPendingTransactionFailed = new PaymentPendingTransactionFailed (PaymentPendingTransactionFailed);
		InAppPurchase.Instance.paymentCompleted = new PaymentCompleted (PaymentCompleted);
		InAppPurchase.Instance.paymentFailed = new PaymentFailed (PaymentFailed);
		InAppPurchase.Instance.paymentCancled = new PaymentCancled (PaymentCancelled);
	}

	private void DeInit()
	{
		InAppPurchase.RemoveAllListener();
	}

	/// <summary>
	/// Parses the text, trims it to two decimals and writes the trimmed text back into the input.
	/// It then checks the value against the limits; a max of zero or less means no upper bound.
	/// Example with min 10 and max 500: 12.342 becomes 12.34 and is valid, while 5 is below min and
	/// invalid. The bonus is updated even when the amount is out of range, so callers reset it.
	/// Unparsable text is cleared from the input.
	/// </summary>
	private bool ValidateDepositAmount(string amount, double min, double max)
	{
		var isValid = false;
		double currAmt;
		if (Double.TryParse(amount, out currAmt))
		{
			/*Number precheck (for eg 12.342 will be restrained to 12.34)*/
			string parsedAmt = DoConvertToWesternDecimalStyle(amount);
			if (parsedAmt != null){
				_inptDepositAmt.value = parsedAmt;
				currAmt = double.Parse(parsedAmt);
			}

			isValid = true;
			if (currAmt < min)
			{
				isValid = false;
			}
			if (max > 0)
			{
				if (currAmt > max)
				{
					isValid = false;
				}
			}
			UpdateBonus(currAmt);
		} else
			_inptDepositAmt.value = null;
		return isValid;
	}

	/* If in Input text example user input 90.3334 then this method will remove digits after 2 digits after decimal */
	private	string DoConvertToWesternDecimalStyle(string val){ 
		string parsedAmt = null;
		string amtTobeParsed = val;
		// Example: in 90.3334 the dot is at index 2 and four digits follow it, so the first five
		// characters, 90.33, are kept with no rounding. With no dot, or two digits or fewer after
		// it, the result is null and the caller keeps its own text.
		if (amtTobeParsed.Contains (".")) {
			int startDigitInputIndex =  amtTobeParsed.IndexOf ('.') + 1;
			if (startDigitInputIndex <= amtTobeParsed.Length) {
				int countOfDigitsAftrDecimal = amtTobeParsed.Substring (startDigitInputIndex).Length;
				if (countOfDigitsAftrDecimal > 2)
					parsedAmt = amtTobeParsed.Substring (0, (startDigitInputIndex + 2));
			}
		} 
		return parsedAmt;
	}

	private void UpdateBonus(double amt)
	{
		string bonusAmt;
		double bonusPercent = InAppPurchase.Instance.UserInfo.BonusPercentage;

		// A bonus is shown only when the amount and the percentage are both positive and the
		// policy box is unchecked. Example: 200 at 10 percent gives 20, shown with two decimals
		// after the currency symbol.
		if(amt > 0 && bonusPercent > 0 && _chbxPolicy != null && !_chbxPolicy.value)
		{
			double dBonus = (amt / 100) * bonusPercent;
			bonusAmt = PickitUtils.ConvertWesternWithTwodigitDecimal (dBonus);
			bonusAmt = InAppPurchase.Instance.UserInfo.CurrencyInfo.CurrencySymbol + bonusAmt;
		}
		else
		{
			bonusAmt = Localization.Get ("ADDFUNDS_NOTAPPLICABLE");
		}
		_lblBonusAmt.text = bonusAmt;
	}

	public void PaymentInit(int statusCode, string result)
	{
		PickitUtils.Log ("called", 300);
		// A 200 status rebuilds the package list. Existing children are destroyed immediately so
		// the new items from FillUI do not sit beside them in the grid.
		if (statusCode == 200)
		{
			StatusDialog.Hide();
			if (_packageTable != null)
			{
				List<Transform> arrayPackages = _packageTable.GetChildList();
				foreach(Transform obj in arrayPackages)
				{
					NGUITools.DestroyImmediate(obj.gameObject);
				}
			}
			_packageTable.repositionNow = true;
			FillUI();
		}
		StatusDialog.Hide();
	}

	public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
	{
		PickitUtils.Log ("called", 300);
		if (aInfo != null)
		{
			// This alert's buttons go to the network manager's listener, not to this scene's. With
			// no alert, the screen is left instead.
			aInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
			AlertDialog.Create(aInfo);
			StatusDialog.Hide();
		}
		else
		{     	
			ReturnFromAddFund ();
			StatusDialog.Hide();
		}
	}

	public void PaymentPendingTransactionInit()
	{
		PickitUtils.Log ("called", 300);
	}

	public void PaymentPendingTransactionCompleted()
	{
		PickitUtils.Log ("called", 300);
	}

	public void PaymentPendingTransactionFailed()
	{
		PickitUtils.Log ("called", 300);
	}

	public void PaymentCompleted(int statusCode, string result)
	{
		PickitUtils.Log ("called", 300);
		ReturnFromAddFund();
	}

	public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
	{
		PickitUtils.Log ("called", 300);
		if (aInfo != null)
		{
			// Purchase-failure alerts route through this scene's listener, so a 1003 code or a
			// BACK command runs the back flow.
			aInfo.actionCB = new AlertResponseDelegate(AlertDialogActionListener);
			AlertDialog.Create(aInfo);
		}
		else
		{     	
			ReturnFromAddFund ();
			StatusDialog.Hide();
		}
	}

	public void PaymentCancelled(string result)
	{
		PickitUtils.Log ("called  :" + result, 300);
		// A null result leaves the screen silently. Otherwise the text is shown in an alert with
		// one OK button carrying BACK, which AlertDialogActionListener turns into
		// OnClickBackListener.
		if (result == null)
			ReturnFromAddFund ();
		else {
			AlertDialogInfo aInfo = new AlertDialogInfo ();
			aInfo.message = new AlertMessage ();
			aInfo.message.Value = result;
			aInfo.message.Actions = new System.Collections.Generic.List<AlertDialogAction> ();
			AlertDialogAction bLogout = new AlertDialogAction ();
			bLogout.Button = AlertButton.OK;
			bLogout.Command = "BACK";
			aInfo.message.Actions.Add (bLogout);
			aInfo.actionCB = new AlertResponseDelegate (AlertDialogActionListener);
			AlertDialog.Create (aInfo);
		}
	}
}
