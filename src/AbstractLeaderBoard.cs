/*
 * Fetches a game's leaderboard from a server and shows it either as a short list built into a UI
 * table or as an expanded pop-up listing all ranks the server returns. UpdateLeaderBoard chooses
 * the mode. The short board is requested through SendPlayFieldRequest with a rank count. The
 * expanded board asks for count 0 and goes through the same helper in demo play, or through the
 * GetExpandBoard coroutine's own JSON POST otherwise. Listeners parse the JSON into
 * GameLeaderBoardResponse, and each row, separator, menu item and pop-up is filled through its
 * AssetParser with this instance as target. A short-board response that arrives while the pop-up
 * is open closes and re-requests the pop-up so it shows the new data.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.GamePlay;
using GarsaVik.Asset;


/// <summary>
/// Abstract class for leader boards handler.
/// Create a any new Leader board extend with it.
/// </summary>
public abstract class AbstractLeaderBoard : MonoBehaviour, ILeaderBoard
{

    #region GarsaVik Variables
    /// <summary>
    /// Timeout in milliseconds for GetExpandBoard's POST. Elapsed time there is DateTime ticks
    /// divided by 10000, so 60000 here means 60 seconds.
    /// </summary>
    public const int REQUEST_MAX_POST_TIME	= 60000;  //Request send only 60 seconds;
    public const string LEADER_BOARD_PATH = "/ringitgames-leaderboard/";
    public const string METHOD_GET_LEADERS 	= "leaderboard/usergame"; 
	
    #endregion


    #region GarsaVik Component class
    /// <summary>
    /// Scene references set in the Inspector. shorLeaderBoardCount is the rank count requested for
    /// the short board, and LeaderBoardDesc is the label shown instead of rows when there are none.
    /// </summary>
    [Serializable]
    public class LeaderBoardComponents
    {
        public UITable LeaderBoardTable;
        public GameObject LeaderboardItemPrefab;
        public GameObject LeaderboardMenuItemPrefab;
        public GameObject MoneyLineSprite;
        public GameObject ScoreTrackPopUp;
        public int shorLeaderBoardCount;
        public UILabel LeaderBoardDesc;
    }

	#endregion

    #region GarsaVik Member variables
    public LeaderBoardComponents _leaderBoardComponents;
	private bool isMainBoard;
	private GameObject leaderItem;
	[HideInInspector]
	public GameObject leaderMenuItem;
	[HideInInspector]
    public UIButton menuButton;
    private GameObject moneyLine;
    private GameObject expandedBoard;
    private string userGameID;
    /// <summary>
    /// Static, so it is shared by every leaderboard instance. It holds the button that is disabled
    /// during an expanded request and re-enabled when that request fails.
    /// </summary>
    public static UIButton viewAll;
    #endregion
    
    #region Leader board Interface function
    /// <summary>
    /// Stores the game id and mode, then sends one request. A non-null menuButton becomes the
    /// shared viewAll and is disabled. The short-board branch then enables viewAll, so it relies on
    /// viewAll having been set by this call or an earlier one.
    /// </summary>
    public void UpdateLeaderBoard(string userGameId, bool addMainBoard, UIButton menuButton = null)
    {
        if(menuButton != null)
        {
            viewAll = menuButton;
            viewAll.isEnabled = false;
        }
        userGameID = userGameId;
        isMainBoard = addMainBoard;
        GameLeaderBoardRequest lbReq = null;
        if(isMainBoard)
        {
            viewAll.isEnabled = true;
            lbReq = new GameLeaderBoardRequest(PlayerPrefs.GetString("SESID"),userGameId,addMainBoard,_leaderBoardComponents.shorLeaderBoardCount);
			SendPlayFieldRequest.GetLeaderBoard(lbReq,GetLeaderboardListener);
        }
        else
        {
            StatusDialog.Show();
            lbReq = new GameLeaderBoardRequest(PlayerPrefs.GetString("SESID"),userGameId,addMainBoard,0); //Send 0 to get all the leaders            
			if(Constants.IsDemoGamePlay)
			{
				SendPlayFieldRequest.GetLeaderBoard(lbReq,GetLeaderboardExpandedListener);
			}
			else
			{
				// Started by name, so the coroutine method must keep the name GetExpandBoard. It
				// receives the request already serialized to JSON.
				StartCoroutine("GetExpandBoard", lbReq.ToJSON);
			}
        }
    }
    #endregion

    #region LeaderBoard Listener
	public void GetLeaderboardListener(HTTPResponse response)
	{
		switch(response.responseStatus)
        {
        case ResponseStatus.Success:
            if(response.responseData != null && response.responseData.Length > 0) {
			    ParseLeaderBoardResponse(response.responseData);
            }
            break;
        case ResponseStatus.Fail:
        case ResponseStatus.ServerError:
            if(response.alertinfo != null) {
                AlertDialog.Create(response.alertinfo);
            }
            break;
        }
	}

    /// <summary>
    /// On Fail or ServerError the status dialog is hidden and the view-all button is enabled again.
    /// </summary>
    public void GetLeaderboardExpandedListener(HTTPResponse response)
    {
        switch(response.responseStatus)
        {
        case ResponseStatus.Success:
            StatusDialog.Hide();
            if(response.responseData != null && response.responseData.Length > 0) {
                ParseExpandedLeaderBoardRes(response.responseData);
            }
            break;
        case ResponseStatus.Fail:
        case ResponseStatus.ServerError:
            StatusDialog.Hide();
            if(viewAll != null) {
                viewAll.isEnabled = true;
            }
            if(response.alertinfo != null) {
                AlertDialog.Create(response.alertinfo);
            }
            break;
        }
    }
    #endregion

    #region GarsaVik Member functions
    /// <summary>
    /// Parses the expanded leader board res.
    /// </summary>
    /// <param name="jsonData">Json data.</param>
    private void ParseExpandedLeaderBoardRes(string jsonData)
    {
        if(_leaderBoardComponents == null)
            return;
        bool showMoneyLine = true;
        GameLeaderBoardResponse lbRes = JsonUtility.FromJson<GameLeaderBoardResponse>(jsonData);
        StatusDialog.Hide();
        // If a pop-up is already open, the parsed response is dropped. ParseLeaderBoardResponse
        // closes the old pop-up first when fresh data should be shown.
        if(expandedBoard == null)
        {
            GameObject popUpPanel = GameObject.Find ("CoreScreen_panel");
            expandedBoard = NGUITools.AddChild(popUpPanel, _leaderBoardComponents.ScoreTrackPopUp);
            expandedBoard.GetComponent<AssetParser>().SetAsset<ILeaderBoard>(this,lbRes);
        }
    }


    /// <summary>
    /// Rebuilds the short board, inserting the separator before the row at index mlindex. Rows
    /// before it get true as their money-line flag and later rows get false. For example, with four
    /// ranks and mlindex 2, rows 0 and 1 get true, the separator is added, and rows 2 and 3 get
    /// false.
    /// </summary>
    private void ParseLeaderBoardResponse(string jsonData)
    {
		if(_leaderBoardComponents == null)
			return;
        bool showMoneyLine = true;
		ResetLeaderScoreTrackerBoard();
        GameLeaderBoardResponse lbRes = JsonUtility.FromJson<GameLeaderBoardResponse>(jsonData);
        if(lbRes != null && lbRes.ranks.Count > 0)
        {
			_leaderBoardComponents.LeaderBoardDesc.enabled = false;
            for(int i = 0; i < lbRes.ranks.Count; i++)
            {
                if(lbRes.mlindex == i )
                {
					if(_leaderBoardComponents.MoneyLineSprite != null)
                   	{
						moneyLine = NGUITools.AddChild(_leaderBoardComponents.LeaderBoardTable.gameObject,_leaderBoardComponents.MoneyLineSprite);
						moneyLine.GetComponentInChildren<UILabel>().text = lbRes.cs;
					}
                    showMoneyLine = false;
                }
				leaderItem = NGUITools.AddChild(_leaderBoardComponents.LeaderBoardTable.gameObject, _leaderBoardComponents.LeaderboardItemPrefab);
				leaderItem.GetComponent<AssetParser>().SetAsset<ILeaderBoard>(this,lbRes,showMoneyLine,i);
			}

            // When mlindex equals the rank count, the separator goes after the last row and every
            // row keeps true. Any other value outside 0 to Count-1 adds no separator.
            if(lbRes.mlindex == lbRes.ranks.Count)
            {
				if(_leaderBoardComponents.MoneyLineSprite != null)
                {
					moneyLine = NGUITools.AddChild(_leaderBoardComponents.LeaderBoardTable.gameObject,_leaderBoardComponents.MoneyLineSprite);
					moneyLine.GetComponentInChildren<UILabel>().text = lbRes.cs;
				}
                showMoneyLine = false;
            }
			_leaderBoardComponents.LeaderboardMenuItemPrefab.SetActive(true);
			leaderMenuItem = _leaderBoardComponents.LeaderboardMenuItemPrefab;
			// menuButton comes from the menu item's own handler. SoccerLeaderBoardExpandedHandler
			// re-enables this button when the pop-up closes.
			menuButton = leaderMenuItem.GetComponent<LeaderBoardItemHandler>()._leaderBoardComponents.LeaderBoardMenu;
			leaderMenuItem.GetComponent<AssetParser>().SetAsset<ILeaderBoard>(this,lbRes);
			_leaderBoardComponents.LeaderBoardTable.repositionNow = true;
        }
        else
		{
			_leaderBoardComponents.LeaderBoardDesc.enabled = true;
			_leaderBoardComponents.LeaderboardMenuItemPrefab.SetActive(false);
		}
        // Passing viewAll makes UpdateLeaderBoard disable it again while the new expanded request
        // runs.
        if(expandedBoard != null)
        {
            //For showing the updated data
            CloseExpandedLeaderBoard();
            UpdateLeaderBoard(userGameID, false, viewAll);
        } 
    }

    /// <summary>
    /// The pop-up's handler re-enables menuButton and destroys the pop-up. Clearing the reference
    /// lets the next expanded response create a fresh one.
    /// </summary>
    public void CloseExpandedLeaderBoard()
    {
        if(expandedBoard != null)
        {
            expandedBoard.gameObject.GetComponent<SoccerLeaderBoardExpandedHandler>().Onclickclose();
            expandedBoard = null;
        }
    }

	public void ResetShortLeaderBoard()
	{
		List<UnityEngine.Transform> tableList = _leaderBoardComponents.LeaderBoardTable.GetChildList();
		if(tableList != null && tableList.Count > 0)
		{
			foreach(Transform item in tableList)
			{
				NGUITools.Destroy(item.gameObject);
			}
		}
		_leaderBoardComponents.LeaderBoardDesc.enabled = true;
		_leaderBoardComponents.LeaderboardMenuItemPrefab.SetActive(false);
	}
    #endregion
    #region Coroutine functions

    /// <summary>
    /// Gets the expand board.
    /// </summary>
    /// <returns>The expand board.</returns>
    /// <param name="request">Request.</param>
    public IEnumerator GetExpandBoard(string request)
    {
        string url = HTTPManager.GARSAVIK_LBD_SERVER_DEFAULT_URL;
        string path = url + LEADER_BOARD_PATH + METHOD_GET_LEADERS;
        SimpleJSON.JSONNode jsonData = SimpleJSON.JSONNode.Parse("{}");
        if(string.IsNullOrEmpty(path))
        {
            yield break;
        }
        
        Dictionary<string,string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type","application/json");
        headers.Add("Content-Length",request.Length.ToString("0"));
       
        byte[] reqData = System.Text.Encoding.UTF8.GetBytes(request);
        WWW www = new WWW(path, reqData, headers);
        DateTime dt = DateTime.Now;
        long reqSentInMS = dt.Ticks;
        long timeout = 0;
        long maxTimeOut = REQUEST_MAX_POST_TIME;
		while(!www.isDone)
		{
            // Ticks are 100-nanosecond units, so dividing by 10000 gives whole milliseconds. For
            // example, 600,005,000 elapsed ticks give 60000, which does not exceed the limit,
            // while 600,010,000 give 60001 and end the wait.
            timeout = (DateTime.Now.Ticks - reqSentInMS)/10000;
            if(timeout > maxTimeOut)
            {
                //Request time out.
                break;
            }
			yield return true;
		}
        // A timed-out request still has isDone false. It therefore takes the error branch with the
        // generic alert, as does any transport error.
        if(www.isDone && www.error == null)
        {
            StatusDialog.Hide();
            string response = www.text;
            if(!string.IsNullOrEmpty(response))
            {
                PickitUtils.Log("Expanded Leaderboard"+www.text,300);
                ParseExpandedLeaderBoardRes(response);
            }
        }
        else
        {
            StatusDialog.Hide();
            if(viewAll != null)
            {
                viewAll.isEnabled = true;
            }
            PickitUtils.Log("Expanded Leader Board Response"+www.error,300);
            AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_UNABLE_TO_PROCESS"));
            AlertDialog.Create(alertInfo);
        }
        www.Dispose();
    }
    #endregion

    void ShowMenyLine()
    {

    }
    /// <summary>
    /// Destroys every row of the short table and repositions it. ParseLeaderBoardResponse calls it
    /// first, so repeated responses replace rows rather than adding to them.
    /// </summary>
    void ResetLeaderScoreTrackerBoard()
    {
		List<Transform> childList = null;
        childList = _leaderBoardComponents.LeaderBoardTable.GetChildList();
		if(childList != null && childList.Count > 0)
		{
			for(int i =0; i < childList.Count; i++)
            {
                NGUITools.Destroy(childList[i].gameObject);
            }
            _leaderBoardComponents.LeaderBoardTable.Reposition();
		}
    }

    #region unity context menu
    [ContextMenu("GarsaVik Confluence")]
	void APIHelp ()
	{
		Application.OpenURL ("https://sylatix.example/wiki/pages/viewpage.action?spaceKey=TechDoc&title=API+for+LeaderBoard");
	}
    #endregion
}
