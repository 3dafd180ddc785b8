/*
 * Fills one row of a projected-payout list from the array passed to SetAsset. A row shows either a
 * payout rank with its amount or a joined player with name and avatar. The first slot holds the
 * payload, the second a currency symbol or a colour flag, and an optional third slot a colour
 * flag.
 */
using UnityEngine;
using GarsaVik.Asset;

public class ProjectedPayoutsItem: AssetParser {

	public ProjectedPayoutsItems _projectedPayoutsItems;
	/// <summary>
	/// Keeps its last value when a call passes no bool, so a row once coloured stays coloured until
	/// a later call passes false.
	/// </summary>
	private bool isColored = false;

	[System.Serializable]
	public class ProjectedPayoutsItems{
		public UILabel rankTxt;
		public UILabel currencySymbolTxt;
		public UILabel currencyValueTxt;
		public UILabel percentTxt;
		public UILabel playerName;
		public LazyLoader playerAvatar;
		public UISprite spriteLbl;
	}
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{

	}

	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if (dataList [1] is bool) {
			isColored = (bool)dataList [1];
		} 
		// A bool in the third slot overrides one in the second.
		if (dataList.Length >= 3 && dataList [2] is bool) {
			isColored = (bool)dataList [2];
		} 

		if (isColored) {
			_projectedPayoutsItems.spriteLbl.color = PickitUtils.HexToColor ("292929FF");
		}
		if (dataList [0] is ProjectedPayout.Payout) {
			ProjectedPayout.Payout payout = dataList [0] as ProjectedPayout.Payout;
			string currencyStr = dataList [1].ToString ();
			if (payout != null) {
				if (!string.IsNullOrEmpty (payout.Pl)) {
					_projectedPayoutsItems.rankTxt.text = payout.Pl;
				}
				if (_projectedPayoutsItems.currencyValueTxt != null) {
					// The amount text is the currency text followed by Ca shortened by
					// ConvertLargeNumberToMetrics.
					_projectedPayoutsItems.currencyValueTxt.text = currencyStr + PickitUtils.ConvertLargeNumberToMetrics (payout.Ca);
				}
			}
		} 
		if (dataList [0] is ProjectedPayout.PlayersJoined) {
			ProjectedPayout.PlayersJoined playersJoined = dataList [0] as ProjectedPayout.PlayersJoined;
			if (playersJoined != null) {
				if (_projectedPayoutsItems.playerName != null) {
					_projectedPayoutsItems.playerName.text = playersJoined.DisplayName;
				}
				if (_projectedPayoutsItems.playerAvatar != null) {
					_projectedPayoutsItems.playerAvatar.SetAsset(this, Constants.GetS3Path(Constants.S3PATH.Avatar) + playersJoined.ImgUrl2);
				}
			}
		}
	}

	public override void DeInit ()
	{
	}

	public override void Reset ()
	{
	}
}
