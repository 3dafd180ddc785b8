/*
 * Pairs a loaded bundle item with the details it should have, and updates the item when its
 * variant or version differs.
 */
namespace GarsaVik.AssetBundleManagment.ResourceManagment
{
	public class AssetBundleKey
	{
		public AssetBundleItem AssetBundleRef;

		public BundleDetails AssetBundleInfo;

		public AssetBundleKey()
		{
		}

		public bool CheckLoadedVariant()
		{
			// Both the variant and the version must match exactly; a difference in either one
			// triggers UpdateBundle.
			return AssetBundleRef.BundleData.Variant.Equals(AssetBundleInfo.Variant) && AssetBundleRef.BundleData.Version.Equals(AssetBundleInfo.Version);
		}

		public void SwitchCurrentVariant()
		{
			if(!CheckLoadedVariant())
			{
				AssetBundleRef.UpdateBundle(AssetBundleInfo);
			}
		}

	}
}
