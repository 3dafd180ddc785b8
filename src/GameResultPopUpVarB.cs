/*
 * Fetches one game's result from the server and shows it in a popup with header text, date and
 * time, the two teams and a leaderboard. GameResultReq keeps the optional header item and label,
 * then posts the request; GameResultListener parses the reply, updates that header, and hands the
 * details to SetAsset only when there are leaderboard rows. SetAsset fills the labels and adds one
 * row per entry to the table, with a money-line separator row placed by MLindex. The busy dialog
 * opened by the request is hidden by the listener on every status and again at the end of
 * SetAsset.
 */
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using SimpleJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameResultPopUpVarB : AssetParser
{
	/// <summary>
	/// Inspector references for the popup, grouped by section; SetAsset checks several of them for
	/// null before use, so those may be left unassigned.
	/// </summary>
	[Serializable]
	public class ResultPopUp
	{
		[Header("Header")]
		public UIButton PopUpCloseBtn;
		public UILabel MsgHeaderText;
		public UILabel MsgHeaderSubtext;
		public DateTimeLabel Date;
		public DateTimeLabel Time;

		[Header("Game Details")]
		public UILabel HomeTeamname;
		public UISprite HomeTeamsprite;
		public UILabel AwayTeamname;
		public UISprite AwayTeamsprite;

		[Header("Leader Board Contents")]
		public UITable LeaderBoardTable;
		public GameObject LeaderBoarditemPrefab;
		public GameObject LeaderBoarditemEmbededPrefab;
		public GameObject MoneyLineSprite;

		[Header("Footer")]
		public UIButton Continue;
        /// <summary>
        /// Shown in place of the Continue button during demo play; see Start.
        /// </summary>
        public GameObject demoGo;
	}

	public ResultPopUp _gameResultVarB;

	/// <summary>
	/// Set by each GameResultReq call and read when its response arrives, so a later request
	/// replaces the target of an earlier one.
	/// </summary>
	TeamHeaderItem teamheaderItem;
	UILabel userGameName;

	void Start()
	{
        // In demo play the demo object replaces Continue, but only when one is assigned; otherwise
        // Continue stays visible.
        if (Constants.IsDemoGamePlay && _gameResultVarB.demoGo!=null)
        {
            _gameResultVarB.demoGo.SetActive(true);
            _gameResultVarB.Continue.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Web Service Games The history req.
	/// </summary>
	/// <param name="UserGameId">User game identifier.</param>
	/// <param name="TeamHeaderitem">workaround for updateing the growl message header!!!! ;)</param>
	public void GameResultReq(string UserGameId,bool ispush=false, TeamHeaderItem teamHeaderitem=null,UILabel userGamelable=null)
	{
		PickitUtils.Log("GameResult called",300);
		// A null header item means the response leaves the caller's header untouched.
		teamheaderItem =teamHeaderitem;
		userGameName=userGamelable;
		StatusDialog.Show(null, null);
		HTTPRequest objRequest = new HTTPRequest();
		// The request body starts as an empty JSON object, and each field is added as a string
		// value.
		JSONNode GameResultJson = JSONNode.Parse("{}");
		GameResultJson.Add ("garsaVikToken", PlayerPrefs.GetString("SESID"));
		GameResultJson.Add ("userGameId", UserGameId);
		GameResultJson.Add ("gpt", "PLAYBYPLAY");
		// The push field is sent only when it is true; when it is false the field is left out.
		if(ispush==true){ GameResultJson.Add ("push", "true");}
		objRequest.jsonData = GameResultJson.ToString ();			
		objRequest.requestMethod = HTTPRequestMethod.GAME_HISTORY_GAME_RESULT;
		objRequest.responseCB = GameResultListener;
		HTTPManager.Instance.PostRequest (objRequest, 50);
		StatusDialog.Show(null, null);
	}
	
	void GameResultListener(HTTPResponse response)
	{
		// A status other than those listed shows nothing and only falls through to hiding the
		// dialog.
		switch (response.responseStatus) {
			
		case ResponseStatus.Success:
			string json = response.responseData;
			GameResultDetails gameResultDetails = GameResultDetails.JSONToGameResultDetails(json);
			//Update the userGamename to Headers
			if(teamheaderItem!=null){userGameName.text=gameResultDetails.UserGameName;teamheaderItem.SetAsset<GameResultPopUpVarB>(this,gameResultDetails);}
			// The leaderboard is built only when there is at least one result row, so an empty
			// result leaves the prefab defaults in place.
			if(gameResultDetails != null && gameResultDetails.Gr!=null && gameResultDetails.Gr.Count>0)
				{this.SetAsset<GameResultDetails>(null, gameResultDetails);}		
			if (response.alertinfo != null) {
				AlertDialog.Create (response.alertinfo);
			}
			break;
			
		// Failure and server errors show only the server's alert, if it sent one.
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if (response.alertinfo != null) {
				AlertDialog.Create (response.alertinfo);
			}
			break;
			
		}
		
		// Reached on every status, so the busy dialog never stays open after a reply.
		StatusDialog.Hide ();
	}

	public void Onclickclose()
	{
		NGUITools.Destroy (this.gameObject);
	}

	public void OnclickContinue ()
	{
		// Returning to the lobby also ends demo mode, so the next game is played normally.
		ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
        if (Constants.IsDemoGamePlay)
        {
            Constants.IsDemoGamePlay = false;
            OnBoardViewController.ClearOnBoardView();
			OnBoardViewController.SkipOnBoard(UserProperty.CurrentSportName);
        }
	}

    public void ReplayDemoGame()
    {
        // Raises the demo start flag before this popup is destroyed, then clears the onboarding
        // view for the current sport.
        DemoGameHandler.Instance.IsStartGameEvent = true;
        NGUITools.Destroy(this.gameObject);        
        OnBoardViewController.ClearOnBoardView();
		OnBoardViewController.SkipOnBoard(UserProperty.CurrentSportName);
    }

	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}

	public override void Reset ()
	{
		// Destroys every child of the table, which includes the money-line separators as well as
		// the result rows.
		List<Transform> children = _gameResultVarB.LeaderBoardTable.GetChildList ();
		foreach (Transform child in children) 
		{
			NGUITools.Destroy (child.gameObject);
		}
	}

	/// <summary>
	/// True as soon as the table holds any child, whether it is a result row or a separator.
	/// </summary>
	public bool ChildIgnore()
	{
		if (_gameResultVarB.LeaderBoardTable.GetChildList ().Count > 0) {
			return true;		
		}
		return false;
	}

	public override void DeInit ()
	{
	}

	public override void SetAsset<T> (T target, params object[] dataList)
	{
		// Entries that are null or not GameResultDetails are skipped, so callers may pass mixed
		// lists.
		for (int i =0; i<dataList.Length; i++) {
			object obj = dataList[i];
			if(obj == null)
				continue;

			if(obj is GameResultDetails)
			{
				// True until the separator has been added; each row receives the current value.
				// With MLindex 2 and four rows, rows 0 and 1 get true, the separator follows row
				// 1, and rows 2 and 3 get false. MLindex 0 puts the separator first, and any value
				// past the last row never adds one.
				bool moneyIndexinCurrentRow=true;
				GameResultDetails gameResultDetails = obj as GameResultDetails;

				// Empty header strings keep the text already on the labels.
				if(!string.IsNullOrEmpty(gameResultDetails.Msg))
				{
					_gameResultVarB.MsgHeaderText.text = gameResultDetails.Msg;
				}
				
				if(!string.IsNullOrEmpty(gameResultDetails.St))
				{
					_gameResultVarB.MsgHeaderSubtext.text = gameResultDetails.St;
				}

				// The date is read as an integer UTC time and converted to local time; text that
				// is not numeric leaves both labels unchanged.
				if(!string.IsNullOrEmpty(gameResultDetails.Date) && _gameResultVarB.Date!=null){
					long time = 0;
					if(Int64.TryParse(gameResultDetails.date,out time )){
						DateTime localTime =PickitUtils.ConvertUTCToLocalTime( time );
						FillDateTime (_gameResultVarB.Date, localTime);
						FillDateTime (_gameResultVarB.Time, localTime);
					}	
				}
				
				// The team colour is applied only when a hex code is present; otherwise the sprite
				// keeps its colour.
				if(gameResultDetails.homeTeamData != null && _gameResultVarB.HomeTeamname != null)
				{
					_gameResultVarB.HomeTeamname.text = gameResultDetails.HomeTeamData.TeamName;
					if(!string.IsNullOrEmpty(gameResultDetails.HomeTeamData.TeamJessycode) && _gameResultVarB.HomeTeamsprite != null){
						_gameResultVarB.HomeTeamsprite.color = PickitUtils.HexToColor(gameResultDetails.HomeTeamData.TeamJessycode);
					}
				}
				
				if(gameResultDetails.AwayTeamData != null && _gameResultVarB.AwayTeamname != null)
				{
					_gameResultVarB.AwayTeamname.text = gameResultDetails.AwayTeamData.TeamName;
					if(!string.IsNullOrEmpty(gameResultDetails.AwayTeamData.TeamJessycode) && _gameResultVarB.AwayTeamsprite != null){
						_gameResultVarB.AwayTeamsprite.color = PickitUtils.HexToColor(gameResultDetails.AwayTeamData.TeamJessycode);
					}
				}
				
				if(gameResultDetails.Gr!=null && gameResultDetails.Gr.Count>0){
					GameObject leaderBoardItemHandler=null;
					if(gameResultDetails.MLindex==0){		
						GameObject embededObject=null;
						embededObject = NGUITools.AddChild(_gameResultVarB.LeaderBoardTable.gameObject,_gameResultVarB.MoneyLineSprite);		
						embededObject.GetComponent<LeaderBoardExpandedItemHandler>()._leaderItems.CurrencyCode.text=gameResultDetails.cs;
						moneyIndexinCurrentRow = false;
					}
					for(int i1=0;i1<gameResultDetails.Gr.Count;i1++){				
						leaderBoardItemHandler=NGUITools.AddChild(_gameResultVarB.LeaderBoardTable.gameObject,_gameResultVarB.LeaderBoarditemPrefab);
						// Each row receives the currency, its index, whether it comes before the
						// separator, and its own result entry.
						leaderBoardItemHandler.GetComponent<AssetParser>().SetAsset<GameResultPopUpVarB>(this,gameResultDetails.Cs,i1,moneyIndexinCurrentRow,gameResultDetails.Gr[i1]);
						
						if(moneyIndexinCurrentRow)
						{
							if(gameResultDetails.MLindex.Equals(i1+1)){	
								GameObject embededObject=null;
								embededObject = NGUITools.AddChild(_gameResultVarB.LeaderBoardTable.gameObject,_gameResultVarB.MoneyLineSprite);		
								embededObject.GetComponent<LeaderBoardExpandedItemHandler>()._leaderItems.CurrencyCode.text=gameResultDetails.cs;
								moneyIndexinCurrentRow = false;
							}
						}						
					}
				}
				
				// Reposition runs after all rows are added so the table lays out the new children.
				_gameResultVarB.LeaderBoardTable.Reposition();				
			}

		}
		StatusDialog.Hide();
	}
}
