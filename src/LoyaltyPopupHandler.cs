/*
 * Fills a loyalty popup from the GetLoyaltyMatrixResponse passed to SetAsset: level label, XP
 * text, a progress bar set after a short delay, current and next tier names, and one row per
 * matrix entry added to the table. Each row's parser gets the entry, with its image prefixed by
 * the response path, and the current tier. OnClickClose destroys the popup after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// @ description: parsed module will deal  with show and hide of popup/alert
/// @ date:        02-April-2015
/// </summary> 
public class LoyaltyPopupHandler : GarsaVik.Asset.AssetParser {

	[System.Serializable]
	public class LoyaltyMatrixItem
	{
		public UILabel lyltName;		
		public LazyLoader loyaltyIconSprite;
	}

	[System.Serializable]
	public class LoyaltyMatrix
	{
		public LoyaltyMatrixItem currentTier;
		public LoyaltyMatrixItem nextTier;
		public LevelSlider levelSlider;
		public UIButton close;
		public UITable table;
	}

	public LoyaltyMatrix _loyaltyMatrix;
	public GameObject _lyltItemPrefab;

	private float progressVal;

	public override void SetAsset<T>(T target, params object[] dataList)
	{
		if (dataList != null)
		{
			for (int iter = 0; iter < dataList.Length; iter++)
			{
				object obj = dataList[iter];
				if (obj != null && obj is CasinoSlotRequest.GetLoyaltyMatrixResponse)
				{
					var loyaltyInfo = (CasinoSlotRequest.GetLoyaltyMatrixResponse)obj;
					if (loyaltyInfo != null)
					{
						_loyaltyMatrix.levelSlider._level.text = "LEVEL " + loyaltyInfo.UserInfo.Level;
						if(!string.IsNullOrEmpty(loyaltyInfo.UserInfo.LevelPercent))
						{
							// The invariant culture makes a dot decimal parse the same under any
							// locale, and the division scales to a 0..1 bar value, e.g. "45.5"
							// gives 0.455.
							progressVal = float.Parse(loyaltyInfo.UserInfo.LevelPercent, System.Globalization.CultureInfo.InvariantCulture)/100;
							// The value is stored first because FillProgressBar applies it 0.2
							// seconds later.
							StartCoroutine(FillProgressBar());
						}
						_loyaltyMatrix.levelSlider._pointDistribution.text = "XP - [73BDE1FF]" + loyaltyInfo.UserInfo.Xp + " /[FFFFFF] " + loyaltyInfo.UserInfo.EndPoints; 

						if(null != loyaltyInfo.LyaltyMatrix && loyaltyInfo.LyaltyMatrix.Count > 0)
						{
							foreach(var loyaltItem in loyaltyInfo.LyaltyMatrix)
							{

								// These tier labels are rewritten on every pass with the same
								// values, so they end up set once any entry exists.
								if(_loyaltyMatrix.currentTier.lyltName != null){
									_loyaltyMatrix.currentTier.lyltName.text = "LEVEL " + loyaltyInfo.UserInfo.Level;
								}
								if(_loyaltyMatrix.nextTier.lyltName != null){
									_loyaltyMatrix.nextTier.lyltName.text = "LEVEL " + loyaltyInfo.UserInfo.NextLevel;
								}

								// The entry's own Image field is overwritten with path plus image
								// before the new row reads it.
								loyaltItem.Image = loyaltyInfo.Path + loyaltItem.Image;
								NGUITools.AddChild(_loyaltyMatrix.table.gameObject, _lyltItemPrefab).GetComponent<GarsaVik.Asset.AssetParser>().SetAsset<LoyaltyPopupHandler>(this, loyaltItem, loyaltyInfo.CurrTier);

							}

						}
		
					}
				}
			}
		}
	}

	/// <summary>
	/// @ description : function for Closing the AlertPopup using NGUITools
	/// </summary>
	/// <returns></returns>
	public void OnClickClose()
	{   
		StartCoroutine("ClosePopUp");
	}

	private IEnumerator FillProgressBar()
	{
		yield return new WaitForSeconds(0.2f);
		_loyaltyMatrix.levelSlider._progressBar.value = progressVal;
	}

	private IEnumerator ClosePopUp()
	{
		yield return new WaitForSeconds(0.5f);	
		NGUITools.Destroy(gameObject);
	}

	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null,object obj3 = null)
	{
	}

	public override void Reset()
	{
	}

	public override void DeInit()
	{
	}

}
