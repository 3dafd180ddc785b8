/*
 * Splits an asset bundle file name of the form name-type.variant-version into its parts. For
 * example, "ui-scene.hd-3" gives BundleName "ui", BundleType Scene, Variant "hd" and Version "3",
 * and GetBundleId then returns "ui.scene". A name of any other shape is only logged, and the
 * fields keep their earlier or default values.
 */
using System;
using UnityEngine;

namespace GarsaVik.AssetBundleManagment
{
	public class BundleDetails
	{
		public string FullName;
		public string BundleName;
		public string Variant; 
		public string Version; 
		public AssetBundleType BundleType;
		public Hash128 HashId;

		private string[] assetDetails;
		private string[] variantDetails;
		private string[] nameDetails;

		public BundleDetails(String assetName)
		{
			ParseName(assetName);
		}

		public BundleDetails(String assetName, Hash128 hash)
		{
			ParseName(assetName);
			this.HashId = hash;
		}

		public void ParseName(String assetName)
		{
			// The name must contain exactly one dot and exactly one dash on each side of it; extra
			// dots or dashes fail these length checks.
			this.assetDetails = assetName.Split ('.');
			
			if(assetDetails.Length == 2)
			{
				this.nameDetails = this.assetDetails[0].Split('-');
				this.variantDetails = this.assetDetails[1].Split('-');

				if(this.nameDetails.Length == 2 && this.variantDetails.Length == 2)
				{
					this.FullName = assetName;
					this.BundleName = this.nameDetails[0];
					// Type tokens are matched case-sensitively; an unrecognised token becomes
					// Default.
					switch(this.nameDetails[1])
					{
					case "dependency":
						this.BundleType = AssetBundleType.Dependency;
						break;
					case "scene":
						this.BundleType = AssetBundleType.Scene;
						break;
					case "manifest":
						this.BundleType = AssetBundleType.Manifest;
						break;
					case "mainasset":
						this.BundleType = AssetBundleType.MainAsset;
						break;
					default:
						this.BundleType = AssetBundleType.Default;
						break;
					}
					this.Variant = this.variantDetails[0];
					this.Version = this.variantDetails[1];
				}
				else
				{
					
					PickitUtils.Log("[Resource Manager] ERROR : Invalid Bundle Name : "+assetName, 300);
				}
			}
			else
			{
				
				PickitUtils.Log("[Resource Manager] ERROR : Invalid Bundle Name : "+assetName, 300);
			}
		}

		/// <summary>
		/// Scene bundles get a ".scene" suffix, so a scene bundle and another bundle with the same
		/// base name get different ids.
		/// </summary>
		public string GetBundleId()
		{
			switch (this.BundleType)
			{
			case AssetBundleType.Scene:
				return  this.BundleName +".scene";
			default:
				return this.BundleName;
			}

		}


	}
}
