/*
 * Drives the game-select screens. UpdateView fills one of two paged lists by view ID: featured
 * game events from an HTTP response, or one event's user games from a GameEvent. Picking a
 * featured event stores its ID in mCurGameEventID and builds a search request. Search responses
 * parsed into a GameEvent load the results view, which comes back through UpdateView. Later pages
 * reuse the stored event ID, and page bounds come from each pagination widget's _MaxItemsPerPage.
 * A join request is held in mCurrJoinReq until teardown, EndState, or a Login success outside user
 * verification clears it.
 */
using UnityEngine;
using GarsaVik.GameData;
using GarsaVik.HTTPService;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using SimpleJSON;
using GarsaVik.Asset;
using SFSAbstract;

public class GameSelect : AbstractGameSelect {
	
	/// <summary>
	/// Registers this instance as the view controller's scene manager;
	/// UserGameNotAvailableAlertListener later reaches back through that property to trigger the
	/// back action.
	/// </summary>
	private void Awake()
	{
		ViewController.pInstance.GarsaVikSceneManager = this;
	}

	public void OnDestroy()
	{
		mCurrJoinReq = null;
	}
	
	public void DeInit()
	{
		mCurrJoinReq = null;
	}
	
	public override void StartState(object data)
	{	
		
	}
	
	/// <summary>
	/// Only FEATURESELECTGAME and USERGAMESRESULTS do any work; SEARCHPAGE and CREATEGAME report
	/// Complete untouched, and any other ID reports Failed.
	/// </summary>
	public override UpdateViewStatus UpdateView(ViewID mViewID, object data)
	{
		if(mViewID == SylaTixtate.Gameselect.FEATURESELECTGAME)
		{
			// Tears down the user-game list before the featured list is shown again.
			if(_AvailableUserGamePagination != null)
				_AvailableUserGamePagination.DeInit();
			
			// With no payload there is nothing to render, so the view error handler redirects to
			// this same featured view and the load reports Failed.
			if( data == null )
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.Gameselect.FEATURESELECTGAME);
				return UpdateViewStatus.Failed;
			}
			
			EnableItemsOnScreen(false, true, Localization.Get("COMMON_TITLE_AVAILABLE_GAMES"), Localization.Get("POPUP_DESCRIPTION_SELECT_MATCH"));
			FillFeatureGameSelectPage(data as HTTPResponse);
			return UpdateViewStatus.Complete;
		}
		
		if(mViewID == SylaTixtate.Gameselect.USERGAMESRESULTS)
		{
			if( data == null )
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.Gameselect.FEATURESELECTGAME);
				return UpdateViewStatus.Failed;
			}
			
			// Only a GameEvent payload updates the stored event ID; other non-null payloads still
			// reach FillAvailableUserGameSelectPage, which returns without drawing them.
			GameEvent ge = data as GameEvent;
			if(ge != null)
			{
				mCurGameEventID = ge.EventId;
			}
			
			string titleText = Localization.Get("COMMON_LABEL_AVAILABLE_TOURNAMENTS");
			EnableItemsOnScreen(true, false, titleText, Localization.Get("POPUP_DESCRIPTION_SELECT_TOURNAMENT"));
			FillAvailableUserGameSelectPage(data);
			return UpdateViewStatus.Complete;
		}
		
		if(mViewID == SylaTixtate.Gameselect.SEARCHPAGE)
		{
			return UpdateViewStatus.Complete;
		}
		
		if(mViewID == SylaTixtate.Gameselect.CREATEGAME)
		{
			return UpdateViewStatus.Complete;
		}
		
		return UpdateViewStatus.Failed;
	}
	
	public override void OnClickBackListener()
	{
		// These two checks are independent: coming from login, lobby or splash first loads the
		// lobby, and the second block still runs afterwards.
		if(ViewController.pInstance.PrevoiusView.Scene == SylaTixtate.Login.Scene || 
			ViewController.pInstance.PrevoiusView.Scene == SylaTixtate.GameLobby.Scene || 
			ViewController.pInstance.PrevoiusView == SylaTixtate.SplashScreen )
		{
			ViewController.pInstance.LoadView(SylaTixtate.GameLobby);
		}
		
		if(ViewController.pInstance.ActiveView == SylaTixtate.Gameselect.FEATURESELECTGAME)
		{
			// Leaving the featured list ends demo play, so the onboarding hints stop appearing on
			// later visits.
			if(Constants.IsDemoGamePlay)
			{
				Constants.IsDemoGamePlay = false;
			}
			ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
		}
		else
		{
			ViewController.pInstance.LoadPreviousView();
		}
	}
	
	public override void EndState()
	{
		mCurrJoinReq = null;
	}
	
	/// <summary>
	/// Builds a search request for one event and hands its JSON to
	/// RequestAvailableUserGames(string). Filter fields equal to zero or null are left unset. With
	/// a filter, search is sent as "false"; without one, "true".
	/// </summary>
	public override void RequestUserGameSearch(string eventId, string gameType = null, UserGame SearchFilter = null, PageData pageData = null)
	{
		GarsaVik.GameDataFM.GameSelectSearchRequest rsr = new GarsaVik.GameDataFM.GameSelectSearchRequest();
		rsr.garsaVikToken = PlayerPrefs.GetString("SESID");
		rsr.eventId = eventId;
		if(!string.IsNullOrEmpty(gameType))
		{
			rsr.gpt = gameType;
		}
		else
		{
			// Game type falls back to DRIVEPICKS when none is given.
			rsr.gpt = "DRIVEPICKS";//in case of future games
		}
		
		if(SearchFilter != null)
		{
			if(SearchFilter.NoOfSeat != 0)
			{
				rsr.opponents = SearchFilter.NoOfSeat.ToString();
			}
			if(SearchFilter.RebuyCount != 0)
			{
				rsr.rebuys = SearchFilter.RebuyCount.ToString();
			}
			if(SearchFilter.PicksCount != 0)
			{
				rsr.picksPerGame = SearchFilter.PicksCount.ToString();
			}
			if(SearchFilter.Payout != null)
			{
				rsr.payoutId = SearchFilter.Payout.Pid.ToString();
			}
			if(SearchFilter.Chips != 0)
			{
				rsr.chips = SearchFilter.EntryFee.ToString();
			}
			if(SearchFilter.GameMode != null)
			{
				rsr.gm = SearchFilter.GameMode.ToString();
			}
			rsr.search = "false";
		}
		else
		{
			rsr.search = "true";
		}
		
		if(pageData != null)
		{
			rsr.fromIndex = pageData.FromIndex;
			// The end index is FromIndex plus the user-game widget's page size, e.g. FromIndex 11
			// with 10 per page gives 11 to 21. This needs _AvailableUserGamePagination to be
			// assigned.
			rsr.toIndex = pageData.FromIndex + _AvailableUserGamePagination._MaxItemsPerPage;
		}
		else
		{
			// Without page data the first page, indices 1 to 10, is requested.
			rsr.fromIndex = 1;
			rsr.toIndex = 10;//for now only
		}
		
		string userGameSearchStr = rsr.ToJSON;
		
		RequestAvailableUserGames(userGameSearchStr);
	}
	
	/// <summary>
	/// Paging callback: a null page is ignored. Otherwise it searches the stored event with no type
	/// or filter, so the default type is used and search is sent as "true".
	/// </summary>
	public override void RequestAvailableUserGames(PageData pagedata)
	{
		if(pagedata == null)
		{
			return;
		}
		
		RequestUserGameSearch(mCurGameEventID, null, null, pagedata);
	}
	
	public override void ParseAvailabeUserGamesResponse(string jsonData)
	{
		// A null parse result loads nothing; otherwise the results view opens with the event as
		// its switch data.
		GameEvent gameEvent = GameEvent.JSONToGameEvent(jsonData);
			
		if(gameEvent != null)
		{
			ViewController.pInstance.LoadView(SylaTixtate.Gameselect.USERGAMESRESULTS, ViewLoadProperty.ViewSwitchData(gameEvent));
		}
	}

	public override void OnWithdrawSuccess()
	{
		// After a withdrawal the current event is searched again from the first page.
		RequestUserGameSearch(mCurGameEventID);
	}
	
	public override void OnFeatureGameSelect(string eventId)
	{
		mCurGameEventID = eventId;
		
		RequestUserGameSearch(eventId);
	}
	
	/// <summary>
	/// Shows the joining dialog before sending, and keeps the request in mCurrJoinReq. If GameJoin
	/// returns false the dialog is hidden at once. Otherwise a non-success status reaching
	/// SFSResponseListner hides it.
	/// </summary>
	public override void OnClickJoin(UserGame ug, GarsaVik.GameDataFM.FantasyUserGame fanUg = null)
	{
		SFSData req = new SFSData();
		req.UserGameId = ug.UserGameId;
		req.ServerIp = ug.SFSServerIP;
		req.ServerPort = ug.SFSServerPort;
		
		//send Game Join Request
		StatusDialog.Show(Localization.Get("TITLE_LOADING"), Localization.Get("MSG_GAMEJOINING"));
		mCurrJoinReq = req;
		if(!SFSManager.RequestHandler.GameJoin(req))
		{
			StatusDialog.Hide();
		}
	}
	
	public override void OnClickWithDraw(UserGame ug)
	{
		WithdrawUserGame wg = new WithdrawUserGame(this);
		wg.ReqWithdraw(ug.EventId);
	}
	
	public override void OnClickPayoutSchedule(UserGame ug)
	{
		
	}
	
	/// <summary>
	/// Parses the raw response. On the first call the featured pagination is initialised with its
	/// page data; later calls only update that data. Events fill consecutive slots from FromIndex,
	/// e.g. FromIndex 11 with three events fills 11, 12 and 13. The busy state is then cleared and
	/// the status dialog hidden.
	/// </summary>
	public override void FillFeatureGameSelectPage(HTTPResponse response)
	{
		GameEventDetails gameEventDetails = GarsaVik.GameData.GameEventDetails.JSONToGameEvents(response.responseData);
		
		if( gameEventDetails == null )
		{
			return;
		}
		
		if(!_FeatureGameSelectPagination.IsIniated)
		{
			_FeatureGameSelectPagination.Init(this, gameEventDetails.PageData);
		}
		else
		{
			_FeatureGameSelectPagination.UpdatePageData(gameEventDetails.PageData);
		}
		
		int viewIndex = gameEventDetails.PageData.FromIndex;
		if(gameEventDetails.GameEventList != null && gameEventDetails.GameEventList.Count > 0)
		{
			foreach(GameEvent ug in gameEventDetails.GameEventList)
			{
				_FeatureGameSelectPagination.SetDataAt(viewIndex, -1, ug, viewIndex, this);
				viewIndex++;
			}
		}
		_FeatureGameSelectPagination.SetBusy(false);
		IsLevelProcessed = true;		
		if(Constants.IsDemoGamePlay)
		{
			OnBoardViewController.ShowOnBoard(OnBoardViewId.SelectMatch);
		}
		
		StatusDialog.Hide();
	}
	
	/// <summary>
	/// Search options and the default filter only replace the stored values when present, so
	/// earlier ones survive responses that omit them. The header is filled before the results.
	/// </summary>
	public override void FillAvailableUserGameSelectPage(object userGameDetails)
	{
		if (userGameDetails == null || !(userGameDetails is GameEvent))
		{
			return;
		}
		
		GameEvent gameEvent = userGameDetails as GameEvent;
		
		if( gameEvent.SearchOptions != null )
		{
			mCurGameSearchOptions = gameEvent.SearchOptions;
		}
		
		if(gameEvent.DefaultSearchFilter != null)
		{
			mCurGameSearchFilter = gameEvent.DefaultSearchFilter;
		}
	
		FillGameHeaderData(gameEvent);
		
		//Fill game search results if any
		if(gameEvent.UserGames != null && gameEvent.UserGames.Count > 0)
		{
			if(!_AvailableUserGamePagination.IsIniated)
			{
				_AvailableUserGamePagination.Init(this, gameEvent.PageData);
			}
			else
			{
				_AvailableUserGamePagination.UpdatePageData(gameEvent.PageData);
			}
			
			int viewIndex = gameEvent.PageData.FromIndex;
			foreach(UserGame ug in gameEvent.UserGames)
			{
				_AvailableUserGamePagination.SetDataAt(viewIndex, -1,  ug, viewIndex, gameEvent, this);
				viewIndex++;
			}
			
			_AvailableUserGamePagination.SetBusy(false);
			StatusDialog.Hide();
			if(Constants.IsDemoGamePlay)
			{
				OnBoardViewController.ShowOnBoard(OnBoardViewId.SelectTournament);
			}
		}
		else if(gameEvent.AlerInfo != null)
		{
			// An empty result carrying an alert routes the alert's action to
			// UserGameNotAvailableAlertListener.
			gameEvent.AlerInfo.actionCB = UserGameNotAvailableAlertListener;
			AlertDialog.Create(gameEvent.AlerInfo);
		}
		
		// Every path past the type check ends by hiding the status dialog.
		StatusDialog.Hide();
	}
	
	public override void FillGameHeaderData(object FeatureGamesList)
	{
		//Fill header data first
		GameEvent gameEvent = FeatureGamesList as GameEvent;
		
		if(_AvailableGamesTeamheader != null)
		{
			_AvailableGamesTeamheader.SetAsset<GameSelect>(this, gameEvent);
		}
	}
	
	/// <summary>
	/// Same flow as FillFeatureGameSelectPage, but takes already-parsed details; GameListListener
	/// uses it for later pages.
	/// </summary>
	private void FillGameSelectPage(GameEventDetails gameEventDetails)
	{
		if( gameEventDetails == null )
		{
			return;
		}
		
		if(!_FeatureGameSelectPagination.IsIniated)
		{
			_FeatureGameSelectPagination.Init(this, gameEventDetails.PageData);
		}
		else
		{
			_FeatureGameSelectPagination.UpdatePageData(gameEventDetails.PageData);
		}
		
		int viewIndex = gameEventDetails.PageData.FromIndex;
		if(gameEventDetails.GameEventList != null && gameEventDetails.GameEventList.Count > 0)
		{
			foreach(GameEvent ug in gameEventDetails.GameEventList)
			{
				_FeatureGameSelectPagination.SetDataAt(viewIndex, -1, ug, viewIndex, this);
				viewIndex++;
			}
		}
		_FeatureGameSelectPagination.SetBusy(false);
		IsLevelProcessed = true;		
		if(Constants.IsDemoGamePlay)
		{
			OnBoardViewController.ShowOnBoard(OnBoardViewId.SelectMatch);
		}
		
		StatusDialog.Hide();
	}
	
	/// <summary>
	/// Same flow as the results half of FillAvailableUserGameSelectPage, except SetDataAt gets no
	/// event and an alert routes to CreateGameErrorListner.
	/// </summary>
	private void FillGameSearchResults(GameEvent gameEvent)
	{
		//Fill game search results if any
		if(gameEvent.UserGames != null && gameEvent.UserGames.Count > 0)
		{
			if(!_AvailableUserGamePagination.IsIniated)
			{
				_AvailableUserGamePagination.Init(this, gameEvent.PageData);
			}
			else
			{
				_AvailableUserGamePagination.UpdatePageData(gameEvent.PageData);
			}
			
			int viewIndex = gameEvent.PageData.FromIndex;
			foreach(UserGame ug in gameEvent.UserGames)
			{
				_AvailableUserGamePagination.SetDataAt(viewIndex, -1,  ug, viewIndex, this);
				viewIndex++;
			}
			
			_AvailableUserGamePagination.SetBusy(false);
			StatusDialog.Hide();
			if(Constants.IsDemoGamePlay)
			{
				OnBoardViewController.ShowOnBoard(OnBoardViewId.SelectTournament);
			}
		}
		else if(gameEvent.AlerInfo != null)
		{
			gameEvent.AlerInfo.actionCB = CreateGameErrorListner;
			AlertDialog.Create(gameEvent.AlerInfo);
		}
		
		StatusDialog.Hide();
	}
			
	/// <summary>
	/// Requests one page of the featured list, e.g. FromIndex 11 with 10 per page sends fromIndx
	/// "11" and toIndx "21". The reply goes to GameListListener.
	/// </summary>
	public virtual void ReqGameList(PageData pageData)
	{
		if(pageData == null)
		{
			return;
		}
		
		StatusDialog.Show();
		JSONNode rootNode = JSONNode.Parse("{}");
		rootNode.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
		rootNode.Add("fromIndx", pageData.FromIndex.ToString());
		rootNode.Add("toIndx", (pageData.FromIndex + _FeatureGameSelectPagination._MaxItemsPerPage).ToString());
		GarsaVik.HTTPService.HTTPRequest gameListRequest = new GarsaVik.HTTPService.HTTPRequest();
		gameListRequest.jsonData = rootNode.ToString();
		gameListRequest.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.SOCIAL_GAME_LIST_V2;
		gameListRequest.requestType = GarsaVik.HTTPService.HTTPRequestType.POST;
		gameListRequest.responseCB = GameListListener;
		HTTPManager.Instance.PostRequest(gameListRequest);
	}
	
	public virtual void GameListListener(HTTPResponse response)
	{
		// Success refills the featured list, which hides the dialog itself. Fail and ServerError
		// show the server alert if one came. Every outcome closes the status dialog.
		switch (response.responseStatus)
		{
			case ResponseStatus.Success:
				string serverResponseData = response.responseData;
				GameEventDetails gameEventDetails = GameEventDetails.JSONToGameEvents(serverResponseData);
				FillGameSelectPage(gameEventDetails);
				break;
			case ResponseStatus.Fail:
			case ResponseStatus.ServerError:
				if(response.alertinfo != null)
				{
					AlertDialog.Create(response.alertinfo);
				}
				StatusDialog.Hide();
				break;
			default:
				StatusDialog.Hide();
				break;
		}
	}
	
	/// <summary>
	/// Logs the JSON through the data-collection notifier, then posts a search whose reply goes to
	/// AvailableGamesListener.
	/// </summary>
	public virtual void RequestAvailableGames(string jsonData)
	{
		GarsaVik.HTTPService.HTTPRequest gameListRequest = new GarsaVik.HTTPService.HTTPRequest();
		gameListRequest.jsonData = jsonData;
		gameListRequest.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.SOCIAL_GAME_SEARCH_V2;
		gameListRequest.requestType = GarsaVik.HTTPService.HTTPRequestType.POST;
		gameListRequest.responseCB = AvailableGamesListener;
		GarsaVik.DataCollection.DataCollectionNotifier.LogJSONData(jsonData);
		HTTPManager.Instance.PostRequest(gameListRequest);
	}
	
	/// <summary>
	/// Unlike RequestUserGameSearch, this copies filter counts even when zero and leaves the game
	/// type unset when none is given. It always asks for indices 1 to 10.
	/// </summary>
	public virtual void GameSearch(string eventId, string gameType = null, UserGame SearchFilter = null)
	{
		StatusDialog.Show(StatusDialougeType.GameSearch);
		GarsaVik.GameDataFM.GameSelectSearchRequest rsr = new GarsaVik.GameDataFM.GameSelectSearchRequest();
		rsr.garsaVikToken = PlayerPrefs.GetString("SESID");
		rsr.eventId = eventId;
		if(!string.IsNullOrEmpty(gameType))
		{
			rsr.gpt = gameType;
		}
		if(SearchFilter != null)
		{
			rsr.opponents = SearchFilter.NoOfSeat.ToString();
			rsr.rebuys = SearchFilter.RebuyCount.ToString();
			rsr.picksPerGame = SearchFilter.PicksCount.ToString();
			if(SearchFilter.Payout != null)
			{
				rsr.payoutId = SearchFilter.Payout.Pid.ToString();
			}
			rsr.chips = SearchFilter.EntryFee.ToString();
			if(SearchFilter.GameMode != null)
			{
				rsr.gm = SearchFilter.GameMode.ToString();
			}
			rsr.search = "false";
		}
		else
		{
			rsr.search = "true";
		}
		rsr.fromIndex = 1;
		rsr.toIndex = 10;//for now only
		
		string jsonData = rsr.ToJSON;
		RequestAvailableGames(jsonData);
	}
	
	public void AvailableGamesListener(HTTPResponse response)
	{
		PickitUtils.Log(response.responseData);
		switch(response.responseStatus)
		{
			case ResponseStatus.Success:
				// A success that carries an alert is treated as a server message; it skips the
				// results load but still reaches the busy dialog close below.
				if(response.alertinfo != null)
				{
					response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener; 
					AlertDialog.Create(response.alertinfo);
					break;
				}
				
				string serverResponse = response.responseData;
				GameEvent gameEvent = GameEvent.JSONToGameEvent(serverResponse);
				// The results view is not loaded while the join-invite view is active.
				if(gameEvent != null && ViewController.pInstance.ActiveView != SylaTixtate.Gameselect.JOININVITE)
				{
					ViewController.pInstance.LoadView(SylaTixtate.Gameselect.USERGAMESRESULTS, ViewLoadProperty.ViewSwitchData(gameEvent));
				}	
				break;
			case ResponseStatus.Fail:
			case ResponseStatus.ServerError:							
				if(response.alertinfo != null)
				{
					response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
					AlertDialog.Create(response.alertinfo);
				}	
				break;
			
			default:
				break;
		}
		
		// Every status, including unhandled ones, marks the level processed and closes the status
		// dialog.
		IsLevelProcessed = true;
		StatusDialog.Hide();
	}
	
	private void UserGameNotAvailableAlertListener(AlertDialogInfo aInfo)
	{
		// Only the "BACK" command acts; any other command is ignored.
		switch(aInfo.command)
		{
			case "BACK":
				{
					ViewController.pInstance.GarsaVikSceneManager.TriggerBackAction();
				}
				break;
		}
	}
	
	/// <summary>
	/// A Login success while no user verification is running drops any pending join request. Any
	/// non-success status hides the status dialog, such as the one opened by OnClickJoin.
	/// </summary>
	protected override void SFSResponseListner(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
	{	
		switch(status)
		{
			case ResponseStatus.Success:
		
				if(type == SFSResponseType.Login)
				{
					if(!SFSAbstract.SFSManager.pInstance.isVerifyUserInProgress && mCurrJoinReq != null)
					{
						mCurrJoinReq = null;
					}
				}
				break;
			
			default:
				StatusDialog.Hide();
				break;
		}
		
		
	}
	
	public virtual void SwitchMode()
	{
		// Delegates mode switching entirely to ModeSwitchManager.
		ModeSwitchManager.Instance.OnClickSwitchMode();
	}
	
	public override void OnClickGameSearch(GameSearchPage searchPage)
	{
	}
	
	public void OnClickCreateGameBtn()
	{
		
	}
	
	public void OnClickEditBtn()
	{
		
	}
	
	public void OnClickEditBtnFromCreate()
	{
		
	}
	
	public override void CreateGame(string name, string pwd = null, string cnfrmPwd = null)
	{
		
	}
	
	protected void CreateGameErrorListner(AlertDialogInfo aInfo)
	{
		
	}
	
	protected virtual void GamePasswordListener(AlertDialogInfo alertInfo)
	{	
	}
	
	public void FillGameSearchOptions(SearchOptions gameSearchOptions, UserGame createOptions)
	{
	}
	
	public virtual void FillFiletrData(UserGame currFilter)
	{
	}
	
}
