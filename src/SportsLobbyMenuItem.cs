/*
 * Fills one sports-lobby tile from a SportsLobbyItem and passes its clicks on. SetAsset keeps the
 * target as the click handler when it implements IAbstractSportsLobbyItem. It then stores the data
 * item, sets the label and button info, and lazy-loads the background image from the sports S3
 * path plus the image name. OnButtonClick forwards the sport name and ID only after both the
 * handler and the item have been set.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Asset;

public class SportsLobbyMenuItem : AssetParser {
	public SportItem _Item;
	private IAbstractSportsLobbyItem handler;
	public SportsLobbyItem mItem;

	public SportsLobbyMenuItem () {}

	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) {}
	public override void SetAsset<T>(T target, params object[] dataList)  {
		if (target != null && target is IAbstractSportsLobbyItem) {
			handler = (target as IAbstractSportsLobbyItem);
		}
		// dataList must contain at least one element, since it is indexed at 0 before any length
		// check.
		if (dataList [0] != null && dataList [0] is SportsLobbyItem) {
			mItem = dataList [0] as SportsLobbyItem;
			if (_Item != null) {
				if (_Item._SportName != null) {
					// The label shows displayName, while clicks report sportName and sportId.
					_Item._SportName.text = mItem.displayName;
				}
				if (_Item._ItemButton != null) {
					_Item._ItemButton.SetButtonInfo (mItem.sportId);
				}
				if (mItem.image != null && _Item._BgSprite != null) {
					LazyLoader lazyLoad = _Item._BgSprite.GetComponent<LazyLoader>();
					if (lazyLoad != null) {
						// The image path is the sports S3 base joined directly to the item's image
						// name, with this tile passed as the asset target.
						lazyLoad.SetAsset(this, Constants.GetS3Path (Constants.S3PATH.Sports) + mItem.image);
					}
				}
			}
		}
	}

	public override void Reset() {}
	public override void DeInit() {}

	public void OnButtonClick () {
		if (handler != null && mItem != null) {
			handler.OnSportButtonClick (mItem.sportName, mItem.sportId);
		}
	}

	[System.Serializable]
	public class SportItem {
		public UIButton _ItemButton;
		public UILabel _SportName;
		public UI2DSprite _BgSprite;
	}
}

/// <summary>
/// Plain data for one tile. clickId and spriteId are not read in this file.
/// </summary>
public class SportsLobbyItem {
	public string sportId;
	public string sportName;
	public string displayName;
	public int clickId;
	public int spriteId;
	public string image;
}
