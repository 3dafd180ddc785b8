/*
 * Simulates a game server offline: each public method takes a JSON request string and returns a
 * JSON response string, either read from bundled files in a sport folder or the shared common
 * folder, or built from in-memory state. Placing picks goes through AddPicks, which numbers each
 * pick from the pid counter, debits mDemoGameInfo.ChipsBal and records a pending BetHistory under
 * the current dref. SetPickScore later scores picks and adds their prizes into those same history
 * entries, and PickHistory pages them back out. Sport-specific odds, players, pick type
 * descriptions and events come from the abstract members that a subclass implements.
 * ResetDemoGamePlay restores the chip balance and clears scores, pick lists and history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarsaVik.GamePlay;
using GarsaVik.GameData;
using UnityEngine;

public abstract class AbstractDemoGamePlay
{
	protected readonly string URL_SCHEME_NAME = "file://";
	
	/// <summary>
	/// Resource file names, appended as-is to RESOURCE_PATH or COMMON_PATH; a few already carry a
	/// ".txt" extension and the rest have none.
	/// </summary>
	public const string gameInfo = "gameinfo";
	public const string featureGameList = "featuregame_list";
	public const string userGameSearchList = "usergame_search_list";
	public const string gameJoin = "gamejoinres";
	public const string quickPicks = "quickpicks";
	public const string oddsres = "oddsres.txt";
	public const string addpicksres = "addpicksres.txt";
	public const string pickhistory = "pickhistory.txt";
	public const string nopickhistory = "nopickhistory";
	public const string pastTournament = "pasttournaments_list";
	public const string gameResult = "gameresult";
	public const string inGameMenuRes = "in_game_menu_res";
	public const string inGameDemoMenuRes = "in_game_menu_demo";
	public const string leaderBoardRes = "leader_board";
	public const string sportsLobbyRes = "sportslobby";
	public const string leagueSelectRes = "leagueselect";
	public const string sfsResponse = "sfsresponseguestlogin";
	public const string selectsportRes = "selectsports";
	public const string noActiveGame = "noactivegames";
	public const string noFeatureGame = "nofeaturegames";
	public const string settingsmenulink = "settingsmenulinks";
	public const string settingsuptoggle = "settingstoggle";
	public const string loginguest = "guestlogin";
	public const string userprofile = "profile";
	public const string activegames = "activegames";
	public const string pickhistorydriveV2= "pickhistorydriveV2";
	public const string pickhistoryV2= "pickhistoryV2";
	public const string pickhistoryfeatureGameList= "pickhistoryfeatureGameList";

	public const string spotLightPicks = "spotLightPicks";
	public const string bonusPicksHistory = "bonusPicksHistory";
	public const string addSpotLightPicks = "addSpotLightPicks";
	public const string bonusPicksHistorytournaments = "bonusPicksHistorytournaments";

	public const string payoutRess= "payoutResponse";
	public const string playerRes= "playerResponse";

	public const string slotGameData="slotgamedata";
	public const string slotGameSpin="slotgamespin";


	/// <summary>
	/// Shared responses live in COMMON_PATH, and sport-specific ones in ROOT_FOLDER plus the folder
	/// name given to the constructor.
	/// </summary>
	protected const string ROOT_FOLDER = "Demo/";
	protected const string COMMON_PATH = "Demo/common/";

	/// <summary>
	/// Keyed by pick position; GetOddItem looks entries up here and returns null for any position
	/// that is missing.
	/// </summary>
	protected Dictionary<string,PickInfo> pickItemsList = new Dictionary<string, PickInfo>();
	
	protected string pref;
	/// <summary>
	/// Current drive reference; AddToPickHistory and SetPickScore both key pickHistoryListByDrive
	/// by this value, so it must be set before picks are added or scored.
	/// </summary>
	protected string dref;
	
	protected double prizeAmount;
	protected Team awayTeam;
	protected Team homeTeam;
	
	protected readonly string RESOURCE_PATH;
	protected IDemoGameInfo mDemoGameInfo;
	protected BetHistoryDriveList mBetHistoryDriveList = new BetHistoryDriveList();
	private int addChipCount = 3;
	private double userScore;
	/// <summary>
	/// Running pick id counter, pre-incremented per pick in AddPicks; ResetDemoGamePlay leaves it
	/// untouched, so ids keep rising across resets.
	/// </summary>
	protected int pid;
	protected List<Picks1> currentPicksList;
	protected List<Picks1> nextPicksList;
	protected List<Picks1> lastPicks;

	/// <summary>
	/// Per-drive pick history, newest entry first, each entry's id being the pick's pid as a
	/// string.
	/// </summary>
	protected Dictionary<string,List<BetHistory>> pickHistoryListByDrive = new Dictionary<string, List<BetHistory>>();
	private int testtt = 0;
	protected string[] eventsArr;
	/// <summary>
	/// Sent as the iv field of every odds response built by GetOdds.
	/// </summary>
	public const int IV =1000;
	protected AbstractDemoGamePlay(string folderName, IDemoGameInfo appSimulatorInfo)
	{
		// RESOURCE_PATH is still null here, and concatenating null in C# yields an empty string,
		// so a folderName of "soccer" gives "Demo/soccer/".
		RESOURCE_PATH =  RESOURCE_PATH + ROOT_FOLDER + folderName + "/" ;
		mDemoGameInfo = appSimulatorInfo;
	}

	protected void ResetDemoGamePlay(){
		// Only the chip balance, score, pick lists and history are reset; pid, prizeAmount,
		// addChipCount and testtt keep their values.
		mDemoGameInfo.ChipsBal = 800000;
		userScore = 0;
		currentPicksList = null;
		lastPicks = null;
		nextPicksList = null;
		if (mBetHistoryDriveList.DriveList  != null) {
			mBetHistoryDriveList.DriveList.Clear();
		}
		pickHistoryListByDrive.Clear();
	}

	protected double UserScore{
		get{return userScore;}
	}

	/// <summary>
	/// Each read changes state: starting from 3 the reads return 2, 1, 0, then 0 again while the
	/// counter is reset to 3, so the cycle is 2, 1, 0, 0, 2, and so on.
	/// </summary>
	protected int AddChipCount{
		get{
			if(addChipCount >0){
				return --addChipCount;
			}
			int r = addChipCount;
			addChipCount = 3;
			return r;
		}
	}

	public virtual string GetOdds (string jsonData)
	{

		OddRequest oddsReq = JsonUtility.FromJson<OddRequest>(jsonData);
		string odds = string.Empty;
		// Only quick-pick requests get a response; any other category returns an empty string.
		if(oddsReq.pc.Equals(PickCategory.QP.ToString())){	
			// Odds and players both come from the subclass for the requested pick position.
			OddsInfo oddsInfoResponse = GetOddsInfoByPosition(oddsReq.pp);
			oddsInfoResponse.plyrs = GetPlayers(oddsReq.pp);		
			switch(mDemoGameInfo.SelectGame){
			case SylaTixDemo.Soccer:
				oddsInfoResponse.dref = dref;
				break;
			}
			oddsInfoResponse.pc = oddsReq.pp;//@hack: temporarily removed 'QP' from pc(Pick Category) and added pp to it. 		
			oddsInfoResponse.iv = IV;//input value
			//@hack: added below code to add the userGameId inside in response
			oddsInfoResponse.userGameId = mDemoGameInfo.UserGameId;     
			odds = JsonUtility.ToJson(oddsInfoResponse);
		}
		return odds;
	}


	public virtual string AddPicks (string jsonData)
	{
		AddPicksRequest req = JsonUtility.FromJson<AddPicksRequest>(jsonData);
		string r = string.Empty;
		double totalPickAmt = 0.0;
		AddPicksResponse res = new AddPicksResponse ();
		res.userGameId=mDemoGameInfo.UserGameId;
		// The acc field is set to 0 only in demo mode; otherwise it keeps its default.
		if(Constants.IsDemoGamePlay){
			res.acc = 0;
		}
		res.pl = 25;
		res.dref = string.Empty;

		switch(mDemoGameInfo.SelectGame){

		case SylaTixDemo.Soccer:
			res.dref = dref;
			break;
		}


		// Each pick gets the next pid before its history entry is recorded, so the history id
		// matches the pid that SetPickScore later looks up.
		foreach(Picks1 p in req.picks){
			p.pid =++pid;
			totalPickAmt+= p.tpa;
			AddToPickHistory(p);
			for(int i=0;i<p.pi.Count;i++){
				// Descriptions are filled after the history entry is built; the history uses pt
				// and pa only, so it does not depend on them.
				p.pi[i].desc = GetPickTypeDescription(p.pi[i].pt);
			}
		}		

		// The total of every pick's tpa is deducted in one step; the balance is not checked and
		// can go negative.
		mDemoGameInfo.ChipsBal -= totalPickAmt;
		res.chipsbal = mDemoGameInfo.ChipsBal;
		res.pr = req.picks;
		res.pc = req.pc;
		//@hack:storage picks to use in case of placing same pick set again by quick pick button
		if(nextPicksList == null){
			// The first batch keeps a reference to the request's own list, and later batches are
			// appended onto it.
			nextPicksList = req.picks;
		}else{
			nextPicksList.AddRange(req.picks);
		}

		// Serialization happens before ClosePickWindow, so the response reflects the state before
		// the subclass closes the window.
		r = JsonUtility.ToJson(res);
		switch(mDemoGameInfo.SelectGame){
		case SylaTixDemo.Football:
			ClosePickWindow();
			break;
		case SylaTixDemo.Soccer:
			ClosePickWindow();
			break;
		}
		return r;
	}


	private void AddToPickHistory(Picks1 pick){
		string pt = string.Empty;
		BetHistory newHistory = new BetHistory();
		// The pick's item types are joined with commas into pos, for example types "A" and "B"
		// give "A,B", while each item also gets its own history row with a pending status.
		newHistory.pi = new BetHistoryPickItem[pick.pi.Count];
		for(int i=0;i<pick.pi.Count;i++){
			pt+=pick.pi[i].pt;
			BetHistoryPickItem item = new BetHistoryPickItem ();
			item.pos = pick.pi[i].pt;
			item.pa = pick.pi[i].pa;
			item.sts = Localization.Get("COMMON_STATUS_PENDING");
			newHistory.pi [i] = item;
			if(i!=pick.pi.Count-1){
				pt+=",";
			}
		}
		newHistory.id = pick.pid.ToString();
		newHistory.pa = pick.tpa;
		// Pending status is a localized text; SetPickScore later parses sts as a number, and this
		// text parses to 0 there.
		newHistory.sts = Localization.Get("COMMON_STATUS_PENDING");
		List<BetHistory> betHistoryList = null;
		if(pickHistoryListByDrive.ContainsKey(dref)){
			betHistoryList = pickHistoryListByDrive[dref];
		}else{
			betHistoryList = new List<BetHistory>();
			pickHistoryListByDrive.Add(dref,betHistoryList);
		}
		newHistory.pos = pt; 
		// Inserting at index 0 keeps each drive's list newest first, which PickHistory pages
		// through from the front.
		betHistoryList.Insert (0, newHistory);
	}

	public virtual string RepeatPicks (string jsonData)
	{
		AddPicksRequest req = JsonUtility.FromJson<AddPicksRequest>(jsonData);
		// The request's picks are replaced by lastPicks and go through AddPicks again, so they get
		// new pids, are charged again and are added to history again.
		req.picks = lastPicks;
		return AddPicks(JsonUtility.ToJson(req));
	}

	public virtual string PickHistory(string jsonData){
		string r = string.Empty;
		// A null request or an empty JSON object yields an empty string.
		if(jsonData!=null){
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if(node!=null && node.Count>0){				
				// The drive id comes from the request, not from dref, so history of any earlier
				// drive can be asked for.
				string drid = node["drid"].Value;			
				if(pickHistoryListByDrive.ContainsKey(drid)){
					List<BetHistory> betHistoryList= pickHistoryListByDrive[drid];

					SimpleJSON.JSONNode req = SimpleJSON.JSONNode.Parse(jsonData);
					int fromIndx = req ["fromIndx"].AsInt;
					int toIndx = req ["toIndx"].AsInt;
					if(toIndx>betHistoryList.Count){
						toIndx = betHistoryList.Count;
					}				
					SimpleJSON.JSONNode res = SimpleJSON.JSONNode.Parse ("{}");
					res.Add ("total", betHistoryList.Count.ToString());
					res.Add ("fromIndx", fromIndx.ToString());
					res.Add ("toIndx", toIndx.ToString());
					// Paging treats fromIndx as 1-based and reads indices fromIndx-1 through
					// toIndx-1. For fromIndx=1 and toIndx=10 with 4 entries, toIndx clamps
					// to 4 and entries 0..3 are returned. The echoed fromIndx and toIndx are the
					// values before the shift.
					int rest = toIndx-1;
					if (fromIndx > 0) {
						fromIndx = fromIndx -1;
					}
					
					SimpleJSON.JSONNode history = SimpleJSON.JSONNode.Parse("[]");
					
					for(int j = fromIndx; j <= rest; j++){
						BetHistory bh = betHistoryList.ElementAt(j);
						SimpleJSON.JSONNode item = SimpleJSON.JSONNode.Parse("{}");
						item.Add("id",bh.id);
						item.Add("pos",bh.pos);
						item.Add("pa",bh.pa.ToString());
						item.Add("sts",bh.sts);
						history.Add(item);
					}					
					res.Add ("history", history);
					r = res.ToString();								
				}else{
					// With no history for the drive, the shared empty-history template is returned
					// with its message value replaced by a localized text.
					r =  PickitUtils.ReadFile(COMMON_PATH + nopickhistory);					
					SimpleJSON.JSONNode b =SimpleJSON.JSONNode.Parse(r);					
					if(b!=null && b.Count>0){						
						if(b["message"] !=null){							
							if(b["message"]["value"] !=null){								
								b["message"]["value"].Value = Localization.Get("PAST_PICKS_NO_PICKS_AVAILABLE");
								r = b.ToString();
							}
						}
					}
				}
			}			

		}

		return r;
	}

	public virtual string GetPickHistoryRawData(){
		string r = string.Empty;
		// The first call reads the first raw file and every later call reads the second, because
		// testtt is set to 1 and nothing shown resets it.
		if(testtt == 0){
			r = PickitUtils.ReadFile(RESOURCE_PATH + "pickhistory_raw");
		}else{
			r = PickitUtils.ReadFile(RESOURCE_PATH + "pickhistory_raw1");
		}
		testtt = 1;
		return r;
	}

	public string GetPastTournamentsList (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + pastTournament);

		return r;
	}

	public string GetSlotGameData (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + slotGameData);
		return r;
	}
	public string GetSpinData (string JSONData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + slotGameSpin);
		return r;
	}



	public static string GetSportsLobbyList (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + sportsLobbyRes);
		return r;
	}

	public string GetLeagueList (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + leagueSelectRes);
		return r;
	}

	public static string GetSfsData (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + sfsResponse);
		return r;
	}

	public static string GetSelectSportResponse (string jsonStr)
	{
		string r = null;
		// Returns null when the request parses to nothing or to an empty object.
		SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(jsonStr);
		if(jsonNode !=null && jsonNode.Count>0){		
			jsonNode.Add("garsaVikToken","fsdf");	
			// A leagueId is moved into both the sports and the league fields, and it also sets the
			// global current sport name and switches the app into demo play.
			if(jsonNode["leagueId"] !=null){
				string leagueName = jsonNode["leagueId"].Value;
				jsonNode.Remove("leagueId");
				jsonNode.Add("sports",leagueName);
				jsonNode.Add("league",leagueName);	
				
				UserProperty.CurrentSportName = leagueName;
				Constants.IsDemoGamePlay = true;	
			}				

			r = jsonNode.ToString();

		}
		return r;
	}

	public static string GetSettingsMenuLink (string jsonData)
	{

		string r = PickitUtils.ReadFile(COMMON_PATH+settingsmenulink);
		return r;
	}

	public string GetSetUserProfileData (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + settingsuptoggle);
		return r;
	}

	public static string GetGuestLogin (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + loginguest);
		return r;
	}

	public string GetUserProfile (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + userprofile);
		return r;
	}

	public virtual string GetFeatureGameList (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + featureGameList);
		SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(r);
		if(node!=null){
			SimpleJSON.JSONArray jarr = node["gameEvents"].AsArray;
			if(jarr!=null && jarr.Count > 0){	
				// The first game event's start is moved to 30 seconds from now, converted with
				// PickitUtils.ConvertLocalTimeToUTC, so the bundled data always shows a game about
				// to start.
				jarr [0] ["utcStartDate"].Value = PickitUtils.ConvertLocalTimeToUTC (System.DateTime.UtcNow.AddSeconds(30)).ToString ();
			}
			r = node.ToString();
		}

		return r;
	}

	public virtual string GetNoFeatureGameList (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + noFeatureGame);
		return r;
	}

	public virtual string GetUserGameSearchList (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + userGameSearchList);
		SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(r);
		if(node!=null){
			if(node["gameEvent"] !=null){
				SimpleJSON.JSONNode gameEvNode = node["gameEvent"];
				if(gameEvNode["utcStartDate"] !=null){
					// The event start is moved 20 seconds ahead, and the first user game's pot
					// size and messages are filled from mDemoGameInfo and the localization table.
					gameEvNode["utcStartDate"].Value = PickitUtils.ConvertLocalTimeToUTC (System.DateTime.UtcNow.AddSeconds(20)).ToString ();
				}
				SimpleJSON.JSONArray jarr = gameEvNode["userGames"].AsArray;
				if(jarr!=null && jarr.Count > 0){	
					if(jarr[0]["potSize"] !=null){
						jarr[0]["potSize"].Value = mDemoGameInfo.MaxPrizeAmount.ToString();
					}	
					if(jarr[0]["gameStartMsg"] !=null){
						jarr[0]["gameStartMsg"].Value = Localization.Get ("SOCCER_DEMO_GAMESTART_MSG");
					}
					if(jarr[0]["driveDurationMsg"] !=null){						
						jarr[0]["driveDurationMsg"].Value = Localization.Get ("SOCCER_DEMO_DRIVE_DURATION_MSG");
					}
				}
			}
			r = node.ToString();
		}
		return r;
	}

	public string GetPayouts (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + payoutRess);
		return r;
	}

	public string GetProjectedPlayers (string JSONData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + playerRes);
		return r;
	}
	
	public virtual string GetActiveGames (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + activegames);
		return r;
	}

	public virtual string GetPickHistoryDriveList (string jsonData)
	{
		string r = string.Empty;
		// The in-memory drive list is serialized when it has entries; otherwise the shared empty
		// template is returned with a localized no-drive message.
		if(mBetHistoryDriveList.DriveList !=null && mBetHistoryDriveList.DriveList.Count > 0){
			r = JsonUtility.ToJson(mBetHistoryDriveList);
		}else{
			r =  PickitUtils.ReadFile(COMMON_PATH + nopickhistory);
			SimpleJSON.JSONNode b =SimpleJSON.JSONNode.Parse(r);
			
			if(b!=null && b.Count>0){
				
				if(b["message"] !=null){
					
					if(b["message"]["value"] !=null){
						
						b["message"]["value"].Value =  Localization.Get("PAST_PICKS_NO_DRIVE_AVAILABLE");
						r = b.ToString();
					}
				}
			}

		}
		return r;
	}

	public virtual string GetPickHistoryList (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + pickhistoryV2);
		return r;
	}

	public virtual string GetPickHistoryFeatureGameList (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + pickhistoryfeatureGameList);
		return r;
	}
	
	public virtual string GameResult (string jsonData)
	{
		string r = PickitUtils.ReadFile(COMMON_PATH + gameResult);
		return r;
	}

	public abstract string GameJoin();

	public abstract string GetPicks(string jsonData);
	public abstract string GetTeamByLeague (string leagueName);

	public abstract string GameInfo (string jsonData);

	public abstract string GameResultFantasy(string jsonData);
	public abstract string GameResultRealMoney(string jsonData);
	public abstract string PlayRecap(string jsonData);
	public abstract string GetUserGamesHistorySocial (string jsonData);
	public abstract string GetUserGamesHistoryFantasy (string jsonData);
	public abstract string GetUserGamesHistoryRealMoney (string jsonData);

	/// <summary>
	/// Called by AddPicks after each Football or Soccer pick batch.
	/// </summary>
	public abstract void ClosePickWindow();

	/// <summary>
	/// GetOddsInfoByPosition and GetPlayers together build the GetOdds response for one pick
	/// position.
	/// </summary>
	public abstract OddsInfo GetOddsInfoByPosition(string pickPosition);
	public abstract List<PlayersDet> GetPlayers (string pickPosition);

	

	public abstract string GetInGameMenu ();
	public abstract string GetLeaders ();

	public abstract void ResetGame();
	
	//should be implemented in concrete class
	public abstract string GetPickTypeDescription(string pt);

	public abstract float GetEvent (out string eventData);

	/// <summary>
	/// Returns null when pp is unknown, otherwise a new one-item list whose fields are copied from
	/// the stored PickInfo and whose description comes from the subclass.
	/// </summary>
	protected List<PickItem> GetOddItem(string pp){
		List<PickItem> pickItemLst = null;
		PickInfo p = null;
		if(pickItemsList.TryGetValue(pp, out p)){
			pickItemLst = new List<PickItem>();
			PickItem pitem = new PickItem();
			pitem.pt = p.pt;
			pitem.pv = p.pv;
			pitem.pvn = p.pvn;
			pitem.pvd = p.pvd;
			pitem.pp = pp;
			pitem.desc = GetPickTypeDescription(pitem.pt);
			pickItemLst.Add(pitem);
		}

		return pickItemLst;

	}
	public string GeneratePref(){
		// Returns a new GUID in its default hyphenated form, upper-cased.
		return System.Guid.NewGuid().ToString().ToUpper();
	}

	/// <summary>
	/// Scores only the last two picks in the list, or all of them when there are two or fewer:
	/// index starts at Count-2 and counts down once per pick, and items are scored only while it is
	/// 0. With 4 picks, index runs 2, 1, 0, 0, so picks 2 and 3 are scored.
	/// </summary>
	protected void SetPickScore(List<Picks1> picksList){		
		Dictionary<string,double> pickPrizeDic = new Dictionary<string, double>();
		int index = picksList.Count - 2;		
			if(index <0){
				index = 0;
			}			
			for(int i = 0; i <picksList.Count; i++){
				Picks1 p = picksList[i];
				double totPcikPrize = 0;
				for(int k = 0; k <p.pi.Count; k++){
					PickItem pitem = p.pi[k];
					if(index==0){
						
						// An item with pvn 1.5 and pa 100 scores 150; that amount is added to ps,
						// userScore and the pick total, and prizeAmount grows by a flat 2000 per
						// scored item.
						double gainPrize = (pitem.pvn * pitem.pa);
						pitem.ps =gainPrize;
						userScore +=gainPrize;
						totPcikPrize +=gainPrize;
						prizeAmount +=2000;
					}
				}
				if(index > 0){
					index--;
				}			
				// Unscored picks are still added with a total of 0; Dictionary.Add throws on a
				// repeated pid.
				pickPrizeDic.Add(p.pid.ToString(),totPcikPrize);
			}
		
		if(pickHistoryListByDrive.Count>0 && pickHistoryListByDrive.ContainsKey(dref)){
			List<BetHistory> betHist = pickHistoryListByDrive[dref];
			for(int j=0;j<betHist.Count;j++){
				BetHistory bh =betHist[j];
				double prize = 0.0;
				// The prize is added to the numeric value of sts; a status that does not parse,
				// such as the pending text, counts as 0, so the first scoring replaces it with the
				// prize.
				if(pickPrizeDic.TryGetValue(bh.id, out prize)){
					double tp = 0;
					double.TryParse(bh.sts, out tp);
					bh.sts = (tp+prize).ToString();
				}
			}

		}		
		
	}

	//@hack added to get spot light gameevent	
	public virtual string GetSpotLightPicks (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + spotLightPicks);
		SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(r);
		if(node!=null){
			SimpleJSON.JSONArray jarr = node["bands"].AsArray;
			if(jarr!=null && jarr.Count > 0){	
				for(int i=0;i< jarr.Count; i++){
					// Every band's start is set to five minutes from now, converted with
					// PickitUtils.ConvertLocalTimeToUTC.
					jarr [i] ["utcStartDate"].Value = PickitUtils.ConvertLocalTimeToUTC (System.DateTime.UtcNow.AddMinutes(5)).ToString ();
				}
			}
			r = node.ToString();
		}
		return r;
	}

	public virtual string GetBnonusPicksHistory (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + bonusPicksHistory);
		return r;
	}

	public virtual string GetAddPicks (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + addSpotLightPicks);
		return r;
	}

	public virtual string GetBnonusPicksHistoryTournaments (string jsonData)
	{
		string r = PickitUtils.ReadFile(RESOURCE_PATH + bonusPicksHistorytournaments);
		return r;
	}

}
