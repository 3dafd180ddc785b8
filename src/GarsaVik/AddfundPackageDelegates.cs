/*
 * Callback contract for selecting a purchase package, passing the package and its product info.
 */
using GarsaVik.Asset;
using GarsaVik.Payment;

namespace GarsaVik
{
	public interface AddfundPackageDelegates
	{
		void OnSelectPackage(PurchasePackage btn, ProductInfo pInfo);
	}
}
