/*
 * Runs a football game screen from a game join response through live game events. StartState
 * either calls Init directly or, for spotlight picks games, first opens a spotlight picks prefab
 * whose handler calls SpotlightPicksSubmitted to resume Init with the stored response. Init builds
 * a GamePlayInfo that the play fields and hamburger menu share, then GameJoinResponseHandler fills
 * the footer and header, restores any in-progress drive and starts the game start countdown. Live
 * events enter through GameEventHandler, which handles game start, the final result, pick results
 * and score updates, and passes keyed notifications to HandleGameEventNotification. Drive pick
 * state lives in gamePlayInfo.NextDriveInfo, which is set from resume details or a DRVPKSTR
 * notification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;

public sealed class FootballGamePlay : AbstractGamePlay, ISpotlightPicks
{
	public AbstractLeaderBoard _leaderBoard;
	public UIButton viewAllButton;
	
	void Awake()
	{
		// StartState parents the spotlight picks prefab under the view controller's scene manager,
		// so registering here places that prefab under this object.
		ViewController.pInstance.GarsaVikSceneManager = this;
	}
	
	public override void StartState(System.Object data = null) 
	{
		// Null data does nothing. Any other data is cast to a string and handed to
		// GameJoinResponse.parse.
		if (data != null)
		{
			GameJoinResponse gameJoinRes = GameJoinResponse.parse(data as string);
			if(!gameJoinRes.IsSpotLightPicks)
			{
				Init(gameJoinRes);
			}
			else
			{
				// The response is held in tempGjRes until the handler calls back through
				// ISpotlightPicks, with this instance passed as the listener.
				tempGjRes = gameJoinRes;
				GameObject go = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, _spotlightPicksPrefab);
				SpotLightPicksHandler handler = go.GetComponent<SpotLightPicksHandler>();
				handler.RequestSpotLightPicks(gameJoinRes.userGameId, PickCategory.SLP.ToString(), this);
			}
		}
	}
	
	/// <summary>
	/// Holds the join response only between the spotlight picks request and
	/// SpotlightPicksSubmitted, which clears it after use.
	/// </summary>
	GameJoinResponse tempGjRes;
	void Init(GameJoinResponse gjRes)
	{
		// In demo play, the start time is set 11 seconds from now, converted to UTC, so the start
		// countdown has a future time to count toward. Demo events are also routed to SFSResponse.
		if(Constants.IsDemoGamePlay)
        {
        	gjRes.utcStartDate = PickitUtils.ConvertLocalTimeToUTC(System.DateTime.UtcNow.AddSeconds(11));
        	DemoGameHandler.Instance.AddTestSFSEventListener(this.SFSResponse);
        }

        gamePlayInfo = new GamePlayInfo(gjRes.userGameId);
        gamePlayInfo.EventId = gjRes.eventId;
        // One GamePlayInfo object is shared, statically with the play fields and with the
        // hamburger menu, so later changes such as team info or NextDriveInfo are visible to all
        // of them.
        AbstractPlayField.GamePlayInfo = gamePlayInfo;
        if (gamePlayInfo != null)
        {
            _gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.GamePlayInfo = gamePlayInfo;
            AbstractPlayField.PlayFieldComponents.coreScreenPanel = _coreScreenPanelGo;
            this.GameJoinResponseHandler(gjRes);

            // LEADERBOARD START
            _leaderBoard.UpdateLeaderBoard(gjRes.userGameId, true, viewAllButton);
            // LEADERBOARD END
        }
	}
	/// <summary>
	/// Always reports Complete and ignores both the view and the data.
	/// </summary>
	public override UpdateViewStatus UpdateView(ViewID view, object data = null)
	{
		return UpdateViewStatus.Complete;
	}
    /// <summary>
    /// Resumes the deferred Init with the stored response, then drops that response.
    /// </summary>
    public void SpotlightPicksSubmitted()
    {
        Init(tempGjRes);
        tempGjRes = null;
    }
	public override void GameJoinResponseHandler(GameJoinResponse gameJoinRes)
    {
        SylaTixtate.FootBallGame.SetViewData(new object[] {
            new SFSAbstract.SFSData { UserGameId = gameJoinRes.userGameId }
        });
        if (!string.IsNullOrEmpty(gameJoinRes.ugname))
        {
            _gameScreenFooterHandler.TournamentName = gameJoinRes.ugname.ToString();
        }

        // SetFooter returns early on a null eventInfo, so calling it before the null check that
        // guards team info is harmless.
        _gameScreenFooterHandler.SetFooter<PlayEvent>(gameJoinRes.eventInfo);
        if (gameJoinRes.eventInfo != null)
        {
            gamePlayInfo.HomeTeamInfo = gameJoinRes.eventInfo.homeTeam;
            gamePlayInfo.AwayTeamInfo = gameJoinRes.eventInfo.awayTeam;
        }

        gamePlayInfo.SivList = gameJoinRes.siv;

        FillGameScreenHeader<GameJoinResponse>(gameJoinRes);

        // NextDriveInfo is cleared first, so after this line it is non-null only if
        // ResumeGameHandler accepted the resume details. The countdown condition below depends on
        // this.
        gamePlayInfo.NextDriveInfo = null;
        if (gameJoinRes.rg != null) ResumeGameHandler(gameJoinRes.rg);

        // Start of Timer
        gamePlayInfo.GameStartTime = gameJoinRes.utcStartDate;
        // The start countdown runs only when the game is not running, a positive start time exists
        // that has not passed, and no drive is in progress. A pending GSTR notification marks the
        // countdown as a game start. When there is no countdown and drive picks are not allowed,
        // the header shows the drive-in-progress hint instead.
        if (!gameJoinRes.isGameRunning && gamePlayInfo.GameStartTime > 0L && !PickitUtils.IsExpired(System.DateTime.Now, gamePlayInfo.GameStartTime)
            && gamePlayInfo.NextDriveInfo == null)
        {
            bool isGameStart = false;
            if (gameJoinRes.notif != null && gameJoinRes.notif.Key != null && gameJoinRes.notif.Key.Equals("GSTR"))
                isGameStart = true;

            GarsaVik.GamePlay.GameEventCountDown gameEventCountDown = new GarsaVik.GamePlay.GameEventCountDown(0, null);
            gameEventCountDown.isGameStart = isGameStart;
            gameEventCountDown.eventRecvTimeInMilliSec = gamePlayInfo.GameStartTime;
            _gameScreenHeaderHandler.StartGameStartCountDown(gameEventCountDown);
        }
        // End of Timer
        else  if (!_gameScreenHeaderHandler.IsDrivePicksAllowed)
        {
            _gameScreenHeaderHandler.ShowGameHeaderNotification(GameHeaderNotificationType.DRIVE, Localization.Get("NFL_GAME_PLAY_HEADER_HINT_DRIVE_PICKS_PROGRESS"), string.Empty, null, -1, true);
        }
        FillPlayFieldTypeList(gameJoinRes.PlayFieldTypes);
        // This only ever sets the flag to true. A started flag already set by an earlier event is
        // not cleared by a response that says the game is not running.
        if (!_gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted)
            _gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted = gameJoinRes.isGameRunning;
    } 
	
	void ResumeGameHandler(ResumeGameDetails resumeGameDetails) {
        // Any running pick timer is stopped before the resume state is applied.
        if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
        // Resume data is used only when it carries a drive reference, a nonzero timer, a duration
        // and a nonzero pi. Otherwise NextDriveInfo stays null.
        if (resumeGameDetails.ndi != null && resumeGameDetails.ndi.dref != null && resumeGameDetails.ndi.timer != 0
            && resumeGameDetails.ndi.dur != null && resumeGameDetails.ndi.dur.pi != 0)
        {
            gamePlayInfo.NextDriveInfo = resumeGameDetails.ndi;
            // Example: pi=30 and timer=20 give timeDiff = 10 seconds in ticks. eventRecvTime
            // becomes now minus 10 seconds and timer becomes 30, so the drive window resumes with
            // 10 of its 30 seconds used. When timer is greater than pi, eventRecvTime is not set
            // here.
            if (resumeGameDetails.ndi.dur.pi >= resumeGameDetails.ndi.timer)
            {
                long timeDiff = (resumeGameDetails.ndi.dur.pi - resumeGameDetails.ndi.timer) * TimeSpan.TicksPerSecond;
                gamePlayInfo.NextDriveInfo.eventRecvTime = System.DateTime.Now.Ticks - timeDiff;
                gamePlayInfo.NextDriveInfo.timer = resumeGameDetails.ndi.dur.pi;
            }
        }
    }
     
    public override void GameEventHandler(GamePlayEvent gpEvent)
    {
        // Events are ignored entirely while there is no active play field or while it is in retry
        // mode.
        if (ActivePlayField == null || ActivePlayField.IsRetryEnabled) return;
        // The first event whose notification key is not GINFO, PCN or ODD marks the game started
        // and stops the start countdown. If drive picks are not allowed, it also shows the
        // drive-in-progress hint. An event without a notification leaves the flag unchanged.
        if (!_gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted && 
            (gpEvent.notif != null && (gpEvent.notif.key != "GINFO" && gpEvent.notif.key != "PCN" && gpEvent.notif.key != "ODD")))
        {
            _gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted = true;
            if (!_gameScreenHeaderHandler.IsDrivePicksAllowed)
            {
                _gameScreenHeaderHandler.ShowGameHeaderNotification(GameHeaderNotificationType.DRIVE, Localization.Get("NFL_GAME_PLAY_HEADER_HINT_DRIVE_PICKS_PROGRESS"), string.Empty, null, -1, true);
            }
            _gameScreenHeaderHandler.StopGameStartCountDown();
        }

        // A game result ends processing: state is reset, the menu is hidden and the result popup
        // is shown. Pick results, header data and notifications in the same event are not applied.
        if (gpEvent.gr != null && gpEvent.gr.gr != null)
        {
            ResetGamePlayInfo();
            if (_gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsVisible)
                _gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsVisible = false;
            ShowGameResultPopup(gpEvent);
            return;
        }

        if (gpEvent.pr != null && gpEvent.pr.Count > 0)
        {
            List<string> endofDriveMessage = null;
            // The play field reports whether it applied the results and may output end-of-drive
            // messages. Each non-blank message becomes a five-second PICKRES footer notification.
            bool isResponse = ActivePlayField.PickResultHandler(gpEvent.pr, out endofDriveMessage);
            if (isResponse)
            {
                _gameScreenHeaderHandler.PlayerScoreUpdateAnimation();
                if (endofDriveMessage != null && endofDriveMessage.Count > 0)
                {
                	for(int index = 0; index < endofDriveMessage.Count; index++)
                	{
	                    string messageStr = endofDriveMessage[index];

	                    if (messageStr != null && messageStr.Trim().Length > 0)
	                    {
	                        GameNotifications gn = new GameNotifications();
	                        gn.key = "PICKRES";
	                        gn.msg = messageStr;
	                        gn.ShowDuration = 5;                       
	                        _gameScreenFooterHandler.ShowGameNotifications(gn);
	                    }
                    }
                }                
                // The leaderboard is refreshed here only in demo play. Otherwise it refreshes
                // through LDER notifications or at Init.
                if (Constants.IsDemoGamePlay)
                {
                     // LEADERBOARD START
                    _leaderBoard.UpdateLeaderBoard(gamePlayInfo.UserGameId, true, viewAllButton);
                    // LEADERBOARD END
                }
            }
        }
        
        // Only events with an empty type update the score footer. Typed events leave the footer as
        // it is.
        if (string.IsNullOrEmpty(gpEvent.type))
        {
            _gameScreenFooterHandler.SetFooter<PlayEvent>(gpEvent.eventInfo);
        }
        
        FillGameScreenHeader<GamePlayEvent>(gpEvent);

        if (gpEvent.notif != null)
        {
            HandleGameEventNotification(gpEvent.notif, gpEvent.dref);
            // For isCha events, a notification that updates the play field stops the pick timer
            // and refreshes every play field. Any message text is shown as a simple alert dialog.
            if (gpEvent.isCha)
            {
                if (gpEvent.notif.IsPlayFieldUpdate)
                {
                    if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    UpdateAllPlayField();
                }
                if (!string.IsNullOrEmpty(gpEvent.notif.msg))
                {
                     GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(gpEvent.notif.msg));
                }
            }
        }        
    }
	protected override void ShowGameResultPopup(GamePlayEvent gpEvent)
    {
        _gameScreenHeaderHandler.Reset();
        _gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.CloseOtherScreen();
        // The popup is parented under this object and given this instance together with the game
        // result.
        GameObject gameResultPopup = NGUITools.AddChild(gameObject, _gameResultPrefab);
        gameResultPopup.GetComponent<GameResultPopUpVarB>().SetAsset<FootballGamePlay>(this, new object[] { gpEvent.gr });
        
        if (Constants.IsDemoGamePlay)
        {
            OnBoardViewController.ShowOnBoard(OnBoardViewId.GameResult);
        }
    }
    /// <summary>
    /// What is filled depends on the runtime type. A join response sets game id, rebuy count,
    /// chips, score and avatar. A play event updates score, rebuys and chips only when its type is
    /// empty or isCha is set.
    /// </summary>
    void FillGameScreenHeader<T>(T target)
    {
        if (target != null && typeof(GameJoinResponse).Equals(target.GetType()))
        {
            GameJoinResponse gameJoin = (GameJoinResponse)(System.Object)target;
            _gameScreenHeaderHandler.UserGameId = gameJoin.userGameId;
            _gameScreenHeaderHandler.RebuyCount = gameJoin.acc;
            _gameScreenHeaderHandler.ChipsBalance = gameJoin.chipsbal;
            _gameScreenHeaderHandler.UserScore = gameJoin.score;
            if (string.IsNullOrEmpty(gameJoin.imgurl))
                _gameScreenHeaderHandler.CurrentPlayerImage = gameJoin.imgurl;
            else
                _gameScreenHeaderHandler.CurrentPlayerImage = Constants.GetS3Path(Constants.S3PATH.Avatar) + gameJoin.imgurl;
        }

        if (typeof(GamePlayEvent).Equals(target.GetType()))
        {
            GamePlayEvent gameEvent = (GamePlayEvent)(System.Object)target;
            if (string.IsNullOrEmpty(gameEvent.type) || gameEvent.isCha)
            {
                _gameScreenHeaderHandler.UserScore = gameEvent.score;
                _gameScreenHeaderHandler.RebuyCount = gameEvent.acc;
                _gameScreenHeaderHandler.ChipsBalance = gameEvent.chipsbal;
            }
        }
    }
    /// <summary>
    /// Dispatches on the notification key, and a null key skips the switch. Whatever the key, a
    /// non-empty EventDescription is shown in the footer at the end.
    /// </summary>
    void HandleGameEventNotification(GameNotifications gn, string dref)
    {
        string key = gn.key;
        if(key != null)
        {
	        switch (key)
            {
                case "DRVPKSTR":	               
	                if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    // A drive picks start is declined, showing the drive-in-progress hint, when
                    // the player has neither chips nor rebuys, or when the timer, duration, pi or
                    // drive reference is missing or zero.
                    if ((_gameScreenHeaderHandler.ChipsBalance <= 0 && _gameScreenHeaderHandler.RebuyCount <= 0) || (gn.timer == 0 || gn.drvdur == null || gn.drvdur.pi == 0 || dref == null || dref.Length == 0))
                    {
                        _gameScreenHeaderHandler.ShowGameHeaderNotification(GameHeaderNotificationType.DRIVE, Localization.Get("NFL_GAME_PLAY_HEADER_HINT_DRIVE_PICKS_PROGRESS"), string.Empty, null, -1, true);
                        return;
                    }
	                gamePlayInfo.NextDriveInfo = new DrivePicksInfo();
	                gamePlayInfo.NextDriveInfo.dref = dref;
	                gamePlayInfo.NextDriveInfo.dur = gn.drvdur;
	                // Uses the same timing alignment as ResumeGameHandler. With pi=45 and
	                // timer=40, the drive is treated as received 5 seconds ago with a 45-second
	                // timer.
	                if(gn.drvdur.pi >= gn.timer)
	                {
	                	long timeDiff = (gn.drvdur.pi - gn.timer) * TimeSpan.TicksPerSecond;
	                	gamePlayInfo.NextDriveInfo.eventRecvTime = System.DateTime.Now.Ticks - timeDiff;
	                	gamePlayInfo.NextDriveInfo.timer = gn.drvdur.pi;
	                }
                    
                    UpdateAllPlayField();
	                _gameScreenHeaderHandler._topHeaderControls.hamburgerMenu.CloseOtherScreen();
	                if(!string.IsNullOrEmpty(gn.msg))
	                {
	                    GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(gn.msg));
	                }
	                
	            break;
	            // DRVCLOSE and DRVREFUND both stop the timer and clear all picks. DRVCANCEL stops
	            // the timer but keeps the picks.
	            case "DRVCLOSE":
                    if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    ClearAllPicks();
                    if(!string.IsNullOrEmpty(gn.msg))
                    {
                         GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(gn.msg));
                    }
                    
	            break;
	            case "DRVPKSTP":
	            case "FRZ":
	            case "STP":
	            {
                    // When drive picks are not allowed, the pending drive is dropped instead. STP
                    // also forwards any marketing data to NotificationManager, retagged as MAR.
                    if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    else gamePlayInfo.NextDriveInfo = null;
	                if (key.Equals("STP") && gn.Marketing != null && gn.Marketing.Data != null)
                    {
                        gn.Marketing.Key = "MAR";
                        NotificationManager.Instance.NotifcationHandler(gn.Marketing);
                    }
	            }
	            break;
	            case "DRVCANCEL":
	            {
                    if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    if (!string.IsNullOrEmpty(gn.msg))
                    {
                         GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(gn.msg));
                    }

	            }
	            break;
	            case "DRVREFUND":
	                if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    ClearAllPicks();
                    if (!string.IsNullOrEmpty(gn.msg))
                    {
                         GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(gn.msg));
                    }
	            break;
	            case "CANCEL":
	            {
	            	List<AlertDialogAction> actions = new List<AlertDialogAction>();
					AlertDialogAction okAction = new AlertDialogAction();
					okAction.Button = AlertButton.OK;
					okAction.Command = "LOBBY";
					actions.Add(okAction);
	    			// The OK button sends the LOBBY command to the network manager's dialog action
	    			// listener.
	    			AlertDialogInfo info = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertWithActions(gn.Msg, actions, GarsaVikNetworkManager.AlertDialogActionListener);
	    			AlertDialog.Create(info);
	                break;
	            }
	            case "ODD":
	            case "PCN":
	                UpdateAllPlayField();
	            break;
	            case "GSTR":       
                    // The countdown is restarted as a game start only while the stored start time
                    // is still in the future.
                    if (gamePlayInfo.GameStartTime > 0L && !PickitUtils.IsExpired(System.DateTime.Now, gamePlayInfo.GameStartTime))
                    {
                        GarsaVik.GamePlay.GameEventCountDown gameEventCountDown = new GarsaVik.GamePlay.GameEventCountDown(0, null);
                        gameEventCountDown.eventRecvTimeInMilliSec = gamePlayInfo.GameStartTime;
                        gameEventCountDown.isGameStart = true;
                        _gameScreenHeaderHandler.StartGameStartCountDown(gameEventCountDown);
                    }

	            break;
	            case "PE2":
	            case "PE4":
	            {
                    if (_gameScreenHeaderHandler.IsDrivePicksAllowed) _gameScreenHeaderHandler.StopPickTimer(true);
                    if (!string.IsNullOrEmpty(gn.EventDescription))
                    {
                        _gameScreenHeaderHandler.ShowGameHeaderNotification(GameHeaderNotificationType.NO_PICKS, gn.EventDescription, null, null, 0, false);
                    }
                    // Cleared so the footer check at the end of this method does not show the same
                    // description a second time.
                    gn.EventDescription = null;
                    ClearAllPicks();
	            }
	            break;
	            case "LDER":
	            _leaderBoard.UpdateLeaderBoard(gamePlayInfo.UserGameId, true, viewAllButton);
	            break;
                case "SPOTLIGHT":
                    var gameNotification = new GameNotifications();
                    gameNotification.key = "PICKRES";
                    gameNotification.msg = gn.Msg;
                    gameNotification.ShowDuration = 5;  
                    _gameScreenFooterHandler.ShowGameNotifications(gameNotification);
                break;
            }
        }
        if (!string.IsNullOrEmpty(gn.EventDescription))
        {
            _gameScreenFooterHandler.ShowGameNotifications(gn);
        }
        
    }
    void ResetGamePlayInfo()
    {
        // The user game id is kept in demo play and cleared otherwise. The chips balance is
        // restored from the demo handler's balance, and play fields, repeat picks and both
        // leaderboard views are cleared.
        if (!Constants.IsDemoGamePlay)
            gamePlayInfo.UserGameId = null;
        _gameScreenHeaderHandler.UserScore = 0;
        _gameScreenHeaderHandler.Reset();
        _gameScreenFooterHandler.Reset();
        _gameScreenHeaderHandler.ChipsBalance = DemoGameHandler.Instance.ChipsBal;
        ActivePlayField.ClearPlayField();
        ActivePlayField.ClearRepeatPicks();
        _leaderBoard.CloseExpandedLeaderBoard();
        _leaderBoard.ResetShortLeaderBoard();
        
    }
}
