/*
 * Holds the game-screen header's state and pushes each change into the NGUI labels kept in the
 * serializable control groups. Every value property stores its backing field before touching the
 * UI, so the getters stay correct when a label reference is missing. PicksLeft, RebuyCount and the
 * private UpdateChipBalance each work out the add-chips button state from the shared mPicksLeft,
 * mRebuyCount and incrementVal fields and the current sport and play mode, so the button shows
 * whichever rule ran last. Registered observers get GameHeaderInfoUpdated when the chip balance
 * changes or when a pick window opens. Timers, countdowns and Reset are left to subclasses.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.Asset;
using SFSAbstract;
using GarsaVik.GamePlay;
using GarsaVik.AddChips;
using GarsaVik.AssetBundleManagment.ResourceManagment;


public abstract class AbstractGameScreenHeaderHandler : MonoBehaviour, IGameScreenHeaderHandler, IAddChipsHandler
{
	public const int MAX_PICK_INTERVAL = 120;		//In Seconds
	#region Class Members
	#region UI Gameobject and Controls
	public TopHeaderControls 					_topHeaderControls;
	public GameEventNotificationControls 		_gameEventNotifControls;
	public PickLockControls						_pickLockControls;
	public GameObject 							_driveGo;
	#endregion
	#region Team, Chips and picks Info
	private double 								mChipsBal;
	/// <summary>
	/// A value of -1 means unlimited picks in the PicksLeft setter; -1 also meets the "&lt;= 0"
	/// checks that turn off the add-chips button for FOOTBALL.
	/// </summary>
	private int 								mPicksLeft;
	/// <summary>
	/// The PicksLeft setter treats any value at or below zero as no rebuys left, while RebuyCount
	/// and UpdateChipBalance check only for exactly zero.
	/// </summary>
	private double 								mRebuyCount;
	#endregion
	#region Pick Counter Timings
	private bool 								mIsRegularPicksAllowed;
	private bool 								mIsDrivePicksAllowed;
	private bool								mIsPopupPicksAllowed;
	#endregion
	#region State Variables
	private bool 								mIsPickedRegular;
	private string 								mUserGameId;
	private bool 								mIsPickedDrive;
	private bool 								mIsPickedPopup;
	#endregion
	#region userProperties
	private string 								mUserName;
	private string 								mOpponentName;
	private double 								mUserScore;
	private double 								mOpponentScore;
	private double 								mUserScorePosition;
	private double 								mOpponentScorePosition;
	#endregion
	#region others
	private double initialChips;
	/// <summary>
	/// Set only through Iv; UpdateChipBalance makes the add-chips button blink when the balance is
	/// below this value.
	/// </summary>
	private double incrementVal;
	#endregion
	#endregion
	/// <summary>
	/// Starts the game start count down.
	/// </summary>
	/// <param name="gameEventCountDown">Game event count down.</param>
	public abstract void StartGameStartCountDown(GameEventCountDown gameEventCountDown);
	public abstract void StopGameStartCountDown();
	/// <summary>
	/// Starts the pick timer.
	/// </summary>
	/// <param name="gameEventCountDown">Game event count down.</param>
	public abstract void StartPickTimer(GameEventCountDown gameEventCountDown);
	public abstract void StopPickTimer(bool notifyObservers = true);
	public abstract long GetPickCounterStartTime();
	public abstract int GetPickCounterTimerInSeconds();
	public abstract void SetPickTimerVisible(bool isVisible);
	public abstract void PlayerScoreUpdateAnimation();
	/// <summary>
	/// Reset this instance.
	/// </summary>
	public abstract void Reset();

	#region list of observers
	/// <summary>
	/// Observers are notified in registration order; List.Add does not check for duplicates, so an
	/// observer registered twice is called twice.
	/// </summary>
	private List<IGameScreenHeaderObserver> observersList = new List<IGameScreenHeaderObserver>();
	#endregion

	#region Serializable Class UI Controls
	[System.Serializable]
	public class TopHeaderControls
	{
		public UILabel lblCurrentPlayerName;
		public UILabel lblCurrentPlayerScore;
		public UILabel lblCurrentPlayerScorePosition;

		public UILabel lblOpponentPlayerName;
		public UILabel lblOpponentPlayerScore;
		public UILabel lblOpponentPlayerScorePosition;

		public UILabel lblChipsBal;
		public GameObject picksLeftGo;
		public UILabel lblPicksLeft;
		public GameObject infinitePickGo;
		public GameObject picksLockedGo;

		public LazyLoader currentPlayer;
		public LazyLoader opponentPlayer;

		public AddChipsHandler addChipsHandler;
		public AbstractUIHamburgerMenu hamburgerMenu;

		public AbstractPickCounter pickCounter;

		public GameObject headerRewardGO;


	}

	[System.Serializable]
	public class GameEventNotificationControls
	{
		public GameObject parGo;
		public UILabel lblTitle;
		public UILabel lblMsg;
	}
	[System.Serializable]
	public class PickLockControls
	{
		public GameObject parGo;
		public UILabel lblTitle;
		public UILabel lblMsg;
		public GameObject infoPopUpPrefab;
	}
	#endregion

	#region Game Screen Header Actions
	#region Game Screen Header Actions
	void Start()
	{
	}
	/// <summary>
	/// Goes through the ChipsBalance setter, so one call refreshes the label and the button and
	/// notifies observers.
	/// </summary>
	public void OnUpdateChipBalance(double chipBalance)
	{
		this.ChipsBalance = chipBalance;
	}
	/// <summary>
	/// Notify if user has sufficient chips to pick or not
	/// </summary>
	public double ChipsBalance
	{
		// Observers are notified last, so when they read ChipsBalance they already get the new
		// value and the button is already updated.
		set
		{
			mChipsBal = value;
			UpdateChipBalance(mChipsBal);
			NotifyObservers(GameHeaderInfoType.CHIPS_BAL);
		}

		get
		{
			return mChipsBal;
		}

	}
	/// <summary>
	/// Write-only and display-only: it formats the number into the label without storing it or
	/// notifying anyone.
	/// </summary>
	public double UpdateChipsBalanceDisplay
	{
		set
		{
			if (_topHeaderControls != null && _topHeaderControls.lblChipsBal != null)
			{
				_topHeaderControls.lblChipsBal.text = value.ConvertWesternFormat();
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblChipsBal");
			}

		}
	}
	public int PicksLeft
	{
		// Picks left are shown as a number, or -1 switches to the unlimited icon. The button is
		// then enabled only if rebuys are above zero and, in FOOTBALL, picks are above zero; for
		// example, FOOTBALL with 0 picks and 2 rebuys gives Disable. This setter never hides the
		// button or makes it blink.
		set
		{
			mPicksLeft = value;
			if (mPicksLeft != -1)
			{
				if (_topHeaderControls.lblPicksLeft != null)
				{
					_topHeaderControls.lblPicksLeft.text = mPicksLeft.ToString();
					_topHeaderControls.lblPicksLeft.gameObject.SetActive(true);
				}
				if (_topHeaderControls.infinitePickGo != null)
				{
					_topHeaderControls.infinitePickGo.SetActive(false);
				}
			}
			else
			{
				if (_topHeaderControls.lblPicksLeft != null)
					_topHeaderControls.lblPicksLeft.gameObject.SetActive(false);
				if (_topHeaderControls.infinitePickGo != null)
					_topHeaderControls.infinitePickGo.gameObject.SetActive(true);
			}

			if (_topHeaderControls.addChipsHandler != null)
			{
				bool isAvail = true;
				if ("FOOTBALL".Equals(UserProperty.CurrentSportName))
				{
					if (mPicksLeft <= 0)
					{
						isAvail = false;
					}
				}
				if (mRebuyCount <= 0)
					isAvail = false;

				if (isAvail)
				{
					_topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Enable;
				}
				else
				{
					_topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Disable;
				}
			}
		}
		get
		{
			return mPicksLeft;
		}
	}
	public double RebuyCount
	{
		// When the rebuy count is exactly zero, RMG play mode hides the button and returns early;
		// any other mode disables it. For example, RMG with 0 rebuys gives Hide, and non-FOOTBALL
		// with 3 rebuys gives Enable.
		set
		{
			mRebuyCount = value;


			if (_topHeaderControls.addChipsHandler != null)
			{
				bool isAvail = true;
				if ("FOOTBALL".Equals(UserProperty.CurrentSportName))
				{
					if (mPicksLeft <= 0)
					{
						isAvail = false;
					}
				}

				if (mRebuyCount == 0)
				{
					if (UserPlayMode.RMG.Equals(UserProperty.CurUserPlayMode))
					{
						_topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Hide;
						return;
					}
					else
						isAvail = false;
				}

				if (isAvail)
				{
					_topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Enable;
				}
				else
				{
					_topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Disable;
				}
			}
		}
		get
		{
			return mRebuyCount;
		}
	}
	public string UserName
	{
		// The name is upper-cased and passed through WrapText(12) for display only; the stored
		// value keeps its original case.
		set
		{
			this.mUserName = value;
			if (_topHeaderControls != null && _topHeaderControls.lblCurrentPlayerName != null)
			{
				_topHeaderControls.lblCurrentPlayerName.text = mUserName.ToUpper().WrapText(12);
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblCurrentPlayerName");
			}
		}
		get
		{
			return mUserName;
		}
	}
	public string OpponentPlayerName
	{
		set
		{
			this.mOpponentName = value;
			if (_topHeaderControls != null && _topHeaderControls.lblOpponentPlayerName != null)
			{
				_topHeaderControls.lblOpponentPlayerName.text = mOpponentName.ToUpper().WrapText(12);
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblOpponentPlayerName");
			}
		}
		get
		{
			return mOpponentName;
		}
	}
	public double UserScore
	{
		set
		{
			// Scores and score positions are formatted with ConvertWesternFormat; only the label
			// text is formatted, and the stored double is unchanged.
			this.mUserScore = value;
			if (_topHeaderControls != null && _topHeaderControls.lblCurrentPlayerScore != null)
			{
				_topHeaderControls.lblCurrentPlayerScore.text = value.ConvertWesternFormat();
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblCurrentPlayerScore");
			}
		}
		get
		{
			return mUserScore;
		}
	}
	public double OpponentScore
	{
		set
		{
			this.mOpponentScore = value;
			if (_topHeaderControls != null && _topHeaderControls.lblOpponentPlayerScore != null)
			{
				_topHeaderControls.lblOpponentPlayerScore.text = mOpponentScore.ConvertWesternFormat();
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblOpponentPlayerScore");
			}
		}
		get
		{
			return mOpponentScore;
		}
	}
	public double UserScorePosition
	{
		set
		{
			this.mUserScorePosition = value;
			if (_topHeaderControls != null && _topHeaderControls.lblCurrentPlayerScorePosition != null)
			{
				_topHeaderControls.lblCurrentPlayerScorePosition.text = mUserScorePosition.ConvertWesternFormat();
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblCurrentPlayerScorePosition");
			}
		}
		get
		{
			return mUserScorePosition;
		}
	}
	public double OpponentScorePosition
	{
		set
		{
			this.mOpponentScorePosition = value;
			if (_topHeaderControls != null && _topHeaderControls.lblOpponentPlayerScorePosition != null)
			{
				_topHeaderControls.lblOpponentPlayerScorePosition.text = mOpponentScorePosition.ConvertWesternFormat();
			}
			else
			{
				PickitUtils.Log("Reference missing in _topHeaderControls.lblOpponentPlayerScorePosition");
			}
		}
		get
		{
			return mOpponentScorePosition;
		}
	}

	#endregion
	public bool IsRegularPicksAllowed
	{
		// PICK_TIME_OPEN is sent only when the window opens; closing it sends nothing. The
		// regular, drive and popup windows all send the same type, so observers cannot tell which
		// one opened.
		set
		{

			mIsRegularPicksAllowed = value;

			if (mIsRegularPicksAllowed)
			{
				NotifyObservers(GameHeaderInfoType.PICK_TIME_OPEN);
			}

			PickitUtils.Log("Regular pick : " + mIsRegularPicksAllowed);
		}
		get
		{
			return mIsRegularPicksAllowed;
		}
	}
	public bool IsDrivePicksAllowed
	{
		set
		{
			mIsDrivePicksAllowed = value;

			if (mIsDrivePicksAllowed)
			{
				NotifyObservers(GameHeaderInfoType.PICK_TIME_OPEN);
			}
		}
		get
		{
			return mIsDrivePicksAllowed;
		}
	}
	public bool IsPickedDrivePicks
	{
		// The picked-state flags and UserGameId are plain storage: setting them updates no UI and
		// notifies no observer.
		set
		{
			mIsPickedDrive = value;
		}
		get
		{
			return mIsPickedDrive;
		}
	}
	public bool IsPopupPicksAllowed
	{
		set
		{
			mIsPopupPicksAllowed = value;

			if (mIsPopupPicksAllowed)
			{
				NotifyObservers(GameHeaderInfoType.PICK_TIME_OPEN);
			}

			PickitUtils.Log("mIsPopupPickAllowed pick : " + mIsPopupPicksAllowed);
		}
		get
		{
			return mIsPopupPicksAllowed;
		}
	}
	public bool IsPickedRegularPicks
	{
		set
		{
			mIsPickedRegular = value;
		}
		get
		{
			return mIsPickedRegular;
		}
	}
	public bool IsPickedPopupPicks
	{
		set
		{
			mIsPickedPopup = value;
		}
		get
		{
			return mIsPickedPopup;
		}
	}
	public string UserGameId
	{
		set
		{
			mUserGameId = value;
		}
		get
		{
			return mUserGameId;
		}
	}
	public void DisplayPicksLock(bool isShow)
	{
		// Shows either the picks-left group or the locked group. It does nothing unless both
		// objects are assigned.
		if (_topHeaderControls.picksLeftGo != null && _topHeaderControls.picksLockedGo != null)
		{
			_topHeaderControls.picksLeftGo.SetActive(!isShow);
			_topHeaderControls.picksLockedGo.SetActive(isShow);
		}
	}

	public void ShowHeaderNotificationHint()
	{
		// Each call adds a new popup under the scene manager, so repeated calls stack copies. The
		// prefab must carry a PlayFieldBandInfoPopup component.
		GameObject micObj = null;
		micObj = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, _pickLockControls.infoPopUpPrefab);
		micObj.GetComponent<PlayFieldBandInfoPopup>()._description.text = Localization.Get("NFL_GAME_PLAY_NOTIFICATION_HINT_POPUP_MSG");
		micObj.GetComponent<PlayFieldBandInfoPopup>()._title.text = Localization.Get("NFL_GAME_PLAY_NOTIFICATION_HINT_POPUP_TITLE");
	}
	public void ShowGameHeaderNotification(GameHeaderNotificationType type, string title, string msg = null, string audioKey = null, int showDuration = 0, bool isShowHint = false)
	{
		// DRIVE hides the pick-lock panel and starts the drive countdown for showDuration.
		// GAME_EVENT only hides the lock and drive panels. NO_PICKS hides the event and drive
		// panels and shows the lock panel. Any other type changes nothing.
		switch (type)
		{
			case GameHeaderNotificationType.DRIVE:
				if (_pickLockControls != null)
				{
					_pickLockControls.parGo.SetActive(false);
				}
				if (_driveGo != null)
				{
					_driveGo.SetActive(true);
					_driveGo.GetComponentInChildren<DriveNotificationHandler>().ShowCountDown(title, showDuration);
				}
				break;
			case GameHeaderNotificationType.GAME_EVENT:
				_pickLockControls.parGo.SetActive(false);
				if (_driveGo != null)
				{
					_driveGo.SetActive(false);
				}
				break;
			case GameHeaderNotificationType.NO_PICKS:
				if (_gameEventNotifControls != null && _gameEventNotifControls.parGo != null)
					_gameEventNotifControls.parGo.SetActive(false);
				if (_driveGo != null)
				{
					_driveGo.SetActive(false);
				}

				if (_pickLockControls != null && _pickLockControls.parGo != null)
				{
					if (_pickLockControls.lblTitle != null)
					{
						// A null or empty title falls back to the localized "picks locked" title.
						if (title == null || title.Length <= 0)
						{
							_pickLockControls.lblTitle.text = Localization.Get("NFL_GAME_PLAY_HEADER_TITLE_PICKS_LOCKED");
						}
						else
						{
							_pickLockControls.lblTitle.text = title;
						}
					}

					_pickLockControls.parGo.SetActive(true);

					if (isShowHint && _pickLockControls.lblMsg != null)
					{
						// With an empty msg outside RMG mode, lblMsg keeps whatever text it
						// already had.
						if (msg == null || msg.Length <= 0)
						{
							if (UserPlayMode.RMG == UserProperty.CurUserPlayMode)
							{
								_pickLockControls.lblMsg.text = Localization.Get("NFL_GAME_PLAY_HEADER_HINT_PICKS_LOCKED");

							}
						}
						else
						{
							_pickLockControls.lblMsg.text = msg;
						}
					}
				}

				break;
		}//END Switch
	}
	public void HideGameHeaderNotification()
	{
		// Clears the event title and message as well as hiding every header notification panel, so
		// the next event does not show stale text.
		if (_gameEventNotifControls.parGo != null)
		{
			_gameEventNotifControls.parGo.SetActive(false);
			if (_gameEventNotifControls.lblMsg != null)
			{
				_gameEventNotifControls.lblMsg.text = string.Empty;
			}
			if (_gameEventNotifControls.lblTitle != null)
			{
				_gameEventNotifControls.lblTitle.text = string.Empty;
			}
		}
		if (_pickLockControls.parGo != null)
		{
			_pickLockControls.parGo.SetActive(false);
		}
		if (_driveGo != null)
		{
			_driveGo.SetActive(false);
		}
	}
	#endregion
	#region Observers Pattern Implementation
	/// <summary>
	/// Registers the observer. This notifies the observers about events
	/// happend and correspondingly observers will update the values as per the events
	/// </summary>
	/// <param name="observer">Observer.</param>
	public void RegisterObserver(IGameScreenHeaderObserver observer)
	{
		// The observer gets its back-reference before it is added to the list, so it can read
		// header values as soon as the first notification arrives. DeRegisterObserver clears that
		// reference and removes only the first matching entry.
		observer.SetGameScreenHandler(this);
		this.observersList.Add(observer);
	}
	
	public void DeRegisterObserver(IGameScreenHeaderObserver observer)
	{
		observer.SetGameScreenHandler(null);
		this.observersList.Remove(observer);
	}
	#endregion

	/// <summary>
	/// Write-only; it changes the blink threshold but does not recompute the button until the chip
	/// balance is set again.
	/// </summary>
	public double Iv
    {
        set
        {
            this.incrementVal = value;
        }
    }
    public string CurrentPlayerImage
    {
        set
        {
        	// The current player's image goes through SetAsset, but the opponent's goes through
        	// SetData.
        	if(_topHeaderControls.currentPlayer != null){
				_topHeaderControls.currentPlayer.SetAsset(this, value);
			}
            
        }
    }
    public string OpponentPlayerImage
    {
        set
        {
			_topHeaderControls.opponentPlayer.SetData(this,value);
        }
    }
    private void UpdateChipBalance(double cb)
    {
    	// Button priority: Disable when rebuys are exactly zero or FOOTBALL has no picks;
    	// otherwise Blink when the balance is below incrementVal; otherwise Enable. For example,
    	// with 1 rebuy and incrementVal 500, a balance of 200 blinks and 800 enables.
    	if (_topHeaderControls.lblChipsBal != null)
        {
            UpdateChipsBalanceDisplay = cb;
        }

        if (_topHeaderControls.addChipsHandler != null)
        {
            bool isHide = false;
		
            if ("FOOTBALL".Equals(UserProperty.CurrentSportName))
			{
				if (mPicksLeft <= 0)
				{
					isHide = true;
				}
			}


            if (mRebuyCount == 0 || isHide)
            {
                _topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Disable;
            }
            else if (cb == 0 || cb < incrementVal)
            {
                _topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Blink;

            }
            else
            {
                _topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Enable;
            }
        }
    }

    #region No more picks Animation
    /// <summary>
    /// Shows animation indicating no more picks left, and below this gameplay is in result state
    /// </summary>
    public void ShowNoMorePicks()
    {
        // The tag lookup keeps a second dialog from being added while one tagged
        // "NoMorePicksAnimation" exists. Nothing is added if the UIRoot tag or the resource is not
        // found.
        GameObject noMorePicksDialog = GameObject.FindGameObjectWithTag("NoMorePicksAnimation");
        if (noMorePicksDialog == null)
        {
            GameObject UIRoot = GameObject.FindGameObjectWithTag("UIRoot");
            noMorePicksDialog = (GameObject)GarsaVikResourceManager.Load("NoMorePicksAnimation");
            if (UIRoot != null && noMorePicksDialog != null)
            {
                NGUITools.AddChild(UIRoot, noMorePicksDialog);
            }
        }

    }
    public virtual void DestroyNoMorePicks()
    {
        // Destroys the first object found with the tag at once, instead of at the end of the
        // frame.
        GameObject noMorePicksDialog = GameObject.FindGameObjectWithTag("NoMorePicksAnimation");
        if (noMorePicksDialog != null)
            DestroyImmediate(noMorePicksDialog);
    }
    #endregion
    ///<summary>
    ///Notifies all the oberservers.
    ///</summary>
    protected void NotifyObservers(GameHeaderInfoType type)
    {
        // The loop reads Count on every pass, so an observer added during notification is called
        // in the same pass.
        if (observersList.Count > 0)
        {
            for (int i = 0; i < observersList.Count; i++)
            {
                observersList[i].GameHeaderInfoUpdated(type);
            }
        }
    }
    protected void GameOver()
    {
        // Only a blinking add-chips button is changed to Disable; Enable, Disable and Hide states
        // stay as they are.
        if (_topHeaderControls != null && _topHeaderControls.addChipsHandler != null && _topHeaderControls.addChipsHandler.ButtonStatus == AddChipsHandler.AddChipsButtonStatus.Blink)
        {
            _topHeaderControls.addChipsHandler.ButtonStatus = AddChipsHandler.AddChipsButtonStatus.Disable;
        }
    }
}
