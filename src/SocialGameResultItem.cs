/*
 * Shows one user game as a list row and routes the row's buttons. SetAsset scans its data list by
 * runtime type. A GameEvent sets the payout header, an IUserGame becomes the click handler, a
 * UserGame fills the labels, timer, prize pool and buttons, and a List<GameEvent> is stored.
 * Labels follow the current play mode: social mode shows chips and the social icon, and other
 * modes show cash and the currency symbol. The click methods forward the stored game to the
 * handler or to the projected payout item, and do nothing until SetAsset has supplied what they
 * check for.
 */
using System.Collections.Generic;
using UnityEngine;
using GarsaVik;
using GarsaVik.Asset;

using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.Notifications;

public class SocialGameResultItem : TimeCounter
{
    public UIButton _WithAndJointButton = null;
    public CustomLabel _GameName = null;
    public CustomLabel _PlayerCount = null;
    public CustomLabel _MinPlayer = null;
    public CurrencyLabel _EntryFee = null;
    public CurrencyLabel _PrizePoolLabel = null;
    public ButtonLabel _PrizePoolButton = null;
    public CustomLabel _PrizePoolType = null;
    public CustomLabel _ReturnToPlayer = null;
    public CustomLabel _PrizePoolHeader = null;
    public SpriteTextLabel _PicsCount = null;
    public GameModeLabel _GameMode = null;
    public ButtonLabel _JoinButton = null;
    public ButtonLabel _JoinWithDrawButton = null;
    public ButtonLabel _WithDrawButton = null;
    public ProjectedPayout _ProjectedPayoutItem = null;
    public CustomLabel _RebuysCount = null;
    public UILabel _CashHeader = null;
    public UILabel _TimerCount = null;
    public GameObject _PrizePoolIcon = null;
    public GameObject _TimerStartIn = null;
    public CustomLabel _GameStartTime = null;
    public CustomLabel _DriveDuration = null;
    public GameObject _SocialIcon = null;
    public GameObject _JoinWithdrawButtonParent = null;
    public GameObject _InProgressBtn = null;
    public TweenColor _TweenOnInProgress = null;

    /// <summary>
    /// Set when any element implements IUserGame. The type checks are not exclusive, so one object
    /// can be both handler and game.
    /// </summary>
    IUserGame handler = null;
    UserGame userGame = null;
    FantasyUserGame fanUserGame = null;
    IUserGameSelect userGameSelectHandler = null;
    List<GameEvent> featureGameList = null;
    /// <summary>
    /// Shown by OnClickInProgress. It is set only when a game can't be joined and gives a reason,
    /// and later SetAsset calls don't clear it.
    /// </summary>
    string messageForInProgress = "";
    
    /// <summary>
    /// Empty here. All row data arrives through SetAsset.
    /// </summary>
    public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
    }

    /// <summary>
    /// A null list does nothing and null elements are skipped. When two elements match the same
    /// type, the later one overwrites the earlier.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (dataList != null)
        {
            for (int i = 0; i < dataList.Length; i++)
            {
                object data = null;
                if (dataList[i] == null)
                {
                    continue;
                }
                data = dataList[i];

                // Each check is a separate if, so one object that matches several types is handled
                // by each of them.
                if (data is GameEvent)
                {
                    _ProjectedPayoutItem.SetHeaderData(data as GameEvent);
                }

                if (data is IUserGame)
                {
                    handler = data as IUserGame;
                }

                if (data is UserGame)
                {
                    userGame = data as UserGame;
                    FillCustomLabel(_GameName, userGame.Gn, LabelCasing.Upper);
                    // The timer runs only when the label exists and StartTimeInSec is non-zero.
                    // Otherwise ResetTimmerCount hides the timer objects. The same method is also
                    // passed to FillTimeCount.
                    if (_TimerCount != null && userGame.StartTimeInSec != 0)
                    {
                        FillTimeCount(_TimerCount, userGame.StartTimeInSec, ResetTimmerCount);
                    }
                    else
                    {
                        ResetTimmerCount();
                    }
                    // For example, Csc 12 and TotalUsers 50 give "12 / 50".
                    FillCustomLabel(_PlayerCount, userGame.Csc + " / " + userGame.TotalUsers, LabelCasing.Upper);
                    // An entry fee of 0 shows the localized free text with no symbol. With a
                    // currency string, the symbol is set on its own label and also prefixed to the
                    // amount text. Without one, only the amount is shown.
                    if (_EntryFee.CurrencyItem != null)
                    {
                        if (userGame.EntryFee == 0)
                        {
                            _EntryFee.CurrencySymbol.text = string.Empty;
                            _EntryFee.CurrencyItem.text = Localization.Get("ACTIVE_GAMES_FANTANSY_POPUP_FREE");
                        }
                        else if (!string.IsNullOrEmpty(userGame.Cs))
                        {
                            _EntryFee.CurrencySymbol.text = userGame.Cs;
                            _EntryFee.CurrencyItem.text = userGame.Cs + PickitUtils.ConvertLargeNumberToMetrics(userGame.EntryFee);
                        }
                        else
                        {
                            _EntryFee.CurrencySymbol.text = string.Empty;
                            _EntryFee.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(userGame.EntryFee);
                        }
                    }
                    // Social mode shows the social icon and hides the entry-fee symbol object.
                    // Every other mode does the reverse.
                    if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
                    {
                        if (_SocialIcon != null)
                        {
                            _SocialIcon.SetActive(true);
                        }
                        if (_EntryFee.CurrencySymbol != null)
                        {
                            _EntryFee.CurrencySymbol.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (_SocialIcon != null)
                        {
                            _SocialIcon.SetActive(false);
                        }
                        if (_EntryFee.CurrencySymbol != null)
                        {
                            _EntryFee.CurrencySymbol.gameObject.SetActive(true);
                        }
                    }
                    FillSpriteTextLabel(_PicsCount, userGame.PicksCount);
                    FillCustomLabel(_PrizePoolType, userGame.Payout.Pn, LabelCasing.Upper);
                    FillCustomLabel(_MinPlayer, userGame.StartUserThershold.ToString(), LabelCasing.Upper);
                    FillCustomLabel(_ReturnToPlayer, userGame.Rtp + "%", LabelCasing.Upper);
                    FillGameMode(_GameMode, userGame.GameMode);
                    // A negative RebuyCount means unlimited. For example, -1 shows the localized
                    // unlimited text and 3 shows "3".
                    FillCustomLabel(_RebuysCount, userGame.RebuyCount >= 0 ? userGame.RebuyCount.ToString() : Localization.Get("COMMON_LABEL_UNLIMITED"), LabelCasing.Upper);                    
                    if(!string.IsNullOrEmpty(userGame.GameStart) && _GameStartTime != null)
                        FillCustomLabel(_GameStartTime,userGame.GameStart,LabelCasing.Upper);
                    if(!string.IsNullOrEmpty(userGame.DriveDuration) && _DriveDuration != null)
                        FillCustomLabel(_DriveDuration,userGame.DriveDuration,LabelCasing.Upper);
                    // The symbol is cleared and then set. The amount is assigned, replacing
                    // whatever text the item already holds.
                    if (_PrizePoolLabel.CurrencySymbol != null && !string.IsNullOrEmpty(userGame.Cs))
                    {
                        _PrizePoolLabel.CurrencySymbol.text = string.Empty;
                        _PrizePoolLabel.CurrencySymbol.text = userGame.Cs;
                        if (_PrizePoolLabel.CurrencyItem != null)
                            _PrizePoolLabel.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(userGame.PotSize);
                    }
                    else 
                    {
                        // Without a currency string, the symbol label is cleared and the pot size
                        // is shown without a symbol.
                        if (_PrizePoolLabel.CurrencySymbol != null)
                            _PrizePoolLabel.CurrencySymbol.text = string.Empty;
                        if (_PrizePoolLabel.CurrencyItem != null)
                            _PrizePoolLabel.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(userGame.PotSize);
                    }
                    // The max-prize-pool header appears only when Gpub and IsMaxPrizepool are both
                    // false. Otherwise the available-prize-pool header is used.
                    if(!userGame.Gpub && !userGame.IsMaxPrizepool)
                        FillCustomLabel(_PrizePoolHeader, Localization.Get("COMMON_MAX_PRIZE_POOL"), LabelCasing.Upper);
                    else
                        FillCustomLabel(_PrizePoolHeader, Localization.Get("AVAILABLE_GAMES_PRIZE_POOL"), LabelCasing.Upper);
                    FillButton(_PrizePoolButton, string.Empty);
                    // When Wtd is false, a single join button is used and the combined button is
                    // disabled. When it is true, a join and withdraw pair is used. Each button
                    // receives UserGameId, and the join text becomes rejoin when IsReJoin is set.
                    if (!userGame.Wtd)
                    {
                        if (_WithAndJointButton != null) 
                            _WithAndJointButton.isEnabled = false;

                        FillButton(_JoinButton, !userGame.IsReJoin ? Localization.Get("COMMON_BUTTON_JOIN") : Localization.Get("COMMON_BUTTON_REJOIN"));
                        if(_JoinButton != null && _JoinButton.Button != null)
                            _JoinButton.Button.SetButtonInfo(userGame.UserGameId);

                    }
                    else {
                        if (_WithAndJointButton != null) 
                            _WithAndJointButton.isEnabled = true;

                        FillButton(_JoinWithDrawButton, !userGame.IsReJoin ? Localization.Get("COMMON_BUTTON_JOIN") : Localization.Get("COMMON_BUTTON_REJOIN"));
                        FillButton(_WithDrawButton, Localization.Get("MENU_ITEM_WITHDRAW_GAME"));
                        if(_JoinWithDrawButton != null && _JoinWithDrawButton.Button != null)
                            _JoinWithDrawButton.Button.SetButtonInfo(userGame.UserGameId);
                        if(_WithDrawButton != null && _WithDrawButton.Button != null)
                            _WithDrawButton.Button.SetButtonInfo(userGame.UserGameId);
                    }

                    if (_CashHeader != null)
                    {
                        // Social mode labels the amount as chips. Every other mode labels it as
                        // cash.
                        _CashHeader.text = UserProperty.CurUserPlayMode != UserPlayMode.SOC ? Localization.Get("COMMON_LABEL_CASH_TXT") : Localization.Get("COMMON_LABEL_CHIPS");
                    }

                    if (_PrizePoolIcon != null)
                    {
                        _PrizePoolIcon.SetActive(UserProperty.CurUserPlayMode == UserPlayMode.SOC ? true : false);
                    }
                    // A game that can't be joined swaps the join and withdraw buttons for the
                    // in-progress button and plays the tween. Both of those must be assigned
                    // whenever the parent is, because they are used here without checks.
                    if (_JoinWithdrawButtonParent != null)
                    {
                        if (!userGame.JoinEnabled)
                        {
                            if (!string.IsNullOrEmpty(userGame.Reasonfornonjoin))
                            {
                                messageForInProgress = userGame.Reasonfornonjoin;
                            }
                            _TweenOnInProgress.PlayForward();
                            _JoinWithdrawButtonParent.SetActive(false);
                            _InProgressBtn.SetActive(true);
                        }
                        else {
                            _JoinWithdrawButtonParent.SetActive(true);
                            _InProgressBtn.SetActive(false);
                        }
                    }
                }

                if (data is List<GameEvent>)
                {
                    // Stored only. Nothing in this class reads it after assignment.
                    featureGameList = data as List<GameEvent>;
                }
                
            }
        }
    }

    /// <summary>
    /// Hides both the "starts in" object and the countdown label, skipping any that are unassigned.
    /// </summary>
    void ResetTimmerCount()
    {
        if (_TimerStartIn != null)
        {
            _TimerStartIn.SetActive(false);
        }

        if (_TimerCount != null)
        {
            _TimerCount.gameObject.SetActive(false);
        }
    }

    public void OnClickInProgress()
    {
        // Does nothing unless a reason for not joining was received.
        if (!string.IsNullOrEmpty(messageForInProgress))
        {
            AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(messageForInProgress));
        }
    }

    public override void DeInit()
    {
    }

    public override void Reset()
    {
    }

    private void OnClickPlayersJoined(UserGame userGame)
    {
        _ProjectedPayoutItem.GetPlayerList(userGame);
    }

    private void OnClickPayoutSchedule(UserGame userGame)
    {
        _ProjectedPayoutItem.GetPayoutSchedule(userGame);
    }

    /// <summary>
    /// A negative count enables the sprite and shows the unlimited text. Zero or more shows the
    /// number and disables the sprite, so -1 shows unlimited and 5 shows "5". The component and its
    /// Sprite and TxtLabel must be non-null.
    /// </summary>
    public override void FillSpriteTextLabel(SpriteTextLabel component, int pCount, string text = "", string spriteName = "", Texture sprite = null)
    {
        if (pCount < 0)
        {
            if (component.Sprite.SpriteItem != null)
                component.Sprite.SpriteItem.enabled = true;
            if (component.TxtLabel.TxtLabel != null)
                component.TxtLabel.TxtLabel.text = Localization.Get("COMMON_LABEL_UNLIMITED");
        }
        else
        {
            if (component.TxtLabel.TxtLabel != null)
                component.TxtLabel.TxtLabel.text = pCount.ToString();
            if (component.Sprite.SpriteItem != null)
                component.Sprite.SpriteItem.enabled = false;
        }
    }

    public void OnJoinBtnClick()
    {
        if (handler != null && userGame != null)
        {
            // Forwards the stored game to the handler with null as the second argument.
            handler.OnClickJoin(userGame, null);
        }
    }

    public void OnWithdrawBtnClick()
    {
        if (handler != null && userGame != null)
        {
            handler.OnClickWithDraw(userGame);
        }
    }

    public void OnPayoutSheduleBtnClick()
    {
        // Requires a handler even though only the game is used. OnPlayersClicked needs only the
        // game.
        if (handler != null && userGame != null)
        {
            OnClickPayoutSchedule(userGame);
        }
    }

    public void OnPlayersClicked()
    {
        if (userGame != null)
        {
            OnClickPlayersJoined(userGame);
        }
    }
}
