/*
 * Two abstract bases drive the game-selection screen. AbstractGameSelect builds POST requests
 * carrying the session token from PlayerPrefs and sends them through HTTPManager. Each response
 * goes to a listener that either hands the data to an abstract fill or parse method for the
 * subclass, or shows any server alert and hides the status dialog. AbstractGameSelectLoader sends
 * the same game-list request while the view loads. It keeps IsLoadViewProcessed false until its
 * listener has run, and passes only non-empty successful responses to OnLoadViewSuccess.
 */
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.HTTPService;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using GarsaVik.Pagination;
using SFSAbstract;
using SimpleJSON;
using UnityEngine;
public abstract class AbstractGameSelect : GarsaVikSceneManager, IFeatureGame, IUserGame, IWithdrawUserGame
{
	public PaginationHandler _FeatureGameSelectPagination;
	public PaginationHandler _AvailableUserGamePagination;
	public GameObject _FeatureGameSelectScreenParent;
	public GameObject _AvilableGameScreenParent;
	public TeamHeaderItem _AvailableGamesTeamheader;
	public UILabel _ScreenTitle;
	public UILabel _ScreenDescription;
	protected SearchOptions mCurGameSearchOptions;
	protected UserGame mCurGameSearchFilter;
	/// <summary>
	/// Static, so one join request is shared by every instance and stays set after a screen object
	/// is destroyed.
	/// </summary>
	public static SFSData mCurrJoinReq;
	protected string mCurGameEventID = string.Empty;
	public abstract void RequestUserGameSearch(string eventId, string gameType = null, UserGame SearchFilter = null, PageData pageData = null);
	public abstract void RequestAvailableUserGames(PageData pagedata);
	public abstract void CreateGame(string name, string pwd = null, string cnfrmPwd = null);
	public abstract void ParseAvailabeUserGamesResponse(string jsonData);
	public abstract void OnWithdrawSuccess();
	public abstract void OnFeatureGameSelect(string eventId);
	public abstract void OnClickJoin(UserGame ug, FantasyUserGame fanUg = null);
	public abstract void OnClickWithDraw(UserGame ug);
	public abstract void OnClickPayoutSchedule(UserGame ug);
	public abstract void OnClickGameSearch(GameSearchPage searchPage);
	public abstract void FillFeatureGameSelectPage(HTTPResponse response);
	public abstract void FillAvailableUserGameSelectPage(object userGameDetails);
	public abstract void FillGameHeaderData(object FeatureGamesList);
	/// <summary>
	/// Each target is null-checked, so a scene that lacks one of them still works. Called with no
	/// arguments, it hides both screen parents and blanks the title and description.
	/// </summary>
	protected void EnableItemsOnScreen(bool availableGamesParentGO = false, bool gameSelectParentGo = false, string screenHeaderText = "", string description = "")
	{
		if (_AvilableGameScreenParent != null)
		{
			_AvilableGameScreenParent.SetActive(availableGamesParentGO);
		}
		if (_FeatureGameSelectScreenParent != null)
		{
			_FeatureGameSelectScreenParent.SetActive(gameSelectParentGo);
		}
		if (_ScreenTitle != null)
		{
			_ScreenTitle.text = screenHeaderText;
		}
		if (_ScreenDescription != null)
		{
			_ScreenDescription.text = description;
		}
	}
	public override void LoadViewFailed(LoadViewError errorType, AlertDialogInfo alert, object pResponseData)
	{
		PickitUtils.Log("/\\ Not yet implemented View Load Failure Case", 300);
	}
	/// <summary>
	/// A null page returns before the status dialog is shown, so nothing is sent and no listener
	/// runs. The requested window starts at FromIndex and spans one page: with FromIndex 20 and
	/// _MaxItemsPerPage 10, fromIndex is 20 and toIndex is 30.
	/// </summary>
	public void RequestFeatureGameList(PageData pageData)
	{
		if (pageData == null)
		{
			return;
		}
		StatusDialog.Show(null, null, LabelCasing.None, LabelCasing.None);
		GameSelectSearchRequest searchRequest = new GameSelectSearchRequest();
		searchRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
		searchRequest.search = "True";
		searchRequest.fromIndex = pageData.FromIndex;
		searchRequest.toIndex = pageData.FromIndex + _FeatureGameSelectPagination._MaxItemsPerPage;
		HTTPRequest hTTPRequest = new HTTPRequest();
		hTTPRequest.jsonData = searchRequest.ToJSON;
		hTTPRequest.requestMethod = HTTPRequestMethod.SOCIAL_GAME_LIST_V2;
		hTTPRequest.requestType = HTTPRequestType.POST;
		hTTPRequest.responseCB = new HTTPResponseDelegate(FeatureGameListListener);
		HTTPManager.Instance.PostRequest(hTTPRequest, 50, true);
	}
	/// <summary>
	/// Success passes the whole response to FillFeatureGameSelectPage and does not hide the status
	/// dialog here. Fail and ServerError show the server alert when one came back, and every other
	/// status only hides the dialog.
	/// </summary>
	public void FeatureGameListListener(HTTPResponse response)
	{
		switch (response.responseStatus)
		{
		case ResponseStatus.Success:
			FillFeatureGameSelectPage(response);
			return;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if (response.alertinfo != null)
			{
				AlertDialog.Create(response.alertinfo);
			}
			StatusDialog.Hide();
			return;
		default:
			StatusDialog.Hide();
			return;
		}
	}
	/// <summary>
	/// Unlike the abstract PageData overload, this one sends a body the caller has already
	/// serialized, under the search method, and the answer arrives in AvailableUserGamesListener.
	/// </summary>
	public void RequestAvailableUserGames(string jsonData)
	{
	StatusDialog.Show(StatusDialougeType.GameSearch, null, null, LabelCasing.None, LabelCasing.None);
	HTTPRequest hTTPRequest = new HTTPRequest();
	hTTPRequest.jsonData = jsonData;
	hTTPRequest.requestMethod = HTTPRequestMethod.SOCIAL_GAME_SEARCH_V2;
	hTTPRequest.requestType = HTTPRequestType.POST;
		hTTPRequest.responseCB = new HTTPResponseDelegate(AvailableUserGamesListener);
		HTTPManager.Instance.PostRequest(hTTPRequest, 50, true);
	}
	/// <summary>
	/// IsLevelProcessed is set on every path.
	/// </summary>
	public void AvailableUserGamesListener(HTTPResponse response)
	{
		switch (response.responseStatus)
		{
		case ResponseStatus.Success:
			// A successful response that still carries an alert is not parsed. Instead, the
			// alert's button action is routed to the network manager's listener and the status
			// dialog is hidden.
			if (response.alertinfo != null)
			{
				response.alertinfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
				AlertDialog.Create(response.alertinfo);
				StatusDialog.Hide();
			}
			else
			{
				this.ParseAvailabeUserGamesResponse(response.responseData);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if (response.alertinfo != null)
			{
				AlertDialog.Create(response.alertinfo);
			}
			StatusDialog.Hide();
			break;
		default:
			StatusDialog.Hide();
			break;
		}
		this.IsLevelProcessed = true;
	}

}
public abstract class AbstractGameSelectLoader : AbstractLoadView
{
	/// <summary>
	/// The arguments are ignored and no index range is set, unlike RequestFeatureGameList. The flag
	/// is cleared first so the view reads as loading until LoadViewListener sets it back.
	/// </summary>
	public override void LoadView(params object[] pList)
	{
		IsLoadViewProcessed = false;
		GameSelectSearchRequest searchRequest = new GameSelectSearchRequest();
		searchRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
		searchRequest.search = "True";
		HTTPRequest hTTPRequest = new HTTPRequest();
		hTTPRequest.jsonData = searchRequest.ToJSON;
		hTTPRequest.requestMethod = HTTPRequestMethod.SOCIAL_GAME_LIST_V2;
		hTTPRequest.requestType = HTTPRequestType.POST;
		hTTPRequest.responseCB = new HTTPResponseDelegate(LoadViewListener);
		HTTPManager.Instance.PostRequest(hTTPRequest, 50, true);
	}

	public override void LoadViewListener(HTTPResponse httpResponse)
	{
		switch (httpResponse.responseStatus)
		{
		// An empty body on Success calls nothing yet still marks the view processed. A Fail
		// without an alert reports no error, while a Fail with one redirects to the lobby.
		case ResponseStatus.Success:
		{
			string responseData = httpResponse.responseData;
			if (!string.IsNullOrEmpty(responseData))
			{
				this.OnLoadViewSuccess(httpResponse);
			}
			break;
		}
		case ResponseStatus.Fail:
			if (httpResponse.alertinfo != null)
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection_Alert, httpResponse.alertinfo, SylaTixtate.GameLobby.Lobby);
			}
			break;
		case ResponseStatus.ServerError:
			ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError, httpResponse);
			break;
		}
		// Reached on every status, including ones with no case.
		mResponseData = null;
		IsLoadViewProcessed = true;
	}

	public abstract void OnLoadViewSuccess(HTTPResponse response);
}
