using UnityEngine;
using GarsaVik.GameData;

/// <summary>
/// It is used for Displaying game information.
/// </summary>
public class AssetFilling_GameInformation : MonoBehaviour
{

	#region Objects

	public UILabel _GameName;
	public UILabel _Entryfees;
    public UILabel _PrizePoolHeader;
    public UILabel _PrizePoolPotSize;
    public UILabel _PrizePoolPercentage;
    public UILabel _Player;
    public UILabel _ReturnToPlayer;
    public UILabel _MinPlayer;
    public UILabel _NoOfpicks;
    public UILabel _GameMode;
    public UILabel _rebuyCount;
    public UILabel _currencySymbol;
    public UILabel _GameStartTime;
    public UILabel _DriveDuration;
    public GameObject _SocialPayoutSprite;
    public GameObject _FantasyPayoutSprite;
    public GameObject _PublicGameModeSprite;
    public GameObject _PrivateGameModeSprite;
    //To Create the callback for payout schedule and Players joined
    [SerializeField]
    public ProjectedPayout _ProjectedPayoutItem;
    public UILabel _hintText;
    private GameEvent gmEvt;
    private UserGame userGamePayout;
	#endregion

    #region PUBLIC METHODS

    /// <summary>
    /// Fill the UI with Game information data.
    /// </summary>
    public void FillData(UserGame userGameInfo)
	{
        // The hint is set even when no game data is passed.
        if(_hintText != null)
        {
            _hintText.text = Localization.Get("GAME_INFO_HINT");
        }

        //Check game information
        if (userGameInfo != null)
		{
            // Kept for the payout and players buttons, which do nothing until FillData has
            // received a game.
            userGamePayout = userGameInfo;
            //Get the game event. This is used to Create List of Player joined in the Game
            gmEvt = new GameEvent();
            gmEvt.HomeTeam = userGamePayout.HomeTeam;
            gmEvt.AwayTeam = userGamePayout.AwayTeam;
            gmEvt.UTCStartDate = userGameInfo.UTCstartDate;
            //Sets the Game name.
            if(userGameInfo.Gn != null)
            {
                _GameName.text = userGameInfo.Gn.ToUpper();
            }

            //Sets the prizepool.
            if (!string.IsNullOrEmpty(userGameInfo.Cs))
            {
                // With a currency symbol, the symbol is prefixed to the metric-formatted pot size.
                _PrizePoolPotSize.text = userGameInfo.Cs + PickitUtils.ConvertLargeNumberToMetrics(userGameInfo.PotSize);
            }
            else
            {
                _PrizePoolPotSize.text = PickitUtils.ConvertLargeNumberToMetrics(userGameInfo.PotSize);
            }
            //Sets the Entryfee and displays the sprite and currency accordingly.
            if (userGameInfo.EntryFee == 0)
            {
                // A zero entry fee shows the localized free text and leaves the currency label and
                // sprites unchanged.
                _Entryfees.text = Localization.Get("ACTIVE_GAMES_FANTANSY_POPUP_FREE");
            }
            else if (!string.IsNullOrEmpty(userGameInfo.Cs))
            {
                _Entryfees.text = userGameInfo.Cs + PickitUtils.ConvertLargeNumberToMetrics(userGameInfo.EntryFee);
                _currencySymbol.text = userGameInfo.Cs;
            }
            else
            {
                // Without a currency symbol, the social payout sprite is shown and the currency
                // label is cleared.
                if (_SocialPayoutSprite != null)
                {
                    _SocialPayoutSprite.SetActive(true);
                }
                _currencySymbol.text = string.Empty;
                _Entryfees.text = PickitUtils.ConvertLargeNumberToMetrics(userGameInfo.EntryFee);
            }

            //Sets the Return to Player
            if (_ReturnToPlayer != null)
            {
                _ReturnToPlayer.text = userGameInfo.Rtp + "%";
            }
            //Sets the no of players in the game
            if (_Player != null)
            {
                // Shown as Csc over NoOfSeat; for example, 12 and 20 give "12 / 20".
                _Player.text = userGameInfo.Csc.ToString()+" / "+userGameInfo.NoOfSeat.ToString();
            }
            //Sets the minimum no to players
            if (_MinPlayer != null)
            {
                _MinPlayer.text = userGameInfo.StartUserThershold.ToString();
            }
            //Sets the payoutpercentage. It is only for merge games.
            if(_PrizePoolPercentage != null && userGameInfo.PayoutName != null)
            {
                _PrizePoolPercentage.text = userGameInfo.PayoutName;
            }
            //Sets the no of picks and the rebuy count
            if (_NoOfpicks != null && _NoOfpicks != null)
            {
                // A negative count shows the localized unlimited label, and 0 is shown as "0". The
                // rebuy count below follows the same rule.
                _NoOfpicks.text = (userGameInfo.PicksCount >= 0) ? userGameInfo.PicksCount.ToString() : Localization.Get("COMMON_LABEL_UNLIMITED");
            }
            if (_rebuyCount != null && _rebuyCount != null)
            {
                _rebuyCount.text = (userGameInfo.RebuyCount >= 0) ? userGameInfo.RebuyCount.ToString() : Localization.Get("COMMON_LABEL_UNLIMITED");
            }

            // A null GameMode leaves the mode label and sprites untouched. Any value other than
            // "PRI" is shown as public.
            if (userGameInfo.GameMode != null)
            {
                //Checks whether it is a private or public game mode
                if (userGameInfo.GameMode.Equals("PRI"))
                {
                    if (_GameMode != null)
                    {
                        _GameMode.text = Localization.Get("COMMON_LABEL_PRIVATE");
                    }
                    if (_PrivateGameModeSprite != null)
                    {
                        _PrivateGameModeSprite.SetActive(true);
                    }
                }
                else
                {
                    if (_GameMode != null)
                    {
                        _GameMode.text = Localization.Get("COMMON_LABEL_PUBLIC");
                    }
                    if (_PublicGameModeSprite != null)
                    {
                        _PublicGameModeSprite.SetActive(true);
                    }
                }
            }
            //Checks whether it is a Max PrizePool
            if (_PrizePoolHeader != null)
            {
                // The max prize pool header appears only when Gpub and IsMaxPrizepool are both
                // false. Every other combination gets the plain prize pool header.
                if (!userGameInfo.Gpub && !userGameInfo.IsMaxPrizepool)
                {
                    _PrizePoolHeader.text = Localization.Get("COMMON_MAX_PRIZE_POOL");
                }
                else
                {
                    _PrizePoolHeader.text = Localization.Get("AVAILABLE_GAMES_PRIZE_POOL");
                }
            }

            //Game start time as an approximate
            if (!string.IsNullOrEmpty(userGameInfo.GameStart) && _GameStartTime != null)
            {
                // Shown as received, without formatting.
                _GameStartTime.text = userGameInfo.GameStart;
            }

            //Game duration
            if(!string.IsNullOrEmpty(userGameInfo.DriveDuration) && _DriveDuration != null)
            {
                _DriveDuration.text = userGameInfo.DriveDuration;
            }

        }
	}


    /// <summary>
    /// Callback to get the type of game whether it is social or fantasy
    /// </summary>
    void OnClickPayoutSchedule(UserGame usgame)
    {
        // The header is filled from gmEvt before the payout schedule is requested.
        _ProjectedPayoutItem.SetHeaderData(gmEvt);
        _ProjectedPayoutItem.GetPayoutSchedule(usgame, string.Empty);
    }
    //Callback to the type of game whether it is social or fantasy
    void OnClickPlayersJoined(UserGame usgame)
    {
        _ProjectedPayoutItem.SetHeaderData(gmEvt);
        _ProjectedPayoutItem.GetPlayerList(usgame);
    }

    /// <summary>
    /// Calls the Payout Schedule callback 
    /// </summary>
    public void OnPayoutSheduleBtnClick()
    {
        if (userGamePayout != null)
        {
            OnClickPayoutSchedule(userGamePayout);
        }
    }
    /// <summary>
    /// Calls the OnPlayersClicked callback
    /// </summary>
    public void OnPlayersClicked()
    {
        if(userGamePayout != null)
        {
            OnClickPlayersJoined(userGamePayout);
        }
    }
    /// <summary>
    ///Close the Gameinformation panel.
    /// </summary>
    public void OnClickClose()
    {
        // Destroys the whole panel immediately, not at the end of the frame.
        NGUITools.DestroyImmediate(gameObject);
    }
    #endregion
}
