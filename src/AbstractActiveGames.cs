/*
 * Base for a paged active-games screen. ReqActiveGames shows the status dialog and posts a search
 * for one page, using the session token from PlayerPrefs. The reply comes back to
 * ActiveGamesListener, which passes a success to the subclass's FillActiveGames and sends failures
 * to the view controller's error handler. After a success the dialog is left showing, so hiding it
 * falls to FillActiveGames.
 */
using System.Collections.Generic;
using UnityEngine;
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.GamePlay;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.Pagination;
using SFSAbstract;

public abstract class AbstractActiveGames : GarsaVikSceneManager, IUserGame, IUserGameSelect, IWithdrawUserGame
{
    public PaginationHandler _AcitveGamePagination;
    public UILabel _ScreenTitle;
    public UILabel _ScreenDescription;
    public static SFSData mCurrJoinReq;

    public abstract void OnClickJoin(UserGame ug, FantasyUserGame fanUg = null);
    public abstract void OnClickWithDraw(UserGame ug);
    public abstract void OnClickPayoutSchedule(UserGame ug);
    public abstract void OnUserGameSelect(List<GameEvent> FeatureGames, FantasyUserGame fanUg);
    public abstract void OnWithdrawSuccess();

    /// <summary>
    /// Only logs; the error type, alert and response data are ignored here.
    /// </summary>
    public override void LoadViewFailed(LoadViewError errorType, AlertDialogInfo alert = null, object pResponseData = null)
    {
        PickitUtils.Log("/\\ Not yet implemented View Load Failure Case", 300);
    }

    #region Fill Active Games.
    public void ReqActiveGames(PageData pageData)
    {
        StatusDialog.Show();

        GameSelectSearchRequest GameSelectSearchRequest = new GameSelectSearchRequest();
        GameSelectSearchRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
        GameSelectSearchRequest.fromIndex = pageData.FromIndex;
        // The upper index is the start plus one page size: FromIndex 20 with _MaxItemsPerPage 10
        // asks for 20 to 30.
        GameSelectSearchRequest.toIndex = pageData.FromIndex + _AcitveGamePagination._MaxItemsPerPage;
        GameSelectSearchRequest.gpt = Constants.GameModeType;

        HTTPRequest httpRequest = new HTTPRequest();
        httpRequest.jsonData = GameSelectSearchRequest.ToJSON;
        httpRequest.requestMethod = HTTPRequestMethod.SOCIAL_ACTIVE_GAMES_V2;
        httpRequest.requestType = HTTPRequestType.POST;
        // The reply is delivered to ActiveGamesListener.
        httpRequest.responseCB = ActiveGamesListener;
        HTTPManager.Instance.PostRequest(httpRequest, 50, true);
    }

    public void ActiveGamesListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:

                FillActiveGames(response);

                // Returning here skips the StatusDialog.Hide below, so the dialog stays up after a
                // success.
                return;
            case ResponseStatus.Fail:
                // A failed reply redirects to the lobby using the alert sent by the server.
                ViewController.pInstance.
                    LoadViewErrorHandler(LoadViewError.Redirection_Alert, response.alertinfo, SylaTixtate.GameLobby.Lobby);
                break;
            case ResponseStatus.ServerError:
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError, response);
                break;
        }

        StatusDialog.Hide();
    }

    public abstract void FillActiveGames(HTTPResponse response);

    #endregion
}
