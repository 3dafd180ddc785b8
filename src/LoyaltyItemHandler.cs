/*
 * Shows one loyalty tier row. A LoyaltyMatrix item fills the name, icon, level needed and
 * multiplier, and keeps the tier's highlight colour. A string item equal to that tier name turns
 * the highlight sprite on in that colour. The matrix must come before the string, because the
 * string step reads the stored colour and the name label.
 */
using GarsaVik.Asset;
using UnityEngine;

public class LoyaltyItemHandler : AssetParser {

	[System.Serializable]
	public class LoyaltyMatrixItem {
		
		public UILabel lyltName;
		
		public LazyLoader loyaltyIconSprite;
		
		public UILabel levelToReach;
		
		public UILabel bonusValue;
		
		public UI2DSprite highlightSprite;
	
	}
		
	public LoyaltyMatrixItem _matrixItem;
	private string hexColor;


	public override void SetAsset<T> (T target, params object[] dataList) {
		if (dataList != null) {
			for (int i=0; i<dataList.Length; i++) {
				object obj = dataList [i];
				if (obj != null) {
					if (obj is CasinoSlotRequest.LoyaltyMatrix) {
						CasinoSlotRequest.LoyaltyMatrix matrix = obj as CasinoSlotRequest.LoyaltyMatrix;
						_matrixItem.lyltName.text = matrix.Loyalty;
						_matrixItem.loyaltyIconSprite.SetAsset<LoyaltyItemHandler> (this, new object[] {
							matrix.Image
						});	
						_matrixItem.levelToReach.text = "LEVEL " + matrix.LevelToReach;	
						_matrixItem.bonusValue.text = matrix.Multiplier;
						hexColor = matrix.Hightlight;
					} 
					if (obj is string) {
						string key = obj.ToString ();
						if (_matrixItem.lyltName.text.Equals (key)) {
							_matrixItem.highlightSprite.gameObject.SetActive (true);
							// Drops the first character of the stored colour before converting it;
							// for example "#FF8800" becomes "FF8800".
							hexColor = hexColor.Substring(1);
							_matrixItem.highlightSprite.color = JalvabexUtils.HexToColor (hexColor);
						} 
					}
				}
			}
		}
	}

	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) {
	}

	public override void Reset() {
	}

	public override void DeInit() {
	}
}
