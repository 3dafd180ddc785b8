/*
 * Serializable widget set for one package entry: name, price, bonus and chip labels, separate
 * Integer and Fractoion price labels, a parallel Old group, badge objects and named background
 * styles.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace GarsaVik.Asset
{

	[Serializable]
	public struct PurchasePackage
	{

		public UILabel PackageName;
		public UILabel PackagePrice;
		public UILabel IntegerPackagePrice;
		public UILabel FractoionPackagePrice;
		public UILabel PackageBonusPrice;
		public UI2DSprite PackageImage;
		public UIButton Button;
		public List<TweenColor> Hilights;
		public LazyLoader ImageLazyLoader;
		public UILabel PackageChips;
		public UILabel PackageChipsDescription;

		public UILabel OldPackagePrice;
		public UILabel IntegerOldPackagePrice;
		public UILabel FractoionOldPackagePrice;
		public UILabel OldPackageChips;
		public UILabel OldPackageChipsDescription;
		public UILabel BonusValue;
		public UILabel PvStr1;
		public UILabel PVStr2;
		public GameObject BestValue;
		public GameObject MostPopular;
		public GameObject OfferDeal;
		public List<BGItem> BGItems;
		/// <summary>
		/// Named background style: a background object and three text colors, for package, chips
		/// and price.
		/// </summary>
		[Serializable]
		public struct BGItem
		{
			public string Name;
			public GameObject BG;

			public Color ColPackageTxt;
			public Color ColChipsTxt;
			public Color ColPriceTxt;
		}

	}
}
