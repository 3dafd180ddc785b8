/*
 * Drives the past-tournaments screens: a paged list of featured games, a paged list of the user's
 * games for a chosen event, and per-game detail views (result, pick history, bonus picks) switched
 * through swipe tabs. Server responses fill the paginated lists. UpdateView shows and hides panels
 * for the active view and creates each detail popup once, and back navigation destroys those
 * popups so that the next visit rebuilds them. mPastTournamentAvalible, the last event list, feeds
 * both the headers and the way back. isPush marks a visit opened from a bare game id, which has no
 * event list and exits to the lobby.
 */
using UnityEngine;
using GarsaVik;
using SimpleJSON;
using GarsaVik.HTTPService;
using GarsaVik.GameData;
using GarsaVik.PastTournaments;
using GarsaVik.GamePlay;
using GarsaVik.Notifications;
using Pagination = GarsaVik.Pagination;

public class PastTournamentSceneManger : GarsaVik.GarsaVikSceneManager, IFeatureGame, IBetHistoryLoader, IAbstractPastTournamentMenuItem, IBonusPicks, ISwipeViewListener
{
    public GameObject       _GameSelectPanel;
    public GameObject       _AvalibleGames;
    public GameObject       _viewHistoryPanel;
    public TeamHeaderItem   _viewHistoryHeader;
    public UILabel          _viewHistoryTitle;
    public TeamHeaderItem   _AvalibleGamesHeader;

    public GameObject       _GameResult_History_Parent;
    public GameObject       _BonusPicksParent;

    [Header("Toggle Contents")]
    public GameObject       _gameResultPrefab;
    public GameObject       _gameHistoryPrefab;
    public GameObject       _bonousPicksPrefab;

    //Features Games - Offset(from), Count(to)
    public Pagination.PaginationHandler _paginationPastTournamentsFeatureGames;
    public Pagination.PaginationHandler _paginationPastTournaments;
    public UICenterOnChild _CenterOn;

    /// <summary>
    /// The game shown in the detail views; RequestForCurrentView passes it on when the user swipes
    /// between tabs.
    /// </summary>
    private UserGame        mPastTournament;
    /// <summary>
    /// The last non-empty event list received; it is used for the detail header and as the data for
    /// returning to the list view.
    /// </summary>
    private PastTournament  mPastTournamentAvalible;
    private GameObject      mResult       = null;
    private GameObject      mPickHistory  = null;
    /// <summary>
    /// The event whose games are listed; later pagination requests reuse it.
    /// </summary>
    private string mCurrentEventId = string.Empty;
    private bool avoidToggleInitialize = true;

    public UILabel _TournamentName;
    public UIButton _BetHistoryBtn;
    public UIButton _GameResultBtn;

    private int mLastIndex=0;
    private int mCurIndex = 0;
    /// <summary>
    /// Set when GameResult receives a string id instead of a UserGame; only the back button clears
    /// it.
    /// </summary>
    private bool isPush=false;

    /// <summary>
    /// Bonus picks data last delivered through FillHeaderData, reused to redraw the header on later
    /// bonus-picks visits.
    /// </summary>
    private GetBonusPicks   mBonusPicks;
    private GameObject      mBonusPicksObject   = null;

    //Feature Games Variants
    public SwipeViewHandler _SwipeHandler;

    /// <summary>
    /// Snapshot of the detail header's team names and background colors. It is taken on the first
    /// pick-history visit in push mode so that later visits can restore the header without an event
    /// list.
    /// </summary>
    private class PushHeaderContent
    {
        public string homeTeamName;
        public string awayTeamName;
        public Color homeTeamColor;
        public Color awayTeamColor;
    }
    private PushHeaderContent pushHeader;
    /// <summary>
    /// Registers this instance as the ViewController's scene manager when the object wakes.
    /// </summary>
    private void Awake()
    {
        ViewController.pInstance.GarsaVikSceneManager = this;
    }

    public override void StartState(object data)
    {    
        // Without start data, the user is sent back to the previous view through a redirection
        // error; data of any type other than GameEventDetails is ignored.
        if(data == null)
        {
            ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, ViewController.pInstance.PrevoiusView);
        }
        else if (data != null && data is GameEventDetails)
        {
            FillPastTournamentFeatureGames(data as GameEventDetails);
        }
    } 

    public override UpdateViewStatus UpdateView(ViewID view, System.Object data = null)
    {
        if(view == SylaTixtate.PastTournaments.PastTournamentsFeatureGames)
        {
            if(_viewHistoryPanel != null)
            {
                _viewHistoryPanel.SetActive(false);
            }

            if(_GameSelectPanel != null)
            {
                _GameSelectPanel.SetActive(true);
            }

            if(_AvalibleGames != null)
            {
                // The event-list pagination is torn down with DeInit before its panel is hidden.
                ResetAvalibleGames();
                _AvalibleGames.SetActive(false);
            }

            return UpdateViewStatus.Complete;
        }
        else if(view == SylaTixtate.PastTournaments.PastTournamentsList)
        {
            if(_viewHistoryPanel != null)
            {
                _viewHistoryPanel.SetActive(false);
            }

            if(_GameSelectPanel != null)
            {
                _GameSelectPanel.SetActive(false);
            }

            if(_AvalibleGames != null)
            {
                _AvalibleGames.SetActive(true);

                // Data that is not a PastTournament arrives in both calls as null.
                FillHeaderData(data as PastTournament);
                FillPastTournamentList(data as PastTournament);
            }
            return UpdateViewStatus.Complete;
        }
        else if(view == SylaTixtate.PastTournaments.GameResult)
        {
            // Detail views need a game; without one, the user is redirected to the event list and
            // the view reports Failed.
            if(data == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.PastTournaments.PastTournamentsList);
                return UpdateViewStatus.Failed;
            }

            if(_viewHistoryPanel != null)
            {
                _viewHistoryPanel.SetActive(true);

                _GameResult_History_Parent.SetActive(true);
                _BonusPicksParent.SetActive(false);

                _BetHistoryBtn.isEnabled = true;
                _GameResultBtn.isEnabled = false;
                // A string is a bare game id. Only UserGameId is known, so a placeholder UserGame
                // is built and the push flag is set, which later routes the header and the back
                // button differently.
                if(data is string)
                {
                    mPastTournament = new UserGame();
                    mPastTournament.UserGameId = data.ToString();
                    isPush = true;
                }
                else
                {
                    mPastTournament = data as UserGame;
                }
                if(_gameResultPrefab != null)
                {
                    // The result popup and the swipe tabs are built once per visit. Back
                    // navigation destroys mResult, which makes this branch run again and rebuild
                    // the tabs after _SwipeHandler.Reset.
                    if(mResult == null)
                    {

                        SetUpSwipeViewHandler();

                        mResult = NGUITools.AddChild(_GameResult_History_Parent, _gameResultPrefab);
                        if(mPastTournament != null)
                        {
                            if(isPush)
                            {
                                // In push mode the popup also receives the header and the
                                // tournament-name label to fill, since no event list is available
                                // here.
                                mResult.GetComponent<GameResultPopUpVarB>().GameResultReq(mPastTournament.UserGameId.ToString(),isPush ,_viewHistoryHeader,_TournamentName);
                            }
                            else
                            {
                                mResult.GetComponent<GameResultPopUpVarB>().GameResultReq(mPastTournament.UserGameId.ToString()
                                );
                            }
                        }
                    }
                    else
                    {
                        mResult.SetActive(true);
                        // A reused popup already holds its data, so the status dialog is hidden
                        // without a new request.
                        StatusDialog.Hide();
                    }

                    if(mPickHistory != null)
                    {
                        mPickHistory.SetActive(false);
                    }
                }

                // Only non-push visits have an event list to build the header from.
                if(!isPush)
                {
                    FillHistoryHeader(mPastTournamentAvalible, mPastTournament);
                }

                SetViewHistoryPanelHeaders();
            }

            return UpdateViewStatus.Complete;
        }
        else if(view == SylaTixtate.PastTournaments.PickHistory)
        {
            if(data == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.PastTournaments.PastTournamentsList);
                return UpdateViewStatus.Failed;
            }

            if(_viewHistoryPanel != null)
            {
                _viewHistoryPanel.SetActive(true);

                _GameResult_History_Parent.SetActive(true);
                _BonusPicksParent.SetActive(false);

                _BetHistoryBtn.isEnabled = false;
                _GameResultBtn.isEnabled = true;
                // Tab swipes pass mPastTournament back in, so in push mode this is still the
                // id-only UserGame.
                mPastTournament = data as UserGame;

                if(_gameHistoryPrefab != null)
                {
                    if(mPickHistory == null)
                    {
                        // In push mode the result popup filled the header. Its names and colors
                        // are saved here so that the else branch can put them back after the
                        // bonus-picks view has overwritten the header.
                        if (isPush)
                        {
                            pushHeader = new PushHeaderContent();
                            pushHeader.homeTeamName = _viewHistoryHeader._HomeTeamHeadingWithScore.text;
                            pushHeader.awayTeamName = _viewHistoryHeader._AwayTeamHeadingWithScore.text;
                            pushHeader.homeTeamColor = _viewHistoryHeader._TeamList[0].HomeTeam.BgSprite.color;
                            pushHeader.awayTeamColor = _viewHistoryHeader._TeamList[0].AwayTeam.BgSprite.color; 
                        }

                        if(mPastTournament != null)   
                        {
                            // The pick-history popup is created only when the history response
                            // arrives in BetHistoryReqListener, so mPickHistory stays null until
                            // then.
                            LoadPickHistory();
                        }

                    }
                    else
                    {
                        mPickHistory.SetActive(true);

                        if (isPush)
                        {
                            _viewHistoryHeader._HomeTeamHeadingWithScore.text = pushHeader.homeTeamName;
                            _viewHistoryHeader._AwayTeamHeadingWithScore.text = pushHeader.awayTeamName;
                            _viewHistoryHeader._TeamList[0].HomeTeam.BgSprite.color = pushHeader.homeTeamColor;
                            _viewHistoryHeader._TeamList[0].AwayTeam.BgSprite.color = pushHeader.awayTeamColor;    
                        }
                        else
                        {
                            FillHistoryHeader(mPastTournamentAvalible, mPastTournament);
                        }

                        StatusDialog.Hide();
                    }

                    if(mResult != null)
                    {
                        mResult.SetActive(false);
                    }
                }
                SetViewHistoryPanelHeaders();
            }
            return UpdateViewStatus.Complete;
        }

        else if(view == SylaTixtate.PastTournaments.BonusPickHistory)
        {
            if(data == null)
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.PastTournaments.PastTournamentsList);
                return UpdateViewStatus.Failed;
            }

            if(_viewHistoryPanel != null)
            {
                _viewHistoryPanel.SetActive(true);

                _GameResult_History_Parent.SetActive(false);

                _BonusPicksParent.SetActive(true);

                mPastTournament = data as UserGame;

                if(_gameHistoryPrefab != null)
                {
                    // Created once per visit. This object is passed as the IBonusPicks listener,
                    // and FillHeaderData(GetBonusPicks) stores the data that the else branch uses
                    // to redraw the header.
                    if(mBonusPicksObject == null)
                    {
                        mBonusPicksObject = NGUITools.AddChild(_BonusPicksParent, _bonousPicksPrefab);
                        if(mPastTournament != null)   
                        {
                            mBonusPicksObject.GetComponent<BonusPicksHandler>().RequestBonusPicksHistory(mPastTournament.UserGameId.ToString(), this);
                        }
                    }
                    else
                    {
                        if(mBonusPicks != null)
                        {
                            FillHeaderData(mBonusPicks);
                        }
                        mBonusPicksObject.SetActive(true);
                        StatusDialog.Hide();
                    }
                }
                SetViewHistoryPanelHeaders();
            }
        }
        // Unmatched views end here, and so does the bonus-picks branch, which has no return of its
        // own.
        return UpdateViewStatus.Failed;
    }

    private void LoadPickHistory()
    {
        // This object is the IBetHistoryLoader whose BetHistoryReqListener receives the response.
        BetHistoryLoader loader = new BetHistoryLoader();
        loader.RequestDriveHistory(mPastTournament.UserGameId.ToString(), this);
    }      

    public void BetHistoryReqListener(HTTPResponse response)
    {
        // The history prefab is instantiated per response and hands the raw response to
        // SoccerBetHistory.
        mPickHistory = NGUITools.AddChild(_GameResult_History_Parent, _gameHistoryPrefab);
        mPickHistory.GetComponent<SoccerBetHistory>().RequestDriveHistory(null, mPastTournament.UserGameId.ToString(), response);
    }

    public override void OnClickBackListener() 
    {
        // A push visit leaves to the lobby and clears the flag.
        if(isPush)
        {
            isPush = false;
            ViewController.pInstance.LoadView(SylaTixtate.GameLobby);
            return;
        }

        // Leaving any detail view destroys the detail popups and clears the swipe tabs. Unity's
        // Destroy completes at the end of the frame, after which the fields compare equal to null,
        // so the next detail visit recreates everything. The event list then reloads from
        // mPastTournamentAvalible.
        if(ViewController.pInstance.ActiveView == SylaTixtate.PastTournaments.GameResult
           || ViewController.pInstance.ActiveView == SylaTixtate.PastTournaments.PickHistory 
           || ViewController.pInstance.ActiveView == SylaTixtate.PastTournaments.BonusPickHistory)
        {
            if(mResult != null)
            {
                Destroy(mResult);
            }

            if(mPickHistory != null)
            {
                Destroy(mPickHistory);
            }
 
            // The bonus-picks object lives under this parent, so clearing the children also
            // removes mBonusPicksObject.
            NGUITools.DestroyChildren ( _BonusPicksParent.transform );

            _SwipeHandler.Reset();

            ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.PastTournamentsList, ViewLoadProperty.ViewSwitchData(mPastTournamentAvalible));
        }
        else
        {
            ViewController.pInstance.LoadPreviousView();
        }
    }

    #region PastTournaments Requests
    private void GetPastTournamentsFeatureGameList(int fromIndex, int toIndex)
    {
        StatusDialog.Show();   

        // Indexes start at 1; a fromIndex of 0 or below sends no request.
        if(fromIndex <=0 ) return;
         
        HTTPRequest request = new HTTPRequest();

        JSONNode jNode = JSONNode.Parse("{}");
        // The session id saved under SESID in PlayerPrefs goes with the call, and both bounds
        // travel as strings.
        jNode.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
        jNode.Add("fromIndx", fromIndex.ToString());
        jNode.Add("toIndx", toIndex.ToString());

        request.jsonData = jNode.ToString();

        request.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.GAME_HISTORY_FEATURED_GAMES;
        request.requestType = HTTPRequestType.POST;
        request.responseCB = new HTTPResponseDelegate(GetPastTournamentsFeatureGameListListener);

        HTTPManager.Instance.PostRequest(request);
    }

    private void GetPastTournamentsFeatureGameListListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
        case ResponseStatus.Success:      
            GameEventDetails pastTournamants = GameEventDetails.JSONToGameEvents(response.responseData);
            // A success with no events still clears the pagination busy state and hides the
            // dialog.
            if(pastTournamants != null && pastTournamants.GameEventList != null && pastTournamants.GameEventList.Count > 0)
            {
                FillPastTournamentFeatureGames(pastTournamants);
            }
            else
            {
                if(_paginationPastTournamentsFeatureGames.IsIniated)
                {
                    _paginationPastTournamentsFeatureGames.SetBusy(false);
                }
                StatusDialog.Hide();
            }

            // The dialog is also hidden here when an alert arrives; otherwise it is hidden above
            // or by FillPastTournamentFeatureGames.
            if(response.alertinfo != null){
                AlertDialog.Create(response.alertinfo);
                StatusDialog.Hide();
            }   
            break;

        case ResponseStatus.Fail:
        case ResponseStatus.ServerError:
            if(response.alertinfo != null){
                // A BACK command in the alert sends the user to the previous view instead of
                // showing the alert.
                if("BACK".Equals(response.alertinfo.command)){
                    ViewController.pInstance.LoadPreviousView();
                }else{
                    AlertDialog.Create(response.alertinfo);
                }
            }
            StatusDialog.Hide();
            break;
        }
        // Set after every response, whatever its status.
        IsLevelProcessed = true;
    }


    private void GetPastTournamentsList(string eventId, int fromIndex, int toIndex)
    {
        StatusDialog.Show();   

        if(fromIndex <=0 ) return;
         
        HTTPRequest request = new HTTPRequest();

        JSONNode jNode = JSONNode.Parse("{}");
        jNode.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
        jNode.Add("eventId", eventId.ToString());
        jNode.Add("fromIndx", fromIndex.ToString());
        jNode.Add("toIndx", toIndex.ToString());

        request.jsonData = jNode.ToString();

        request.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.GAME_HISTORY_AVALIBLE_GAMES;
        request.responseCB = new HTTPResponseDelegate(GetPastTournamentsListListener);

        HTTPManager.Instance.PostRequest(request);
    }

    private void GetPastTournamentsListListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
        case ResponseStatus.Success:      
            PastTournament pastTournamants = PastTournament.JSONToPastTournament(response.responseData);
            if(pastTournamants != null && pastTournamants.PastTournamentUserList != null && pastTournamants.PastTournamentUserList.Count > 0)
            {
                // Stored only when non-empty, so an empty page keeps the previous list for the
                // headers and back navigation.
                mPastTournamentAvalible = pastTournamants;
                // If the list view is already active, it is filled in place; otherwise loading the
                // view passes the data to UpdateView, which fills it there.
                if(ViewController.pInstance.ActiveView == SylaTixtate.PastTournaments.PastTournamentsList)
                {
                    FillHeaderData(pastTournamants);
                    FillPastTournamentList(pastTournamants);
                }
                else
                {
                    ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.PastTournamentsList, ViewLoadProperty.ViewSwitchData(pastTournamants));
                }
            }
            else if(_paginationPastTournaments.IsIniated)
            {
                _paginationPastTournaments.SetBusy(false);
            }

            if(response.alertinfo != null){
                AlertDialog.Create(response.alertinfo);
                StatusDialog.Hide();
            }
            else
            {
                StatusDialog.Hide();
            }

            break;

        case ResponseStatus.Fail:
        case ResponseStatus.ServerError:
            if(response.alertinfo != null){
                if("BACK".Equals(response.alertinfo.command)){
                    ViewController.pInstance.LoadPreviousView();
                }else{
                    AlertDialog.Create(response.alertinfo);
                }
            }
            StatusDialog.Hide();
            break;
        }
        IsLevelProcessed = true;
    }

    #endregion


    #region Pagination Handler
    /// <summary>
    /// Pagination callback; each page request reuses the stored event id with the new index range.
    /// </summary>
    public virtual void RequestHistoryItems(PageData data)
    {
        GetPastTournamentsList(mCurrentEventId, data.FromIndex, data.ToIndex); 
    }  

    public virtual void RequestFeatureGamesItems(PageData data)
    {
        GetPastTournamentsFeatureGameList(data.FromIndex, data.ToIndex);
    }
    #endregion


    #region IAbstractPastTournamentMenuItem
    public void OnViewBtnClick(UserGame pastTournament)
    {
        ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.GameResult, ViewLoadProperty.ViewSwitchData(pastTournament));
    }
    #endregion

    /// <summary>
    /// Swipe item Oid values 1, 2 and 3 map to result, pick history and bonus picks, the same ids
    /// that SetUpSwipeViewHandler assigns. Other values do nothing.
    /// </summary>
    void RequestForCurrentView(int index)
    {
        switch (index)
        {
        case 1:
            ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.GameResult,  ViewLoadProperty.ViewSwitchData(mPastTournament));
            break;
            
        case 2:
            ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.PickHistory,  ViewLoadProperty.ViewSwitchData(mPastTournament));
            break;

        case 3:

            ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.BonusPickHistory,  ViewLoadProperty.ViewSwitchData(mPastTournament));
            break;
        }
    }

    #region Feature Games Variants
    public void SelectedItem(GameObject go)
    {
        if(go != null && go.GetComponent<SwipeItemHandler>() != null)
        {
            SwipeItem swipeInfo = go.GetComponent<SwipeItemHandler>().SwipeItemInfo as SwipeItem;
            if(swipeInfo != null && swipeInfo as SwipeItem != null)
            {
                RequestForCurrentView(swipeInfo.Oid);
            }
        }
    }

    #endregion

    private void SetViewHistoryPanelHeaders()
    {
        if(_viewHistoryTitle != null)
        {
            _viewHistoryTitle.text  = Localization.Get("COMMON_TITLE_PAST_TOURNAMENTS");
        }
    }

    private void FillPastTournamentFeatureGames(GameEventDetails pastTournamants)
    {
        if(!_paginationPastTournamentsFeatureGames.IsIniated)
        {
            _paginationPastTournamentsFeatureGames.Init(this, pastTournamants.PageData);
        }
        else
        {
            _paginationPastTournamentsFeatureGames.UpdatePageData( pastTournamants.PageData );
        }

        // Items go to absolute slots starting at the page's FromIndex. For example, FromIndex 11
        // with ten events fills slots 11 through 20.
        int index = pastTournamants.PageData.FromIndex;
        if(pastTournamants.GameEventList != null && pastTournamants.GameEventList.Count > 0)
        {
            foreach (GameEvent eventProp in pastTournamants.GameEventList) 
            {
                _paginationPastTournamentsFeatureGames.SetDataAt(index, -1, eventProp, this);
                index++;
            }
        }   
        _paginationPastTournamentsFeatureGames.SetBusy(false);
        StatusDialog.Hide();
    }

    private void FillPastTournamentList(PastTournament pastTournamants)
    {        
        // PastTournament carries its own paging fields, so a PageData is assembled from them.
        PageData data = new PageData();
        data.FromIndex = pastTournamants.FromIndex;
        data.ToIndex = pastTournamants.ToIndex;
        data.TotalItems = pastTournamants.TotalItems;

        if(!_paginationPastTournaments.IsIniated)
        {
            _paginationPastTournaments.Init(this, data);
        }
        else
        {
            _paginationPastTournaments.UpdatePageData( data );
        }

        int index = pastTournamants.FromIndex;
        if(pastTournamants.PastTournamentUserList != null && pastTournamants.PastTournamentUserList.Count > 0)
        {
            foreach (UserGame usergame in pastTournamants.PastTournamentUserList) 
            {
                _paginationPastTournaments.SetDataAt(index, -1, usergame, this);
                index++;
            }
        }

        _paginationPastTournaments.SetBusy(false);
        StatusDialog.Hide();
    }

   #region Header

    private void FillHeaderData(PastTournament pastTournament)
    {
        // Copies teams, date and scores from the event list into a GameEvent, the form the
        // header's SetAsset takes.
        GameEvent gameEvent = new GameEvent();
        gameEvent.HomeTeam = pastTournament.HomeTeam;
        gameEvent.AwayTeam = pastTournament.AwayTeam;
        gameEvent.UTCStartDate = pastTournament.Date.ToString();
        gameEvent.Htscore = pastTournament.Htscore;
        gameEvent.Atscore = pastTournament.Atscore;

        if(_AvalibleGamesHeader != null)
        {
            _AvalibleGamesHeader.SetAsset(this, gameEvent);
        }

    }

    private void FillHistoryHeader(PastTournament pastTournament, UserGame userGames)
    {
        // Both the event list and the game are needed; if either is null, the header is left as it
        // was.
        if(pastTournament != null && userGames != null)
        {
             _TournamentName.text = string.IsNullOrEmpty(userGames.Gn)?  string.Empty: userGames.Gn;

            GameEvent gameEvent = new GameEvent();
            gameEvent.HomeTeam = pastTournament.HomeTeam;
            gameEvent.AwayTeam = pastTournament.AwayTeam;
            gameEvent.UTCStartDate = pastTournament.Date.ToString();
            gameEvent._UserGame = userGames;
            gameEvent.Htscore = pastTournament.Htscore;
            gameEvent.Atscore = pastTournament.Atscore;

            if(_viewHistoryHeader != null)
            {
                _viewHistoryHeader.SetAsset(this, gameEvent);
            }
        }
    }
    #endregion

    #region IBonusPicks
    public void FillHeaderData(GetBonusPicks data)
    {
        // IBonusPicks callback; keeps the data for redrawing the header on later bonus-picks
        // visits.
        mBonusPicks = data;
        if(_viewHistoryHeader != null)
        {
            _viewHistoryHeader.SetAsset(this, data);
        }
    }
    #endregion

    #region Feature Games Variants

    private void SetUpSwipeViewHandler()
    {
        _SwipeHandler.RegisterSwipeListener(this);

        int count=0;

        // The tab count depends on the sport: FOOTBALL gets three tabs including bonus picks,
        // SOCCER gets two, and any other sport gets none. For SOCCER the loop adds Oid 1 (result)
        // and Oid 2 (history) only.
        if("FOOTBALL".Equals(UserProperty.CurrentSportName))
        {
            count = 3;
        }
        else if("SOCCER".Equals(UserProperty.CurrentSportName))
        {
            count = 2;
        }

        for(int i=1; i<=count; ++i)
        {
            SwipeItem swipeItem = new SwipeItem();
            swipeItem.Oid = i;

            switch (i)
            {
            case 1:
                swipeItem.Name = Localization.Get("COMMON_BUTTON_RESULT_TITLE");
                break;
            
            case 2:
                // FOOTBALL uses a different localization key for the history title.
                if("FOOTBALL".Equals(UserProperty.CurrentSportName))
                {
                     swipeItem.Name = Localization.Get("POP_UP_BET_HISTORY_TITLE_VAR_C");
                }
                else
                {
                    swipeItem.Name = Localization.Get("POP_UP_BET_HISTORY_TITLE");
                }
                break;

            case 3:
                swipeItem.Name = Localization.Get("MENU_ITEM_BONUS_PICKS");
                break;
            }

            _SwipeHandler.AddItem(swipeItem); 
        }

        _SwipeHandler.Refresh();
    }


    public void OnFeatureGameSelect(string eventId)
    {
        OnClickGameEvent(eventId);
    }

    #endregion

    #region Featured Games Events
    public virtual void OnClickGameEvent(string eventId)
    {
        // The event id is kept so that later pagination pages ask for the same event; the first
        // request covers items 1 to 10.
        mCurrentEventId = eventId;
        GetPastTournamentsList(eventId, 1, 10);
    }
    #endregion

    #region Auto Generated
    private void ResetAvalibleGames()
    {
        // Runs when the featured-games view is shown, releasing the event-list pagination.
        _paginationPastTournaments.DeInit();
    }
    #endregion
}
