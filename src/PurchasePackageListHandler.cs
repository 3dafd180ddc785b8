/*
 * Drives the chip-package purchase popup. SetAsset takes the InAppPurchase target and a loose
 * parameter list, fills the package table, balance label and offer banner, and then assigns its
 * own methods to the InAppPurchase payment callbacks. Package clicks look up the product and start
 * a purchase. The callbacks then rebuild the list, update the balance, show alerts or close the
 * popup. Closing goes through DeInit, which destroys the popup's GameObject. DeInit first asks for
 * the break-the-bank popup when the close button set userCancelledTxn.
 */
using System;
using GarsaVik.Payment;
using GarsaVik.Notifications;
using UnityEngine;
using System.Collections.Generic;

using GarsaVik.Asset;

using GarsaVik.NetworkServices;
using GarsaVik.Auth.Request;

public class PurchasePackageListHandler : AssetParser, IOnClickBuyChipPackage, IPurchasePackageListHandler
{
    public PurchasePackageListAsset _assetReference;
    public GameObject _Offer;
    public UILabel _SaleHead;
    public UILabel _SaleTail;

    /// <summary>
    /// Purchase object passed to SetAsset; OnClickClose and PaymentCompleted dereference it, so
    /// SetAsset must have run first.
    /// </summary>
    InAppPurchase target;
    /// <summary>
    /// Set only by OnClickClose and read by DeInit, so the break-the-bank request follows only a
    /// user-initiated close.
    /// </summary>
    bool userCancelledTxn = false;

    #region Public Interface Implementation

    /// <summary>
    /// dataList is scanned by type, not position: a List&lt;ProductInfo&gt;, a String balance and a
    /// DisplayInfoMap are picked out, and any other object or null is ignored. If a type appears
    /// twice, the later one wins. For example ("500", null, list) yields the balance "500" and that
    /// list. A list with fewer than two entries is not scanned at all.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        this.target = (target as InAppPurchase);

        List<ProductInfo> productList = null;
        String chipBalance = null;
        DisplayInfoMap dispInfo = null;

        // check if user has provided the data list in the expect format
        if (dataList != null && dataList.Length > 1)
        {
            for (int i = 0; i < dataList.Length; i++)
            {
                object obj = dataList[i] as object;
                // ignore all the nullable params
                if (obj != null)
                {
                    if (obj is List<ProductInfo>)
                    {
                        productList = obj as System.Collections.Generic.List<ProductInfo>;
                    }
                    if (obj is String)
                    {
                        chipBalance = obj as String;
                    }
                    if (obj is DisplayInfoMap)
                    {
                        dispInfo = obj as DisplayInfoMap;
                    }
                }
            }
        }

        // fill asset if not null
        if (_assetReference != null && _assetReference._UIParentTable != null)
        {
            // Balance and display info are applied even when null; both methods handle null
            // themselves (blank balance keeps the old label, null info hides the offer).
            if (productList != null)
                FillPackageList(productList);
            FillChipBalance(chipBalance);
            FillDisplayInfo(dispInfo);

            // Callbacks are wired only when the asset and its table exist, so without them no
            // payment event reaches this popup.
            InAppPurchase.Instance.paymentInit =
                new PaymentInit(PaymentInit);
            InAppPurchase.Instance.paymentInitFailed =
                new PaymentInitFailed(PaymentInitFailed);

            InAppPurchase.Instance.paymentPendingTransactionInit =
                new PaymentPendingTransactionInit(PaymentPendingTransactionInit);
            InAppPurchase.Instance.paymentPendingTransactionCompleted =
                new PaymentPendingTransactionCompleted(PaymentPendingTransactionCompleted);
            InAppPurchase.Instance.paymentPendingTransactionFailed =
                new PaymentPendingTransactionFailed(PaymentPendingTransactionFailed);

            InAppPurchase.Instance.paymentCompleted =
                new PaymentCompleted(PaymentCompleted);
            InAppPurchase.Instance.paymentFailed =
                new PaymentFailed(PaymentFailed);
            InAppPurchase.Instance.paymentCancled =
                new PaymentCancled(PaymentCancelled);

            InAppPurchase.Instance.paymentInitFailed =
                new PaymentInitFailed(PaymentInitFailed);
        }
        else
        {
            PickitUtils.Log("/!\\[ERROR] : UITable or  Asset reference missing");
        }
    }

    /// <summary>
    /// Destroys every child of the grid and the table and sets repositionNow so NGUI lays out the
    /// emptied containers; PaymentInit calls this before refilling.
    /// </summary>
    public override void Reset()
    {
        if (_assetReference != null)
        {
            if (_assetReference._UIParentGrid != null)
            {
                List<Transform> childList = _assetReference._UIParentGrid.GetChildList();
                foreach (Transform element in childList)
                {
                    NGUITools.DestroyImmediate(element.gameObject);
                }
                _assetReference._UIParentGrid.repositionNow = true;
            }
            if (_assetReference._UIParentTable != null)
            {
                List<Transform> childList = _assetReference._UIParentTable.GetChildList();
                foreach (Transform element in childList)
                {
                    NGUITools.DestroyImmediate(element.gameObject);
                }
                _assetReference._UIParentTable.repositionNow = true;
            }
        }
    }

    /// <summary>
    /// The flag is checked before the GameObject is destroyed, because the request must be made
    /// while this component still exists.
    /// </summary>
    public override void DeInit()
    {
        if (userCancelledTxn)
            BreakTheBankPopUpHandler.RequestBreakTheBank();
        NGUITools.DestroyImmediate(gameObject);
    }
    public void ClosePopup()
    {
        DeInit();
    }

    #endregion

    #region IPurchasePackageListHandler implementation
    /// <summary>
    /// name is used as the package's instance id for the ProductManager lookup; an unknown id shows
    /// a localized error and hides the status dialog instead of buying.
    /// </summary>
    public void OnClickedPackage(string name)
    {
        PickitUtils.Log("called ");
        ProductInfo productInfo = ProductManager.Instance.GetPackageByInstanceId(name);
        if (productInfo != null)
        {
            InAppPurchase.Instance.Buy(productInfo);
        }
        else
        {
            PickitUtils.Log("Package not found.");
            AlertDialogInfo ai =
                AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_PACKAGE_NOT_FOUND"));
            AlertDialog.Create(ai);
            StatusDialog.Hide();
        }
    }

    public void OnClickClose()
    {
        PickitUtils.Log("Close Clicked");
        // Set before Cancel so that, if the cancellation ends in ClosePopup, DeInit already sees
        // the user-cancel flag.
        userCancelledTxn = true;
        target.Cancel("Transaction canceled by user.");
    }

    /// <summary>
    /// Only a 200 status clears and rebuilds the table from ProductManager's current packages; any
    /// status hides the status dialog.
    /// </summary>
    public void PaymentInit(int statusCode, string result)
    {
        PickitUtils.Log("called");
        if (statusCode == 200)
        {
            Reset();
            List<ProductInfo> productList = ProductManager.Instance.GetAllPackages();
            if (productList != null)
                FillPackageList(productList);
        }
        StatusDialog.Hide();
    }

    public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
    {
        PickitUtils.Log("called");
        if (aInfo != null)
        {
            // Init failures hand the alert's action to the network manager's listener, not to this
            // class's AlertDialogActionListener. A null alert simply closes the popup.
            aInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
            AlertDialog.Create(aInfo);
            StatusDialog.Hide();
        }
        else
        {
            ClosePopup();
            StatusDialog.Hide();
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

    /// <summary>
    /// The balance label is updated from the target's user info just before the popup is destroyed.
    /// </summary>
    public void PaymentCompleted(int statusCode, string result)
    {
        PickitUtils.Log("called");

        FillChipBalance(target.UserInfo.Balance);
        ClosePopup();
    }

    /// <summary>
    /// With alert info, the user's choice comes back through AlertDialogActionListener below;
    /// without it the popup closes.
    /// </summary>
    public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
    {
        PickitUtils.Log("called");
        if (aInfo != null)
        {
            aInfo.actionCB = new AlertResponseDelegate(AlertDialogActionListener);
            AlertDialog.Create(aInfo);
        }
        else
        {
            ClosePopup();
            StatusDialog.Hide();
        }
    }

    /// <summary>
    /// A null result closes quietly. Otherwise the result text is shown in a one-button OK alert
    /// carrying the BACK command, which AlertDialogActionListener answers by closing the popup.
    /// </summary>
    public void PaymentCancelled(string result)
    {
        PickitUtils.Log("called  :" + result);
        if (result == null)
        {
            ClosePopup();
        }
        else
        {
            AlertDialogInfo ai = new AlertDialogInfo();
            ai.message = new AlertMessage();
            ai.message.Value = result;
            ai.message.Actions = new List<AlertDialogAction>();
            AlertDialogAction action = new AlertDialogAction();
            action.Button = AlertButton.OK;
            action.Command = "BACK";
            ai.message.Actions.Add(action);

            ai.actionCB = new AlertResponseDelegate(AlertDialogActionListener);
            AlertDialog.Create(ai);
        }
    }

    #endregion

    #region PRIVATE functions

    /// <summary>
    /// Checked in order: message code "1003" first, then the LOGIN command, then CONTINUE, BACK or
    /// BUYCHIPS; each of those closes the popup and returns. Any other command is passed to the
    /// network manager's listener. The status dialog is hidden only on that fallthrough path or
    /// when alertInfo is null.
    /// </summary>
    public void AlertDialogActionListener(AlertDialogInfo alertInfo)
    {
        if (alertInfo != null)
        {
            if (alertInfo.message.Code == "1003")
            {
                // When the service is not avaliable
                ClosePopup();
                return;
            }
            else if (alertInfo.command.Equals("LOGIN"))
            {
                DeInit();
                return;
            }
            else if (alertInfo.command.Equals("CONTINUE")
                        || alertInfo.command.Equals("BACK")
                        || alertInfo.command.Equals("BUYCHIPS"))
            {
                ClosePopup();
                return;
            }
            else
            {
                GarsaVikNetworkManager.AlertDialogActionListener(alertInfo);
            }
        }
        StatusDialog.Hide();
    }

    /// <summary>
    /// Picks a prefab per package type: null or DEFAULT uses the default prefab, PRIDIS the bonus
    /// prefab and CHIPS the free-chips prefab. Any other type gets no prefab and only logs. Each
    /// copy is added under the table and given this handler, the product, the copy itself and the
    /// user's currency through its own AssetParser.SetAsset.
    /// </summary>
    private void FillPackageList(List<ProductInfo> productList)
    {
        foreach (ProductInfo productInfo in productList)
        {
            if (productInfo != null)
            {
                GameObject packageObj = null;
                if (_assetReference.packageItem != null)
                {
                    if (productInfo.Packagetype == null || "DEFAULT".Equals(productInfo.Packagetype))
                    {
                        packageObj = _assetReference.packageItem._DefaultPackage;
                    }
                    else if (productInfo.Packagetype != null && "PRIDIS".Equals(productInfo.Packagetype))
                    {
                        packageObj = _assetReference.packageItem._BonusPackage;
                    }
                    else if (productInfo.Packagetype != null && "CHIPS".Equals(productInfo.Packagetype))
                    {
                        packageObj = _assetReference.packageItem._FreeChipsPackage;
                    }

                    if (packageObj != null)
                    {
                        packageObj = NGUITools.AddChild(_assetReference._UIParentTable.gameObject, packageObj);
                        AssetParser assetParser = packageObj.GetComponent<AssetParser>();
                        assetParser.SetAsset(this, productInfo, packageObj, InAppPurchase.Instance.UserInfo.CurrencyInfo, this);
                    }
                    else
                    {
                        PickitUtils.Log("/!\\[ERROR] : UITable or Package Asset reference missing");
                    }
                }
            }
        }
        // Reposition runs about 0.1 s later through Unity's name-based Invoke, so RefreshTable
        // must keep its name; the delay lets the new children exist before layout.
        Invoke("RefreshTable", 0.1f);
    }

    private void RefreshTable()
    {
        _assetReference._UIParentTable.Reposition();
        PickitUtils.Log("RefreshTable");
    }

    /// <summary>
    /// A null or empty balance leaves the label unchanged; each link of the label chain is checked
    /// before writing.
    /// </summary>
    private void FillChipBalance(string chipBalance)
    {
        if (!string.IsNullOrEmpty(chipBalance))
        {
            if (_assetReference != null)
            {
                if (_assetReference._lblChipBalance != null)
                {
                    if (_assetReference._lblChipBalance.CustomLabelItem != null)
                    {
                        _assetReference._lblChipBalance.CustomLabelItem.text = chipBalance;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The offer banner shows only when both Arg0 and Arg1 are non-empty, and then fills head and
    /// tail. A non-empty Arg2 replaces the description label text. Null info hides the banner.
    /// </summary>
    private void FillDisplayInfo(DisplayInfoMap dispInfo)
    {
        if (dispInfo != null)
        {
            if (_Offer != null)
            {
                if (!string.IsNullOrEmpty(dispInfo.Arg0) && !string.IsNullOrEmpty(dispInfo.Arg1))
                {
                    _Offer.SetActive(true);
                    if (_SaleHead != null)
                        _SaleHead.text = dispInfo.Arg0;
                    if (_SaleTail != null)
                        _SaleTail.text = dispInfo.Arg1;
                }
                else
                {
                    _Offer.SetActive(false);
                }
            }
            if (!string.IsNullOrEmpty(dispInfo.Arg2))
            {
                if (_assetReference._lblDescription.CustomLabelItem != null)
                    _assetReference._lblDescription.CustomLabelItem.text = dispInfo.Arg2;
            }
        }
        else
        {
            if (_Offer != null)
                _Offer.SetActive(false);
        }
    }

    // The list is filled through SetAsset; the older SetData has nothing to do.
    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) { }

    #endregion
}
