/*
 * Fills one player row of a sub-bet list from every PlayersDet found in the array given to
 * SetAsset. The row shows the number, the team jersey and head shot images, the role and the name.
 * Image paths join the S3 folder for jerseys or players with the file names from the data.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using System;

public class SubbetPlayerItemHandler: AssetParser{

	public PlayerDetails playerDet;

	#region IAssetParser implementation

	[Serializable]
	public sealed class PlayerDetails {
		public UI2DSprite teamJerseySprt, headShotSprt;
		public UILabel numberLabel, nameLabel, roleLabel;
	}

	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if (target == null && dataList == null && dataList.Length > 0) {
			throw new ArgumentNullException ();
		}
			
		for (int iter = 0; iter < dataList.Length; iter++) {
			object obj = dataList [iter];
			if (obj == null)
				continue;
			if (obj is PlayersDet) {
				PlayersDet det = obj as PlayersDet;
				// The number and its colour, taken from the ttc hex string, are set only when pd
				// is non-empty.
				if (playerDet.numberLabel != null && det.pd != null && det.pd.Length>0) {
					playerDet.numberLabel.text = det.pd;
					playerDet.numberLabel.color = PickitUtils.HexToColor (det.ttc);
				}
				if (playerDet.teamJerseySprt != null) {
					LazyLoader loader = playerDet.teamJerseySprt.GetComponent<LazyLoader> ();
					loader.SetData (this, Constants.GetS3Path(Constants.S3PATH.Jersey)+det.tj2);
				}
				if (playerDet.headShotSprt != null) {
					LazyLoader loader = playerDet.headShotSprt.GetComponent<LazyLoader> ();
					loader.SetData (this, Constants.GetS3Path(Constants.S3PATH.Player)+det.phs);
				}
				if (playerDet.roleLabel != null) {
					// The role text ends with a separator so it reads in front of the name.
					playerDet.roleLabel.text = det.dep + "| ";
				}
				if (playerDet.nameLabel != null) {
					// The name is wrapped by PickitUtils.WrapText with a width argument of 9.
					playerDet.nameLabel.text = PickitUtils.WrapText(det.pn,9);
				}
			}
		}
	}

	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}

	public override void DeInit ()
	{
	}

	public override void Reset ()
	{
	}

	#endregion
}
