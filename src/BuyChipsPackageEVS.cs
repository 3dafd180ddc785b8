/*
 * Fills one chip-purchase package view from a ProductInfo and a Currency, then routes clicks back
 * to a handler by instance id. SetAsset picks its inputs out of an untyped argument list by type.
 * It writes the name, split price, chip counts, old price and captions into the serialized
 * PurchasePackage controls, picks a background and badge, starts the image load and registers the
 * button's instance id with ProductManager. OnClickPackage later hands that same id to the stored
 * handler, so it acts only after SetAsset has supplied both a handler and a GameObject. SetData,
 * DeInit and Reset do nothing here.
 */
using GarsaVik.Asset;
using GarsaVik.Payment;
using System;

using UnityEngine;

public class BuyChipsPackageEVS : AssetParser {
    
    /// <summary>
    /// Serialized bundle of labels, objects and background entries; most controls are null-checked
    /// before use, so a prefab may leave those unassigned.
    /// </summary>
    public PurchasePackage _package;

	private IOnClickBuyChipPackage handler = null;

	private ProductInfo package = null;
	
	private Currency currency = null;

	/// <summary>
	/// Instance id of the GameObject passed to SetAsset, as a string; it becomes the button's name,
	/// the ProductManager key and the id sent on click.
	/// </summary>
	private string instanceId = null;

	public override void SetData(MonoBehaviour target, object obj1 = null,object obj2 = null,object obj3 = null) {
		
	}
	
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		// Each argument is matched by runtime type, so order does not matter; a later argument of
		// the same type replaces an earlier one, and null entries match nothing. The scan only
		// runs when target is non-null, but the filling below runs either way with whatever the
		// fields already hold.
		if (target != null && dataList != null && dataList.Length > 0) {
			for(var i= 0; i < dataList.Length ;i++){
				object obj = null;
				if(dataList[i] != null) {
					obj = dataList[i];
				}

				if(obj is ProductInfo){
					this.package = obj as ProductInfo;
				}
				
				if(obj is Currency){
					this.currency = obj as Currency;
				}

				if(obj is GameObject){
					var pkGO = obj as GameObject;
					// Unity instance ids are unique per object within a running session, which
					// lets ProductManager map a clicked button back to this package.
					this.instanceId = pkGO.GetInstanceID().ToString();
				}

				if(obj is IOnClickBuyChipPackage){
					this.handler = obj as IOnClickBuyChipPackage;
				}
			}
		}

		if(_package.PackageName != null){
            // An empty or null product name clears the label rather than leaving the prefab text.
            _package.PackageName.text = (package.ProductName != null && package.ProductName.Length >0) ? package.ProductName : string.Empty;
		}

		if(_package.IntegerPackagePrice != null && _package.FractoionPackagePrice != null && currency != null && package.Price != null){

			// The symbol gets a trailing space so the label reads "$ 12."; a missing or empty
			// symbol adds nothing.
			string currencySymobol = (currency.CurrencySymbol != null && currency.CurrencySymbol.Length > 0) ? currency.CurrencySymbol + " " : String.Empty;

			//getting under dot decimal here

			string[] arrwithdots = package.Price.Split('.');
				// Example: Price "12.99" with symbol "$" gives "$ 12." and "99". Price "12" has no
				// dot and splits into one part, so the integer label reads "$ 12." and the
				// fraction falls back to "00". Only the first two parts are displayed.
				if(arrwithdots != null && arrwithdots.Length > 1){
                   _package.IntegerPackagePrice.text = ((package.Price != null && package.Price.Length >0) ? currencySymobol + arrwithdots[0] : String.Empty) + ".";
                   _package.FractoionPackagePrice.text = (package.Price != null && package.Price.Length >0) ? arrwithdots[1] : String.Empty;
					
				}else if(arrwithdots != null && arrwithdots.Length > 0){
                    _package.IntegerPackagePrice.text = ((package.Price != null && package.Price.Length > 0) ? currencySymobol + arrwithdots[0] : String.Empty) + ".";
					_package.FractoionPackagePrice.text = "00";
				}

		}

        if (_package.PackageChips != null
            && !String.IsNullOrEmpty(package.ChipValue))
        {
            // Chip values arrive as strings and are parsed to double before formatting; a
            // non-numeric ChipValue makes double.Parse throw.
            double chipvalue = double.Parse(package.ChipValue);
            _package.PackageChips.text = PickitUtils.ConvertWesternFormat(chipvalue);
				}

        if (_package.PackageChipsDescription != null
            && !String.IsNullOrEmpty(package.CvAddedStr))
        {
            _package.PackageChipsDescription.text = package.CvAddedStr;
        }

        if (_package.OldPackageChips != null
            && !String.IsNullOrEmpty(package.Orgchipvalue))
        {
            // The old-chip label is only switched on when an original chip value exists, so other
            // packages keep the prefab's default visibility.
            _package.OldPackageChips.gameObject.SetActive(true);
            double orgchipvalue = double.Parse(package.Orgchipvalue);
            _package.OldPackageChips.text = PickitUtils.ConvertWesternFormat(orgchipvalue);
        }

        if (_package.OldPackageChipsDescription != null
            && !String.IsNullOrEmpty(package.CvAddedStr))
        {
            _package.OldPackageChipsDescription.text = package.CvAddedStr;
        }

        if (_package.OldPackagePrice != null
            && !String.IsNullOrEmpty(package.Orgprice)
            && currency != null)
        {
            // The whole old price is shown here with its symbol, while the block below splits the
            // same Orgprice into integer and fraction labels just like the current price.
            _package.OldPackagePrice.gameObject.SetActive(true);
            string currencySymobol = (currency.CurrencySymbol != null && currency.CurrencySymbol.Length > 0) ? currency.CurrencySymbol + " " : String.Empty;
            _package.OldPackagePrice.text = (package.Orgprice != null && package.Orgprice.Length >0) ? currencySymobol + package.Orgprice : String.Empty;
		}

        if (_package.IntegerOldPackagePrice != null
            && _package.FractoionOldPackagePrice != null
            && currency != null
            && !String.IsNullOrEmpty(package.Orgprice))
        {
            string currencySymobol = (currency.CurrencySymbol != null && currency.CurrencySymbol.Length > 0) ? currency.CurrencySymbol + " " : String.Empty;
				string[] arr2withdots = package.Orgprice.Split('.');
            if (arr2withdots != null && arr2withdots.Length > 1)
            {
                _package.IntegerOldPackagePrice.text = ((package.Orgprice != null && package.Orgprice.Length > 0) ? currencySymobol + arr2withdots[0] : String.Empty) + ".";
                _package.FractoionOldPackagePrice.text = (package.Orgprice != null && package.Orgprice.Length > 0) ? arr2withdots[1] : String.Empty;
            }
            else if (arr2withdots != null && arr2withdots.Length > 0)
            {
                _package.IntegerOldPackagePrice.text = ((package.Orgprice != null && package.Orgprice.Length > 0) ? currencySymobol + arr2withdots[0] : String.Empty) + ".";
					_package.FractoionOldPackagePrice.text = "00";
				}
			}

        if (_package.BonusValue != null
            && !string.IsNullOrEmpty(this.package.PriceDiscount))
        {
            _package.BonusValue.text = package.PriceDiscount;
        }

        if (_package.PvStr1 != null
            && !string.IsNullOrEmpty(package.PvAddedStr1))
        {
            _package.PvStr1.text = package.PvAddedStr1;
        }

        if (_package.PVStr2 != null
            && !string.IsNullOrEmpty(package.PvAddedStr2))
					{
            _package.PVStr2.text = package.PvAddedStr2;
        }

        if (_package.BGItems != null && _package.BGItems.Count > 0)
		{
            // Bgtype is a string index into BGItems: "1" activates the second background and takes
            // its package, price and chip text colours. It must parse and fall within the list, or
            // the lookup throws.
            int bgTypeIdx = int.Parse(package.Bgtype);
            PurchasePackage.BGItem bgItem = _package.BGItems[bgTypeIdx];

            bgItem.BG.SetActive(true);
            if (_package.PackageName != null)
            {
                _package.PackageName.color = _package.BGItems[bgTypeIdx].ColPackageTxt;
            }
            if (_package.PackagePrice != null)
            {
                _package.PackagePrice.color = _package.BGItems[bgTypeIdx].ColPriceTxt;
            }
            if (_package.PackageChips != null)
				{
                _package.PackageChips.color = _package.BGItems[bgTypeIdx].ColChipsTxt;
            }
        }

        if (package.Valueaddedstr != null)
				{
            var value = package.Valueaddedstr;
            // Only these three exact uppercase strings show a badge, each a separate object; any
            // other text, including different casing, shows none.
            switch (value)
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
                default:
                    break;
            }
				}

        if (_package.ImageLazyLoader != null && package.Assert != null)
		{
            string prefix = Constants.GetS3Path(Constants.S3PATH.Purchase);
            string sceneVariant = GarsaVik.AssetBundleManagment.ResourceManagment.GarsaVikResourceManager.GetSceneVariant(SylaTixtate.BuyChips);
            // Without a scene variant the folder defaults to "d"; for example, prefix P, variant
            // "d" and Assert "a.png" load P + "d/a.png".
            sceneVariant = string.IsNullOrEmpty(sceneVariant) ? "d" : sceneVariant;
            _package.ImageLazyLoader.SetAsset(this, prefix + sceneVariant + "/" + package.Assert);
			}

        if(_package.Button != null) {			
            _package.Button.isEnabled = package.IsEnabled;
            // The button name carries the instance id so click listeners can look the package up
            // by name; the same id is registered against ProductId and handed to the button.
            _package.Button.name = instanceId;

            ProductManager pm = ProductManager.Instance;
				pm.SetInstanceIdToPackage(package.ProductId,instanceId);
            this._package.Button.SetButtonInfo(instanceId);
			}
		}

	public override void DeInit ()
	{

	}

	public override void Reset ()
	{

	}

	public void OnClickPackage(){
		// Both fields are set only by SetAsset; before it runs, or when its arguments lacked a
		// handler or GameObject, clicks are ignored.
		if(handler != null && instanceId != null){
			handler.OnClickedPackage(instanceId);
		}
    }
}
