/*
 * Binds one purchasable fund package to its UI button. SetAsset stores the product and the click
 * handler, names the button after a GameObject's instance id, and registers that id with
 * ProductManager under the product id. OnSelectPackage later reports a click back to the handler.
 * The static SetPackageStatus plays a package's highlight tweens to mark it as selected or not.
 */
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.Payment;
using UnityEngine;

public class AddFundPackageHandler : AssetParser
{
    public PurchasePackage _package;

    #region Private Member
    private ProductInfo productInfo;
    private AddfundPackageDelegates handler;
    #endregion Private Member

    #region Parser
    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
    }

    /// <summary>
    /// Expects dataList[0] to be the ProductInfo and dataList[1] the GameObject whose instance id
    /// keys the package; the handler is stored even when the product is null.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        productInfo = dataList[0] as ProductInfo;
        GameObject go = dataList[1] as GameObject;
        string instanceId = go.GetInstanceID().ToString();

        handler = target as AddfundPackageDelegates;

        if (productInfo != null)
        {
            if (_package.Button != null)
            {
                _package.Button.name = instanceId;
                _package.Button.SetButtonInfo(productInfo.ProductId);
                _package.Button.isEnabled = productInfo.IsEnabled;
            }
            ProductManager.Instance.SetInstanceIdToPackage(productInfo.ProductId, instanceId);
        }
        else
        {
            JalvabexUtils.Log("[Error][AddFundPackageHandler] (SetAsset) : productInfo is null", 300);
        }
    }

    public override void Reset()
    {

    }

    public override void DeInit()
    {

    }
    #endregion Parser

    #region Callback
    /// <summary>
    /// Does nothing until SetAsset has stored both a product and a handler.
    /// </summary>
    public void OnSelectPackage()
    {
        if (productInfo != null && handler != null)
        {
            handler.OnSelectPackage(_package, productInfo);
        }
    }

    public static void SetPackageStatus(PurchasePackage packageRef, bool setActive)
    {
        if (packageRef.Hilights != null)
        {
            foreach (TweenColor tc in packageRef.Hilights)
            {
                if (setActive) tc.PlayForward();
                else tc.PlayReverse();
            }
        }
    }
    #endregion Callback
}
