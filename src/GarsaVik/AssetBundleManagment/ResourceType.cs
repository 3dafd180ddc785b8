/*
 * Serializable enum; PreFetchBundles is zero, the default for unset fields.
 */
using System;

namespace GarsaVik.AssetBundleManagment
{
	[Serializable]
	public enum ResourceType
	{
		PreFetchBundles,
		GameBundles,
		AuxBundles
	}
}
