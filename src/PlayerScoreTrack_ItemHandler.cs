/*
 * Fills one leaderboard row from a PlayerRank passed as obj1, with the row's position as an
 * optional int in obj2. The row's highlight and text colours depend on whether it is the current
 * user's row or the top row. The rank, name, score, accuracy and avatar fields are written after
 * that.
 */
using System;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using UnityEngine;

public class PlayerScoreTrack_ItemHandler : GarsaVik.Asset.AssetParser
{
	public ScoreBoardItem scoreBoardItem;

	/// <summary>
	/// The highlight colour as first set up, captured on the first SetData so it can be restored
	/// after the row has been painted black for the top position.
	/// </summary>
	private UnityEngine.Color? defaultHighlightColor;

	public override void SetData (MonoBehaviour target, object obj1=null, object obj2=null, object obj3=null)
	{
		// The exact-type check ignores subclasses of PlayerRank. obj2 must be a boxed int;
		// otherwise index stays -1 and the row is never treated as the top row.
		if(obj1 != null && obj1.GetType().Equals(typeof(PlayerRank))) 
		{
			PlayerRank playerRank = obj1 as PlayerRank;
			int index = -1 ; 
            if (obj2 != null && obj2.GetType().Equals(typeof(int)))
            {
                index = (int)obj2; 
            }
			if(playerRank != null)
			{
				if(!defaultHighlightColor.HasValue)
				{
					defaultHighlightColor = scoreBoardItem.BackgroundHighLight.color;
				}
				// The current user's style takes precedence over the top-row style, even at index
				// 0.
				if(playerRank.IsCurrentUser)
				{
					scoreBoardItem.BackgroundHighLight.gameObject.SetActive(true);
					scoreBoardItem.BackgroundHighLight.color = defaultHighlightColor.Value;
					scoreBoardItem.Score.color = UnityEngine.Color.black;
					scoreBoardItem.Name.color = UnityEngine.Color.black;
					scoreBoardItem.Accuracy.color = UnityEngine.Color.black;
					scoreBoardItem.Rank.color = UnityEngine.Color.black;
				}
				else if(index == 0) 
                {
					scoreBoardItem.BackgroundHighLight.gameObject.SetActive(true);
					// The top row uses a black highlight; the current user's row restores the original colour.
					scoreBoardItem.BackgroundHighLight.color = UnityEngine.Color.black;
					scoreBoardItem.Score.color = UnityEngine.Color.white;
					scoreBoardItem.Name.color = UnityEngine.Color.white;
					scoreBoardItem.Accuracy.color = UnityEngine.Color.white;
					scoreBoardItem.Rank.color = UnityEngine.Color.white;
				}
                else 
                {
					scoreBoardItem.BackgroundHighLight.gameObject.SetActive(false);
					scoreBoardItem.Score.color = UnityEngine.Color.white;
					scoreBoardItem.Name.color = UnityEngine.Color.white;
					scoreBoardItem.Accuracy.color = UnityEngine.Color.white;
					scoreBoardItem.Rank.color = UnityEngine.Color.white;
                }
				
				// A rank of 0 or below shows as blank. Names are upper-cased before WrapText with
				// 8, and the avatar is only requested when an image URL is given.
				scoreBoardItem.Rank.text = (playerRank.Rank <= 0 ? string.Empty : playerRank.Rank.ToString()) ;
				scoreBoardItem.Name.text = PickitUtils.WrapText(playerRank.DispName.ToUpper(), 8);
                scoreBoardItem.Score.text = PickitUtils.ConvertWesternFormat(playerRank.Score);
				scoreBoardItem.Accuracy.text = playerRank.PricePercentage != null && playerRank.PricePercentage.Length > 0 ? playerRank.PricePercentage : String.Empty; 
				
				if(playerRank.ImgUrl != null && playerRank.ImgUrl.Length > 0)
	        	{
	                scoreBoardItem.Avathar.SetData(this, playerRank.ImgUrl);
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
