/*
 * Serializable enum; Default is zero and so the initial value of any field.
 */
using System;

namespace GarsaVik.AssetBundleManagment
{
	[Serializable]
	public enum AssetBundleType
	{
		Default,
		Scene,
		MainAsset,
		Dependency,
		Manifest

	}
}
