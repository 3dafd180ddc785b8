/*
 * Serializable config holding two popup prefabs for chip purchase lists.
 */
using UnityEngine;
using System;

[Serializable]
public class PurchaseAssetConfig : GarsaVikConfig {
	public GameObject GeneralChipPurchasePackageListPopup;
	public GameObject BreakTheBankChipPurchasePackageListPopup;
}
