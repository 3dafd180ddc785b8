/*
 * Runs the active-games scene: it registers itself with the view controller, fills a paginated
 * list from the active-games HTTP response, and starts game joins or withdrawals for a chosen user
 * game. Joins go through the SFS request handler, with a password prompt added first for private
 * games. The pending join request is kept in the shared static mCurrJoinReq, which is cleared when
 * the state starts and when it ends.
 */
using System;
using System.Collections.Generic;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using Sfs2X.Requests;
using SimpleJSON;
using UnityEngine;

public class ActiveGames : AbstractActiveGames
{
	public UILabel _GameplayTypeHeader;

    private void Awake()
    {
        ViewController.pInstance.GarsaVikSceneManager = this;
    }
    public override void StartState(object data)
    {
		// The header reads play-by-play only when Constants.GameModeType is exactly "PLAYBYPLAY".
		// Every other mode shows the drive-picks text.
		AbstractActiveGames.mCurrJoinReq = null;
		if (Constants.GameModeType.Equals("PLAYBYPLAY"))
		{
			if ((bool)_GameplayTypeHeader)
			{
				_GameplayTypeHeader.text = Localization.Get("PLAY_MODE_PLAY_BY_PLAY");
			}
		}
		else if ((bool)_GameplayTypeHeader)
		{
			_GameplayTypeHeader.text = Localization.Get("PLAY_MODE_DRIVE_PICKS_ONLY");
		}
	}

	public override UpdateViewStatus UpdateView(ViewID view, object data)
	{
		if (view == SylaTixtate.ActiveGames.ActiveGames)
		{
			// Null data for this view redirects through the error handler and reports Failed. Any
			// other view id also returns Failed.
			if (data == null)
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.ActiveGames.ActiveGames);
				return UpdateViewStatus.Failed;
			}
			FillActiveGames(data as HTTPResponse);
			return UpdateViewStatus.Complete;
		}
		return UpdateViewStatus.Failed;
	}

	public override void EndState()
	{
		AbstractActiveGames.mCurrJoinReq = null;
	}

	public override void OnClickBackListener()
	{
		ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
	}

	protected override void SFSResponseListner(ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
	{
		switch (status)
		{
		case ResponseStatus.Success:
			switch (type)
			{
			case SFSAbstract.SFSResponseType.Login:
				break;
			}
			break;
		}
	}

	public override void OnClickJoin(UserGame ug, FantasyUserGame fanUg = null)
	{
		SFSAbstract.SFSData sFSData = new SFSAbstract.SFSData
		{
			UserGameId = ug.UserGameId,
			ServerIp = ug.SFSServerIP,
			ServerPort = ug.SFSServerPort
		};
		// A private game that is not a rejoin first asks for a password. The SFS join data rides
		// along in the dialog so that GamePasswordListener can finish the join. Public games and
		// rejoins join straight away.
		if (!ug.IsReJoin && ug.GameMode.Equals("PRI"))
		{
			AlertDialogInfo alertDialogInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("COMMON_LABEL_ALERT_MSG_GAMEJOIN_PWD") + ug.Gn);
			alertDialogInfo.message.Title = Localization.Get("COMMON_LABEL_ALERT_HEADER_GAMEJOIN_PWD");
			alertDialogInfo.type = "password";
			alertDialogInfo.actionCB = GamePasswordListener;
			alertDialogInfo.message.Actions[0].Command = ug.UserGameId;
			alertDialogInfo.data = sFSData;
			AlertDialog.Create(alertDialogInfo);
		}
		else
		{
			StatusDialog.Show(Localization.Get("TITLE_LOADING"), Localization.Get("MSG_GAMEJOINING"));
			AbstractActiveGames.mCurrJoinReq = sFSData;
			// The loading dialog is hidden at once if the request handler reports the join was not
			// sent.
			if (!SFSAbstract.SFSManager.RequestHandler.GameJoin(sFSData))
			{
				StatusDialog.Hide();
			}
		}
	}

	public override void OnClickWithDraw(UserGame ug)
	{
		WithdrawUserGame withdrawUserGame = new WithdrawUserGame(this);
		withdrawUserGame.ReqWithdraw(ug.UserGameId);
	}

	public override void OnClickPayoutSchedule(UserGame ug)
	{
	}

	public override void OnUserGameSelect(List<GameEvent> FeatureGames, FantasyUserGame fanUg)
	{
	}
	public override void FillActiveGames(HTTPResponse response)
    {
        GameEventDetails gameEventDetails = GameEventDetails.JSONToGameEvents(response.responseData);

        if (gameEventDetails == null)
        {
            return;
        }
        // The paginator is initialized on the first response and updated on later ones. Row
        // indexes start at the page's FromIndex and grow by one per user game, not per event. For
        // example, with FromIndex 1 and two events holding 2 and 1 user games, the rows are 1, 2
        // and 3.
        if (!_AcitveGamePagination.IsIniated)
        {
            _AcitveGamePagination.Init(this, gameEventDetails.PageData);
        }
        else
        {
            _AcitveGamePagination.UpdatePageData(gameEventDetails.PageData);
        }
        int num = gameEventDetails.PageData.FromIndex;
        if (gameEventDetails.GameEventList != null && gameEventDetails.GameEventList.Count > 0)
        {
            foreach (GameEvent gameEvent in gameEventDetails.GameEventList)
            {
                foreach (UserGame userGame in gameEvent.UserGames)
                {
                    // Each row receives the user game, its event, its index and this screen.
                    object[] data = new object[]
                    {
                    userGame,
                    gameEvent,
                     num,
                    this
                    };
                    _AcitveGamePagination.SetDataAt(num, -1, data);
                    num++;
                }
            }
        }
        _AcitveGamePagination.SetBusy(false);
        base.IsLevelProcessed = true;
        StatusDialog.Hide();
    }

    public override void OnWithdrawSuccess()
	{
		// After a successful withdrawal the active-games list is reloaded in play-by-play mode,
		// with true as the second argument.
		ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY", true);
	}

	public void SwitchMode()
	{
		ModeSwitchManager.Instance.OnClickSwitchMode();
	}

	private void GamePasswordListener(AlertDialogInfo alertInfo)
	{
		// A missing dialog, input or command cancels the join silently. Otherwise the typed
		// password is stored on the SFS data taken from the dialog before the join is sent.
		if (alertInfo == null || alertInfo.inputText == null || alertInfo.command == null)
		{
			return;
		}
		StatusDialog.Show(Localization.Get("TITLE_LOADING"), Localization.Get("MSG_GAMEJOINING"));
		string inputText = alertInfo.inputText;
		SFSAbstract.SFSData sFSData = (SFSAbstract.SFSData)alertInfo.data;
		sFSData.Password = inputText;
		AbstractActiveGames.mCurrJoinReq = sFSData;
		if (!SFSAbstract.SFSManager.RequestHandler.GameJoin(sFSData))
		{
			StatusDialog.Hide();
		}
	}
}
