/*
 * Fills one active-game row from the objects handed to SetAsset: a game event gives the team names
 * and local start date and time, a user game gives the fee, pot, player counts, timer and button
 * setup, and an IUserGame becomes the target for join and withdraw clicks. Each object in the list
 * is type-tested on its own, so the order of the list decides which values are written last. The
 * user game kept in mThisUserGame is the one the click handlers later forward, so a click only
 * does something after SetAsset has received a UserGame.
 */
using System;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.Notifications;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActiveGameItem : TimeCounter
{
	public UIButton _WithAndJointButton;
	public TeamLabel _HomeTeam;
	public TeamLabel _AwayTeam;
	public DateTimeLabel _GameBeginDate;
	public DateTimeLabel _GameBeginTime;
	public CurrencyLabel _PrizePoolCurrency;
	public ButtonLabel _PrizePoolButton;
	public CustomLabel _MinPlayer;
	public CustomLabel _ReturnToPlayer;
	public CurrencyLabel _EnteryFee;
	public CustomLabel _PlayerCount;
	public CustomLabel _GameName;
	public CustomLabel _Payout;
	public SpriteTextLabel _PicsCount;
	public GameModeLabel _GameMode;
	public ButtonLabel _JoinButton;
	public ButtonLabel _JoinWithDrawButton;
	public ButtonLabel _WithDrawButton;
	public ProjectedPayout _ProjectedPayoutItem;
	public CustomLabel _PrizePoolHeader;
	public UILabel _CashHeader;
	public GameObject _PrizePoolIcon;
	public UILabel _TimerCount;
	public GameObject _TimerStartIn;
	public CustomLabel _GameStartTime;
	public CustomLabel _DriveDuration;
	[HideInInspector]
	public UserGame mThisUserGame;
	private IUserGame handler;
	private IUserGameSelect mUserGameSelectHandler;
	private UserGame mUserGame;
	private FantasyUserGame mFanUserGame;
	private List<GameEvent> mFeatureGameList;
	public override void DeInit()
	{
	}

	public override void Reset()
	{
	}

	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}

	/// <summary>
	/// Null entries are skipped. One object can match more than one branch below, for example a
	/// UserGame that also implements IUserGame.
	/// </summary>
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		if (dataList != null)
		{
			for (int i = 0; i < dataList.Length; i++)
			{
				object obj = null;
				if (dataList[i] == null)
				{
					continue;
				}
				obj = dataList[i];
				if (obj is GameEvent)
				{
					GameEvent gameEvent = obj as GameEvent;
					_ProjectedPayoutItem.SetHeaderData(gameEvent);
					FillTeamLabel(_HomeTeam, gameEvent.HomeTeam);
					FillTeamLabel(_AwayTeam, gameEvent.AwayTeam);
					// UTCStartDate must be a numeric string, because long.Parse throws on anything
					// else. The same converted value fills both the date label and the time label.
					FillDateTime(_GameBeginDate, PickitUtils.ConvertUTCToLocalTime(long.Parse(gameEvent.UTCStartDate)));
					FillDateTime(_GameBeginTime, PickitUtils.ConvertUTCToLocalTime(long.Parse(gameEvent.UTCStartDate)));
				}
				if (obj is UserGame)
				{
					UserGame userGame = obj as UserGame;
					mThisUserGame = userGame;
					// A countdown starts only when a timer label is assigned and the start time is
					// nonzero. ResetTimmerCount is passed as the callback. Otherwise both timer
					// objects are hidden at once.
					if ((bool)_TimerCount && userGame.StartTimeInSec != 0)
					{
						FillTimeCount(_TimerCount, userGame.StartTimeInSec, ResetTimmerCount);
					}
					else
					{
						ResetTimmerCount();
					}
					FillCustomLabel(_Payout, userGame.Payout.Pn, LabelCasing.Upper);
					if (_EnteryFee.CurrencyItem != null)
					{
						// A fee of exactly zero shows the localized free text with no symbol. When
						// a currency symbol is present, it goes into its own label and is also
						// prefixed to the item text.
						if (userGame.EntryFee == 0.0)
						{
							_EnteryFee.CurrencySymbol.text = string.Empty;
							_EnteryFee.CurrencyItem.text = Localization.Get("ACTIVE_GAMES_FANTANSY_POPUP_FREE");
						}
						else if (!string.IsNullOrEmpty(userGame.Cs))
						{
							_EnteryFee.CurrencySymbol.text = userGame.Cs;
							_EnteryFee.CurrencyItem.text = userGame.Cs + PickitUtils.ConvertLargeNumberToMetrics(userGame.EntryFee);
						}
						else
						{
							_EnteryFee.CurrencySymbol.text = string.Empty;
							_EnteryFee.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(userGame.EntryFee);
						}
					}
					FillCustomLabel(_PlayerCount, userGame.Csc + " / " + userGame.TotalUsers, LabelCasing.Upper);
					FillCustomLabel(_GameName, userGame.Gn, LabelCasing.Upper);
					FillCustomLabel(_MinPlayer, userGame.StartUserThershold.ToString(), LabelCasing.Upper);
					FillCustomLabel(_ReturnToPlayer, userGame.Rtp + "%", LabelCasing.Upper);
					FillSpriteTextLabel(_PicsCount, userGame.PicksCount);
					FillGameMode(_GameMode, userGame.GameMode);
					// The currency symbol is written to its own label, and the pot size
					// replaces the item text.
					if ((bool)_PrizePoolCurrency.CurrencySymbol && !string.IsNullOrEmpty(userGame.Cs))
					{
						_PrizePoolCurrency.CurrencySymbol.text = string.Empty;
						_PrizePoolCurrency.CurrencySymbol.text = userGame.Cs;
						if (_PrizePoolCurrency.CurrencyItem != null)
						{
							_PrizePoolCurrency.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(userGame.PotSize);
						}
					}
					else
					{
						if ((bool)_PrizePoolCurrency.CurrencySymbol)
						{
							_PrizePoolCurrency.CurrencySymbol.text = string.Empty;
						}
						_PrizePoolCurrency.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(userGame.PotSize);
					}
					// The max-prize-pool header appears only when the game is neither Gpub nor
					// IsMaxPrizepool. Either flag being true gives the available-pool header.
					if (!userGame.Gpub && !userGame.IsMaxPrizepool)
					{
						FillCustomLabel(_PrizePoolHeader, Localization.Get("COMMON_MAX_PRIZE_POOL"), LabelCasing.Upper);
					}
					else
					{
						FillCustomLabel(_PrizePoolHeader, Localization.Get("AVAILABLE_GAMES_PRIZE_POOL"), LabelCasing.Upper);
					}
					// When Wtd is false, the combined button is disabled and only the single join
					// button is filled. When Wtd is true, the join and withdraw pair is filled
					// instead. In both cases the label reads View in the game history scene and
					// Rejoin elsewhere, and every filled button carries the UserGameId.
					if (!userGame.Wtd)
					{
						_WithAndJointButton.isEnabled = false;
						FillButton(_JoinButton, SceneManager.GetActiveScene().name.Equals(SylaTixtate.GameHistory.SceneName) ? Localization.Get("COMMON_BUTTON_VIEW") : Localization.Get("COMMON_BUTTON_REJOIN"));
						if (_JoinButton != null && _JoinButton.Button != null)
						{
							_JoinButton.Button.SetButtonInfo(userGame.UserGameId);
						}
					}
					else
					{
						_WithAndJointButton.isEnabled = true;
						FillButton(_JoinWithDrawButton, SceneManager.GetActiveScene().name.Equals(SylaTixtate.GameHistory.SceneName) ? Localization.Get("COMMON_BUTTON_VIEW") : Localization.Get("COMMON_BUTTON_REJOIN"));
						FillButton(_WithDrawButton, Localization.Get("MENU_ITEM_WITHDRAW_GAME"));
						if (_JoinWithDrawButton != null && _JoinWithDrawButton.Button != null)
						{
							_JoinWithDrawButton.Button.SetButtonInfo(userGame.UserGameId);
						}
						if (_WithDrawButton != null && _WithDrawButton.Button != null)
						{
							_WithDrawButton.Button.SetButtonInfo(userGame.UserGameId);
						}
					}
					FillButton(_PrizePoolButton, string.Empty);
					if (!string.IsNullOrEmpty(userGame.GameStart) && _GameStartTime != null)
					{
						FillCustomLabel(_GameStartTime, userGame.GameStart, LabelCasing.Upper);
					}
					if (!string.IsNullOrEmpty(userGame.DriveDuration) && _DriveDuration != null)
					{
						FillCustomLabel(_DriveDuration, userGame.DriveDuration, LabelCasing.Upper);
					}
					if (_CashHeader != null)
					{
						// In SOC play mode the header shows the chips text and the prize pool icon
						// is shown. In any other mode the header shows cash text and the icon is
						// hidden.
						_CashHeader.text = ((UserProperty.CurUserPlayMode == UserPlayMode.SOC) ? Localization.Get("COMMON_LABEL_CHIPS") : Localization.Get("COMMON_LABEL_CASH_TXT"));
					}
					if (_PrizePoolIcon != null)
					{
						_PrizePoolIcon.SetActive(UserProperty.CurUserPlayMode == UserPlayMode.SOC);
					}
				}
				if (obj is IUserGame)
				{
					handler = obj as IUserGame;
				}
				// A List<GameEvent> refills the team and start labels from its first entry only.
				// The list must therefore hold at least one element.
				if (!(obj is List<GameEvent>))
				{
					continue;
				}
				mFeatureGameList = obj as List<GameEvent>;
				GameEvent gameEvent2 = mFeatureGameList[0];
				FillTeamLabel(_HomeTeam, gameEvent2.HomeTeam);
				FillTeamLabel(_AwayTeam, gameEvent2.AwayTeam);
				FillDateTime(_GameBeginDate, PickitUtils.ConvertUTCToLocalTime(long.Parse(gameEvent2.UTCStartDate)));
				FillDateTime(_GameBeginTime, PickitUtils.ConvertUTCToLocalTime(long.Parse(gameEvent2.UTCStartDate)));
			}
		}
	}

	private void ResetTimmerCount()
	{
		if ((bool)_TimerStartIn)
		{
			_TimerStartIn.SetActive(false);
		}
		if ((bool)_TimerCount)
		{
			_TimerCount.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A negative count shows the sprite instead of a number. Zero or more writes the count into
	/// the text label and shows it.
	/// </summary>
	public override void FillSpriteTextLabel(SpriteTextLabel component, int PicksCount, string text = "", string spriteName = "", Texture sprite = null)
	{
		if (PicksCount < 0)
		{
			if (component.Sprite.SpriteItem != null)
			{
				component.Sprite.SpriteItem.gameObject.SetActive(true);
			}
		}
		else if (component.TxtLabel.TxtLabel != null)
		{
			component.TxtLabel.TxtLabel.text = PicksCount.ToString();
			component.TxtLabel.TxtLabel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The click handlers act only when the needed target and mThisUserGame are both set. They
	/// forward the stored user game unchanged.
	/// </summary>
	public void OnClickPayoutSchedule()
	{
		if (_ProjectedPayoutItem != null && mThisUserGame != null)
		{
			_ProjectedPayoutItem.GetPayoutSchedule(mThisUserGame, string.Empty);
		}
	}

	public void OnClickPlayers()
	{
		if (_ProjectedPayoutItem != null && mThisUserGame != null)
		{
			_ProjectedPayoutItem.GetPlayerList(mThisUserGame);
		}
	}

	public void OnJoinBtnClick()
	{
		if (handler != null && mThisUserGame != null)
		{
			handler.OnClickJoin(mThisUserGame);
		}
	}

	public void OnWithDrawBtnClick()
	{
		if (handler != null && mThisUserGame != null)
		{
			handler.OnClickWithDraw(mThisUserGame);
		}
	}
}
