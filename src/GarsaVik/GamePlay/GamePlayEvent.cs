/*
 * Defines the data objects that carry live game-play messages, plus the request bodies sent back,
 * with conversion to and from JSON text through SimpleJSON. An incoming message goes to
 * GamePlayEvent.Parse, which fills its own fields and hands nested parts to PlayEvent.Parse,
 * Picks1.Parse, GameNotifications.Parse and GameResultDetails. Most parsers return null for null
 * input and fill absent keys with defaults. Outgoing requests (OddRequest, AddPicksRequest) are
 * built from the token passed to their constructor plus fields set by the caller, and then ToJSON
 * writes only the members that are set.
 */
using System;
using System.Collections.Generic;
using GarsaVik.GameData;
using GarsaVik.Notifications;
using UnityEngine;

namespace GarsaVik.GamePlay
{
	/// <summary>
	/// Describes one play or game-state update. Parse fills it from a JSON object, and the public
	/// fields are mirrored by plain get/set properties below.
	/// </summary>
	[Serializable]
	public class PlayEvent
	{
		/// <summary>
		/// Fields that the parser fills from "per", "score", "cg", "status" and "utcStartDate" are
		/// named differently from their JSON keys; see Parse for the mapping.
		/// </summary>
		public string type; 
		public int down;
        public string pos;
        public string yl;
        public string ytg;
        public string dir;
		public string desc;
		public int period;
        public int gtm;
        public int gts;
        public string side;
        public Team homeTeam;
        public Team awayTeam;
		public int curgameScore;
		public string gameStatus;
		public bool currGameHlt;
		public string nextGameTime;
		/// <summary>
		/// Filled from "matchInfo" by Parse; unlike the other fields it has no property.
		/// </summary>
		public string matchInfo;
		public PlayEvent()
		{
		}
		#region Getters, Setters

		public string Type {
			get {
				return this.type;
			}
			set {
				type = value;
			}
		}
        
		public int Down {
			get {
				return this.down;
			}
			set {
				down = value;
			}
		}
		
        public string Pos {
            get {
                return this.pos;
            }
            set {
                pos = value;
            }
        }

        public string Yl {
            get {
                return this.yl;
            }
            set {
                yl = value;
            }
        }
        public string Ytg {
            get {
                return this.ytg;
            }
            set {
                ytg = value;
            }
        }
        public string Dir {
            get {
                return this.dir;
            }
            set {
                dir = value;
            }
        }
        public string Desc {
            get {
                return this.desc;
            }
            set {
                desc = value;
            }
        }
		
		public int Period {
			get {
				return this.period;
			}
			set {
				period = value;
			}
		}
		
        
		public int Gtm {
			get {
				return this.gtm;
			}
			set {
				gtm = value;
			}
		}
		
        public int Gts {
            get {
                return this.gts;
            }
            set {
                gts = value;
            }
        }

		public string Side {
			get {
				return this.side;
			}
			set {
				side = value;
			}
		}
        
		public Team HomeTeam {
			get {
				return this.homeTeam;
			}
			set {
				homeTeam = value;
			}
		}
		
		public Team AwayTeam {
			get {
				return this.awayTeam;
			}
			set {
				awayTeam = value;
			}
		}
		
		public int CurgameScore {
			get {
				return this.curgameScore;
			}
			set {
				curgameScore = value;
			}
		}
		
		public string GameStatus {
			get {
				return this.gameStatus;
			}
			set {
				gameStatus = value;
			}
		}
		
		public bool CurrGameHlt {
			get {
				return this.currGameHlt;
			}
			set {
				currGameHlt = value;
			}
		}
		
		public string NextGameTime {
			get {
				return this.nextGameTime;
			}
			set {
				nextGameTime = value;
			}
		}
		#endregion

		
	
		/// <summary>
		/// Parses raw text and delegates to Parse. Null text returns null without parsing, so a
		/// null here and an empty JSON object both yield null.
		/// </summary>
		public static PlayEvent JSONToPlayEvent(string jsonData)
		{
            PlayEvent evt = null;
            if (jsonData == null) {
				return evt;
			}
            SimpleJSON.JSONNode rootNode = SimpleJSON.JSONNode.Parse(jsonData);
            return Parse(rootNode);
		}
		
		/// <summary>
		/// Builds a PlayEvent from a node that is already parsed, so GamePlayEvent.Parse can pass
		/// its "event" child directly. A null node, or one with no children, returns null rather
		/// than an empty object.
		/// </summary>
		public static PlayEvent Parse(SimpleJSON.JSONNode aJSONData){
			
			PlayEvent evt = null;
			if (aJSONData == null ){
				return evt;
			}
			
			//Ignore all null details
            if (aJSONData != null && aJSONData.Count > 0)
			{
				evt = new PlayEvent();
                // Scalar fields are read without checking whether the key exists, so a missing key
                // leaves that field at whatever SimpleJSON returns for it.
                evt.type = aJSONData["type"].Value;
                evt.down = aJSONData["down"].AsInt;
                evt.pos = aJSONData["pos"].Value;
                evt.yl = aJSONData["yl"].Value;
                evt.ytg = aJSONData["ytg"].Value;
                evt.dir = aJSONData["dir"].Value;
                evt.desc = aJSONData["desc"].Value;
                // The JSON key is "per", not "period".
                evt.period = aJSONData["per"].AsInt;
                evt.gtm = aJSONData["gtm"].AsInt;
                evt.gts = aJSONData["gts"].AsInt;
                evt.Side = aJSONData["side"].Value;
                evt.curgameScore=aJSONData["score"].AsInt;
				evt.currGameHlt=aJSONData["cg"].AsBool;
				evt.gameStatus = aJSONData["status"].Value;
                evt.nextGameTime = aJSONData["utcStartDate"].Value;
				if (aJSONData["homeTeam"] != null)
				{
					// The team node is turned back into text and parsed again by Team.JSONToTeam,
					// so a team is only set when the key is present.
					evt.homeTeam = Team.JSONToTeam (aJSONData ["homeTeam"].ToString ());
				}
				
				if (aJSONData["awayTeam"] != null)
				{
					evt.awayTeam = Team.JSONToTeam (aJSONData ["awayTeam"].ToString ());
				}
                evt.matchInfo = aJSONData["matchInfo"].Value;
			}
			
			return evt;			
		}
	}
	
	/// <summary>
	/// Top-level live message. Parse fills it from one JSON text, and nested parsers supply pr,
	/// notif, gr and eventInfo.
	/// </summary>
	[Serializable]
    public class GamePlayEvent {
        public const string BROAD_CAST = "broadcast";
        public string type;

		public double chipsbal;
		
		public string userGameId;
		
        public string pref;
        public string dref;
		
		public double score;
		public int rank;
        /// <summary>
        /// Stays null unless the message carries a non-empty "pr" array.
        /// </summary>
        public List<Picks1> pr;
        public GameResultDetails gr;
		public GameNotifications notif;
        public PlayEvent eventInfo;
        public int acc;
        public bool isCha;

        public GamePlayEvent() {
        }

        /// <summary>
        /// Returns null for null or empty text. Otherwise it always returns an object, and each
        /// optional scalar keeps its default (0, false or null) when its key is absent.
        /// </summary>
        public static GamePlayEvent Parse(string jsonData) {
            GamePlayEvent eventInfo = null;
            if (jsonData != null && jsonData.Length > 0) {
                eventInfo = new GamePlayEvent();
                SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(jsonData);
                if (jsonNode["type"] != null) {
                    eventInfo.type = jsonNode["type"].Value;
                }
                if (jsonNode["chipsbal"] != null) {
                    eventInfo.chipsbal = jsonNode["chipsbal"].AsDouble;
                }

                if (jsonNode["userGameId"] != null){
                    eventInfo.userGameId = jsonNode["userGameId"].Value;
                }

                if (jsonNode["pref"] != null) {
                    eventInfo.pref = jsonNode["pref"].Value;
                }
                if (jsonNode["dref"] != null) {
                    eventInfo.dref = jsonNode["dref"].Value;
                }
                if (jsonNode["score"] != null) {
                    eventInfo.score = jsonNode["score"].AsDouble;
                }
                if (jsonNode["rank"] != null) {
                    eventInfo.rank = jsonNode["rank"].AsInt;
                }

                if (jsonNode["pr"] != null) {
                    SimpleJSON.JSONArray picksJsons = jsonNode["pr"].AsArray;
                    if (picksJsons != null && picksJsons.Count > 0) {
                        eventInfo.pr = new List<Picks1>();
                        // Each array element is turned back into text so Picks1.Parse can parse it
                        // on its own. Because Picks1.Parse can return null, the list can hold null
                        // entries.
                        foreach (object jsonObj in picksJsons) {
                            eventInfo.pr.Add(Picks1.Parse(jsonObj.ToString()));
                        }
                    }
                }

				// Called even when "notif" is absent; GameNotifications.Parse returns null only
				// for a null node, so notif depends on what the indexer yields for a missing key.
				eventInfo.notif = GameNotifications.Parse (jsonNode ["notif"]);
                // GameResultDetails is parsed from the whole message text, not from a child node.
                eventInfo.gr = GameResultDetails.JSONToGameResultDetails(jsonNode.ToString());
                // Runs after the "userGameId" key was read, so a non-null result-details object
                // overwrites that value with its own UserGameId. Moving this above the earlier
                // read would reverse which value wins.
                if (eventInfo.gr != null) {
                    eventInfo.userGameId = eventInfo.gr.UserGameId;
                }

                eventInfo.eventInfo = PlayEvent.Parse(jsonNode["event"]);

                // Unlike its neighbours, "acc" is read without a presence check.
                eventInfo.acc = jsonNode["acc"].AsInt;
                if (jsonNode["isCha"] != null) {
                    eventInfo.isCha = jsonNode["isCha"].AsBool;
                }
            }
            return eventInfo;
        }
	}

    /// <summary>
    /// Request body for an odds lookup. The token comes from the constructor; userGameId and pc
    /// come from GameKeyInfo and are set by the caller before ToJSON.
    /// </summary>
    [Serializable]
    public class OddRequest : GameKeyInfo
    {
        public string pp;
        public string pt;
        public string ppDesc;
        public string type;

        public OddRequest(string garsaVikToken) {
            this.garsaVikToken = garsaVikToken;
        }

        /// <summary>
        /// Writes only garsaVikToken, userGameId, pc and pp, each left out when null. The pt,
        /// ppDesc and type fields are not written.
        /// </summary>
        public string ToJSON() {
            SimpleJSON.JSONNode gpeNode = SimpleJSON.JSONNode.Parse("{}");
            if (garsaVikToken != null) {
                gpeNode.Add("garsaVikToken", garsaVikToken);
            }
            if (userGameId != null) {
                gpeNode.Add("userGameId", userGameId);
            }
            if (pc != null) {
                gpeNode.Add("pc", pc);
            }
            if (pp != null) {
                gpeNode.Add("pp", pp);
            }
            return gpeNode.ToString();
        }
    }

    /// <summary>
    /// Odds data keyed by GameKeyInfo, with the odds type, the odds themselves and a player list.
    /// </summary>
    [Serializable]
    public class OddsInfo :GameKeyInfo
    {
        public string ot;
        public Odds odds;
        public List<PlayersDet> plyrs;
        public OddsInfo() {
        }
    }

    [Serializable]
    public class Odds
    {
        public string ot;
        public List<PickItem> odd;

        public Odds()
        {
        }

        public string Ot {
            get {
                return this.ot;
            }
            set {
                ot = value;
            }
        }

        public List<PickItem> OddItems {
            get {
                return this.odd;
            }
            set {
                odd = value;
            }
        }

        /// <summary>
        /// Expects a root object with an "odds" child holding "ot" and an "odd" array. It returns
        /// null when "odds" is absent, and OddItems stays null when the array is missing or empty.
        /// The text is parsed without a null check, so callers should pass non-null text.
        /// </summary>
        public static Odds JSONToOdds(string jsonData)
        {
            Odds odds=null;
            SimpleJSON.JSONNode rootNode = SimpleJSON.JSONNode.Parse(jsonData);
            if (rootNode["odds"] != null)
            { 
                odds = new Odds();
                odds.Ot = rootNode["odds"]["ot"].Value;
                SimpleJSON.JSONArray oddsArray = rootNode["odds"]["odd"].AsArray;
                if (oddsArray != null && oddsArray.Count > 0)
                {
                    odds.OddItems = new List<PickItem>();
                    foreach (object jsonObj in oddsArray)
                    {
                        odds.OddItems.Add(PickItem.JSONToPickItem(jsonObj.ToString()));
                    }
                }
            }
            return odds;
        }
    }

	/// <summary>
	/// One pick group: tpa is the amount that AddPicksRequest sums into its total, and pi holds the
	/// individual pick items.
	/// </summary>
	[Serializable]
	public class Picks1
    {
		public int pid;
		public double tpa;
		public int tpc;
        public string pc;
		public List<PickItem> pi;
        public string type;
		public string ot;

		public Picks1()
		{
		}

        /// <summary>
        /// Null text returns null, and so does a JSON object with no keys. The pi list is created
        /// only when "pi" is a non-empty array, so it can be null after parsing.
        /// </summary>
        public static Picks1 Parse(string jsonData) {
            Picks1 pick = null;
            if (jsonData == null)
            {
                return pick;
            }

            SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(jsonData);
            if (jsonNode != null && jsonNode.Count > 0)
            {
                pick = new Picks1();
                pick.ot = jsonNode["ot"].Value;
                pick.pid = jsonNode["pid"].AsInt;
                pick.tpa= jsonNode["tpa"].AsDouble;
                pick.tpc= jsonNode["tpc"].AsInt;
                pick.pc = jsonNode["pc"].Value;
                pick.type = jsonNode["type"].Value;
                SimpleJSON.JSONArray oddPickArray = jsonNode["pi"].AsArray;
                if (oddPickArray != null && oddPickArray.Count > 0)
                {
                    pick.pi = new List<PickItem>();
                    foreach (object jsonObj in oddPickArray)
                    {
                        pick.pi.Add(PickItem.JSONToPickItem(jsonObj.ToString()));
                    }
                }
            }
            return pick;
        }
	}

    /// <summary>
    /// Request body for submitting picks. The private parameterless constructor forces callers to
    /// supply the token.
    /// </summary>
    [Serializable]
    public class AddPicksRequest : GameKeyInfo
    {
        public string type;
        public List<Picks1> picks;
        /// <summary>
        /// Running sum of tpa over the picks added through AddPicks. Assigning the picks list
        /// directly does not update it.
        /// </summary>
        private double totalPickAmt = 0;

        public List<int> pid;

        private AddPicksRequest() {
        }

        public AddPicksRequest(string garsaVikToken) {
            this.garsaVikToken = garsaVikToken;
        }

        public double TotalPickAmt
        {
            get
            {
                return totalPickAmt;
            }
        }

        /// <summary>
        /// Null picks are ignored. The list is created lazily on the first add, and each add
        /// increases the total by that pick's tpa. For example, adding picks with tpa 10 and 2.5
        /// gives TotalPickAmt 12.5.
        /// </summary>
        public void AddPicks(Picks1 pick) {
            if (pick != null) {
                if(picks == null) {
                    picks = new List<Picks1>();
                }
                picks.Add(pick);                
                totalPickAmt += pick.tpa;
            }
        }
        
        /// <summary>
        /// Writes the header keys only when they are non-null, then the picks array and pid array
        /// only when they are non-empty. All numeric values are written as strings produced by
        /// ToString, not as JSON numbers.
        /// </summary>
        public string ToJSON() {
            SimpleJSON.JSONNode gpeNode = SimpleJSON.JSONNode.Parse("{}");
            if (garsaVikToken != null) {
                gpeNode.Add("garsaVikToken", garsaVikToken);
            }
            if (userGameId != null) {
                gpeNode.Add("userGameId", userGameId);
            }
            if (pc != null) {
                gpeNode.Add("pc", pc);
            }
            if (dref != null) {
                gpeNode.Add("dref", dref);
            }
            
            if (picks != null && picks.Count > 0) {
                SimpleJSON.JSONNode picksArray = SimpleJSON.JSONNode.Parse("[]");

                foreach (Picks1 pick in picks)
                {
                    SimpleJSON.JSONNode gpicksNode = SimpleJSON.JSONNode.Parse("{}");
                    // pc is left out when it is null or an empty string.
                    if (pick.pc != null && pick.pc.Length > 0)
                    {
                        gpicksNode.Add("pc", pick.pc.ToString());
                    }
                    gpicksNode.Add("tpa", pick.tpa.ToString());
                    gpicksNode.Add("tpc", pick.tpc.ToString());
                    SimpleJSON.JSONNode pickItemArray = SimpleJSON.JSONNode.Parse("[]");
                    // Iterated without a null check, so every pick passed in must have a non-null
                    // pi list. Picks from Picks1.Parse with an empty "pi" array do not meet this.
                    foreach (PickItem pickItem in pick.pi)
                    {
                        SimpleJSON.JSONNode pickItemNode = SimpleJSON.JSONNode.Parse("{}");
                        pickItemNode.Add("pt", pickItem.Pt);
                        pickItemNode.Add("pp", pickItem.Pp.ToString());
                        pickItemNode.Add("pa", pickItem.Pa.ToString());
                        pickItemNode.Add("pvn", pickItem.Pvn.ToString());
                        pickItemNode.Add("pvd", pickItem.Pvd.ToString());
                        pickItemArray.Add(pickItemNode);
                    }
                    gpicksNode.Add("pi", pickItemArray);
                    picksArray.Add(gpicksNode);
                }
                gpeNode.Add("picks", picksArray);
            }

            if (pid != null && pid.Count > 0)
            {
                SimpleJSON.JSONNode pidsArray = SimpleJSON.JSONNode.Parse("[]");                
                foreach (int pidVal in pid)
                {
                    // Each id is written as its string form, for example 42 becomes "42".
                    pidsArray.Add(pidVal.ToString());
                }
                gpeNode.Add("pid", pidsArray);
            }
            return gpeNode.ToString();
        }
    }

    /// <summary>
    /// Reply to a picks submission; unlike its neighbours this class is not marked Serializable.
    /// </summary>
    public class AddPicksResponse : GameKeyInfo
    {
        public int acc = 0;
        public int pl = 0;
        public double chipsbal;
        public List<Picks1> pr;

        public AddPicksResponse() : base()
        {
        }
    }

    /// <summary>
    /// Settled result of one pick group; tps is an extra numeric field beyond those of Picks1.
    /// </summary>
    [Serializable]
    public class PickResult {
        public int pid;
        public double tpa;
        public int tpc;
        public double tps;
        public string type;
        public string pc;
        public List<PickItem> pi;
        public string pp;

		public PickResult(){

		}
    }


    /// <summary>
    /// String codes compared against a notification's key. GAME_STOP and STOP share the value
    /// "STP", so a matched key cannot tell them apart.
    /// </summary>
    public sealed class GameNotificationKey {
        public const string REFUND = "DRVREFUND";
        public const string PE2 = "PE2";
		public const string PE4 = "PE4";
		public const string CANCELGAME = "CANCEL";
		public const string MARKETING = "MAR";
        public const string FREEZE = "FRZ";

        public const string PLAYER_CHANGE = "PCN";
		public const string LEADER = "LDER";
        public const string GAME_START_COUNTER = "GSTR";
        public const string GAME_INFO = "GINFO";
        public const string GAME_STOP = "STP";
        public const string OPT = "OPT";
        public const string START = "STR";
        public const string STOP = "STP";

        public const string DRVSTR = "DRVPKSTR";
        public const string DRVSTP = "DRVPKSTP";
        public const string DRVCLOSE = "DRVCLOSE";
        public const string DRVCANCEL = "DRVCANCEL";
        public const string DRVPKINFO = "DRVPKINFO";

        public const string ODD_UPDATE = "ODD";
        public const string HALF = "HALF";

        public const string SPOTLIGHT = "SPOTLIGHT";

        public const string PICK_RESULT = "PICKRES";
    }

    /// <summary>
    /// Notification carried inside a game-play message. Parse fills the fields that come from JSON;
    /// promotion image, ribbon text, game info, marketing, the resend flag and the close listener
    /// are set only through their properties.
    /// </summary>
    [Serializable]
    public class GameNotifications
    {
        #region class
        public string key;
		public int timer;
		public string header;
		public string msg;
		public string etdesc;
        public DrivePicksDuration drvdur;

        private GameNotificationsPopupClosed listener;

        private int showDuration;
		public string sound;
		private string promotionImg;
		private string ribbonTxt;
		/// <summary>
		/// Local-clock ticks (100-nanosecond units) captured when Parse ran, not a time sent by the
		/// server.
		/// </summary>
		private long recvTime;
        private UserGame gameInfo;
        private string alertMsg;
		private Notification mar;
        private bool isRsd;

		/// <summary>
		/// Filled from "npi".
		/// </summary>
		public int npi = 0;//new picks count

		private bool isPlayFieldUpdate;
        #endregion

        #region public Methods
        public GameNotifications() {

		}
	
		public string RibbonTxt{
			get{ return ribbonTxt;}
			set{ ribbonTxt = value;}
		}
		
		public int Timer{
			get{ return timer;}
			set{ timer = value;}
		}
		
		public string PromotionImg{
			get{ return promotionImg;}
			set{ promotionImg = value;}
		}
		
		public string Key{
			get{ return key;}
			set{ key = value;}
		}
		
		public string Header{
			get{ return header;}
			set{ header = value;}
		}
		
		public string Msg{
			get{ return msg;}
			set{ msg = value;}
		}
		
		public string EventDescription{
			get{ return etdesc;}
			set{ etdesc = value;}
		}
		
		public int ShowDuration{
			get{ return showDuration;}
			set{ showDuration = value;}
        }
		
		public string Sound{
			get{ return sound;}
			set{ sound = value;}
        }
        

        public GameNotificationsPopupClosed PopupCloseListener {
            get {
                return listener;
            }
            set {
                listener = value;
            }
        }

        public long NotifRecvTime
        {
            get {
                return recvTime;
            }
            set {
                recvTime = value;
            }
        }

        public UserGame GameInfo
        {
            get {
                return gameInfo;
            }
            set {
                gameInfo = value;
            }
        }

        public string AlertMsg
        {
            get {
                return alertMsg;
            }
            set {
                alertMsg = value;
            }
        }

        public Notification Marketing
        {
            get {
                return mar;
            }
            set {
                mar = value;
            }
        }

        public bool IsRsd
        {
            get {
                return isRsd;
            }
            set {
                isRsd = value;
            }
        }

        /// <summary>
        /// Read-only; only Parse sets the backing field, from "isPlayFieldUpdate".
        /// </summary>
        public bool IsPlayFieldUpdate {
            get {
                return isPlayFieldUpdate;
            }
        }

        /// <summary>
        /// Null or empty text returns null; anything else is parsed and delegated to Parse.
        /// </summary>
        public static GameNotifications JSONToGameNotifications(string jsonData)
        {

            GameNotifications gameNotifs = null;

            if (jsonData == null || jsonData.Length <= 0) {
                return gameNotifs;
            }

            SimpleJSON.JSONNode rootNode = SimpleJSON.JSONNode.Parse(jsonData);

            return Parse(rootNode);
        }

        /// <summary>
        /// Only a null node returns null. An empty object still yields a notification with default
        /// values, since there is no Count check here as in PlayEvent.Parse.
        /// </summary>
        public static GameNotifications Parse(SimpleJSON.JSONNode aJSONData)
        {
            GameNotifications aNotif = null;

            if (aJSONData == null)
            {
                return aNotif;
            }
            aNotif = new GameNotifications();

            aNotif.Key = aJSONData["key"].Value;
            aNotif.Timer = aJSONData["timer"].AsInt;
            aNotif.Header = aJSONData["header"].Value;
            aNotif.Msg = aJSONData["msg"].Value;
            aNotif.EventDescription = aJSONData["etdesc"].Value;
            // The JSON key "dur" fills ShowDuration, while "timer" fills Timer separately.
            aNotif.ShowDuration = aJSONData["dur"].AsInt;
            aNotif.Sound = aJSONData["sound"].Value;
            // Stamped at parse time, so parsing the same text twice gives different receive times.
            aNotif.recvTime = DateTime.Now.Ticks;
            aNotif.AlertMsg = aJSONData["alert"].Value;
            aNotif.npi = aJSONData ["npi"].AsInt;
            aNotif.isPlayFieldUpdate	= aJSONData ["isPlayFieldUpdate"].AsBool;

            // drvdur stays null when the key is absent, so readers must check for null before
            // using it.
            if (aJSONData["drvdur"] != null)
            {
                aNotif.drvdur = DrivePicksDuration.Parse (aJSONData ["drvdur"]);
            }

            return aNotif;
        }
        
        #endregion

    }

    /// <summary>
    /// Pending on-deck event made of a reference string and a type decoded from a fixed set of
    /// codes.
    /// </summary>
    public class OnDeckPendingEvent
    {

        private string pref;

        private OnDeckEventType type;

        #region Getter, Setter
        public string Pref
        {
            get
            {
                return pref;
            }
            set
            {
                pref = value;
            }
        }
        public OnDeckEventType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        #endregion

        /// <summary>
        /// Parses without a null check on the text. It returns null when the root has no children.
        /// The "type" code is matched against four exact, case-sensitive strings; any other code
        /// leaves type at the enum's zero value.
        /// </summary>
        public static OnDeckPendingEvent JSONToOnDeckPendingEvent(string jsonData)
        {

            OnDeckPendingEvent OnDeckPendingEvent = null;
            SimpleJSON.JSONNode rootNode = SimpleJSON.JSONNode.Parse(jsonData);
            if (rootNode != null && rootNode.Count>0)
            {
                OnDeckPendingEvent= new OnDeckPendingEvent();
                OnDeckPendingEvent.Pref= rootNode["pref"].Value;
                string sType = rootNode["type"].Value;
                switch (sType)
                {
                    case "ODSTR":
                        OnDeckPendingEvent.type = OnDeckEventType.ODSTR;
                        break;
                    case "ODKRP":
                        OnDeckPendingEvent.type = OnDeckEventType.ODKRP;
                        break;
                    case "ODPRP":
                        OnDeckPendingEvent.type = OnDeckEventType.ODPRP;
                        break;
                    case "OND":
                        OnDeckPendingEvent.type = OnDeckEventType.OND;
                        break;
                }
            }
            return OnDeckPendingEvent;

        }
    }

    /// <summary>
    /// Play-field reply pairing a list of pick groups with the current play event.
    /// </summary>
    [Serializable]
    public class PlayFieldResponse1 : GameKeyInfo
    {
        public List<Picks1> pickInfo;
        public PlayEvent eventInfo;

        public PlayFieldResponse1() : base()
        {
        }
    }
}
