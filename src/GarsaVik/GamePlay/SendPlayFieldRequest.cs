/*
 * Builds and sends play-field server calls, and models the request and response data they use.
 * Each static method of SendPlayFieldRequest packs one request into an HTTPRequest with a method
 * tag, a POST type and the caller's callback, then passes it to HTTPManager.Instance.PostRequest
 * with the same arguments, 50 and true. The payload travels either as prebuilt JSON text in
 * jsonData or as the request object itself in phRequest or pfRequest. PlayFieldRequest gathers
 * picks and writes its own JSON, GameJoinResponse parses the join reply with its nested parsers,
 * and GameLeaderBoardRequest builds the leaderboard payload.
 */
using System.Collections.Generic;
using System;
using GarsaVik.HTTPService;
using GarsaVik.GameData;
using SimpleJSON;
using System.Security.Cryptography;
using System.Net.Security;
using UnityEngine;

namespace GarsaVik.GamePlay
{
	public sealed class SendPlayFieldRequest
	{
		public SendPlayFieldRequest ()
		{
		}

		/// <summary>
		/// This is the only method here that serializes with Unity's JsonUtility, so the payload
		/// keys are the serializable field names of GamePlayFieldRequest rather than keys chosen in
		/// a hand-written ToJSON.
		/// </summary>
		public static void GetPicks(GamePlayFieldRequest gpfReq, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.jsonData = JsonUtility.ToJson (gpfReq);
			request.requestMethod = HTTPRequestMethod.GET_PICKS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		/// <summary>
		/// The callback is only stored on the request; what happens after PostRequest is up to
		/// HTTPManager.
		/// </summary>
		public static void GetOdds(OddRequest oddReq, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.jsonData = oddReq.ToJSON();
			request.requestMethod = HTTPRequestMethod.GET_ODDS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		public static void AddPicks(AddPicksRequest addPicksReq, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.jsonData = addPicksReq.ToJSON();
			request.requestMethod = HTTPRequestMethod.ADD_PICKS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		/// <summary>
		/// Sends the same AddPicksRequest JSON as AddPicks; only the method tag differs, and
		/// RepeatPicks below follows the same pattern.
		/// </summary>
		public static void AddPopupPicks(AddPicksRequest addPicksReq, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.jsonData = addPicksReq.ToJSON();
			request.requestMethod = HTTPRequestMethod.ADD_POPUP_PICKS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		public static void RepeatPicks(AddPicksRequest addPicksReq, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.jsonData = addPicksReq.ToJSON();
			request.requestMethod = HTTPRequestMethod.REPEAT_PICKS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		/// <summary>
		/// The request object itself goes into phRequest without being serialized, so turning it
		/// into a payload is left to the HTTP layer.
		/// </summary>
		public static void PlayRecap(PickHistoryRequest phR, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.phRequest = phR;
			request.requestMethod = HTTPRequestMethod.GET_GAME_PLAY_RECAP;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		/// <summary>
		/// This method and the three after it pass PlayFieldRequest through pfRequest. They differ
		/// only in the method tag.
		/// </summary>
		public static void PopupPicks(PlayFieldRequest phR, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.pfRequest = phR;
			request.requestMethod = HTTPRequestMethod.GET_POPUP_PICKS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		public static void GetPendingPicks(PlayFieldRequest phR, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.pfRequest = phR;
			request.requestMethod = HTTPRequestMethod.GET_PENDING_PICKS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		public static void GetGameInfo(PlayFieldRequest phR, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.pfRequest = phR;
			request.requestMethod = HTTPRequestMethod.GET_GAME_INFO;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		public static void GetGameInfoV2(PlayFieldRequest phR, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.pfRequest = phR;
			request.requestMethod = HTTPRequestMethod.GET_GAME_INFO_V2;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}

		/// <summary>
		/// For this request type ToJSON is a property, so it takes no parentheses, unlike
		/// oddReq.ToJSON() and addPicksReq.ToJSON().
		/// </summary>
		public static void GetLeaderBoard(GameLeaderBoardRequest lbreq, HTTPResponseDelegate responseCB)
		{
			HTTPRequest request = new HTTPRequest ();
			request.jsonData = lbreq.ToJSON;
			request.requestMethod = HTTPRequestMethod.GET_LEADERS;
			request.requestType = HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest (request, 50, true);
		}
	}
	
	/// <summary>
	/// Provides the standard set of exception constructors, including the protected one that
	/// rebuilds the exception from SerializationInfo, as a [Serializable] exception needs.
	/// </summary>
	[System.Serializable]
	public class OddException : Exception
	{
		public OddException() { }
		public OddException( string message ) : base ( message ) { }
		public OddException( string message, Exception inner ) : base( message, inner ) { }
		protected OddException( 
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context ) : base( info, context ) { }
	}

    /// <summary>
    /// Collects the fields and picks for play-field calls and writes them through ToJSON. Most keys
    /// match the field names, but userName is sent as "username" and IsPlyfld as "isPlyrFld".
    /// </summary>
    public class PlayFieldRequest
    {
        public string garsaVikToken;
        public string userName;
        public string userGameId;
        public string pref;
        public string pc;
        public string st;
        public string pp;
        public string pt;
        public int cp;
        public int ipp;
        /// <summary>
        /// Only AddPicks and GetPid change these totals. Each call to either method adds one to the
        /// count and adds that pick's Tpa to the amount.
        /// </summary>
        int totalPicks;
        double totalPickAmt;

        public double TotalPickAmt
        {
			get
			{
				return totalPickAmt;
			}	
		}
		
		public int TotalPicks
        {
			get
			{
				return totalPicks;
			}	
		}

		private List<Picks>picks;
		/// <summary>
		/// Null picks are ignored, and the list is created on the first add, so GetPicks returns
		/// null until then. For example, adding picks with Tpa 5 and 2.5 gives TotalPicks 2 and
		/// TotalPickAmt 7.5.
		/// </summary>
		public void AddPicks(Picks pick)
		{
			if(pick != null)
			{
				if(picks == null)
				{
					picks = new List<Picks>();
				}
				picks.Add(pick);
				totalPicks++;
				totalPickAmt += pick.Tpa;
			}
		}
		private List<int> pid;
		/// <summary>
		/// Despite returning void, this appends the pick's Pid to the pid list and updates the same
		/// totals as AddPicks. A pick passed to both methods is therefore counted twice in
		/// TotalPicks and TotalPickAmt.
		/// </summary>
		public void GetPid(Picks pick)
        {
			if(pick != null)
			{
				if(pid == null)
				{
					pid = new List<int>();
				}
				pid.Add(pick.Pid);
				totalPicks++;
				totalPickAmt += pick.Tpa;
			}
		}

		/// <summary>
		/// Sums Tpa over the picks list only, so unlike TotalPickAmt it leaves out amounts that
		/// came in through GetPid. It returns 0 when no picks were added.
		/// </summary>
		public double GetTotalPickAmount()
		{
			double totalPAmount = 0;
			
			if(picks != null && picks.Count > 0)
			{
				foreach(Picks pick in picks)
				{
					totalPAmount += pick.Tpa;  
				}
			}
			
			return totalPAmount;
		}

		/// <summary>
		/// Returns the internal list itself, or null. Changes the caller makes to it show up in
		/// ToJSON but do not update the totals.
		/// </summary>
		public List<Picks> GetPicks()
        {
			return picks;  
		}

		/// <summary>
		/// The setter replaces the whole id list and does not adjust TotalPicks or TotalPickAmt.
		/// </summary>
		public List<int> Pid
        {
			get
			{
				return pid;
			}
			set
			{
				pid = value;
			}
		}
        
        public GameNotifications gn;

		public string type;
		private bool isPlyfld;
		public string ppDesc;
		private string isData;

		public bool IsPlyfld
		{
			get
			{
				return isPlyfld;
			}
			set
			{
				isPlyfld = value;
			}
		}
		public string Type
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

		public string IsData
		{
			get
			{
				return isData;
			}
			set
			{
				isData = value;
			}
		}

        /// <summary>
        /// Builds a new JSON object on every read. Strings are added when non-null, cp and ipp only
        /// when above zero, isPlyrFld only when true, and the picks and pid arrays only when
        /// non-empty. Numbers are written as strings.
        /// </summary>
        public string ToJSON
		{
			get
			{
				JSONNode node = SimpleJSON.JSONNode.Parse("{}");
				
				if(garsaVikToken != null)
				{
					node.Add("garsaVikToken", garsaVikToken);
				}
				
				if(userName != null)
				{
					node.Add("username", userName);
				}
				
				if(userGameId != null)
				{
					node.Add("userGameId", userGameId);
				}
				
				if(pref != null)
				{
					node.Add("pref", pref);
				}
				
				if(pc != null)
				{
					node.Add("pc", pc);
				}
				
				if(st != null)
				{
					node.Add("st", st);
				}
				
				if(pp != null)
				{
					node.Add("pp", pp.ToString());
				}
				
				if(pt != null)
				{
					node.Add("pt", pt);
				}
				
				if(cp > 0)
				{
					node.Add("cp", cp.ToString());
				}
				
				if(ipp > 0)
				{
					node.Add("ipp", ipp.ToString());
				}

				if(type != null)
				{
					node.Add("type",type);
				}

				if(IsPlyfld)
				{
					// bool.ToString() gives "True", so ToLower turns it into "true". This line
					// runs only when the flag is set, so "false" is never sent.
					node.Add("isPlyrFld",isPlyfld.ToString().ToLower());
				}

				if(IsData != null)
				{
					node.Add("isData", IsData);
				}

				// Each pick becomes an object with an optional "pc", plus "tpa", "tpc" and a "pi"
				// array of items holding pt, pp, pa, pvn and pvd. PickItems is enumerated
				// directly, so every added pick needs a non-null PickItems when ToJSON is read.
				if(picks != null && picks.Count > 0)
				{
					JSONNode picksNode = SimpleJSON.JSONNode.Parse("[]");
					foreach(Picks pick in picks)
					{
						JSONNode pickNode = SimpleJSON.JSONNode.Parse("{}");
						
						if(pick.Pc != null && pick.Pc.Length > 0)
						{
							pickNode.Add ("pc", pick.Pc.ToString());
						}
						pickNode.Add ("tpa", pick.Tpa.ToString());
						pickNode.Add ("tpc", pick.Tpc.ToString());

						JSONNode node0 = JSONNode.Parse ("[]");
						foreach (PickItem pi in pick.PickItems) {
							JSONNode node1 = JSONNode.Parse ("{}");
							node1.Add ("pt", pi.Pt);
							node1.Add ("pp", pi.Pp.ToString());
							node1.Add ("pa", pi.Pa.ToString());
							node1.Add ("pvn", pi.Pvn.ToString());
							node1.Add ("pvd", pi.Pvd.ToString());
							node0.Add (node1);
						}
						pickNode.Add ("pi", node0);

						picksNode.Add(pickNode);
					}
					
					node.Add ("picks", picksNode);
				}

				// The ids are ints but are added to the array as their string forms.
				if(Pid != null && Pid.Count > 0)
				{
					JSONNode picksIdNode = SimpleJSON.JSONNode.Parse("[]");
					foreach(int pd in Pid)
					{
						picksIdNode.Add (pd.ToString());
					}
					node.Add ("pid", picksIdNode);
				}
				
				return node.ToString();
			}
		}
    }

    [Serializable]
    public class GameKeyInfo
    {
        public string garsaVikToken;
        public string userGameId;
        public string pref;
        public string dref;
        public string pc;
        public double iv;
        public List<string> siv;
        public string hdr;
        public string txt;
        public string bg;
    }
    
    [Serializable]
    public class TicketRegulatoryInfo
    {
        public string title;
        public string msg;
        public string trid;
        
        /// <summary>
        /// Returns null when the input is null or parses to null. Otherwise it copies title, msg
        /// and trid as strings.
        /// </summary>
        public static TicketRegulatoryInfo Parse (string jsonData)
		{
            TicketRegulatoryInfo fRegInfo = null;

            if (jsonData != null)
            {
                JSONNode node = JSON.Parse(jsonData);

                if (node != null)
                {
                    fRegInfo = new TicketRegulatoryInfo();
                    fRegInfo.title = node["title"].Value;
                    fRegInfo.msg = node["msg"].Value;
                    fRegInfo.trid = node["trid"].Value;
                }
            }
            return fRegInfo;
		}
    
    }
    
    
    /// <summary>
    /// Holds a parsed join reply. The tabs and slp fields are private, so only parse can set them,
    /// and callers read them through the read-only properties.
    /// </summary>
    [Serializable]
    public class GameJoinResponse
    {

        public string disname;
        public TicketRegulatoryInfo trinfo;
        public string eventId;
        public string imgurl;
        public string userGameId;
        public bool isGameRunning;
        public double chipsbal;
        public double score;
        public double acc;

        public int pl;
        public long utcStartDate;
        public GameStartDetails gsd;
        public GameNotifications notif;
        public ResumeGameDetails rg;
        [Obsolete("rsd si replaced with ResumeGameDetails as rg")]
        public bool rsd;
        public PlayEvent eventInfo;
        public List<string> siv;

        public string ugname;
        
        List<PlayFieldTypeInfo> tabs;

        public List<PlayFieldTypeInfo> PlayFieldTypes
        {
            get
            {
                return tabs;
            }
        }
        
        bool slp;

        public bool IsSpotLightPicks
        {
            get
            {
                return slp;
            }
        }

        /// <summary>
        /// Null or empty input is logged and gives null. Any other input always yields an object,
        /// with fields left at their defaults for absent keys.
        /// </summary>
        public static GameJoinResponse parse(string aJsonStr)
        {
            if (string.IsNullOrEmpty(aJsonStr))
            {
                PickitUtils.Log("/!\\ Empty string parsing in GameJoinResponse", 300);
                return null;
            }
            GameJoinResponse gjoinResp = new GameJoinResponse();
            JSONNode rootNode = JSON.Parse(aJsonStr);

            
                // disname, imgurl and userGameId are assigned only when the value is non-empty, so
                // they stay null rather than becoming "". The image address is read from the
                // "imgurl2" key. By contrast, ugname below is assigned unconditionally.
                if (!string.IsNullOrEmpty(rootNode["disname"].Value))
                {
                    gjoinResp.disname = rootNode["disname"].Value;
                }

                if (!string.IsNullOrEmpty(rootNode["imgurl2"].Value))
                {
                    gjoinResp.imgurl = rootNode["imgurl2"].Value;
                }
                if(!string.IsNullOrEmpty(rootNode["userGameId"].Value))
                {
                    gjoinResp.userGameId = rootNode["userGameId"].Value;
                }
                

                gjoinResp.isGameRunning = rootNode["isGameRunning"].AsBool;
                gjoinResp.chipsbal = rootNode["chipsbal"].AsDouble;
                gjoinResp.score = rootNode["score"].AsDouble;
                gjoinResp.acc = rootNode["acc"].AsDouble;

                gjoinResp.pl = rootNode["pl"].AsInt;
                gjoinResp.ugname = rootNode["ugname"].Value;
                
                
                    if (!string.IsNullOrEmpty(rootNode["utcStartDate"].Value))
                    {
                        // TryParse writes straight into the field, and a value that is not an
                        // integer leaves utcStartDate at 0.
                        Int64.TryParse(rootNode["utcStartDate"].Value, out  gjoinResp.utcStartDate);
                    }
                

                // The nested parsers for gsd, notif, rg and event take the JSONNode directly,
                // while trinfo and tabs further down are converted back to text first.
                if (rootNode ["gsd"] != null)
                {
                    gjoinResp.gsd = GameStartDetails.Parse (rootNode ["gsd"]);
                }

                if (rootNode ["notif"] != null)
                {
                    gjoinResp.notif = GameNotifications.Parse (rootNode ["notif"]);
                }

                if (rootNode ["rg"] != null)
                {
                    gjoinResp.rg = ResumeGameDetails.Parse (rootNode ["rg"]);
                }

                if (rootNode ["event"] != null)
                {
                    gjoinResp.eventInfo = PlayEvent.Parse (rootNode ["event"]);
                }


                if(rootNode["eventId"] != null)
                {
                    gjoinResp.eventId = rootNode["eventId"].Value;       
                }
                
                // siv is created when the first element is read, so a present but empty array
                // still leaves it null.
                if(rootNode["siv"] != null)
                {
                    foreach (JSONNode subItem in rootNode["siv"].AsArray)
                    {
                        if (gjoinResp.siv == null)
                        {
                            gjoinResp.siv = new List<string>();
                        }
                        gjoinResp.siv.Add(subItem.Value);
                    }
                }

                if (rootNode["trinfo"] != null)
                {
                    gjoinResp.trinfo = TicketRegulatoryInfo.Parse(rootNode["trinfo"].ToString());
                }

                // tabs stays null for a missing or empty array. Every element is added as returned
                // by PlayFieldTypeInfo.Parse, with no null filtering.
                if(rootNode["tabs"] != null)
                {
                    JSONArray tabsArray = rootNode["tabs"].AsArray;
                    if (tabsArray != null && tabsArray.Count > 0)
                    {
                        gjoinResp.tabs = new List<PlayFieldTypeInfo>();
                        foreach(object item in tabsArray)
                        {
                            gjoinResp.tabs.Add(PlayFieldTypeInfo.Parse(item.ToString()));
                        }
                    }
                }

                // When the key check fails, slp keeps its default of false.
                if(rootNode["slp"] != null)
                {
                    gjoinResp.slp = rootNode["slp"].AsBool;
                }
                
            

            return gjoinResp;
        }
    }
    
    public class PlayFieldTypeInfo : SwipeItem
    {
        int id;
        string type;
        
        public int Id
        {
            get
            {
                return id;
            }
        }
        public string Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// No null check is made on the input. id and type are private and are set only here, while
        /// Name and Oid are not declared in this class and so come from SwipeItem.
        /// </summary>
        public static PlayFieldTypeInfo Parse (string jsonStr)
		{
                     JSONNode node = JSON.Parse(jsonStr);
                             
                     PlayFieldTypeInfo ptypeInfo = new PlayFieldTypeInfo();
                     ptypeInfo.id = node["id"].AsInt;
                     ptypeInfo.Name = node["name"].Value;
                     ptypeInfo.type = node["type"].Value;
                     ptypeInfo.Oid = node["oid"].AsInt;
                     return ptypeInfo;
        }
    }

    [Serializable]
    public class GameLeaderBoardRequest
    {
		public string garsaVikToken;
		public string userGameId;
        public bool regularView;
        public int lbcnt;

        /// <summary>
        /// regularViewCount defaults to 0, and ToJSON omits lbcnt in that case.
        /// </summary>
        public GameLeaderBoardRequest (string garsaVikTocken, string userGameIde, bool isMainboard, int regularViewCount = 0)
		{
            garsaVikToken = garsaVikTocken;
            userGameId = userGameIde;
            regularView = isMainboard;
            lbcnt = regularViewCount;
		}
		public string ToJSON
		{
			get
			{
				JSONNode node = SimpleJSON.JSONNode.Parse("{}");
				
				if(garsaVikToken != null)
				{
					node.Add("garsaVikToken", garsaVikToken);
				}
				
				if(userGameId != null)
				{
					node.Add("userGameId", userGameId);
                }

                // regularView is always sent, using bool.ToString(), so the value is "True" or
                // "False" with a capital letter, unlike the lowercased isPlyrFld in
                // PlayFieldRequest.
                node.Add("regularView", regularView.ToString());

                if (lbcnt > 0)
                {
                    node.Add("lbcnt", lbcnt.ToString());
                }
                return node.ToString();
			}
		}
    }
}
