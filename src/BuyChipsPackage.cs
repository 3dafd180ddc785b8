/*
 * Fills one chip-store package tile from a ProductInfo and a Currency, and routes clicks on it by
 * a GameObject's instance id. SetAsset sorts its arguments by type into fields, then writes name,
 * price, chip counts, original values, discount, background style, badge and lazily loaded image.
 * It also registers the instance id with ProductManager under the product id, and OnClickPackage
 * later passes that id to the IOnClickBuyChipPackage handler. SetData is a separate path that
 * loads the image from the resource manager and wires the button to a method on the target.
 */
using System;
using GarsaVik;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.Asset;
using GarsaVik.Payment;
using UnityEngine;

public class BuyChipsPackage : AssetParser
{
    #region Public
    public PurchasePackage _package;
    #endregion Public

    #region Private Member
    private IOnClickBuyChipPackage handler;
    private ProductInfo package;
    private Currency currency;
    private string instanceId;
    #endregion Private Member

    #region Parsing
    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        // Here obj1 must be the ProductInfo and obj2 the GameObject whose instance id names the
        // button and keys the product.
        ProductInfo package = obj1 as ProductInfo;
        GameObject go = obj2 as GameObject;
        string instanceId = go.GetInstanceID().ToString();

        _package.PackageName.text = (package.ProductName != null && package.ProductName.Length > 0) ? package.ProductName : string.Empty;

        if (package.Assert != null)
        {
            JalvabexUtils.Log("Sprite name " + package.Assert, 300);
            _package.PackageImage.sprite2D = (Sprite)GarsaVikResourceManager.Load(package.Assert);
        }

        _package.Button.name = instanceId;
        ProductManager.Instance.SetInstanceIdToPackage(package.ProductId, instanceId);

        // NGUI calls OnClickedPackage on target by name with the instance id as its single
        // argument, so target must have such a method taking one parameter.
        EventDelegate packageButtonDelegate = new EventDelegate(target, "OnClickedPackage");
        packageButtonDelegate.parameters[0].value = instanceId;
        packageButtonDelegate.AttachTo(_package.Button.onClick);
    }

    /// <summary>
    /// dataList entries are matched by runtime type, so their order does not matter; a later entry
    /// of the same type replaces an earlier one, and null entries are skipped. target is only
    /// checked for null; the handler comes from dataList.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (target != null && dataList != null && dataList.Length > 0)
        {
            for (int i = 0; i < dataList.Length; i++)
            {
                object obj = null;
                
                if (dataList[i] != null)
                {
                    obj = dataList[i];
                }
                
                if (obj is ProductInfo)
                {
                    package = obj as ProductInfo;
                }

                if (obj is Currency)
                {
                    currency = obj as Currency;
                }

                if (obj is GameObject)
                {
                    GameObject go = obj as GameObject;
                    instanceId = go.GetInstanceID().ToString();
                }

                if (obj is IOnClickBuyChipPackage)
                {
                    handler = obj as IOnClickBuyChipPackage;
                }
            }
        }

        // Everything below reads package, so a ProductInfo must have been supplied in this call or
        // an earlier one.
        if (_package.PackageName != null)
        {
            _package.PackageName.text = (package.ProductName != null && package.ProductName.Length > 0) ? package.ProductName : string.Empty;
        }

        if (_package.PackagePrice != null && currency != null)
        {
            // A non-empty symbol gets a trailing space: symbol "$" and price "4.99" give "$ 4.99";
            // an empty price leaves the label empty.
            string currencySymbol = (currency.CurrencySymbol != null && currency.CurrencySymbol.Length > 0) ? currency.CurrencySymbol + " " : string.Empty;
            _package.PackagePrice.text = (package.Price != null && package.Price.Length > 0) ? currencySymbol + package.Price : string.Empty;
        }

        if (_package.PackageChips != null && !String.IsNullOrEmpty(package.ChipValueString))
        {
            _package.PackageChips.text = package.ChipValueString;
        }

        // The original chip count and price objects are switched on only when the product carries
        // those values.
        if (_package.OldPackageChips != null && !String.IsNullOrEmpty(package.OrgchipvalueStr))
        {
            _package.OldPackageChips.gameObject.SetActive(true);
            _package.OldPackageChips.text = package.OrgchipvalueStr;
        }

        if (_package.OldPackagePrice != null && !String.IsNullOrEmpty(package.Orgprice) && currency != null)
        {
            _package.OldPackagePrice.gameObject.SetActive(true);
            string currencySymbol = (currency.CurrencySymbol != null && currency.CurrencySymbol.Length > 0) ? currency.CurrencySymbol + " " : string.Empty;
            _package.OldPackagePrice.text = (package.Orgprice != null && package.Orgprice.Length > 0) ? currencySymbol + package.Orgprice : string.Empty;
        }

        if (_package.Button != null)
        {
            _package.Button.isEnabled = package.IsEnabled;
        }

        if(_package.BonusValue != null && !string.IsNullOrEmpty(package.PriceDiscount))
        {
            _package.BonusValue.text = package.PriceDiscount;
        }

        if(_package.BGItems != null && _package.BGItems.Count > 0)
        {
            // Bgtype is parsed as an index into BGItems, so it must be a numeric string within the
            // list's range; for "1" the second background is shown and its three text colors are
            // applied.
            int index = Int32.Parse(package.Bgtype);
            PurchasePackage.BGItem bgItem = _package.BGItems[index];

            bgItem.BG.SetActive(true);

            if (_package.PackageName != null)
            {
                _package.PackageName.color = _package.BGItems[index].ColPackageTxt;
            }

            if (_package.PackagePrice != null)
            {
                _package.PackagePrice.color = _package.BGItems[index].ColPriceTxt;
            }

            if (_package.PackageChips != null)
            {
                _package.PackageChips.color = _package.BGItems[index].ColChipsTxt;
            }
        }

        if(package.Valueaddedstr != null)
        {
            string vAddedXML = package.Valueaddedstr;

            // The badge is chosen by exact, case-sensitive text; any other value shows no badge.
            switch (vAddedXML)
            {
                case "BEST DEAL":
                    if (_package.BestValue != null)
                    {
                        _package.BestValue.SetActive(true);
                    }
                    break;
                case "MOST POPULAR":
                    if (_package.MostPopular != null)
                    {
                        _package.MostPopular.SetActive(true);
                    }
                    break;
                case "OFFER":
                    if (_package.OfferDeal != null)
                    {
                        _package.OfferDeal.SetActive(true);
                    }
                    break;
            }
        }

        if (_package.ImageLazyLoader != null && package.Assert != null)
        {
            string currentPath = Constants.GetS3Path(Constants.S3PATH.Purchase);

            // The image path is the purchase S3 path, then the BuyChips scene variant, then "/"
            // and the asset name.
            _package.ImageLazyLoader.SetAsset<BuyChipsPackage>(this, new object[] { currentPath + GarsaVikResourceManager.GetSceneVariant(SylaTixtate.BuyChips) + @"/" + package.Assert });
        }

        _package.Button.name = instanceId;
        ProductManager.Instance.SetInstanceIdToPackage(package.ProductId, instanceId);
        // The button carries the instance id here, whereas AddFundPackageHandler gives it the
        // product id.
        _package.Button.SetButtonInfo(instanceId);
    }

    public override void DeInit()
    {
    }

    public override void Reset()
    {
    }
    #endregion Parsing

    #region Callback
    /// <summary>
    /// Works only after SetAsset has stored a handler and an instance id.
    /// </summary>
    public void OnClickPackage()
    {
        if (handler != null && instanceId != null)
        {
            handler.OnClickedPackage(instanceId);
        }
    }
    #endregion Callback
}
