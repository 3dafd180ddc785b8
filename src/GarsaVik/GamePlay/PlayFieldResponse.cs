/*
 * Turns JSON text from the server into plain data objects for the game-play screen, and builds one
 * request body in the other direction. JSONToPlayField is the main entry: it parses the whole
 * response with SimpleJSON, fills a PlayFieldResponse key by key, and hands nested parts (players,
 * odds, picks, ranks, resume and start details) to the static parsers of their own classes,
 * usually by serializing a node back to text and parsing it again. Optional keys are checked
 * before use, so their fields keep defaults when absent. Order inside JSONToPlayField matters: a
 * "gr" key ends parsing early, the timer is read before notifications copy it, and a recap list
 * replaces an earlier "pr" list. PickHistoryRequest builds a JSON string whose optional keys
 * depend on which of its fields are set.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.Notifications;
using System.Linq;
using GarsaVik.GamePlay;

namespace GarsaVik.GamePlay
{
	/// <summary>
	/// Object to hold details about GP Screen response based on GP Type 
	/// </summary>
	public class PlayFieldResponse
	{
		/// <summary>
		/// Each field backs one property and is filled by JSONToPlayField from the JSON key of the
		/// same or a similar name, with some exceptions: imgurl2 holds the avatar path prefix
		/// joined to the key's value, upt and type both come from "type", oda comes from
		/// "isOnDeck", isDrivePicksEnabled from "dp", userGamePlayType from "gpt", and rg and gsd
		/// are built from nested objects.
		/// </summary>
		private string garsaVikToken;
		private string username;
		private string disname;
		private string imgurl2;
		private string userGameId;
		private float chipsbal;
		private float ic;
		private string score;
		private int rank;
		private double acc;
		private int pl;
		private string pc;
		private string pref;
		private bool pp;
		private bool np;
		private List<PlayersDet> oiList;
		private List<string> sivList;
		private Odds odds;
		private int timer;
		private List<Picks> pr;
		private List<PlayerRank> ranks;
		private PlayEvent pe;
		private Picks picks;
		private List<Picks> picksList;
		private string type;
		private Game switchGames;
		private string pickType;
		private string utcStartDate;
		private GameNotifications notif;
		private Notification notification;
		private int rc;
		private string hdr;
		private string txt;
		private double iv;
		private bool upf;
		private string upt;
		private bool isDrivePicksEnabled;
		private bool isGameRunning;
		private string userGamePlayType;
		private string cs;
		private GameResultDetails grd;
		private Paging pageInfo;
		private UserGame gameInfo;
		private string pUri;
		private string odre;
		private List<string> odrefe;
		private OnDeckPendingEvent odpe;
		private bool oda;
		private string pst;
		private string st;
		private ResumeGameDetails rg;
		private GameStartDetails gsd;

		public string CurrencySymbol {
			get {
				return cs;
			}
			set {
				cs = value;
			}
		}

		public string GarsaVikToken {
			get {
				return garsaVikToken;
			}
			set {
				garsaVikToken = value;
			}
		}

		public string UserName {
			get {
				return username;
			}
			set {
				username = value;
			}
		}

		public string DisName {
			get {
				return disname;
			}
			set {
				disname = value;
			}
		}

		/// <summary>
		/// After parsing this is a full path: the avatar S3 prefix joined to the imgurl2 value, or
		/// null when that key was absent.
		/// </summary>
		public string ImgUrl {
			get {
				return imgurl2;
			}
			set {
				imgurl2 = value;
			}
		}

		public string UserGameId {
			get {
				return userGameId;
			}
			set {
				userGameId = value;
			}
		}

		public float ChipsBal {
			get {
				return chipsbal;
			}
			set {
				chipsbal = value;
			}
		}

		public float InitialChips {
			get {
				return ic;
			}
			set {
				ic = value;
			}
		}

		public string Score {
			get {
				return score;
			}
			set {
				score = value;
			}
		}

		public int Rank {
			get {
				return rank;
			}
			set {
				rank = value;
			}
		}

		public double Acc {
			get {
				return acc;
			}
			set {
				acc = value;
			}
		}

		public int Pl {
			get {
				return pl;
			}
			set {
				pl = value;
			}
		}

		public string Pc {
			get {
				return pc;
			}
			set {
				pc = value;
			}
		}

		public string Pref {
			get {
				return pref;
			}
			set {
				pref = value;
			}
		}

		public bool Pp {
			get {
				return pp;
			}
			set {
				pp = value;
			}
		}

		public bool Np {
			get {
				return np;
			}
			set {
				np = value;
			}
		}

		public Odds Odds {
			get {
				return odds;
			}
			set {
				odds = value;
			}
		}

		public List<PlayersDet> OiList {
			get {
				return oiList;
			}
			set {
				oiList = value;
			}
		}

		public List<string> SivList {
			get {
				return sivList;
			}
			set {
				sivList = value;
			}
		}

		public int Timer {
			get {
				return timer;
			}
			set {
				timer = value;
			}
		}

		public List<Picks> Pr {
			get {
				return pr;
			}
			set {
				pr = value;
			}
		}

		public List<PlayerRank> Ranks {
			get {
				return ranks;
			}
			set {
				ranks = value;
			}
		}

		public PlayEvent Pe {
			get {
				return pe;
			}
			set {
				pe = value;
			}
		}

		public UserGame GameInfo {
			get {
				return gameInfo;
			}
			set {
				gameInfo = value;
			}
		}

		public Picks Picks {
			get {
				return picks;
			}
			set {
				picks = value;
			}
		}

		public List<Picks> PicksList {
			get {
				return picksList;
			}
			set {
				picksList = value;
			}
		}

		public string Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}

		public Game SwitchGames {
			get {
				return switchGames;
			}
			set {
				switchGames = value;
			}
		}

		public string PickType {
			get {
				return pickType;
			}
			set {
				pickType = value;
			}
		}

		public string UTCStartDate {
			get {
				return utcStartDate;
			}
			set {
				utcStartDate = value;
			}
		}

		public GameNotifications Notif {
			get {
				return notif;
			}
			set {
				notif = value;
			}
		}

		public Notification NotificationContent {
			get {
				return notification;
			}
			set {
				notification = value;
			}
		}

		public string Hdr {
			get {
				return hdr;
			}
			set {
				hdr = value;
			}
		}

		public string Txt {
			get {
				return txt;
			}
			set {
				txt = value;
			}
		}

		public double Iv {
			get {
				return iv;
			}
			set {
				iv = value;
			}
		}

		public int Rc {
			get {
				return rc;
			}
			set {
				rc = value;
			}
		}

		public bool UpdatePlayField {
			get {
				return upf;
			}
			set {
				upf = value;
			}
		}

		/// <summary>
		/// Filled from the same "type" key that Type is read from, so the two always match after
		/// JSONToPlayField.
		/// </summary>
		public string Upt {
			get {
				return upt;
			}
			set {
				upt = value;
			}
		}

		public bool IsDrivePicksEnabled {
			get {
				return isDrivePicksEnabled;
			}
			set {
				isDrivePicksEnabled = value;
			}
		}

		public bool IsGameRunning {
			get {
				return isGameRunning;
			}
			set {
				isGameRunning = value;
			}
		}

		public string UserGamePlayType {
			get {
				return userGamePlayType;
			}
			set {
				userGamePlayType = value;
			}
		}

		public GameResultDetails Grd {
			get {
				return grd;
			}
			set {
				grd = value;
			}
		}

		public Paging PageInfo {
			get {
				return pageInfo;
			}
			set {
				pageInfo = value;
			}
		}

		public string PUri {
			get {
				return pUri;
			}
			set {
				pUri = value;
			}
		}

		public OnDeckPendingEvent Odpe {
			get {
				return odpe;
			}
			set {
				odpe = value;
			}
		}

		public string Odre {
			get {
				return odre;
			}
			set {
				odre = value;
			}
		}

		public List<string> Odrefe {
			get {
				return odrefe;
			}
			set {
				odrefe = value;
			}
		}

		/// <summary>
		/// Backed by the oda field and filled from the "isOnDeck" key.
		/// </summary>
		public bool isOnDeck {
			get {
				return oda;
			}
			set {
				oda = value;
			}
		}

		public string Pst {
			get {
				return pst;
			}
			set {
				pst = value;
			}
		}
		public string St {
			get {
				return st;
			}
			set {
				st = value;
			}
		}

		public ResumeGameDetails ResumeGameDet {
			get {
				return rg;
			}
			set {
				rg = value;
			}
		}

		public GameStartDetails GameStartDet {
			get {
				return gsd;
			}
			set {
				gsd = value;
			}
		}

		/// <summary>
		/// Convert JSON Response to object of class PlayFieldResponse
		/// </summary>
		/// <returns>object of class PlayFieldResponse </returns>
		/// <param name="jsonData">Data recieved from GetS3Contents API</param>
		public static PlayFieldResponse JSONToPlayField (string jsonData)
		{
			// The result stays null for null input, an empty object or a message-type response, so
			// callers must check it before use.
			PlayFieldResponse pfResp = null;
			if (jsonData == null)
			    return pfResp;
			
			JSONNode data = JSONNode.Parse (jsonData);
			// An empty object has Count 0 and falls through to return null without creating a
			// response.
			if (data != null && data.Count > 0) {
				/*GARSAVIK-233*/
				if (data ["type"] != null && data ["type"].Value == "message")
					return pfResp;
				/*GARSAVIK-233*/


				pfResp = new PlayFieldResponse ();
				// ParseNotification is given the whole serialized document rather than only the
				// notif node; a null result leaves NotificationContent unset.
				if (data ["notif"] != null) {
					var tempN = Notification.ParseNotification (data.ToString ());
					if (tempN != null)
						pfResp.NotificationContent = tempN;
				}

				// A game-result response stops here: only NotificationContent, Grd and UserGameId
				// are set and every field below keeps its default. GameResultDetails parses the
				// whole document, and UserGameId is then copied from its result.
				if (data ["gr"] != null) {
					pfResp.Grd = GameResultDetails.JSONToGameResultDetails (data.ToString ());
					pfResp.UserGameId = pfResp.Grd.UserGameId;
					return pfResp;
				}
				// These keys are read without a presence check and take whatever SimpleJSON yields
				// for an absent key; only imgurl2, score, pp and np below are guarded so that
				// their defaults survive when missing.
				pfResp.GarsaVikToken = data ["garsaVikToken"].Value;
				pfResp.UserName = data ["username"].Value;
				pfResp.DisName = data ["disname"].Value;
				if (data ["imgurl2"] != null)
					pfResp.ImgUrl = Constants.GetS3Path (Constants.S3PATH.Avatar) + data ["imgurl2"].Value;
				pfResp.UserGameId = data ["userGameId"].Value;
				pfResp.ChipsBal = data ["chipsbal"].AsFloat;
				pfResp.InitialChips = data ["ic"].AsFloat;
				if (data ["score"] != null)
					pfResp.Score = data ["score"].Value;
				pfResp.Rank = data ["rank"].AsInt;
				pfResp.Acc = data ["acc"].AsDouble;
				pfResp.Pl = data ["pl"].AsInt;
				pfResp.Pc = data ["pc"].Value;
				// Upt and, further down, Type are read from the same "type" key.
				pfResp.Upt = data ["type"].Value;
				if (data["pp"] != null)
					pfResp.Pp = data["pp"].AsBool;
				if (data["np"] != null)
					pfResp.Np = data["np"].AsBool;
				pfResp.Pref = data ["pref"].Value;
				pfResp.CurrencySymbol = data ["cs"].Value;
				pfResp.PickType = data ["picktype"].Value;
				pfResp.UTCStartDate = data ["utcStartDate"].Value;
				pfResp.Iv = data ["iv"].AsDouble;
				pfResp.Hdr = data ["hdr"].Value;
				pfResp.Txt = data ["txt"].Value;
				pfResp.Rc = data ["rc"].AsInt;
				pfResp.UpdatePlayField = data ["upf"].AsBool;
				pfResp.IsDrivePicksEnabled = data ["dp"].AsBool;
				pfResp.PUri = data ["pUri"].Value;
				pfResp.isOnDeck = data ["isOnDeck"].AsBool;

			    // Each player node is serialized and re-parsed by PlayersDet. OiList stays null,
			    // not empty, when plyrs is missing or has no elements.
			    if (data ["plyrs"] != null) {
					JSONArray plyrs = data ["plyrs"].AsArray;
					if (plyrs != null && plyrs.Count > 0) {
						pfResp.OiList = new List<PlayersDet> ();
						foreach(var loadObj in plyrs){
							pfResp.OiList.Add (PlayersDet.JSONToPlayers (loadObj.ToString ()));
						}									
					}
				}

				// Items are copied as plain strings; SivList stays null when siv is missing or
				// empty.
				if (data ["siv"] != null) {
					JSONArray siv = data ["siv"].AsArray;
					if (siv != null && siv.Count > 0) {
						pfResp.SivList = new List<string> ();
						for (int i=0; i<siv.Count; i++) {
							pfResp.SivList.Add (siv [i].Value);
						}
					}
				}

				// Odds is created whenever the key exists; if its odd array is missing or empty,
				// only Ot is set and OddItems keeps its default.
				if (data ["odds"] != null) {
					pfResp.Odds = new Odds ();
					pfResp.Odds.Ot = data ["odds"] ["ot"].Value;
					var oddObj = data ["odds"] ["odd"].AsArray;
					if (oddObj != null && oddObj.Count > 0) {
						pfResp.Odds.OddItems = new List<PickItem> ();
						foreach (var pi in oddObj) {
							pfResp.Odds.OddItems.Add (PickItem.JSONToPickItem (pi.ToString ()));
						}
					}
				}

				/*TPC-135*/
				pfResp.Timer = data ["timer"].AsInt;
				/*TPC-135*/

				if (data ["pr"] != null) {
					// Whatever is stored in Pr here can be replaced by the recap block further
					// down.
					JSONArray pr = data ["pr"].AsArray;
					if (pr != null && pr.Count > 0) {
						pfResp.Pr = new List<Picks> ();
						foreach (var loadObj in pr) {
							pfResp.Pr.Add (Picks.JSONToPickResult (loadObj.ToString ()));
						}

					}
				}

				if (data ["ranks"] != null) {
					JSONArray ranks = data ["ranks"].AsArray;
					if (ranks != null && ranks.Count > 0) {
						pfResp.Ranks = new List<PlayerRank> ();
						foreach(var loadObj in ranks){
							pfResp.Ranks.Add (PlayerRank.JSONToPlayerRank (loadObj.ToString ()));
						}

					}
				}

				if (data ["event"] != null) {
					pfResp.Pe = PlayEvent.JSONToPlayEvent (data ["event"].ToString());
				}

				if (data ["gameInfo"] != null) {
					pfResp.GameInfo = UserGame.JSONToUserGame (data ["gameInfo"].ToString());
				}

				// Assigns the backing field directly, which has the same effect as setting the
				// Picks property.
				if (data ["picks"] != null) {
					pfResp.picks = Picks.JSONToPickResult (data ["picks"].ToString());
				}

				if (data ["pickInfo"] != null) {
					JSONArray pickInfo = data ["pickInfo"].AsArray;
					if (pickInfo != null && pickInfo.Count > 0) {
						pfResp.PicksList = new List<Picks> ();
						foreach (var loadObj in pickInfo) {
							pfResp.PicksList.Add (Picks.JSONToPickResult (loadObj.ToString ()));
						}
					}
				}

				if (data ["switchGames"] != null) {
					var temp = data ["switchGames"].ToString ();

					pfResp.switchGames=Game.JSONToGame(temp);

				}

				// The chained indexer tests recap.pi even when recap itself is absent, using
				// SimpleJSON's placeholder for missing keys. When recap.pi has items, the list
				// from "pr" is discarded and Pr becomes a single Picks holding every recap item;
				// for example, three "pr" entries plus five recap items leave Pr with one entry of
				// five PickItems.
				if (data ["recap"] ["pi"] != null) {
					JSONArray recap = data ["recap"] ["pi"].AsArray;
					if (recap != null && recap.Count > 0) {
						pfResp.Pr = new List<Picks> ();
						var piList = new List<PickItem> ();
						foreach (var loadObj in recap) {
							piList.Add (PickItem.JSONToPickItem (loadObj.ToString ()));
						}
						{
							var temp2 = new Picks ();
							temp2.PickItems = piList;
							pfResp.Pr.Add (temp2);
						}

					}
				}

				// Timer must already be set above, because it is copied into Notif here. Marketing
				// again parses the whole document, and Notif.GameInfo is parsed afresh from the
				// gameInfo node instead of reusing pfResp.GameInfo.
				if (data ["notif"] != null) {
					pfResp.Notif = GameNotifications.JSONToGameNotifications (data ["notif"].ToString ());
					/*TPC-135*/
					if (pfResp.Notif != null) {
						pfResp.Notif.Timer = pfResp.Timer;
						pfResp.Notif.Marketing = Notification.ParseNotification (data.ToString ());
						if (data ["gameInfo"] != null) {
							pfResp.Notif.GameInfo = UserGame.JSONToUserGame (data ["gameInfo"].ToString ());
						}

						// IsRsd keeps its own default unless the rsd key is present.
						if (data ["rsd"] != null)
							pfResp.Notif.IsRsd = data ["rsd"].AsBool;
					}

					/*TPC-135*/
				}

				/*TPC-238*/
				pfResp.IsGameRunning = data ["isGameRunning"].AsBool;
				/*TPC-238*/

				/*TPC-289*/
				pfResp.UserGamePlayType = data ["gpt"].Value;
				/*TPC-289*/
				pfResp.pageInfo=Paging.JSONToPaging(data.ToString());

				/*GARSAVIK-231 */
				pfResp.Type = data ["type"].Value;
				/*GARSAVIK-231*/


				if (data["odre"] != null)
					pfResp.odre = data["odre"].Value;


				// Unlike siv, the list is created whenever the key exists, so an empty array
				// yields an empty list rather than null.
				if (data["odrefe"] != null)
				{
					JSONArray odfeObj=data ["odrefe"].AsArray;
					pfResp.Odrefe = new List<string> ();
					for (int i=0; i<odfeObj.Count; i++) {
						pfResp.Odrefe.Add (odfeObj [i].Value);
					}
				}


				if (data["odpe"] != null)
					pfResp.Odpe = OnDeckPendingEvent.JSONToOnDeckPendingEvent(data ["odpe"].ToString());
        
				if (data["pst"] != null)
					pfResp.Pst = data["pst"].Value;


				// St is read unconditionally, while Pst above is set only when its key exists.
				pfResp.St = data ["st"].Value;
	

				// Both nested objects are handed to their own classes' parsers only when present,
				// otherwise the properties stay null.
				if (data["rg"] != null)
					pfResp.ResumeGameDet = ResumeGameDetails.JSONToResumeGame (data ["rg"].ToString ());
				
				if (data["gsd"] != null)
					pfResp.GameStartDet = GameStartDetails.JSONToGameStartDetails (data ["gsd"].ToString ());
				
			}
			return pfResp;
		}

	}

	/// <summary>
	///  Object to hold details about Game State Date
	/// </summary>
	public class GameStartDetails
	{
		private int per;
		private string hdr;
		private string msg;
		private int cper;
        
		public GameStartDetails(){
		
		}


		public int Period {
			get {
				return per;
			}
			set {
				per = value;
			}
		}

		public string Hdr {
			get {
				return hdr;
			}
			set {
				hdr = value;
			}
		}

		public string Msg {
			get {
				return msg;
			}
			set {
				msg = value;
			}
		}

		public int CurrentPeriod {
			get {
				return cper;
			}
			set {
				cper = value;
			}
		}

		/// <summary>
		/// Null or empty text returns null before any parsing; otherwise the parsed root goes to
		/// Parse.
		/// </summary>
		public static GameStartDetails JSONToGameStartDetails (string jsonData)
		{
			if (string.IsNullOrEmpty(jsonData))
				return null;
			var jsonNode = JSONNode.Parse (jsonData);
			return Parse (jsonNode);
		}

		public static GameStartDetails Parse (JSONNode aJSONData)
		{
			GameStartDetails gsDet = null;
			// Each key is copied only when present, so missing ones keep 0 or null; a null node
			// returns null. Period is set through its property and the rest through fields, with
			// the same effect.
			if (aJSONData != null) {
				gsDet=new GameStartDetails ();
				if (aJSONData ["per"] != null)
					gsDet.Period = aJSONData ["per"].AsInt;
				
				if (aJSONData ["hdr"] != null)
					gsDet.hdr = aJSONData ["hdr"].Value;
				
				if (aJSONData ["msg"] != null)
					gsDet.msg = aJSONData ["msg"].Value;
				
				if (aJSONData ["cper"] != null)
					gsDet.cper = aJSONData ["cper"].AsInt;
			}

			return gsDet;
		}

	}

	/// <summary>
	/// Groups three single-letter status codes as string constants for comparison against parsed
	/// values.
	/// </summary>
	public sealed class OddStatus
	{
		public const string RESOLVED="R";
		public const string PENDING="P";
		public const string CANCELLED="C";
	}

	/// <summary>
	/// Object to hold details about Drive Picks
	/// </summary>
	[System.Serializable]
	public class DrivePicksInfo
	{
		public string dref;
		public int timer;
		public DrivePicksDuration dur;
		public long eventRecvTime;

		/// <summary>
		/// dref and timer are read unconditionally and dur only when its key exists; eventRecvTime
		/// is not set here and stays 0. A null node returns null.
		/// </summary>
		public static DrivePicksInfo Parse (JSONNode aJSONData)
		{
			DrivePicksInfo dpInfo = null;
			if (aJSONData != null) {
				dpInfo = new DrivePicksInfo ();
				dpInfo.dref = aJSONData ["dref"].Value;
				dpInfo.timer = aJSONData ["timer"].AsInt;
				if (aJSONData ["dur"] != null)
					dpInfo.dur = DrivePicksDuration.Parse (aJSONData ["dur"]);
			}
			return dpInfo;
		}
	}

	[System.Serializable]
	public class DrivePicksDuration
	{
		public int dss;
		public int des;
		public int pi;
        
		/// <summary>
		/// All three values are read unconditionally from the node; a null node returns null.
		/// </summary>
		public static DrivePicksDuration Parse (JSONNode aJSONData)
		{
			DrivePicksDuration dpDuration = null;
			if (aJSONData != null) {
				dpDuration = new DrivePicksDuration ();
				dpDuration.dss = aJSONData ["dss"].AsInt;
				dpDuration.des = aJSONData ["des"].AsInt;
				dpDuration.pi = aJSONData ["pi"].AsInt;
			}
			return dpDuration;
		}
	}
	/// <summary>
	/// Object to hold details about Game State Date
	/// </summary>
	[System.Serializable]
	public class ResumeGameDetails
	{
		private string pref;
		private int timer;
		public int npi;
		public DrivePicksInfo cdi;
		public DrivePicksInfo ndi;

		public string Pref {
			get {
				return pref;
			}
			set {
				pref = value;
			}
		}

		public int Timer {
			get {
				return timer;
			}
			set {
				timer = value;
			}
		}

		/// <summary>
		/// Unlike JSONToGameStartDetails, there is no null or empty check here; the text goes
		/// straight to JSONNode.Parse and the result straight to Parse.
		/// </summary>
		public static ResumeGameDetails JSONToResumeGame (string jsonData)
		{
			var jsonNode = JSONNode.Parse (jsonData);
			return Parse (jsonNode);
		}

		/// <summary>
		/// pref, timer and npi are always read, while cdi and ndi go through DrivePicksInfo.Parse
		/// only when their keys exist, leaving them null otherwise.
		/// </summary>
		public static ResumeGameDetails Parse (JSONNode aJSONData)
		{
			ResumeGameDetails rgDet = null;
			if (aJSONData != null) {
				rgDet=new ResumeGameDetails ();
				rgDet.Pref = aJSONData ["pref"].Value;
				rgDet.Timer = aJSONData ["timer"].AsInt;
				if (aJSONData ["cdi"] != null)
					rgDet.cdi = DrivePicksInfo.Parse (aJSONData ["cdi"]);
				if (aJSONData ["ndi"] != null)
					rgDet.ndi = DrivePicksInfo.Parse (aJSONData ["ndi"]);
				rgDet.npi = aJSONData ["npi"].AsInt;
			}
			return rgDet;
		}
	}

	/// <summary>
	/// Class to maintain Pick History Request Object 
	/// </summary>
	public class PickHistoryRequest
	{
		private string garsaVikToken;
		private string userGameId;
		private string pref;
		private int record;
		private int rc;
		/// <summary>
		/// ipp is a constant 1 exposed through a read-only property, so every request that sends it
		/// sends the same value, and it is sent only alongside cp.
		/// </summary>
		private const int ipp = 1;
		private int cp;
		private string gpm;

		public string GarsavikToken {
			get {
				return garsaVikToken;
			}
			set {
				garsaVikToken = value;
			}
		}

		public string UserGameId {
			get {
				return userGameId;
			}
			set {
				userGameId = value;
			}
		}

		public string Pref {
			get {
				return pref;
			}
			set {
				pref = value;
			}
		}

		public int Record {
			get {
				return record;
			}
			set {
				record = value;
			}
		}

		public int Rc {
			get {
				return rc;
			}
			set {
				rc = value;
			}
		}

		public int Cp {
			get {
				return cp;
			}
			set {
				cp = value;
			}
		}

		public int Ipp {
			get {
				return ipp;
			}
		}

		public string Gpm {
			get {
				return gpm;
			}
			set {
				gpm = value;
			}
		}

		/// <value>Returns the JSOn structure of a class PickHistoryRequest.</value>
		public string ToJSON {
			// Each access builds a new string from a parsed empty object, adding keys in a fixed
			// order. All numbers are added as strings. Gpm is written under the key "gpt", and
			// only when it is non-null.
			get {
				var jsonNode = JSONNode.Parse ("{}");
				// Token, game id and pref are included only when non-null, so unset values are
				// omitted rather than sent as empty.
				if (garsaVikToken != null)
					jsonNode.Add ("garsaVikToken", garsaVikToken);
				if (userGameId != null)
					jsonNode.Add ("userGameId", userGameId);
				if (pref != null)
					jsonNode.Add ("pref", pref);
				// record and rc are always sent, including when they are 0.
				jsonNode.Add ("record", record.ToString ());
				jsonNode.Add ("rc", rc.ToString ());
				// cp and ipp travel together: Cp = 3 adds "cp":"3" and "ipp":"1", while a Cp of 0
				// or below omits both keys.
				if (cp > 0) {
					jsonNode.Add ("cp", Cp.ToString ());
					jsonNode.Add ("ipp", Ipp.ToString ());
				}

				/*TPC-289*/
				if (Gpm != null)
					jsonNode.Add ("gpt", Gpm);
				/*TPC-289*/
				return jsonNode.ToString();
			}

		}
	}


	/// <summary>
	/// Holds one pick result. Most fields are public and also exposed through properties, so both
	/// routes read and write the same data.
	/// </summary>
	public class Picks
	{
		public string ot;
		public int pid;
		public double tpa;
		public int tpc;
		public double tps;
		public List<PickItem> pickItems;
		public List<PlayersDet> plyr;
		public string pp;
		public string pc;
		public Paging pageInfo;
		private string type;

		public Picks(){
		

		}

		public string Ot {
			get {
				return ot;
			}
			set {
				ot = value;
			}
		}

		public int Pid {
			get {
				return pid;
			}
			set {
				pid = value;
			}
		}

		public double Tpa {
			get {
				return tpa;
			}
			set {
				tpa = value;
			}
		}

		public int Tpc {
			get {
				return tpc;
			}
			set {
				tpc = value;
			}
		}

		public double Tps {
			get {
				return tps;
			}
			set {
				tps = value;
			}
		}

		public List<PickItem> PickItems {
			get {
				return pickItems;
			}
			set {
				pickItems = value;
			}
		}

		public List<PlayersDet> Players {
			get {
				return plyr;
			}
			set {
				plyr = value;
			}
		}

		public string Pp {
			get {
				return pp;
			}
			set {
				pp = value;
			}
		}

		public string Pc {
			get {
				return pc;
			}
			set {
				pc = value;
			}
		}

		public string Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}

		public Paging PageInfo {
			get {
				return pageInfo;
			}
			set {
				pageInfo = value;
			}
		}

		/// <summary>
		/// Convert JSON Response To Object of Class Picks
		/// </summary>
		/// <returns>Object of Class Picks.</returns>
		/// <param name="jsonData">Json data.</param>
		public static Picks JSONToPickResult (string jsonData)
		{
			// Returns null for null text or for an object with no keys.
			Picks pickReq = null;
			if (jsonData == null)
				return pickReq;
			
			JSONNode data = JSONNode.Parse (jsonData);
			if (data != null && data.Count > 0) {

				pickReq = new Picks ();
				// Pp is read from the "ppos" key, not "pp", and must be set before the pi loop
				// because that loop copies it into items.
				pickReq.Pp=data["ppos"].Value;
				pickReq.Ot = data ["ot"].Value;
				pickReq.Pid = data ["pid"].AsInt;
				pickReq.Tpa = data ["tpa"].AsDouble;
				pickReq.Tpc = data ["tpc"].AsInt;
				pickReq.Tps = data ["tps"].AsDouble;
				/*TPC-175*/
				pickReq.Pc = data["pc"].Value;
				/*TPC-175*/

				pickReq.Type = data ["type"].Value;
				JSONArray pickItm = data ["pi"].AsArray;
				if (pickItm != null && pickItm.Count > 0) {
					pickReq.PickItems = new List<PickItem> ();
					foreach (var loadObj in pickItm) {
						// Each item is re-parsed into its own node so that pp can be added without
						// touching the parent. The parent's Pp is added only when the item has no
						// pp of its own and Pp is non-empty.
						var t = JSONNode.Parse (loadObj.ToString ());
						if (t ["pp"] == null && pickReq.pp != null && pickReq.pp.Length>0)//Done for PickHistory Seperate line display whether it`s thr first event 
							t.Add ("pp",pickReq.Pp);
						pickReq.PickItems.Add (PickItem.JSONToPickItem (t.ToString()));
					}
				}
				// The list is created through the plyr field and filled through the Players
				// property, which return the same list; it stays null when plyrs is absent or
				// empty.
				JSONArray pl = data ["plyrs"].AsArray;
				if (pl != null && pl.Count > 0) {
					pickReq.plyr = new List<PlayersDet> ();
					foreach (var loadObj in pl) {
						pickReq.Players.Add (PlayersDet.JSONToPlayers (loadObj.ToString ()));
					}

				}
				// Paging reads from the whole pick document text, not a sub-node.
				pickReq.PageInfo=Paging.JSONToPaging(jsonData);

			}
			return pickReq;

		}
	}

	/// <summary>
	/// Ranks for a GameInfo.
	/// </summary>
	[System.Serializable]
	public class PlayerRank
	{
		public int rank;
		private string disname;
		private string userid;
		public double score;
		public string imgurl;
		private bool currentuser;
		private string userLevel;//TPC-341
		private string priceAmonut;//TPC-341
		private string pricePercentage;//TPC-341
		private string record;//TPC-341
		private string cs;//TPC-341
		public int Rank {
			get {
				return rank;
			}
			set {
				rank = value;
			}
		}

		public string DispName {
			get {
				return disname;
			}
			set {
				disname = value;
			}
		}

		public string UserId {
			get {
				return userid;
			}
			set {
				userid = value;
			}
		}

		public double Score {
			get {
				return score;
			}
			set {
				score = value;
			}
		}

		public string ImgUrl {
			get {
				return imgurl;
			}
			set {
				imgurl = value;
			}
		}

		public bool IsCurrentUser {
			get {
				return currentuser;
			}
			set {
				currentuser = value;
			}
		}

		/*TPC-341 Update the ranks for this game. */

		public string UserLevel {
			get {
				return userLevel;
			}
			set {
				userLevel = value;
			}
		}

		public string PriceAmount {
			get {
				return priceAmonut;
			}
			set {
				priceAmonut = value;
			}
		}

		public string PricePercentage {
			get {
				return pricePercentage;
			}
			set {
				pricePercentage = value;
			}
		}

		public string Record {
			get {
				return record;
			}
			set {
				record = value;
			}
		}

		public string CurrencySymbol {
			get {
				return cs;
			}
			set {
				cs = value;
			}
		}

		/*TPC-341*/
		/// <summary>
		/// Convert JSON Response To Object of Class PlayerRank
		/// </summary>
		/// <returns>Object of Class PlayerRank.</returns>
		/// <param name="jsonData">Json data.</param>
		public static PlayerRank JSONToPlayerRank (string jsonData)
		{
			// Returns null for null text or for an object with no keys.
			PlayerRank pRank = null;
			if (jsonData == null)
				return pRank;
			
			JSONNode data = JSONNode.Parse (jsonData);
			if (data != null && data.Count > 0) {
				pRank = new PlayerRank ();
				pRank.Rank = data ["rank"].AsInt;
				pRank.DispName = data ["disname"].Value;
				pRank.UserId = data ["userid"].Value;
				pRank.Score = data ["score"].AsDouble;
				// The avatar path prefix is added only when imgurl2 exists, so ImgUrl stays null
				// otherwise.
				if (data ["imgurl2"] != null)
					pRank.ImgUrl = Constants.GetS3Path (Constants.S3PATH.Avatar) + data ["imgurl2"].Value;
				pRank.IsCurrentUser = data ["me"].AsBool;

				/*TPC-341 Update the ranks for this game.*/
				pRank.UserLevel = data ["lvl"].Value;
				// PriceAmount is filled from the "chips" key and kept as text.
				pRank.PriceAmount = data ["chips"].Value;
				// The double goes through decimal before ToString. Convert.ToDecimal keeps at most
				// 15 significant digits, so 0.30000000000000004 is stored as "0.3". ToString uses
				// the current culture, so the decimal separator follows the device settings.
				double percentage = data ["percent"].AsDouble;
				pRank.PricePercentage = Convert.ToDecimal (percentage).ToString ();
				pRank.Record = data ["rec"].Value;
				pRank.CurrencySymbol = data ["cs"].Value;
				pRank.IsCurrentUser = data ["me"].AsBool;
				/*TPC-341*/
			}
			return pRank;
		}
	}

	/// <summary>
	/// Object to hold details about Game Addition Info.
	/// </summary>
	[System.Serializable]
	public class AdditionPickInfo
	{
		public string pd;
		public string tj2;
		public string ttc;
		public string phs;
		public bool sj;

		/// <summary>
		/// No check is made on the input string; any non-null parse result yields an object with
		/// all five values read unconditionally.
		/// </summary>
		public static AdditionPickInfo Parse (string jsonStr)
		{
			AdditionPickInfo aPickInfo=null;
			var data = JSONNode.Parse (jsonStr);
			if (data != null) {
				aPickInfo=new AdditionPickInfo();
				aPickInfo.pd = data ["pd"].Value;
				aPickInfo.tj2 = data ["tj2"].Value;
				aPickInfo.ttc = data ["ttc"].Value;
				aPickInfo.phs = data ["phs"].Value;
				aPickInfo.sj = data ["sj"].AsBool;			
			}

			return aPickInfo;

		}
	}
}
