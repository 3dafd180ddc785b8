/*
 * Holds game data objects built from server JSON text with SimpleJSON, and applies lobby settings
 * to shared static configuration. Most classes are private fields behind plain get/set properties
 * plus a static JSONTo... method. That method returns null for null input, parses the string and
 * copies keys into a fresh object. Parsers nest by turning a child node back into text with
 * ToString and parsing it again: GameEventDetails feeds Team and UserGame, while UserGame,
 * CreateOptions and SearchOptions feed Payout. LobbyDataInfo.SetLobbyResponse is the member here
 * that writes global state, storing lobby JSON on SFSManager and S3 path pieces on Constants.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace GarsaVik.GameData
{
	/// <summary>
	/// Team names, colors, art names and score as sent by the server. It is marked Serializable
	/// with public fields, so a serializer that reads public fields sees the same storage the
	/// properties wrap. The JSON keys read by JSONToTeam are short codes that don't always match
	/// the field names: tint color comes from "tc" and the helmet from "hn".
	/// </summary>
	[Serializable]
	public class Team
	{
		public String teamName;		//tn
		public String teamLocation;	//tl
		public String ta;
		public String tintColor;
		public String outLineColor;	//oc
		public String helmetName;
		public String tbgc;
		public String tsc;
		public String tfc;
		public String tj;
		public String ttc;
		public int score;
		public Team () {
		}
		public String TeamName
		{
			get { return this.teamName; }
			set { this.teamName = value; }
		}
		public String TeamLocation
		{
			get { return this.teamLocation; }
			set { this.teamLocation = value; }
		}
		public String TeamAbbr
		{
			get { return this.ta; }
			set { this.ta = value; }
		}
		public String TintColor
		{
			get { return this.tintColor; }
			set { this.tintColor = value; }
		}
		public String TeamBg
		{
			get { return this.tbgc; }
			set { this.tbgc = value; }
		}
		public String TeamSc
		{
			get { return this.tsc; }
			set { this.tsc = value; }
		}
		public String TeamFc
		{
			get { return this.tfc; }
			set { this.tfc = value; }
		}
		public String TeamJersey
		{
			get { return this.tj; }
			set { this.tj = value; }
		}
		public String TeamTintColor
		{
			get { return this.ttc; }
			set { this.ttc = value; }
		}
		public String OutlineColor
		{
			get { return this.outLineColor; }
			set { this.outLineColor = value; }
		}
		public String HelmetName
		{
			get { return this.helmetName; }
			set { this.helmetName = value; }
		}
		public int Score
		{
			get { return this.score; }
			set { this.score = value; }
		}
				
		/// <summary>
		/// Builds a Team from a team object. String keys are copied with Value and score with
		/// AsInt, so a missing or non-numeric score becomes 0. The result is null only for null
		/// input or when Parse yields null.
		/// </summary>
		public static Team JSONToTeam (String jsonData)
		{
			// This function convert the incoming JSON data in text format into Team class object.

			if(jsonData == null) { return null; }

			Team s = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				s = new Team();
				s.TeamName = node ["tn"].Value;
				s.TeamLocation = node ["tl"].Value;
				s.TeamAbbr = node ["ta"].Value;
				s.TintColor = node ["tc"].Value;
				s.TeamBg = node ["tbgc"].Value;
				s.TeamFc = node ["tfc"].Value;
				s.TeamSc = node ["tsc"].Value;
                // The jersey is stored as a full path: the jersey prefix from Constants.GetS3Path
                // plus the "tj2" value. For example, a prefix "x/" and "tj2":"j.png" give
                // "x/j.png". The prefix is joined at parse time, so a later change to what
                // GetS3Path returns does not reach Teams already built. When the key is absent,
                // TeamJersey stays null.
                if (node["tj2"] != null)
                {
                    s.TeamJersey = Constants.GetS3Path(Constants.S3PATH.Jersey) + node["tj2"].Value;
                }
				s.TeamTintColor = node ["ttc"].Value;
				s.OutlineColor = node ["oc"].Value;
				s.HelmetName = node ["hn"].Value;
				s.Score = node ["score"].AsInt;
			}
		
			return s;
		}	
		
	}

	/// <summary>
	/// One user game as listed by the server: ids, seat, pick and rebuy counts, chips, payout, pot
	/// and fee, timing, status, join permission and the SFS server address and port.
	/// </summary>
	public class UserGame
	{
		public const int NAME_MAX = 16;
		public const int NAME_MIN = 6;

		private String userGameId;
		private String eventId;
		private int rebuyCount;
		private int noOfSeat;
		private int picksCount;
		private float chips;
		private String gameMode;
		private String gameType;
		private bool isReJoin;
		private String cs;
		private int csc;
		private Payout payout;
		private String gn;
		private int totalUsers;
		private double potSize;
		private bool gc;
		private bool gs;
		private bool gpub;
		private double entryFee;
		private String gamePlayType;
		private String payoutName;
		private Team ht;
		/// <summary>
		/// No key in JSONToUserGame fills the home and away teams, so that parser leaves them null.
		/// </summary>
		private Team at;
		private bool wtd;
		private int startUserThreshold;
		private double rtp;
		private int startTimeInSec;
		private String prize;
		private double score;
		private String sts;
		private String trid;
		private String gameStart;
		private String driveDuration;
		private string utcStartdate;
		private bool joinEnabled;
		private string reasonfornonjoin;

		/// <summary>
		/// These defaults hold until JSONToUserGame reaches its sfsurl/sfsport block. A port of -1
		/// remains only if that block never assigns the port, for example when an exception is
		/// thrown before it.
		/// </summary>
		private String mSFSServerIp = String.Empty;
		private int mSfsServerPort = -1;

		public UserGame ( ) { }

		public String SFSServerIP {
			get { return this.mSFSServerIp ; }
			set { this.mSFSServerIp = value ; }
		}
		public int SFSServerPort {
			get { return this.mSfsServerPort ; }
			set { this.mSfsServerPort = value ; }
		}

		public String UserGameId
		{
			get { return this.userGameId; }
			set { this.userGameId = value; }
		}
		public String EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		public int RebuyCount
		{
			get { return this.rebuyCount; }
			set { this.rebuyCount = value; }
		}
		public int NoOfSeat
		{
			get { return this.noOfSeat; }
			set { this.noOfSeat = value; }
		}
		public int PicksCount
		{
			get { return this.picksCount; }
			set { this.picksCount = value; }
		}
		public float Chips
		{
			get { return chips; }
			set { this.chips = value; }
		}
		public String GameMode
		{
			get { return this.gameMode; }
			set { this.gameMode = value; }
		}
		public String GameType
		{
			get { return gameType; }
			set { this.gameType = value; }
		}
		public bool IsReJoin
		{
			get { return isReJoin; }
			set { this.isReJoin = value; }
		}

		public String Cs
		{
			get { return cs; }
			set { this.cs = value; }
		}
		public int Csc {
			get { return csc; }
			set { this.csc = value; }
		}
		public Payout Payout {
			get { return payout; }
			set { this.payout = value; }
		}
		public String Gn {
			get { return gn; }
			set { this.gn = value; }
		}
		public int TotalUsers
		{
			get { return this.totalUsers; }
			set { this.totalUsers = value; }
		}
		public double PotSize {
			get { return this.potSize; }
			set { this.potSize = value; }
		}
		public String Prize {
			get { return this.prize; }
			set { this.prize = value; }
		}
		public double Score {
			get { return this.score; }
			set { this.score = value; }
		}
		public String Status {
			get { return this.sts; }
			set { this.sts = value; }
		}
		public String Trid {
			get { return this.trid; }
			set { this.trid = value; }
		}
		public bool IsGameEnded {
			get { return gc; }
			set { this.gc = value; }
		}
		public bool IsMaxPrizepool {
			get { return gs; }
			set { this.gs = value; }
		}
		public bool Gpub {
			get { return gpub; }
			set { this.gpub = value; }
		}

		public double EntryFee
		{
			get { return this.entryFee; }
			set { this.entryFee = value; }
		}
		/// <summary>
		/// The property is private, so within the shown code only JSONToUserGame, inside the class,
		/// writes it.
		/// </summary>
		private String GamePlayType
		{
			get { return this.gamePlayType; }
			set { this.gamePlayType = value; }
		}
		public String PayoutName
		{
			get { return this.payoutName; }
			set { this.payoutName = value; }
		}
		public Team HomeTeam
		{
			get { return this.ht; }
			set { this.ht = value; }
		}
		public Team AwayTeam
		{
			get { return this.at; }
			set { this.at = value; }
		}
		public bool Wtd 
		{
			get { return wtd; }
			set { this.wtd = value; }
		}
		public double Rtp
		{
			get { return rtp; }
			set { this.rtp = value; }
		}
		public int StartUserThershold
		{
			get { return startUserThreshold; }
			set { this.startUserThreshold = value; }
		}
		public String UTCstartDate
		{
			get { return utcStartdate; }
			set { this.utcStartdate = value; }
		}
		public int StartTimeInSec
		{
			get { return startTimeInSec; }
			set { this.startTimeInSec = value; }
		}
		public String GameStart
		{
			get { return gameStart; }
			set { this.gameStart = value; }
		}
		public String DriveDuration
		{
			get { return driveDuration; }
			set { this.driveDuration = value; }
		}
		public bool JoinEnabled
		{
			get { return joinEnabled; }
			set { this.joinEnabled = value; }
		}
		public string Reasonfornonjoin
		{
			get { return reasonfornonjoin; }
			set { this.reasonfornonjoin = value; }
		}
		
		
		/// <summary>
		/// Builds a UserGame from a user game object. Almost every key is guarded by a null test,
		/// which with SimpleJSON fails for an absent key, so a missing key leaves the field at its
		/// default (null, 0, false, or the SFS defaults). Outside the try block, only rtp and
		/// startUserThreshold are read without a guard, and they become 0 when absent.
		/// </summary>
		public static UserGame JSONToUserGame (String jsonData)
		{
			// This function convert the incoming JSON data in text format into UserGame class object.
			
			if(jsonData == null) { return null; }
			
			UserGame s = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				s = new UserGame();
				if (node["userGameId"] != null) {
					s.UserGameId = node ["userGameId"].Value;
				}
				if (node ["eventId"] != null) {
					s.EventId = node ["eventId"].Value;
				}
				if (node ["rebuyCount"] != null) {
					s.RebuyCount = node ["rebuyCount"].AsInt;
				}
				if (node ["noOfSeat"] != null) {
					s.NoOfSeat = node ["noOfSeat"].AsInt;
				}
				if (node ["picksCount"] != null) {
					s.PicksCount = node ["picksCount"].AsInt;
				}
				if (node ["chips"] != null) {
					s.Chips = node ["chips"].AsFloat;
				}
				if (node ["gameMode"] != null) {
					s.GameMode = node ["gameMode"].Value;
				}
				if (node ["gameType"] != null) {
					s.GameType = node ["gameType"].Value;
				}
				if (node ["isRejoin"] != null) {
					s.IsReJoin = node ["isRejoin"].AsBool;
				}
                if (node["totalusers"] != null) {
					s.TotalUsers = node ["totalusers"].AsInt;
				}
				if (node ["cs"] != null) {
					s.Cs = node ["cs"].Value;
				}
				// A bare "pid" creates a Payout holding only that id. If a "payout" object is also
				// present, the assignment further down replaces this Payout entirely.
				if (node ["pid"] != null) {
					Payout p = new Payout();
					p.Pid = node ["pid"].AsInt;
					s.Payout = p;
				}
				if (node ["csc"] != null) {
					s.Csc = node ["csc"].AsInt;
				}
				if (node ["gn"] != null) {
					s.Gn = node ["gn"].Value;
				}
				if (node ["gc"] != null) {
					s.IsGameEnded = node ["gc"].AsBool;
				}
				if (node ["potSize"] != null) {
					s.PotSize = node ["potSize"].AsDouble;
				}
                
                if (node ["entryFee"] != null) {
					s.EntryFee = node ["entryFee"].AsDouble;
				}
				if (node ["gamePlayType"] != null) {
					s.GamePlayType = node ["gamePlayType"].Value;
				}
				if (node ["pn"] != null) {
					s.PayoutName = node ["pn"].Value;
				}
				if (node ["wtd"] != null) {
					s.Wtd = node ["wtd"].AsBool;
				}
				if (node ["gs"] != null) {
					s.IsMaxPrizepool = node ["gs"].AsBool;
				}
				if (node ["gpub"] != null) {
					s.Gpub = node ["gpub"].AsBool;
				}
                if (node["startTimeInSec"] != null) {
					s.StartTimeInSec = node ["startTimeInSec"].AsInt;
				}
                
                if (node["utcStartDate"] != null) {
					s.UTCstartDate = node ["utcStartDate"].Value;
				}

                // The server address and port are read inside a try. A failure is logged with both
                // raw values, and parsing continues with the keys after this block. int.TryParse
                // writes 0 when the text is not a number, so "9933" gives port 9933 but "abc"
                // gives 0, not the -1 default.
                try{
                    if (node["sfsurl"].Value != null) {
					    s.SFSServerIP = node ["sfsurl"].Value;
				    }
				    if (node["sfsport"].Value != null) {
					    String sfsport = node ["sfsport"].Value;
					    int port = -1;
					    int.TryParse(sfsport, out port);
					    s.SFSServerPort = port;
				    }
                }catch(Exception m){
                    PickitUtils.Log("[[Game Events]] Exception :" + m.ToString() + "URL " + node ["sfsurl"].Value + ":Port" + node ["sfsport"].Value,100);
                }

				// This runs after the "pid" branch, so a full payout object wins.
				// Payout.JSONToPayout returns null for an object with no members, so "payout":{}
				// sets the payout to null even if "pid" built one.
				if(node["payout"] != null)
				{
					s.payout = Payout.JSONToPayout(node["payout"].ToString());
				}
				// These two are read with no presence check, so absent values become 0.
				s.Rtp = node ["rtp"].AsDouble;
				s.StartUserThershold = node ["startUserThreshold"].AsInt;
				if (node ["prize"] != null) {
					s.Prize = node ["prize"].Value;
				}
				if (node ["score"] != null) {
					s.Score = node ["score"].AsDouble;
				}
				if (node ["sts"] != null) {
					s.Status = node ["sts"].Value;
				}
				if (node ["trid"] != null) {
					s.Trid = node ["trid"].Value;
				}
				if (node ["gameStartMsg"] != null) {
					s.GameStart = node ["gameStartMsg"].Value;
				}
				if (node ["driveDurationMsg"] != null) {
					s.DriveDuration = node ["driveDurationMsg"].Value;
				}
				if (node ["joinEnabled"] != null) {
					s.JoinEnabled = node ["joinEnabled"].AsBool;
				}
				if (node ["reasonfornonjoin"] != null) {
					s.Reasonfornonjoin = node ["reasonfornonjoin"].Value;
				}
					
			}
			
			return s;
		}
        
	}
	
	public class UserGamesList
	{
		public UserGamesList () { }

		private void Get(UserGameStatus userGameStatus)
        {
           
            switch (userGameStatus)
            {
			case UserGameStatus.NEW :
                   
                   break;
			case UserGameStatus.ACTIVE:
                    
				    break;
			case UserGameStatus.COMPLETE:
                    
				    break;
            }
        }
	}

	public class PlayerGameInfo
	{
		private String userGameId;
		private int addChipsLeft;
		private int picksRemain;
		private int chipsBalance;

		public PlayerGameInfo () {
		}

		public String UserGameId
		{
			get { return this.userGameId; }
			set { this.userGameId = value; }
		}
		public int AddChipsLeft
		{
			get { return this.addChipsLeft; }
			set { this.addChipsLeft = value; }
		}
		public int PicksRemain
		{
			get { return this.picksRemain; }
			set { this.picksRemain = value; }
		}
		public int ChipsBalance
		{
			get { return this.chipsBalance; }
			set { this.chipsBalance = value; }
		}
		
		/// <summary>
		/// Builds a PlayerGameInfo. All four keys are read without guards, so absent counters
		/// become 0. userGameId is written straight to the field rather than through the property,
		/// with the same result.
		/// </summary>
		public static PlayerGameInfo JSONToPlayerGameInfo (String jsonData)
		{
			// This function convert the incoming JSON data in text format into PlayerGameInfo class object.

			if(jsonData == null) { return null; }

			PlayerGameInfo s = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				s = new PlayerGameInfo();
				s.userGameId = node ["userGameId"].Value;
				s.AddChipsLeft = node ["addChipsLeft"].AsInt;
				s.PicksRemain = node ["picksRemain"].AsInt;
				s.ChipsBalance = node ["chipsBalance"].AsInt;
            }

			return s;
		}
		
	}

	public class UserGameScore
	{
		private String userId;
		private int score;
		private int rank;

		public UserGameScore() {}

		public String UserId
		{
			get { return this.userId; }
			set { this.userId = value; }
		}
		public int Score
		{
			get { return this.score; }
			set { this.score = value; }
		}
		public int Rank
		{
			get { return this.rank; }
			set { this.rank = value; }
		}
		
	}

	public class CreateOptions
	{
		private int opponents;
		private int rebuys;
		private float chips;
		private int picksPerHalf;
		private string gameMode;
		private string gameType;
		private Payout payout;
		private string gn;
		private string cs;
		private int totalUsers;

		public CreateOptions ()
		{
		}

		public int Opponents
		{
			get { return this.opponents; }
			set { this.opponents = value; }
		}
		public int Rebuys
		{
			get { return this.rebuys; }
			set { this.rebuys = value; }
		}
		public float Chips
		{
			get { return this.chips; }
			set { this.chips = value; }
		}
		public int PicksPerHalf
		{
			get { return this.picksPerHalf; }
			set { this.picksPerHalf = value; }
		}

		public string GameMode
		{
			get { return this.gameMode; }
			set { this.gameMode = value; }
		}

		public string GameType
		{
			get { return this.gameType; }
			set { this.gameType = value; }
		}

		public Payout Payout {
			get { return payout; }
			set { this.payout = value; }
		}
		public String Gn {
			get { return gn; }
			set { this.gn = value; }
		}
		public String Cs
		{
			get { return cs; }
			set { this.cs = value; }
		}
		public int TotalUsers
		{
			get { return this.totalUsers; }
			set { this.totalUsers = value; }
		}
		
		
		/// <summary>
		/// Builds a CreateOptions using the same key names as UserGame: "rebuyCount" goes to
		/// Rebuys, "noOfSeat" to Opponents (copied unchanged) and "picksCount" to PicksPerHalf.
		/// Only payout is guarded, so missing numeric keys become 0 and Payout stays null when
		/// "payout" is absent.
		/// </summary>
		public static CreateOptions JSONToCreateOptions (String jsonData)
		{
			// This function convert the incoming JSON data in text format into CreateOptions class object.
			
			if(jsonData == null) { return null; }
			
			CreateOptions co = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				co = new CreateOptions();
				co.Rebuys = node ["rebuyCount"].AsInt;
				co.Opponents = node ["noOfSeat"].AsInt;
				co.PicksPerHalf = node ["picksCount"].AsInt;
				co.Chips = node ["chips"].AsFloat;
				co.GameMode = node ["gameMode"].Value;
				co.GameType = node ["gameType"].Value;
				if (node ["payout"] != null) {
					co.payout = Payout.JSONToPayout(node["payout"].ToString());
				}
				co.Gn = node ["gn"].Value;
				co.Cs = node ["cs"].Value;
				co.TotalUsers = node["totalusers"].AsInt;
			}		
			return co;
		}		
	}

	public class Payout
	{
		private int pid;
		private string pn;
		private double pf;

		public Payout ()
		{
		}

		public int Pid
		{
			get { return this.pid; }
			set { this.pid = value; }
		}

		public string Pn
		{
			get { return this.pn; }
			set { this.pn = value; }
		}

		public double Pf
		{
			get { return this.pf; }
			set { this.pf = value; }
		}

		/// <summary>
		/// Returns null both for null input and for a JSON object with no members (Count is 0).
		/// Callers must therefore allow a null Payout even when the key was present. A missing pid
		/// or pf reads as 0.
		/// </summary>
		public static Payout JSONToPayout (String jsonData)
		{
			// This function convert the incoming JSON data in text format into Payout class object.
						
			if(jsonData == null) { return null; }
			
			Payout p = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if(node != null && node.Count > 0) {
				p = new Payout();
				p.Pid = node ["pid"].AsInt;
				p.Pn = node ["pn"].Value;
				p.Pf = node["pf"].AsDouble;
			}
			
			return p;
		}

	}

	public class SearchOptions
	{
		private List<int> opponents;
		private List<int> rebuys;
		private List<float> chips;
		private List<int> picksPerHalf;
		private List<Payout> payouts;
		private double iv;

		public SearchOptions ()
		{
		}

		public List<int> Opponents
		{
			get { return this.opponents; }
			set { this.opponents = value; }
		}

		public List<int> Rebuys
		{
			get { return this.rebuys; }
			set { this.rebuys = value; }
		}

		public List<float> Chips
		{
			get { return this.chips; }
			set { this.chips = value; }
		}

		public List<int> PicksPerHalf
		{
			get { return this.picksPerHalf; }
			set { this.picksPerHalf = value; }
		}

		public List<Payout> Payouts
		{
			get { return this.payouts; }
			set { this.payouts = value; }
		}

		public double Iv
		{
			get { return this.iv; }
			set { this.iv = value; }
		}

		/// <summary>
		/// Builds a SearchOptions. Each list property stays null, not empty, when its array is
		/// missing or has no items, because a list is created only once arr.Count is above 0. The
		/// "picksPerGame" array feeds PicksPerHalf.
		/// </summary>
		public static SearchOptions JSONToSearchOptions (String jsonData)
		{
			// This function convert the incoming JSON data in text format into SearchOptions class object.
			
			if(jsonData == null) { return null; }
			
			SearchOptions so = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				so = new SearchOptions();
				JSONArray arr = node["opponents"].AsArray;
				if(arr.Count>0)
				{
					so.Opponents = new List<int>();
					for(int i=0;i<arr.Count;i++)
					{
						so.Opponents.Add(arr[i].AsInt);
					}
				}
				arr =  node["rebuys"].AsArray;
				if(arr.Count>0)
				{
					so.Rebuys = new List<int>();
					for(int i=0;i<arr.Count;i++)
					{
						so.Rebuys.Add(arr[i].AsInt);
					}
				}
				arr = node["chips"].AsArray;
				if(arr != null && arr.Count>0)
				{
					so.Chips = new List<float>();
					for(int i=0;i<arr.Count;i++)
					{
						so.Chips.Add(arr[i].AsFloat);
					}
				}
				arr =  node["picksPerGame"].AsArray;
				if(arr.Count>0)
				{
					so.PicksPerHalf = new List<int>();
					for(int i=0;i<arr.Count;i++)
					{
						so.PicksPerHalf.Add(arr[i].AsInt);
					}
				}
				arr = node["payouts"].AsArray;
				if(arr.Count>0)
				{
					so.Payouts = new List<Payout>();
					for(int i=0;i<arr.Count;i++)
					{
						// Each payout entry is parsed separately. An entry that is an empty object
						// makes JSONToPayout return null, and that null is still added, so Payouts
						// may hold null elements.
						so.Payouts.Add(GarsaVik.GameData.Payout.JSONToPayout(arr[i].ToString()));
					}
				}
				// Read unguarded, so Iv is 0 when "iv" is absent.
				so.Iv = node["iv"].AsDouble;
			}		
			return so;
		}		
 
	}

	public class GameEventDetails
	{
		private List<GameEvent> gameEvents ;
		private Paging pageInfo;
		private PageData pageData;
		public GameEventDetails () {
		}

		public Paging PageInfo {
			get { return this.pageInfo; }
			set { this.pageInfo = value; }
		}
		public List<GameEvent> GameEventList
		{
			get { return this.gameEvents; }
			set { this.gameEvents = value; }
		}
		public PageData PageData {
			get { return this.pageData; }
			set { this.pageData = value; }
		}		
		
		/// <summary>
		/// Paging and page data are parsed from the whole input text, so they read top-level keys.
		/// Events come first from "gameEvents". When "playerActiveGames" is a non-empty array, that
		/// list is built afterwards and replaces GameEventList, so it wins when both are present.
		/// </summary>
		public static GameEventDetails JSONToGameEvents (String jsonData)
		{
			// This function convert the incoming JSON data in text format into GameEvent class object.
			
			if(jsonData == null) { return null; }
			
			GameEventDetails ge = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				ge = new GameEventDetails();
				ge.PageInfo = Paging.JSONToPaging(jsonData);
				ge.pageData = PageData.JsonToPageData(jsonData);
				if(node["gameEvents"] != null) {
					JSONArray arr = node["gameEvents"].AsArray;
					List<GameEvent> list = new List<GameEvent>();
					foreach (JSONNode n in arr) {
						GameEvent e = new GameEvent();
						if(n["eventId"] != null) {
							e.EventId = n["eventId"].Value;
						}
						if (n ["homeTeam"] != null) {
							e.HomeTeam = Team.JSONToTeam (n ["homeTeam"].ToString ());
						}
						if (n ["awayTeam"] != null) {
							e.AwayTeam = Team.JSONToTeam (n ["awayTeam"].ToString ());
						}
						// localStartDate is copied with no check. The UTC start prefers
						// "utcStartDate", falls back to "date", and stays unset when neither key
						// exists.
						e.LocalStartDate = n["localStartDate"].Value;
	                    if (n ["utcStartDate"] != null) {
							e.UTCStartDate = n ["utcStartDate"].Value;
						} else if (n["date"] != null) {
							e.UTCStartDate = n["date"].Value;
						}
                        if (n["htscore"] != null) {
							e.Htscore = n ["htscore"].Value;
						}
						if (n ["atscore"] != null) {
							e.Atscore = n ["atscore"].Value;
						}
						
						e.Week = n["week"].Value;
                        list.Add(e);
					}
					ge.GameEventList = list;
				}
                if (node ["playerActiveGames"] != null) {
                    JSONArray arr2 = node ["playerActiveGames"].AsArray;
                    if (arr2 != null && arr2.Count > 0) {
                        List<GameEvent> list2 = new List<GameEvent> ();
                        // Active-game entries read eventId, dates and week without checks and also
                        // carry their UserGames, each parsed with UserGame.JSONToUserGame.
                        // UserGames stays null when "userGames" is missing or has no items.
                        foreach (JSONNode n in arr2) {
                            GameEvent e = new GameEvent ();
                            e.EventId = n ["eventId"].Value;
                            if (n ["homeTeam"] != null) {
                                e.HomeTeam = Team.JSONToTeam (n ["homeTeam"].ToString ());
                            }
                            if (n ["awayTeam"] != null) {
                                e.AwayTeam = Team.JSONToTeam (n ["awayTeam"].ToString ());
                            }
                            e.LocalStartDate = n ["localStartDate"].Value;
                            e.UTCStartDate = n ["utcStartDate"].Value;
                            e.Week = n ["week"].Value;
                            if (n ["userGames"] != null) {
                                JSONArray arr3 = n ["userGames"].AsArray;
                                if (arr3 != null && arr3.Count > 0) {
                                    e.UserGames = new List<UserGame> ();
                                    foreach (JSONNode n1 in arr3) {
                                        e.UserGames.Add (UserGame.JSONToUserGame(n1.ToString()));
                                    }
                                }
                            }
                            list2.Add (e);
                        }
                        ge.GameEventList = list2;
                    }
                }
			}		
			return ge;
		}		
 
	}
	
	public class GameHistoryViewInfo
	{
		
		private string userGameId;
		private string userGamePlayType;
		private string sideBeteEventID;

		public GameHistoryViewInfo()
		{
			
		}
		public string UserGameId
		{
			set{userGameId = value;}
			get{return userGameId;}
		}
		public string UserGamePlayType
		{
			set{userGamePlayType = value;}
			get{return userGamePlayType;}
		}
		public string SideBetEventID
		{
			set{sideBeteEventID = value;}
			get{return sideBeteEventID;}
		}
		
	}	

	public class LobbyDataInfo
	{
		public LobbyDataInfo(){}

		/// <summary>
		/// Applies the "ld" object of a lobby response to static settings. Unlike the JSONTo
		/// parsers, it has no null-input check and returns nothing. The lobby JSON text goes to
		/// SFSManager.LobbyData. Each entry under "s3uri" overwrites one Constants value, and an
		/// absent entry leaves its previous value. If "ld" is missing or has no members, nothing is
		/// changed.
		/// </summary>
		public static void SetLobbyResponse(String jsonData){
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			JSONNode lobbyData = null;
			if (node != null && node.Count > 0 && node ["ld"] != null) {
				lobbyData = node ["ld"];
				JSONNode menu = node ["ld"] ["menu"];
				// LobbyData is written here when "ld" has a non-empty "menu", and again below
				// whenever "ld" is non-empty, with the same text.
				if (menu != null && menu.Count > 0) {
					SFSAbstract.SFSManager.LobbyData = lobbyData.ToString();
				}
			}

			if (lobbyData != null && lobbyData.Count > 0) {

				SFSAbstract.SFSManager.LobbyData = lobbyData.ToString();

				if (lobbyData ["s3uri"] != null) {
					if (lobbyData ["s3uri"] ["dn"] != null) {
						Constants.S3_ROOT = lobbyData ["s3uri"] ["dn"].Value;
					}
					if (lobbyData ["s3uri"] ["fl"] != null) {
						Constants.FOLDER_PATH = lobbyData ["s3uri"] ["fl"].Value;
					}

					if (lobbyData ["s3uri"] ["av"] != null) {
						Constants.METHOD_AVATAR = lobbyData ["s3uri"] ["av"].Value;
					}

					if (lobbyData ["s3uri"] ["te"] != null) {
						Constants.METHOD_TROPHY = lobbyData ["s3uri"] ["te"].Value;
					}

					if (lobbyData ["s3uri"] ["tp"] != null) {
						Constants.METHOD_TROPHY_PREVIEW = lobbyData ["s3uri"] ["tp"].Value;
					}

					if (lobbyData ["s3uri"] ["pl"] != null) {
						Constants.METHOD_PLAYER = lobbyData ["s3uri"] ["pl"].Value;
					}

					// Picks the jersey folder for the current sport. The first "tjp" entry whose
					// upper-cased key contains UserProperty.CurrentSportName is used, and the loop
					// stops there. For example, with a sport name "ABC", keys "abc" or "abc-x"
					// match. Because only the key is upper-cased, a sport name with lower-case
					// letters never matches. If no entry matches, METHOD_JERSEY keeps its old
					// value.
					if (lobbyData ["s3uri"] ["tjp"] != null) {
						JSONArray arr = lobbyData ["s3uri"] ["tjp"].AsArray;
						if(arr != null && arr.Count>0)
						{
							for(int i=0;i<arr.Count;i++)
							{
								string key = arr[i]["key"].Value;
								string value = arr[i]["value"].Value;
								if(key.ToUpper().Contains(UserProperty.CurrentSportName))
								{
									Constants.METHOD_JERSEY = value;
									break;
								}
							}
						}
					}

					if (lobbyData ["s3uri"] ["mar"] != null) {
						Constants.METHOD_MARKET = lobbyData ["s3uri"] ["mar"].Value;
					}
					if (lobbyData ["s3uri"] ["sprt"] != null) {
						Constants.METHOD_SPORTS = lobbyData ["s3uri"] ["sprt"].Value;
					}
					if (lobbyData ["s3uri"] ["sppro"] != null) {
						Constants.METHOD_SPORTS_PROFILE = lobbyData ["s3uri"] ["sppro"].Value;
					}
					if (lobbyData ["s3uri"] ["purl"] != null) {
						Constants.METHOD_PURCHASE = lobbyData ["s3uri"] ["purl"].Value;
					}
				}

				String s3 = Constants.GetS3Path (Constants.S3PATH.Avatar) + PlayerPrefs.GetString ("AV");
			}
		}
    }
}
