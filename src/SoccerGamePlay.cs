/*
 * Runs one soccer game screen. StartState parses the join data into a shared gamePlayInfo and
 * hands off to GameJoinResponseHandler, which fills the header, footer, drive state and
 * leaderboard. GameEventHandler then applies each live event in turn: pick results, header and
 * footer updates, and keyed notifications through HandleGameEventNotification. A game result ends
 * the flow through ResetGamePlayInfo and the result popup. gamePlayInfo, the header handler and
 * the quick-picks play field are the state shared across these calls, so the join must be handled
 * before live events can be handled.
 */
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using GarsaVik.AddChips;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Soccer game play.
/// </summary>
public class SoccerGamePlay : AbstractGamePlay {

	private GameScreenHeaderHandler _soccerGameScreenHeaderHandler;
	public GameScreenHeaderHandler _soccerGameScreenHeaderStandalone;
	public GameScreenHeaderHandler _soccerGameScreenHeaderEmbedded;

	public SoccerQuickPicksPlayField _quickPicksPlayField;
	public UIButton _btnRepeatPicks;
	public UIButton _btnPastPicks;

	public AddChipsHandler _addChipdHandler;

	private SoccerLeaderBoardHandler _leaderBoard;
	private UIButton viewAllButton;

	public SoccerLeaderBoardHandler _leaderBoardStandlone;
	public UIButton viewAllButtonStandlone;

	public SoccerLeaderBoardHandler _leaderBoardEmbedded;
	public UIButton viewAllButtonEmbedded;

	public GameObject _coreScreenPanel;
	public GameObject _GameInfoPopup;

	/// <summary>
	/// Binds the standalone header, leaderboard and view-all button into the working fields that
	/// every later call uses. It then registers this object as the view controller's scene manager.
	/// In demo play it also subscribes SFSResponse to the demo handler's test events.
	/// </summary>
	private void Awake ()
	{
		_soccerGameScreenHeaderHandler = _soccerGameScreenHeaderStandalone;
		_leaderBoard = _leaderBoardStandlone;
		viewAllButton = viewAllButtonStandlone;

		if(_soccerGameScreenHeaderHandler != null)
			_soccerGameScreenHeaderHandler.gameObject.SetActive (true);
		else
			PickitUtils.Log("Game Header Not Set In Inspector", 300);

		ViewController.pInstance.GarsaVikSceneManager = this;

		if (Constants.IsDemoGamePlay)
		{
			DemoGameHandler.Instance.AddTestSFSEventListener (new DemoGameHandler.SFSEventDelegate (SFSResponse));
		}
	}

	/// <summary>
	/// Expects the join payload as a string. Null data does nothing. gamePlayInfo is built and
	/// published to AbstractPlayField before the chips handler, menu and observer are wired,
	/// because GameJoinResponseHandler writes into that same object.
	/// </summary>
	public override void StartState (System.Object data = null)
	{
		if (data != null) 
		{
			GameJoinResponse gameJoinResponse = GameJoinResponse.parse (data as string);

			gamePlayInfo = new GamePlayInfo (gameJoinResponse.userGameId);
			gamePlayInfo.EventId = gameJoinResponse.eventId;

			AbstractPlayField.GamePlayInfo = gamePlayInfo;
			if (gamePlayInfo != null) {

				_addChipdHandler.Register (_soccerGameScreenHeaderHandler, gamePlayInfo);
				_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.GamePlayInfo = gamePlayInfo;

				AbstractPlayField.PlayFieldComponents.repeatPicksButton = _btnRepeatPicks;

				_soccerGameScreenHeaderHandler.RegisterObserver (_quickPicksPlayField);

				GameJoinResponseHandler (gameJoinResponse);
			}
		}
		return;
	}

	/// <summary>
	/// Only the game's entry view and the three quick-picks views are handled; every other view
	/// reports Failed.
	/// </summary>
	public override UpdateViewStatus UpdateView (ViewID view, System.Object data = null)
	{
		if (view == SylaTixtate.SoccerGame.Init || view == SylaTixtate.SoccerGame.QuickPicks)
		{
			return UpdateViewStatus.Complete;
		}
		else if (view == SylaTixtate.SoccerGame.QuickPicksCurrentDrive)
		{
			return UpdateViewStatus.Complete;
		}
		else if (view == SylaTixtate.SoccerGame.QuickPicksNextDrive)
		{
			return UpdateViewStatus.Complete;
		}

		return UpdateViewStatus.Failed;
	}

	/// <summary>
	/// Applies a join or rejoin response. The steps run in a set order: alert, view data, footer,
	/// teams, header, drive state, header notification, then leaderboard. Any later step that reads
	/// drive info depends on the resume step before it.
	/// </summary>
	public override void GameJoinResponseHandler (GameJoinResponse gameJoinRes)
	{	
		if (gameJoinRes.trinfo != null) 
		{
			AlertDialog.Create (AlertDialogInfo.GetSimpleAlertDialog (gameJoinRes.trinfo.msg, gameJoinRes.trinfo.title));
		}

		SylaTixtate.SoccerGame.SetViewData (new SFSAbstract.SFSData{ UserGameId = gameJoinRes.userGameId });

		if (!string.IsNullOrEmpty (gameJoinRes.ugname)) {
			_gameScreenFooterHandler.TournamentName = gameJoinRes.ugname.ToString ();
		}
		_gameScreenFooterHandler.SetFooter<PlayEvent> (gameJoinRes.eventInfo);
		if (gameJoinRes.eventInfo != null) 
		{
			gamePlayInfo.HomeTeamInfo = gameJoinRes.eventInfo.homeTeam;
			gamePlayInfo.AwayTeamInfo = gameJoinRes.eventInfo.awayTeam;
		}

		gamePlayInfo.SivList = gameJoinRes.siv;
		FillGameScreenHeader (gameJoinRes);

		// Both drive slots are cleared first so drive data from an earlier join cannot survive.
		// ResumeGameHandler may then refill them.
		gamePlayInfo.NextDriveInfo = null;
		gamePlayInfo.CurrentDriveInfo = null;
		if (gameJoinRes.rg != null) 
		{
			ResumeGameHandler (gameJoinRes.rg);
		}

		_quickPicksPlayField.PlayFieldFocus = true;

		if (!_quickPicksPlayField.IsUpdatePlayField) {
			_quickPicksPlayField.IsUpdatePlayField = true;
		}

		// A resumed drive means play is under way, even if the server sent isGameRunning as false.
		if (gamePlayInfo.CurrentDriveInfo != null || gamePlayInfo.NextDriveInfo != null) {
			gameJoinRes.isGameRunning = true;
		}
		gamePlayInfo.GameStartTime = gameJoinRes.utcStartDate;
		// A start countdown is shown only when the game is not running, the start time is set and
		// not yet expired, and no drive is known. A notif key of GSTR marks the countdown as the
		// game start itself.
		if(!gameJoinRes.isGameRunning && (gamePlayInfo.GameStartTime > 0 && !PickitUtils.IsExpired(System.DateTime.Now, gamePlayInfo.GameStartTime))
			&& (gamePlayInfo.CurrentDriveInfo == null && gamePlayInfo.NextDriveInfo == null))
		{
			bool isGameStart = false;
			if(gameJoinRes.notif != null && gameJoinRes.notif.Key != null && gameJoinRes.notif.Key.Equals ("GSTR"))
			{
				isGameStart = true;
			}

			GameEventCountDown gameEventCountDown = new GameEventCountDown(0, null);
			gameEventCountDown.isGameStart = isGameStart;
			gameEventCountDown.eventRecvTimeInMilliSec = gamePlayInfo.GameStartTime;

			_soccerGameScreenHeaderHandler.StartGameStartCountDown(gameEventCountDown);
		}
		else if(gameJoinRes.rg != null && gameJoinRes.rg.cdi != null)
		{
			string header = Localization.Get ("COMMON_CURRENT_DRIVE");
			header = header + " [" + PickitUtils.FormatSecondsToMinutes (gameJoinRes.rg.cdi.dur.dss) + " - "
				+ PickitUtils.FormatSecondsToMinutes (gameJoinRes.rg.cdi.dur.des) + "]";

			_soccerGameScreenHeaderHandler.ShowGameHeaderNotification (GameHeaderNotificationType.DRIVE, header, string.Empty, null, gameJoinRes.rg.npi, true);
		}
		else if (!_soccerGameScreenHeaderHandler.IsDrivePicksAllowed) 
		{
			if(gameJoinRes.rg != null && gameJoinRes.rg.npi > 0)
			{
				_soccerGameScreenHeaderHandler.ShowGameHeaderNotification (GameHeaderNotificationType.DRIVE, string.Empty, string.Empty, null, gameJoinRes.rg.npi, true);
			}
			else
			{
				_soccerGameScreenHeaderHandler.ShowGameHeaderNotification (GameHeaderNotificationType.NO_PICKS, string.Empty, string.Empty, null, -1, true);
			}
		}

		// This only moves from false to the response value. A join never sets an already-started
		// menu back to false.
		if (_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted == false) {
			_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted = gameJoinRes.isGameRunning;
		}

		_leaderBoard.UpdateLeaderBoard(gameJoinRes.userGameId, true, viewAllButton);
	}

	/// <summary>
	/// Restores drive state from a resume block. Any running pick timer is stopped first. The next
	/// drive is kept only if it has a dref, a positive timer and a positive dur.pi.
	/// </summary>
	private void ResumeGameHandler(ResumeGameDetails resumeGameDetails)
	{
		if (_soccerGameScreenHeaderHandler.IsDrivePicksAllowed) {
			_soccerGameScreenHeaderHandler.StopPickTimer (true);
		}

		gamePlayInfo.CurrentDriveInfo = resumeGameDetails.cdi;

		if (resumeGameDetails.ndi != null 
			&& resumeGameDetails.ndi.dref != null 
			&& resumeGameDetails.ndi.timer > 0
			&& resumeGameDetails.ndi.dur != null
			&& resumeGameDetails.ndi.dur.pi > 0) {
			gamePlayInfo.NextDriveInfo = resumeGameDetails.ndi;

			// This backdates eventRecvTime so the drive looks as if it started its full pi span
			// ago. timer is then reset to pi. DateTime ticks are 100 ns, so 10,000,000 ticks make
			// one second. With pi 30 and timer 12, 18 s equals 180,000,000 ticks subtracted from
			// now.
			if(resumeGameDetails.ndi.dur.pi >= resumeGameDetails.ndi.timer) 
			{
				long countDown = (resumeGameDetails.ndi.dur.pi - resumeGameDetails.ndi.timer) * 10000000;
				gamePlayInfo.NextDriveInfo.eventRecvTime = System.DateTime.Now.Ticks - countDown;
				gamePlayInfo.NextDriveInfo.timer = resumeGameDetails.ndi.dur.pi;
			}
		}
	}

	/// <summary>
	/// Handles one live game event. While the active play field is in retry mode, events are
	/// ignored entirely. Any other event marks the game started and stops the start countdown.
	/// </summary>
	public override void GameEventHandler (GamePlayEvent gpEvent)
	{
		if (GetActivePlayField ().IsRetryEnabled)
			return;

		if (_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted == false)
		{
			_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsGameStarted = true;
		}

		_soccerGameScreenHeaderHandler.StopGameStartCountDown();

		// A game result ends the game. State is reset, the menu is hidden, and the popup is shown.
		// The event's other fields are not processed.
		if (gpEvent.gr != null && gpEvent.gr.gr != null)
		{
			ResetGamePlayInfo ();

			if(_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsVisible)
			{
				_soccerGameScreenHeaderHandler._topHeaderControls.hamburgerMenu.IsVisible = false;
			}
			ShowGameResultPopup (gpEvent);
			return;
		}

		if (gpEvent.pr != null && gpEvent.pr.Count > 0) 
		{
			List<string> quips = null;
			// Only when the play field accepts the pick results does the score animate. Each
			// non-blank quip then goes to the footer as a PICKRES notification with ShowDuration
			// 3.
			if (GetActivePlayField ().PickResultHandler (gpEvent.pr, out quips)) 
			{
				if (Constants.IsDemoGamePlay) {
					OnBoardViewController.ShowOnBoard (OnBoardViewId.PickResolution, -1, true);
				}
				_soccerGameScreenHeaderHandler.PlayerScoreUpdateAnimation ();
				if (quips != null && quips.Count > 0) 
				{
					for (int i = 0; i < quips.Count; i++) 
					{
						string quip = quips [i];
						if (quip != null && quip.Trim ().Length > 0) {
							GameNotifications gn = new GameNotifications ();
							gn.key = "PICKRES";
							gn.msg = quip;
							gn.ShowDuration = 3;
							_gameScreenFooterHandler.ShowGameNotifications (gn);
						}	
					}
				}

				if (Constants.IsDemoGamePlay) {
					_leaderBoard.UpdateLeaderBoard (gamePlayInfo.UserGameId, true, viewAllButton);
				}
			}
		}

		// Footer event info, like the chips values in FillGameScreenHeader, is applied only for
		// events with an empty type.
		if (string.IsNullOrEmpty (gpEvent.type)) {
			_gameScreenFooterHandler.SetFooter<PlayEvent> (gpEvent.eventInfo);
		}
		FillGameScreenHeader (gpEvent);

		if (gpEvent.notif != null) {
			HandleGameEventNotification (gpEvent.notif, gpEvent.dref);
		}
	}

	/// <summary>
	/// The header is reset before the result prefab is added as a child of this object. The
	/// prefab's AssetParser receives this game play and the result data.
	/// </summary>
	protected override void ShowGameResultPopup(GamePlayEvent gpEvent)
	{
		_soccerGameScreenHeaderHandler.Reset ();
		GameObject gameResultPopup = NGUITools.AddChild (gameObject, _gameResultPrefab);
		gameResultPopup.GetComponent<AssetParser> ().SetAsset<SoccerGamePlay> (this, gpEvent.gr);

		if (Constants.IsDemoGamePlay) {
			OnBoardViewController.ShowOnBoard (OnBoardViewId.GameResult, -1, true);
		}

	}

	/// <summary>
	/// Acts on one notification key. Unknown keys change nothing here. Every case that breaks,
	/// rather than returns, falls through to the footer step at the end.
	/// </summary>
	private void HandleGameEventNotification(GameNotifications gn, string dref)
	{
		string key = gn.key;

		switch (key)
		{
		case "DRVPKSTR":

			// A drive-picks start is refused with NO_PICKS in several cases: the player has no
			// chips and no rebuys, the timer or pi is zero, drvdur or dref is missing, or the dref
			// matches the drive already held. That last case makes repeated starts for the same
			// drive harmless. The early return also skips the footer step.
			if ((_soccerGameScreenHeaderHandler.ChipsBalance <= 0.0 && _soccerGameScreenHeaderHandler.RebuyCount <= 0.0)
				|| gn.timer == 0 || gn.drvdur == null || gn.drvdur.pi == 0 
				|| dref == null || dref.Length == 0 || (gamePlayInfo.NextDriveInfo != null && gamePlayInfo.NextDriveInfo.dref == dref)) {

				_soccerGameScreenHeaderHandler.ShowGameHeaderNotification (GameHeaderNotificationType.NO_PICKS, string.Empty, null, null, 0);
				return;

			} else {
				gamePlayInfo.NextDriveInfo = new DrivePicksInfo ();
				gamePlayInfo.NextDriveInfo.dref = dref;
				gamePlayInfo.NextDriveInfo.dur = gn.drvdur;

				// This uses the same backdating as ResumeGameHandler, taking drvdur.pi and the
				// notification's timer.
				if(gn.drvdur.pi >= gn.timer)
				{
					long countDown = (gn.drvdur.pi - gn.timer) * 10000000;
					gamePlayInfo.NextDriveInfo.eventRecvTime = System.DateTime.Now.Ticks - countDown;
					gamePlayInfo.NextDriveInfo.timer = gn.drvdur.pi;
				}

				_quickPicksPlayField.IsUpdatePlayField = true;
			}

			break;

		case "DRVPKSTP":
			if (_soccerGameScreenHeaderHandler.IsDrivePicksAllowed) {
				_soccerGameScreenHeaderHandler.StopPickTimer (true);
			}
			break;

		case "DRVPKINFO":

			if(gn.npi > 0) 
			{
				_soccerGameScreenHeaderHandler.ShowGameHeaderNotification (GameHeaderNotificationType.DRIVE, gn.msg, string.Empty, null, gn.npi, true);
			}

			break;

		case "CANCEL":

			List<AlertDialogAction> actions = new List<AlertDialogAction>();
			AlertDialogAction ok = new AlertDialogAction ();
			ok.Button = AlertButton.OK;
			ok.Command = "LOBBY";
			actions.Add(ok);

			// The single OK action carries the LOBBY command to the network manager's alert
			// listener.
			AlertDialogInfo alertOkdialog = AlertDialogInfo.GetSimpleAlertWithActions (gn.Msg, actions, new AlertResponseDelegate (GarsaVikNetworkManager.AlertDialogActionListener));
			AlertDialog.Create (alertOkdialog);

			break;

		case "ODD":
		case "PCN":
			_quickPicksPlayField.IsUpdatePlayField = true;

			break;

		case "GSTR":
			if (gamePlayInfo.GameStartTime > 0 && !PickitUtils.IsExpired (System.DateTime.Now, gamePlayInfo.GameStartTime)) {

				GameEventCountDown gameEventCountDown = new GameEventCountDown (0, null);
				gameEventCountDown.eventRecvTimeInMilliSec = gamePlayInfo.GameStartTime;
				gameEventCountDown.isGameStart = true;

				_soccerGameScreenHeaderHandler.StartGameStartCountDown(gameEventCountDown);
			}
			break;

		case "HALF":
			if (_soccerGameScreenHeaderHandler.IsDrivePicksAllowed) {
				_soccerGameScreenHeaderHandler.StopPickTimer (true);
			}

			if (!string.IsNullOrEmpty (gn.EventDescription)) {
				_soccerGameScreenHeaderHandler.ShowGameHeaderNotification (GameHeaderNotificationType.NO_PICKS, gn.EventDescription, null, null, 0, false);
			}

			// The description is nulled after it is shown in the header. Otherwise the footer step
			// below would show it a second time.
			gn.EventDescription = null; 
			GetActivePlayField().ClearPicks();
			break;

		case "LDER":
			_leaderBoard.UpdateLeaderBoard(gamePlayInfo.UserGameId, true, viewAllButton);
			break;
		}

		if (!string.IsNullOrEmpty(gn.EventDescription)) {
			_gameScreenFooterHandler.ShowGameNotifications (gn);
		}
	}

	/// <summary>
	/// Returns the quick-picks field only while it has focus. Otherwise it returns null.
	/// </summary>
	private IPlayField GetActivePlayField()
	{
		IPlayField playField = null;

		if (_quickPicksPlayField.PlayFieldFocus) {
			playField = _quickPicksPlayField;
		}

		return playField;
	}

	/// <summary>
	/// Type checks use exact GetType equality, so subclasses of either response type match neither
	/// branch. A join response sets all four header values. An event sets the score only when it is
	/// above zero, and sets chips and rebuys only when its type is empty.
	/// </summary>
	private void FillGameScreenHeader<T>(T target)
	{
		if (target != null && typeof(GameJoinResponse).Equals(target.GetType())) 
		{
			var obj = target as GameJoinResponse;

			_soccerGameScreenHeaderHandler.UserGameId = obj.userGameId;
			_soccerGameScreenHeaderHandler.RebuyCount = obj.acc;
			_soccerGameScreenHeaderHandler.ChipsBalance = obj.chipsbal;
			_soccerGameScreenHeaderHandler.UserScore = obj.score;

			// An empty image URL is passed on as is. Any other value is prefixed with the avatar
			// path from Constants.GetS3Path.
			if (string.IsNullOrEmpty (obj.imgurl)) {
				_soccerGameScreenHeaderHandler.CurrentPlayerImage = obj.imgurl;
			} else {
				_soccerGameScreenHeaderHandler.CurrentPlayerImage = Constants.GetS3Path (Constants.S3PATH.Avatar) + obj.imgurl;
			}
		}

		if (typeof(GamePlayEvent).Equals(target.GetType())) 
		{
			var obj = target as GamePlayEvent;

			if (obj.score > 0)
			{
				_soccerGameScreenHeaderHandler.UserScore = obj.score;
			}

			if (string.IsNullOrEmpty (obj.type)) {
				_soccerGameScreenHeaderHandler.RebuyCount = obj.acc;
				_soccerGameScreenHeaderHandler.ChipsBalance = obj.chipsbal;
			}
		}
	}
		
	/// <summary>
	/// Opens the game info popup. It uses the team info stored by GameJoinResponseHandler, so it
	/// reflects the last join.
	/// </summary>
	public void OnClickGameInfo()
	{
		GameInfo gameInfo = new GameInfo ();
		gameInfo.ShowGameInfo (
			gamePlayInfo.UserGameId, 
			_coreScreenPanel, 
			_GameInfoPopup, 
			gamePlayInfo.HomeTeamInfo, 
			gamePlayInfo.AwayTeamInfo);
	}
		
	/// <summary>
	/// Clears per-game state after a result. UserGameId is dropped only outside demo play and only
	/// in the SOC or RMG play modes. The chips balance is reloaded from the demo handler's
	/// ChipsBal.
	/// </summary>
	private void ResetGamePlayInfo()
	{
		if (!Constants.IsDemoGamePlay) {
			if(UserProperty.CurUserPlayMode == UserPlayMode.SOC ||
				UserProperty.CurUserPlayMode == UserPlayMode.RMG)
			{
				gamePlayInfo.UserGameId = null;
			}
		}
		
		_soccerGameScreenHeaderHandler.UserScore = 0;
		_soccerGameScreenHeaderHandler.Reset ();
		_gameScreenFooterHandler.Reset ();

		_soccerGameScreenHeaderHandler.ChipsBalance = DemoGameHandler.Instance.ChipsBal;

		_quickPicksPlayField.ClearPlayField ();
		_quickPicksPlayField.ClearRepeatPicks ();

		_leaderBoard.CloseExpandedLeaderBoard ();
		_leaderBoard.ResetShortLeaderBoard ();
	}

	/// <summary>
	/// Clears the soccer view data set during the join before returning to the previous view.
	/// </summary>
	public override void OnClickBackListener()
	{
		SylaTixtate.SoccerGame.ViewData = null;
		ViewController.pInstance.LoadPreviousView ();
	}
}
