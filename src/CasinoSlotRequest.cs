/*
 * Builds casino and slot HTTP requests and turns their JSON replies into plain objects. Each
 * static factory creates an instance and initializes it as a POST with the caller's callback. It
 * attaches a JSON body where one is needed and stores the endpoint in mRequestMethod, which
 * REQUEST_METHOD returns. SendReq either hands the request to the base sender or, in demo mode,
 * builds a reply locally from DemoGameHandler and delivers it through SendResponse. Each nested
 * response class has a static Parse; the lobby and loyalty parsers pass their arrays and user
 * block to the smaller parsers.
 */
using GarsaVik;
using SimpleJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices.HTTPService;

public class CasinoSlotRequest : HTTPRequest
{
		private const string uri = "telnera-casino";
		/// <summary>
		/// Only the static factories assign this, so an instance created any other way reports null
		/// from REQUEST_METHOD.
		/// </summary>
		private string mRequestMethod;

		public CasinoSlotRequest ()
		{

		}

		public override string  SERVER_URL   {

				get{ return ApplicationProperty.CasinoSlotServiceUrl;}
		}

		public override string  UriPath   {

				get{ return uri;}
		}

		public override string REQUEST_METHOD {
				get { return mRequestMethod; }
		}

		public override RequestProperty REQUEST_PROPERTY {
				get { return RequestProperty.SEQ; }
		}

		#region Request_Response
		
		/// <summary>
		/// SlotGames.Parse picks this from the reply's gameMode string. StandAlone is also the enum
		/// default, so a game whose mode is neither WEB nor STA reads as StandAlone.
		/// </summary>
		public enum SlotGameType{
				StandAlone,
				Web
		}
		/// <summary>
		/// One row of the VIP matrix; every value is kept as the raw JSON string, with no numeric
		/// conversion.
		/// </summary>
		public class LoyaltyMatrix
		{
				private string loyalty;
				private string tier;
				private string multiplier;
				private string image;
				private string highlightColor;

				public string Loyalty {
						get{ return loyalty;}
						set{
								loyalty = value;
						}
				}

				public string LevelToReach {
						get{ return tier;}
						set{
								tier = value;
						}
				}

				public string Multiplier {
						get{ return multiplier;}
						set{
								multiplier = value;
						}
				}

				public string Image {
						get{ return image;}
						set{
								image = value;
						}
				}

				public string Hightlight {
						get{ return highlightColor;}
						set{
								highlightColor = value;
						}
				}

				/// <summary>
				/// Returns null for null or whitespace-only input and for JSON with no children,
				/// e.g. "{}". Otherwise it reads the keys lylt, ltr, img, db and hc, so ltr lands
				/// in LevelToReach and db in Multiplier.
				/// </summary>
				public static LoyaltyMatrix Parse (string jsonData)
				{
						LoyaltyMatrix responseObj = null;
						if (jsonData == null || string.IsNullOrEmpty (jsonData.Trim ()) == true) {
								return responseObj;
						}
						var jsonNode = JSON.Parse (jsonData);
						if (jsonNode != null && jsonNode.Count > 0) {
								responseObj = new LoyaltyMatrix ();
								responseObj.Loyalty = jsonNode["lylt"].Value;
								responseObj.LevelToReach = jsonNode["ltr"].Value;
								responseObj.Image = jsonNode["img"].Value;
								responseObj.Multiplier = jsonNode["db"].Value;
								responseObj.highlightColor = jsonNode["hc"].Value;

						}
						return responseObj;
				}

		}

		/// <summary>
		/// Reply to the loyalty matrix request: the VIP rows, the user's level block, the current
		/// level's start and end points and the next level.
		/// </summary>
		public class GetLoyaltyMatrixResponse
		{
			
				private string currTier;
				private string lvlStartPt;
				private string lvlEndPt;
				private string nxtLevel;
				private string path;
				private List<LoyaltyMatrix> loyaltyMatrix;
				private SlotUserInfo userInfo;


				public SlotUserInfo UserInfo {
						get{ return userInfo;}
						set{
								userInfo = value;
						}
				}

				public List<LoyaltyMatrix> LyaltyMatrix {
						get{ return loyaltyMatrix;}
						set{
								loyaltyMatrix = value;
						}
				}

				public string CurrTier {
						get{ return currTier;}
						set{
								currTier = value;
						}
				}

				public string LevelStart {
						get{ return lvlStartPt;}
						set{
							
								lvlStartPt = value;
						}
				}

				public string LevelEnd {
						get{ return lvlEndPt;}
						set{
								lvlEndPt = value;
						}
				}

				public string NextLevel {
						get{ return nxtLevel;}
						set{
								nxtLevel = value;
						}
				}

				public string Path {
						get{ return path;}
						set{
								path = value;
						}
				}

				/// <summary>
				/// Follows the same null rules as LoyaltyMatrix.Parse; each optional key is guarded
				/// by a null check before its value is copied.
				/// </summary>
				public static GetLoyaltyMatrixResponse Parse (string jsonData)
				{
						GetLoyaltyMatrixResponse responseObj = null;
						if (jsonData == null || string.IsNullOrEmpty (jsonData.Trim ()) == true) {
								return responseObj;
						}
						var jsonNode = JSON.Parse (jsonData);
						if (jsonNode != null && jsonNode.Count > 0) {
								responseObj = new GetLoyaltyMatrixResponse ();
								if (jsonNode ["vipMatrix"] != null) {
										JSONArray JsonArray;
										// Each element is parsed again from its string form by
										// LoyaltyMatrix.Parse. The list ends with one entry per
										// array element, in order, and an element that parses to
										// null still adds a null entry.
										JsonArray = jsonNode ["vipMatrix"].AsArray;
										if (JsonArray != null && JsonArray.Count > 0) {
												for (int i = 0; i < JsonArray.Count; i++) {
														responseObj.LyaltyMatrix = new List<LoyaltyMatrix> ();
														foreach (var jn in JsonArray) {
																LoyaltyMatrix cpObj = LoyaltyMatrix.Parse (jn.ToString ());
																responseObj.LyaltyMatrix.Add (cpObj);
														}
												}
										}
								}
								if (jsonNode ["userLevel"] != null) {
										// The user block is passed as a node, not a string,
										// because SlotUserInfo.Parse takes a JSONNode.
										responseObj.UserInfo = SlotUserInfo.Parse (jsonNode ["userLevel"]);
								}
								if (jsonNode ["curLvl"] != null) {
										responseObj.CurrTier = jsonNode ["curLvl"].Value;
								}
								if (jsonNode ["lvlSt"] != null) {
										responseObj.LevelStart = jsonNode ["lvlSt"].Value;
								}
								if (jsonNode ["lvlEnd"] != null) {
										responseObj.LevelEnd = jsonNode ["lvlEnd"].Value;
								}
								if (jsonNode ["nxtLvl"] != null) {
										responseObj.NextLevel = jsonNode ["nxtLvl"].Value;
								}
								if (jsonNode ["url"] != null) {
										responseObj.Path = jsonNode ["url"].Value;
								}
						}
						return responseObj;
				}
		}

		/// <summary>
		/// Lobby reply: the user's level block, the slot game list, the chip balance and an image
		/// URL.
		/// </summary>
		public class GetSlotLobbyResponse
		{
				private double mChipBalance;
				private SlotUserInfo mSlotUserInfo;
				private string mUrl;
				private List<SlotGames> slotGames;

				public GetSlotLobbyResponse()
				{

				}

				public string ImgUrl {
						get{ return mUrl;}
						set{
								mUrl = value;
						}
				}

				public SlotUserInfo SlotUserInfo {
						get {
								return mSlotUserInfo;
						}
						set {
								mSlotUserInfo = value;
						}
				}

				public List<SlotGames> SltGames {
						get {
								return slotGames;
						}
						set {
								slotGames = value;
						}
				}
		
				/// <summary>
				/// Read-only; only Parse sets it, by writing the backing field from chipBal.
				/// </summary>
				public double ChipBalance
				{
						get {
								return mChipBalance;
						}
				}

				

				/// <summary>
				/// Follows the same null rules as the other parsers. The user block here is read
				/// from userLvl, while the loyalty reply uses userLevel.
				/// </summary>
				public static GetSlotLobbyResponse Parse(string jsonData)
				{
						GetSlotLobbyResponse responseObj = null;
						if (jsonData == null || string.IsNullOrEmpty(jsonData.Trim()) == true) {
								return responseObj;
						}
						var jsonNode = JSON.Parse(jsonData);
						if(jsonNode != null && jsonNode.Count > 0 ){
								responseObj = new GetSlotLobbyResponse();
								if (jsonNode["userLvl"] != null) {
										responseObj.SlotUserInfo = SlotUserInfo.Parse (jsonNode["userLvl"]);
								}
								if(jsonNode["slotGames"] != null){
										JSONArray JsonArray;
										// As in the loyalty parser, SltGames ends with one
										// SlotGames per array element, each parsed again from its
										// string form; null results are kept in the list.
										JsonArray = jsonNode["slotGames"].AsArray;
										if(JsonArray != null && JsonArray.Count > 0){
												for(int i = 0 ; i < JsonArray.Count;i ++){
														responseObj.SltGames = new List<SlotGames> ();
														foreach(var jn in JsonArray){
																SlotGames cpObj = SlotGames.Parse(jn.ToString());
																responseObj.SltGames.Add(cpObj) ;
														}
												}
										}
								}
								if(jsonNode["chipBal"] != null){
										// Writes the field directly because ChipBalance has no
										// setter.
										responseObj.mChipBalance = jsonNode["chipBal"].AsDouble;
								}
								if(jsonNode["url"] != null){
										responseObj.ImgUrl = jsonNode["url"].Value;
								}
						}
						return responseObj;
				}

		}

		/// <summary>
		/// User progress block shared by the lobby and loyalty replies; all values stay strings.
		/// </summary>
		public class SlotUserInfo{
				private string uuid;
				private string level;
				private string xp;
				private string loyltPt;
				private string lvlPercent;
				private string currPoints;
				private string endPoints;
				private string loyltyimg;
				private string nxtLvl;

				public SlotUserInfo(){

				}
				public string NextLevel{
						get {
								return nxtLvl;
						}
						set {
								nxtLvl = value;
						}
				}
				public string UUID{
						get {
								return uuid;
						}
						set {
								uuid = value;
						}
				}

				public string Level{
						get{ return level;}
						set{
								level = value;
						}
				}

				public string Xp{
						get{ return xp;}
						set{
								xp = value;
						}
				}

				public string LoyaltyTier{
						get{ return loyltPt;}
						set{
								loyltPt = value;
						}
				}

				public string LoyaltyImg{
						get{ return loyltyimg;}
						set{
								loyltyimg = value;
						}
				}

				public string LevelPercent{
						get{ return lvlPercent;}
						set{
								lvlPercent = value;
						}
				}

				public string CurrPoints{
						get{ return currPoints;}
						set{
								currPoints = value;
						}
				}
		
				public string EndPoints{
						get{ return endPoints;}
						set{
								endPoints = value;
						}
				}
		
				/// <summary>
				/// Takes a node that is already parsed and returns null for a null node or one with
				/// no children. Otherwise it copies nine keys, e.g. stpt into CurrPoints and endpt
				/// into EndPoints.
				/// </summary>
				public static SlotUserInfo Parse(JSONNode jsondata){
						SlotUserInfo responseObj = null;
						if (jsondata == null) {
								return responseObj;
						}
						if (jsondata != null && jsondata.Count > 0) {
								responseObj = new SlotUserInfo ();
								responseObj.UUID = jsondata ["uuid"].Value;
								responseObj.Level = jsondata ["lvl"].Value;
								responseObj.Xp = jsondata ["xp"].Value;
								responseObj.LoyaltyTier = jsondata ["lylt"].Value;
								responseObj.LoyaltyImg = jsondata ["img"].Value;
								responseObj.LevelPercent = jsondata ["lvlp"].Value;
								responseObj.CurrPoints = jsondata ["stpt"].Value;
								responseObj.EndPoints = jsondata ["endpt"].Value;
								responseObj.NextLevel = jsondata["nxtLvl"].Value;
						}
						return responseObj;
				}


		}
		/// <summary>
		/// One slot game entry. Counts, balance and flags are converted with AsInt, AsFloat and
		/// AsBool, while names, IDs and URLs stay strings.
		/// </summary>
		public class SlotGames
		{
				private string gameName;
				private string gameId;
				private int reels;
				private int rows;
				private int themeId;
				private int paylines;
				private int noOfSym;
				private int unLockLevel;
				private float bal;
				private string desc;
				private bool locked;
				private SlotGameType type;
				private string provider;
				private string img;
				private bool isFeatured;
				private FeaturedGameContent fGameContent;

				public SlotGames ()
				{

				}

				public FeaturedGameContent FgameContent {
						get{ return fGameContent;}
						set{
								fGameContent = value;
						}
				}

				public int UnlockLevel {
						get{ return unLockLevel;}
						set{
								unLockLevel = value;
						}
				}
				public bool IsFeatured {
						get{ return isFeatured;}
						set{
								isFeatured = value;
						}
				}
				public string SlotImage {
						get{return img;}
						set{
								img = value;
						}
				}
				public string Provider {
						get{ return provider;}
						set{provider = value;}
				}
				public bool IsLocked {
						get{ return locked;}
						set {
								locked = value;
						}
				}

				public string GameName {
						get {
								return gameName;
						}
						set {
								gameName = value;
						}
				}

				public string GameId {
						get {
								return gameId;
						}
						set {
								gameId = value;
						}
				}

				public int ReelsCount {
						get {
								return reels;
						}
						set {
								reels = value;
						}
				}

				public int RowCount {
						get {
								return rows;
						}
						set {
								rows = value;
						}
				}

				public int ThemeId {
						get {
								return themeId;
						}
						set {
								themeId = value;
						}
				}

				public int PayLineCount {
						get {
								return paylines;
						}
						set {
								paylines = value;
						}
				}

				public int SymbolCount {
						get {
								return noOfSym;
						}
						set {
								noOfSym = value;
						}
				}

				public float ChipBalance {
						get {
								return bal;
						}
						set {
								bal = value;
						}
				}

				public string Description {
						get {
								return desc;
						}
						set {
								desc = value;
						}
				}

				/// <summary>
				/// Read-only; only Parse sets it, from gameMode.
				/// </summary>
				public SlotGameType SlotGameType {
						get {
								return type;
						}
				}

				/// <summary>
				/// Returns null for blank or childless JSON.
				/// </summary>
				public static SlotGames Parse (string jsondata)
				{
						SlotGames responseObj = null;
						if (jsondata == null || string.IsNullOrEmpty (jsondata.Trim ()) == true) {
								return responseObj;
						}
						var jsonNode = JSON.Parse (jsondata);
						if (jsonNode != null && jsonNode.Count > 0) {
					responseObj = new SlotGames ();
					responseObj.GameName = jsonNode ["gameName"].Value;
					responseObj.GameId = jsonNode ["gameId"].Value;
					responseObj.ReelsCount = jsonNode ["reels"].AsInt;
					responseObj.RowCount = jsonNode ["rows"].AsInt;
					responseObj.ThemeId = jsonNode ["themeId"].AsInt;
					responseObj.PayLineCount = jsonNode ["paylines"].AsInt;
					responseObj.SymbolCount = jsonNode ["noOfSym"].AsInt;
					responseObj.ChipBalance = jsonNode ["bal"].AsFloat;
					responseObj.Description = jsonNode ["desc"].Value;
					responseObj.IsLocked = jsonNode ["locked"].AsBool;
					responseObj.Provider = jsonNode ["provider"].Value;
					responseObj.SlotImage = jsonNode ["img"].Value;
					responseObj.IsFeatured = jsonNode ["featured"].AsBool;
					responseObj.UnlockLevel = jsonNode ["unlockLvl"].AsInt;
					// Parses the whole game string again, so fTitleImg and fScreenImg are read
					// from the game object itself, not from a nested block. A game that is not
					// featured still gets a FeaturedGameContent object.
					responseObj.FgameContent = FeaturedGameContent.Parse (jsondata);
					// The comparison is exact and case-sensitive: "WEB" gives Web, "STA" gives
					// StandAlone, and "web" or any other value leaves the default, StandAlone.
					if (jsonNode ["gameMode"].Value.Equals ("WEB")) {
								responseObj.type = SlotGameType.Web;
						} else if (jsonNode ["gameMode"].Value.Equals ("STA")) {
								responseObj.type = SlotGameType.StandAlone;
						}
				}
						return responseObj;
				}
		}
		/// <summary>
		/// Featured-game artwork: the title image URL and the screenshot image URL.
		/// </summary>
		public class FeaturedGameContent{
				private string fTitleUrl;
				private string fScreenShotUrl;

				public string TitleUrl{
						get {
								return fTitleUrl;
						}
						set {
								fTitleUrl = value;
						}
				}

				public string ScreenShotUrl {
						get {
								return fScreenShotUrl;
						}
						set {
								fScreenShotUrl = value;
						}
				}
		
				/// <summary>
				/// Returns null for blank or childless JSON; otherwise it copies fTitleImg and
				/// fScreenImg.
				/// </summary>
				public static FeaturedGameContent Parse (string jsondata)
				{
						FeaturedGameContent responseObj = null;
						if (jsondata == null || string.IsNullOrEmpty (jsondata.Trim ()) == true) {
								return responseObj;
						}
						var jsonNode = JSON.Parse (jsondata);
						if (jsonNode != null && jsonNode.Count > 0) {
								responseObj = new FeaturedGameContent();
								responseObj.TitleUrl = jsonNode["fTitleImg"].Value;
								responseObj.ScreenShotUrl = jsonNode["fScreenImg"].Value;
						}
						return responseObj;
				}
		}

		#endregion

		#region Http_Req_Response

		/// <summary>
		/// Lobby request: a POST that carries only the NONE parameter key, with no JSON body, sent
		/// with the method /casino/getcasinolobby.
		/// </summary>
		public static HTTPRequest CreateSlotLobbyRequest (HTTPResponseDelegate responseCB)
		{
				CasinoSlotRequest request = CasinoSlotRequest.CreateInstance<CasinoSlotRequest> ();
				request.Initialize (RequestType.POST, responseCB);
				request.AddData (new HTTPParamKey[]{ HTTPParamKey.NONE });
				request.mRequestMethod = "/casino/getcasinolobby";
				return request;
		}
	
		/// <summary>
		/// gameId is added only when it is non-null, so an empty string is still sent. provider is
		/// added in every case.
		/// </summary>
		public static HTTPRequest CreateSlotGameRequest (string gameId, string provider, HTTPResponseDelegate responseCB)
		{
				CasinoSlotRequest request = CasinoSlotRequest.CreateInstance<CasinoSlotRequest> ();
				request.Initialize (RequestType.POST, responseCB);
				JSONNode json = JSON.Parse ("{}");
				if (gameId != null) {
						json.Add ("gameId", gameId);
				}
				json.Add ("provider", provider);
				request.AddData (new HTTPParamKey[]{ HTTPParamKey.NONE });
				request.AddData (json);
				request.mRequestMethod = "/slots/getgame";
				return request;
		}
	

		/// <summary>
		/// Each argument is added only when it is non-empty, so passing null or "" for betAmount
		/// leaves betAmt out of the body. Amounts and line counts are sent as strings, not numbers.
		/// </summary>
		public static HTTPRequest CreateSlotSpinRequest (string gameid, string betAmount, string nOfPayLines, HTTPResponseDelegate responseCB)
		{

				CasinoSlotRequest request = CasinoSlotRequest.CreateInstance<CasinoSlotRequest> ();
				request.Initialize (RequestType.POST, responseCB);
				JSONNode json = JSON.Parse ("{}");
				request.AddData (new HTTPParamKey[]{ HTTPParamKey.NONE });
				if (!string.IsNullOrEmpty (gameid)) {
						json.Add ("gameId", gameid);
				}
				if (!string.IsNullOrEmpty (betAmount)) {
						json.Add ("betAmt", betAmount);
				}
				if (!string.IsNullOrEmpty (nOfPayLines)) {
						json.Add ("linesBet", nOfPayLines);
				}
				request.AddData (json);
				request.mRequestMethod = "/slots/spin";
				return request;
		}

		/// <summary>
		/// Requests tournament start data for a game; gameId and provider are each left out of the
		/// body when null or empty.
		/// </summary>
		public static HTTPRequest GetTournamentStartDetails (string gameid, string provider, HTTPResponseDelegate responseCB)
		{
				CasinoSlotRequest request = CasinoSlotRequest.CreateInstance<CasinoSlotRequest> ();
				request.Initialize (RequestType.POST, responseCB);
				JSONNode json = JSON.Parse ("{}");
				request.AddData (new HTTPParamKey[]{ HTTPParamKey.NONE });
						
				if (!string.IsNullOrEmpty (gameid)) {
						json.Add ("gameId", gameid);
				}
				if (!string.IsNullOrEmpty (provider)) {
						json.Add ("provider", provider);
				}
				request.AddData (json);
				request.mRequestMethod = "/slots/tourney/startdata";
				return request;
		}

		#endregion

		#region DemoRequest

		/// <summary>
		/// Returns true only for a demo request that GenerateReuqest accepts. A rejected demo
		/// request and every non-demo request return false here; the non-demo request is still
		/// passed to base.SendReq.
		/// </summary>
		public override bool SendReq ()
		{
				if (Constants.IsDemoGamePlay) {
						if (GenerateReuqest ()) {
								ProcessDemoGameRequest ();
								return true;
						}
				} else {
						base.SendReq ();
				}
				return false;
		}

		private void ProcessDemoGameRequest ()
		{

					// The canned reply is looked up by the endpoint held in REQUEST_METHOD
					// together with the post body.
					string myData = DemoGameHandler.Instance.GetResponse (REQUEST_METHOD, GetPostData ());
					HTTPResponse responseObj = new HTTPResponse ();
					if (myData != null && myData.Length > 0) {
								
							responseObj.responseData = myData;
							responseObj.httpStatusCode = 200;
					// Success means either no alert or an alert whose type is anything other than
					// "error". An "error" alert marks the response as failed. An alert with a null
					// type matches neither branch, so the status fields keep their defaults.
					AlertDialogInfo AlertInfo = AlertDialogInfo.GetAlertDialogInfo (responseObj, null);
							if (AlertInfo == null || (AlertInfo.type != null && AlertInfo.type.CompareTo ("error") != 0)) {
									responseObj.isSuccess = true;
									responseObj.responseStatus = ResponseStatus.Success;
									responseObj.alertinfo = AlertInfo;
							} else if (AlertInfo.type != null) {
									responseObj.responseStatus = ResponseStatus.Fail;
									responseObj.alertinfo = AlertInfo;
							}
					} else {
					// An empty or null canned reply becomes a failed response with a fixed
					// message, so the caller's callback still runs.
					AlertDialogInfo dialogInfo = AlertDialogInfo.GetSimpleAlertDialog ("Unable to process the request! Please check demo flow.", null);
							responseObj.responseStatus = ResponseStatus.Fail;
							responseObj.alertinfo = dialogInfo;
					}
					// Delivers the locally built response through the same callback path as a
					// network reply.
					SendResponse (responseObj);
		}

		#endregion

}
