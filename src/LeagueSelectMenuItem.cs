/*
 * Displays one league button in a list. SetAsset keeps the target as the click handler when it
 * implements IAbstractLeagueMenuItem. It fills the name label and the button info, and passes the
 * background's LazyLoader an image path made of the sports S3 prefix and the item's image.
 * OnButtonClick sends the league name and id to that handler.
 */
using GarsaVik;
using GarsaVik.Asset;
using UnityEngine;

public class LeagueSelectMenuItem : AssetParser {
	/// <summary>
	/// Serializable lets these references be set per instance in the Inspector.
	/// </summary>
	[System.Serializable]
	public class LeagueItem {
		public UIButton _ItemButton;
		public UILabel _SportName;
		public UI2DSprite _BgSprite;
	}
	
	public LeagueItem _Item;
	private IAbstractLeagueMenuItem handler;
	
	public LeagueMenuItem mItem;
	
	#region Public Methods
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3=null)
	{
		
	}
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		// A target that is null or lacks the interface leaves any earlier handler in place.
		if (target != null && target is IAbstractLeagueMenuItem) {
			handler = target as IAbstractLeagueMenuItem;
		}
		if (dataList[0] != null && dataList[0] is LeagueMenuItem) {
			mItem = dataList[0] as LeagueMenuItem;
			if (_Item != null) {
				if (_Item._SportName != null) {
					_Item._SportName.text = mItem.leagueName;
				}
				
				if(_Item._ItemButton != null)
				{
					_Item._ItemButton.SetButtonInfo(mItem.leagueId);
				}

				if (mItem.image != null && _Item._BgSprite != null) {
					LazyLoader loader = _Item._BgSprite.GetComponent<LazyLoader>();
					if( loader != null){
						PickitUtils.Log("Image_Path : " + Constants.GetS3Path(Constants.S3PATH.Sports)+mItem.image);
						loader.SetAsset<LeagueSelectMenuItem>(this, Constants.GetS3Path(Constants.S3PATH.Sports)+mItem.image);
					}
				}
			}
		}
	}
	
	public override void Reset ()
	{
		
	}
	
	public override void DeInit ()
	{
		
	}
	
	public void OnButtonClick()
	{
		// Clicks before SetAsset has set both handler and item are ignored.
		if (handler != null && mItem != null) {
			handler.OnLeagueButtonClick(mItem.leagueName, mItem.leagueId);
		}
	}
	#endregion
}
