/*
 * Scene manager that loads the user's active games one page at a time, shows one list row per user
 * game through a PaginationHandler, and joins a game when one is picked. StartState runs Init,
 * which sets the mode header. ActiveGamesRequest posts a page request after a short delay. The
 * response arrives in ActiveGamesListener, which is also fed by UpdateView with data already held
 * in SFSManager.GameData. FillGameEvents then sets up or updates the handler and writes the rows.
 * mCurrJoinReq holds the last join request; Init and EndState clear it.
 */
using UnityEngine;
using GarsaVik.Pagination;
using GarsaVik.Notifications;
using GarsaVik.HTTPService;
using SFSAbstract;
using GarsaVik.GameData;
using GarsaVik;
using GarsaVik.Asset;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class PaginationTestScript : GarsaVikSceneManager, ISFSResponseListner
{

    #region Controls

    public GameObject _ParentGO;
    public UILabel _GameplayTypeHeader;

    public PaginationHandler _ActiveGamesPagingHandler;

    #endregion

    #region Private Members

    private GameHistoryDetails mGmdetails;
    private UserGame mSelectedUserGame;
    private SFSData mCurrJoinReq;
    #endregion

    #region Properties
    #region Private Properties
    /// <summary>
    /// Gives HTTPManager.Instance, or null when there is none; both branches of the conditional
    /// return the same value.
    /// </summary>
    private HTTPManager httpManager
    {
        get
        {
            return (HTTPManager.Instance == null) ? null : HTTPManager.Instance;
        }
    }
    #endregion
    #endregion

	#region Public Interface Methods
	#region UpdateView

	/// <summary>
	/// Handles only the active-games view. It reads SFSManager.GameData as an HTTPResponse and
	/// sends it through the same listener as a live request. Any other view reports Failed.
	/// </summary>
	public override UpdateViewStatus UpdateView(ViewID view, object data)
	{
		if (SylaTixtate.ActiveGames.ActiveGames == view)
		{
            ActiveGamesListener(SFSAbstract.SFSManager.GameData as HTTPResponse);
			return UpdateViewStatus.Complete;
		}
		return UpdateViewStatus.Failed;
	}
	#endregion
	#region Unity Interface
	void Awake()
	{
        // Registers this object as the ViewController's current scene manager as soon as it is
        // created.
        ViewController.pInstance.GarsaVikSceneManager = this;
	}

	#endregion





	#region GarsaVikSceneManager

	public override void StartState(object data)
    {
        Init();        
    }
	#endregion
	#endregion

	#region Private Methods
    #region Init
    /// <summary>
    /// The match on "PLAYBYPLAY" is exact and case-sensitive. Any other mode value, including a
    /// different casing, gets the drive-picks header.
    /// </summary>
    private void Init()
    {
        //Initiate request data
        mCurrJoinReq = null;

        //Initiate UI for the game play modes
        if (Constants.GameModeType.Equals("PLAYBYPLAY"))
        {
            _GameplayTypeHeader.text = Localization.Get("PLAY_MODE_PLAY_BY_PLAY");
        }
        else
        {
            _GameplayTypeHeader.text = Localization.Get("PLAY_MODE_DRIVE_PICKS_ONLY");
        }
    }

    #endregion

	#region Get Active Game

    public void OnScrillViewReachEnd()
    {
    }

    public void ActiveGamesRequest(PageData data)
    {
        StartCoroutine(SendReq(data));
    }

    /// <summary>
    /// The handler is marked busy before the 3-second wait and is only cleared in
    /// ActiveGamesListener. The body carries the session token from PlayerPrefs plus the page range
    /// as strings. For example, FromIndex 10 and ToIndex 19 send fi "10" and ti "19". The response
    /// callback is ActiveGamesListener.
    /// </summary>
    IEnumerator SendReq(PageData data)
    {
        _ActiveGamesPagingHandler.SetBusy(true);
        yield return new  WaitForSeconds(3);
        var jsonData = JSONNode.Parse("{}");
        jsonData.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
        jsonData.Add("fi", data.FromIndex.ToString());
        jsonData.Add("ti", data.ToIndex.ToString());

        HTTPRequest httpRequest = new HTTPRequest();
        httpRequest.jsonData = jsonData.ToString();
        httpRequest.requestMethod = HTTPRequestMethod.SOCIAL_ACTIVE_GAMES;
        httpRequest.requestType = HTTPRequestType.POST;
        httpRequest.responseCB = ActiveGamesListener;

        httpManager.PostRequest(httpRequest, 50, true);
    }

    /// <summary>
    /// On Success, builds GameEventDetails. In local test mode it takes the object ready-made from
    /// ObjectData; otherwise it parses the raw response text. Fail and ServerError show the
    /// server's alert if one came with the response. Any other status fills nothing.
    /// </summary>
    void ActiveGamesListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                {
                    string responseStr = response.responseData;
                    GameEventDetails details = null;

                    if (Constants.isTestLocal)
                    {
                        details = response.ObjectData as GameEventDetails;
                    }
                    else
                    {
                        details = GameEventDetails.JSONToGameEvents(responseStr);
                    }

                    FillGameEvents(details);

                    break;
                }

            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                {
                    if (response.alertinfo != null)
                    {
                        AlertDialog.Create(response.alertinfo);
                    }
                    break;
                }
        }

		// Reached for every status, so the busy flag set in SendReq and the loading dialog are
		// always cleared.
		_ActiveGamesPagingHandler.SetBusy(false);
		StatusDialog.Hide();
    }    

    /// <summary>
    /// If the event list is null, this returns without touching the handler and without setting
    /// IsLevelProcessed. The first filled page calls Init with this scene and the page data; later
    /// pages only update the page data.
    /// </summary>
    void FillGameEvents(GameEventDetails gameEventDet)
    {
        List<GameEvent> gameEventList = null;
        gameEventList = gameEventDet.GameEventList;        

        if (gameEventList == null)
        {
            return;
        }

        //Initiating Pagination
		if (!_ActiveGamesPagingHandler.IsIniated)
		{
            _ActiveGamesPagingHandler.Init(this,gameEventDet.PageData);
		}
		else
		{
			_ActiveGamesPagingHandler.UpdatePageData(gameEventDet.PageData);
		}
        // Rows are numbered from the page's FromIndex, one per user game across all events. For
        // example, FromIndex 10 with events holding 2 and 1 user games fills slots 10, 11 and 12.
        // Each row receives the event, the user game and its slot number.
        int listItemNo = gameEventDet.PageData.FromIndex;
        foreach (GameEvent gEvent in gameEventList)//Setting Active Games List
        {
            foreach (UserGame userGm in gEvent.UserGames)
            {
                _ActiveGamesPagingHandler.SetDataAt(listItemNo, -1, new object[] { gEvent, userGm, listItemNo });
				++listItemNo;
            }
        }

        _ActiveGamesPagingHandler.GetActiveTransforms();

        // Marks the level as processed only after a non-null list has been written to the handler.
        IsLevelProcessed = true;
    }
	#endregion
	#endregion

	#region Common Controls
	#region GarsaVikSceneManager

	public override void OnClickBackListener()
    {
    }
    #endregion

    #region Listners

    #region GameEventView/ActiveGameListListner

    /// <summary>
    /// Builds join data from the user game's id and server address. A private game ("PRI") that is
    /// not a rejoin asks for a password first and joins in GamePasswordListener. All other games
    /// join at once. mCurrJoinReq is stored before the join call, and the loading dialog is hidden
    /// if GameJoin returns false.
    /// </summary>
    private void OnClickUserGameItem(UserGame ug)
    {

        SFSData data = new SFSData
        {
            UserGameId = ug.UserGameId,
            ServerIp = ug.SFSServerIP,
            ServerPort = ug.SFSServerPort
        };

        if(!ug.IsReJoin && ug.GameMode.Equals("PRI"))
        {
            AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("COMMON_LABEL_ALERT_MSG_GAMEJOIN_PWD") + ug.Gn);
            alertInfo.message.Title = Localization.Get("COMMON_LABEL_ALERT_HEADER_GAMEJOIN_PWD");
            alertInfo.type = "password";
            alertInfo.actionCB = GamePasswordListener;
            // The first action carries the user game id, and alertInfo.data carries the prepared
            // join data that GamePasswordListener casts back.
            alertInfo.message.Actions[0].Command = ug.UserGameId;
            alertInfo.data = data;
            AlertDialog.Create(alertInfo);
        }
        else
        {
            StatusDialog.Show(Localization.Get("TITLE_LOADING"), Localization.Get("MSG_GAMEJOINING"));
            mCurrJoinReq = data;
            if (!SFSAbstract.SFSManager.RequestHandler.GameJoin(data))
            {
                StatusDialog.Hide();
            }
        }
        
    }

    /// <summary>
    /// Joins only when the info, the typed text and the command are all non-null. An empty password
    /// is non-null, so it is still sent. The password is written into the join data stored on the
    /// dialog before the join request.
    /// </summary>
    private void GamePasswordListener(AlertDialogInfo alertInfo)
    {
        if (alertInfo != null && alertInfo.inputText != null && alertInfo.command != null)
        {
            StatusDialog.Show(Localization.Get("TITLE_LOADING"), Localization.Get("MSG_GAMEJOINING"));
            string password = alertInfo.inputText;
            SFSData data = (SFSData)alertInfo.data;
            data.Password = password;
            mCurrJoinReq = data;
            if (!SFSManager.RequestHandler.GameJoin(data))
            {
                StatusDialog.Hide();
            }
        }
    }

    #endregion





    #region SFS

    #region OutProcess Listener
    /// <summary>
    /// Clears the shared game data that UpdateView reads, along with any pending join request.
    /// </summary>
    public override void EndState()
    {
        //When This Scene Begin to End
        SFSManager.GameData = null;
        mCurrJoinReq = null;
    }

    #endregion

    #region Listener

    protected override void SFSResponseListner(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
    {
    }
    #endregion

    #endregion
    #endregion
    #endregion
}
