/*
 * Serializable record tying a scene id and variant name to a file and its ResourceType.
 */
using System;
using GarsaVik.AssetBundleManagment;
namespace GarsaVik.AssetBundleManagment
{
	[Serializable]
	public struct VariantItem
	{	
		public int SceneId;
		public string Variant;
		public string FileName;
		public ResourceType ResourceType;
	}
}
