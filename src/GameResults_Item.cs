/*
 * Fills one results-row view from an EndGameResult game entry, a PlayerRank entry, or both, plus
 * an order number. SetData stores whichever arguments are non-null and sets the kickoff time from
 * the game. It then writes each label only when both its control and its source are present. Reset
 * and DeInit do nothing.
 */
using System;

using GarsaVik.Asset;
using GarsaVik.GamePlay;

using UnityEngine;

public class GameResults_Item : AssetParser {

    public EndGameResult FanuserData;
    public PlayerRank userData;
	public UI2DSprite userProfilePicture;
	public GameObject coin;
	public UILabel rank;
	public UILabel userName;
	public UILabel userLevel;
	public UILabel priceAmount;
	public UILabel pricePercentage;
	public LazyLoader lazyLoader;
	public UILabel userScore;
	public UISprite highlight;
	public UILabel teamDetail;
	public DateTimeLabel _kickOff;
	public UILabel gameOrder;
	public int order;
	public UILabel gameNo;
	public UILabel gameName;
	public UILabel gameTime;

	public override void SetData(MonoBehaviour target, object obj1 = null,object obj2 = null,object obj3 = null) {
		if(obj1 != null){
			FanuserData = obj1 as EndGameResult;
		}

		if(obj2 != null){
			// obj2 is unboxed, so it must be a boxed int.
			order = (int)obj2;
		}

		if(obj3 != null){
			userData = obj3 as PlayerRank;
		}

		if(FanuserData != null){
			// Status "C" shows the kickoff time without the "KICK OFF :" prefix; UtcStartDate is
			// parsed as a long before conversion to local time.
			if(FanuserData.Status.Equals("C")){
			    FillDateTime(this._kickOff,PickitUtils.ConvertUTCToLocalTime(long.Parse(FanuserData.UtcStartDate)),null);
            }else{
			    FillDateTime(this._kickOff,PickitUtils.ConvertUTCToLocalTime(long.Parse(FanuserData.UtcStartDate)),"KICK OFF :");
            }
        }

		// Entered when either source is present; each step checks the source it reads.
		if(userData != null || FanuserData != null){

            if (coin != null && userData != null) {
				coin.SetActive(userData.IsCurrentUser);
            }

			if(userName != null && userData != null){
				// Names are wrapped at 9, then upper-cased.
				userName.text = PickitUtils.WrapText(userData.DispName,9).ToUpper();
			}

			if(userLevel != null && userData != null){
				userLevel.text = userData.UserLevel;
			}

			if(userScore != null && userData != null){

				double orgchipScore = System.Convert.ToDouble(userData.Score);
				string sConvertPoints = PickitUtils.ConvertWesternFormat(orgchipScore);

				userScore.text = sConvertPoints ;
			}
            
            if (rank != null && userData != null) {
				// Rank 0 displays as blank rather than "0".
				rank.text = (userData.Rank == 0) ? string.Empty : userData.Rank.ToString();
            }
			
			if(priceAmount != null && userData != null){
				double orgchipScore = System.Convert.ToDouble(userData.PriceAmount);
				// In SOC play mode the amount is formatted as a number; otherwise the raw
				// PriceAmount text is shown, prefixed with CurrencySymbol unless that is empty.
				if(UserProperty.CurUserPlayMode == UserPlayMode.SOC){
					priceAmount.text = PickitUtils.ConvertWesternFormat(orgchipScore);
				}else{
					priceAmount.text = (userData.CurrencySymbol != String.Empty) ? userData.CurrencySymbol + userData.PriceAmount : userData.PriceAmount;
                }
            }
			
			if(pricePercentage != null && userData != null){
				pricePercentage.text = userData.PricePercentage + "%";
			}

			if(userData != null && userData.ImgUrl != null && userProfilePicture != null && lazyLoader != null){
				lazyLoader.SetData(this,userData.ImgUrl);
            }

			// && binds tighter than ||, so this highlights the current user's row or a game with
			// status "C"; the game labels turn black on the highlight.
			if(userData != null && userData.IsCurrentUser || (FanuserData != null && FanuserData.Status.Equals("C"))){
				this.highlight.gameObject.SetActive(true);
				if(gameNo != null){
                    gameNo.color = Color.black;
                }
				if(gameName != null){
                    gameName.color = Color.black;
                }
				if(gameTime != null){
                    gameTime.color = Color.black;
                }
            }
			
			// When both sources are given, this game score replaces the player score written
			// above.
			if(userScore != null && FanuserData != null){
				double orgchipScore = System.Convert.ToDouble(FanuserData.Score);
				string sConvertPoints = PickitUtils.ConvertWesternFormat(orgchipScore);
				userScore.text = sConvertPoints;
            }
			
			// A true Cg also highlights the row, in the same way.
			if(FanuserData != null && FanuserData.Cg == true){
				this.highlight.gameObject.SetActive(true);
				if(gameNo != null){
                    gameNo.color = Color.black;
                }
				if(gameName != null){
                    gameName.color = Color.black;
                }
				if(gameTime != null){
                    gameTime.color = Color.black;
                }
            }
			
			if(teamDetail != null && FanuserData != null){
				// Example: away abbreviation "AWY" and home "HOM" give "AWY@HOM".
				teamDetail.text = FanuserData.AwayTeam.TeamAbbr + "@" + FanuserData.HomeTeam.TeamAbbr;
            }
			
			// order keeps its last value when obj2 is null.
			if(gameOrder != null){
				gameOrder.text = order.ToString();
            }
        }
	}

	public override void Reset () {
	}

	public override void DeInit () {
	}
    
}
