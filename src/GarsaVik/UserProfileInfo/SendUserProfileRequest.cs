/*
 * Sends user profile, team list and avatar list calls, and defines the request types that
 * serialize to JSON and the response types parsed from JSON with SimpleJSON. Each static sender
 * fills one HTTPService.HTTPRequest with its payload object and method enum, marks it POST, and
 * hands it to HTTPManager.Instance.PostRequest with the arguments 50 and true. JSONToUserProfile
 * reads short server keys and re-serializes each nested entry for UserTeam, TrophyUrl,
 * AvatarUrlList or FavoritesTeamList to parse. Every JSONTo* parser returns null for null input or
 * for a JSON object with no members. Parsing a profile also stores the display name and avatar in
 * PlayerPrefs "UN" and "AV" and pushes them to SFS user variables.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.HTTPService;
using SimpleJSON;

namespace GarsaVik.UserProfileInfo
{
	/// <summary>
	/// Holds only static senders; callers get results solely through the responseCB they pass in.
	/// </summary>
	public sealed class SendUserProfileRequest
	{
		
		
		/// <summary>
		/// Stores uFR in upRequest; HTTPManager picks the endpoint from requestMethod
		/// GET_USER_PROFILE.
		/// </summary>
		public static void GetUserProfile(UserProfileRequest uFR,HTTPResponseDelegate responseCB)
		{
			
			HTTPService.HTTPRequest request = new HTTPService.HTTPRequest();
			request.upRequest = uFR;
			request.requestMethod = HTTPService.HTTPRequestMethod.GET_USER_PROFILE;
			request.requestType = HTTPService.HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest(request, 50, true);
		}
		
		/// <summary>
		/// Differs from GetUserProfile only in putting the payload in supRequest and using
		/// SET_USER_PROFILE.
		/// </summary>
		public static void SetUserProfile(SetUserProfileRequest suFR,HTTPResponseDelegate responseCB)
		{
			
			HTTPService.HTTPRequest request = new HTTPService.HTTPRequest();
			request.supRequest = suFR;
			request.requestMethod = HTTPService.HTTPRequestMethod.SET_USER_PROFILE;
			request.requestType = HTTPService.HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest(request, 50, true);
		}
		
		/// <summary>
		/// Reuses UserProfileRequest and the upRequest field, so only the GET_TEAM_LIST enum
		/// distinguishes this call from GetUserProfile.
		/// </summary>
		public static void GetTeamList(UserProfileRequest tl,HTTPResponseDelegate responseCB)
		{
			
			HTTPService.HTTPRequest request = new HTTPService.HTTPRequest();
			request.upRequest = tl;
			request.requestMethod = HTTPService.HTTPRequestMethod.GET_TEAM_LIST;
			request.requestType = HTTPService.HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest(request, 50, true);
		}

		/// <summary>
		/// Carries an AvatarReq in arRequest; its ToJSON supplies the paging values pn and ic.
		/// </summary>
		public static void GetAvatarList(AvatarReq ar,HTTPResponseDelegate responseCB)
		{
			
			HTTPService.HTTPRequest request = new HTTPService.HTTPRequest();
			request.arRequest = ar;
			request.requestMethod = HTTPService.HTTPRequestMethod.GET_AVATAR_LIST;
			request.requestType = HTTPService.HTTPRequestType.POST;
			request.responseCB = responseCB;
			HTTPManager.Instance.PostRequest(request, 50, true);
		}

	}

	

	/// <summary>
	/// The public fields and their properties share the same storage, so setting either one changes
	/// what ToJSON writes.
	/// </summary>
	public class UserProfileRequest
	{
		public string garsaVikToken;
		public string sid;
		public string totalItems;
		public string fromIndex;
		public string toIndex;

		public string GarsaVikToken 
		{
			get {
				return garsaVikToken;  
			}  
			set {  
				garsaVikToken = value;  
			} 
		}
		public string SportsId 
		{
			get {
				return sid;  
			}  
			set {  
				sid = value;  
			} 
		}
		public string TotalItems 
		{
			get {
				return totalItems;  
			}  
			set {  
				totalItems = value;  
			} 
		}
		public string FromIndex 
		{
			get {
				return fromIndex;  
			}  
			set {  
				fromIndex = value;  
			} 
		}
		public string ToIndex 
		{
			get {
				return toIndex;  
			}  
			set {  
				toIndex = value;  
			} 
		}
		
		/// <summary>
		/// Builds a new object on every read and omits null members. JSON keys differ from property
		/// names, e.g. token "t", FromIndex "0" and ToIndex "9" give keys garsaVikToken, fromIndx
		/// and toIndx with no sid or total.
		/// </summary>
		public string ToJSON {  
			get {  
				// Parsing "{}" yields an empty object node for the Add calls to fill.
				JSONNode jsonClass = JSONNode.Parse("{}");
				if(garsaVikToken != null)
				{
					jsonClass.Add("garsaVikToken",garsaVikToken);
				}
				if(SportsId != null)
				{
					jsonClass.Add("sid",SportsId);
				}
				if(FromIndex != null)
				{
					jsonClass.Add("fromIndx",FromIndex);
				}
				if(ToIndex != null)
				{
					jsonClass.Add("toIndx",ToIndex);
				}
				if(TotalItems != null)
				{
					jsonClass.Add("total",TotalItems);
				}
				return jsonClass.ToString();

			}  
		}

	}

	/// <summary>
	/// Only some members reach the JSON; the rest are held only in this object.
	/// </summary>
	public class SetUserProfileRequest
	{
		public string  garsavikToken;
		public string ftId;
		public string sid;
		public string avId;
		public string tId;
		private string en;
		private string pn;
		private string ul;
		private string sd;
		private string pln;
		private string language;

		public string GarsaVikToken 
		{
			get {
				return garsavikToken;  
			}  
			set {  
				garsavikToken = value;  
			} 
		}
		public string FavTeamId 
		{
			get {
				return ftId;  
			}  
			set {  
				ftId = value;  
			} 
		}
		public string SportsId 
		{
			get {
				return sid;  
			}  
			set {  
				sid = value;  
			} 
		}
		public string AvatharId 
		{
			get {
				return avId;  
			}  
			set {  
				avId = value;  
			} 
		}
		public string TeamId 
		{
			get {
				return tId;  
			}  
			set {  
				tId = value;  
			} 
		}
		public string EmailNotification 
		{
			get {
				return en;  
			}  
			set {  
				en = value;  
			} 
		}
		public string PushNotification 
		{
			get {
				return pn;  
			}  
			set {  
				pn = value;  
			} 
		}
		public string UnlockScreen 
		{
			get {
				return ul;  
			}  
			set {  
				ul = value;  
			} 
		}
		public string Sound 
		{
			get {
				return sd;  
			}  
			set {  
				sd = value;  
			} 
		}
		public string PlayerName 
		{
			get {
				return pln;  
			}  
			set {  
				pln = value;  
			} 
		}
		public string Language 
		{
			get {
				return language;  
			}  
			set {  
				language = value;  
			} 
		}
		
		/// <summary>
		/// Serializes just ftid, sid, avid, tid and ul, each skipped when null; the token,
		/// notification, sound, player name and language values are not part of the output.
		/// </summary>
		public string ToJSON {  
			get {  
				JSONNode jsonClass = JSONNode.Parse("{}");
				if(ftId != null)
				{
					jsonClass.Add("ftid", ftId);
				}
				if(SportsId != null)
				{
					jsonClass.Add("sid", SportsId);
				}
				if(avId != null)
				{
					jsonClass.Add("avid", avId);
				}
				if(tId != null)
				{
					jsonClass.Add("tid", tId);
				}
				if(UnlockScreen != null)
				{
					jsonClass.Add("ul", UnlockScreen);
				}
				return jsonClass.ToString();

			}  
		}
	}

	/// <summary>
	/// Filled only by JSONToUserProfile; any member whose key is absent keeps its default (0 for
	/// counts, 0.0 for balances, null for strings and lists).
	/// </summary>
	public class UserProfileResponse
	{
		private  int win;
		private  int loss;
		private  int draw;
		private  string accuracy;
		private  string userName;
		private  UserTeam favTeam;
		private  List<FavoritesTeamList> favTeamList;
		private  string partnerwallet;
		private  string pcb;
		private double cb;
		private double bnsf;
		private  string cturl;
		private  string caurl;
		private List<TrophyUrl> alltrophyurlList;
		private List<AvatarUrlList> allavatharurlList;
		private List<UserTeam> afcTeam;
		private List<UserTeam> nfcTeam;
		private List<UserTeam> teams;
		private PageData pageData;

		public  int Win
		{
			get {
				return win;  
			}  
			set {  
				win = value;  
			} 
		}
		public  int Loss
		{
			get {
				return loss;  
			}  
			set {  
				loss = value;  
			} 
		}
		public  int Draw
		{
			get {
				return draw;  
			}  
			set {  
				draw = value;  
			} 
		}
		public  string Accuracy
		{
			get {
				return accuracy;  
			}  
			set {  
				accuracy = value;  
			} 
		}
		public  string UserName
		{
			get {
				return userName;  
			}  
			set {  
				userName = value;  
			} 
		}
		public  string PartnerWallet
		{
			get {
				return partnerwallet;  
			}  
			set {  
				partnerwallet = value;  
			} 
		}
		public  string PickitChipsBalance
		{
			get {
				return pcb;  
			}  
			set {  
				pcb = value;  
			} 
		}
		public double ChipsBalance
		{
			get {
				return cb;  
			}  
			set
			{  
				cb = value;  
			} 
		}
		public  double BonusFund
		{
			get {
				return bnsf;  
			}  
			set
			{  
				bnsf = value;  
			} 
		}
		public  string CurrentTrophyUrl
		{
			get {
				return cturl;  
			}  
			set {  
				cturl = value;  
			} 
		}
		public  string CurrentAvatharUrl
		{
			get {
				return caurl;  
			}  
			set {  
				caurl = value;  
			} 
		}
		public UserTeam FavTeam
		{
			get {
				return favTeam;  
			}  
			set {  
				favTeam = value;  
			} 
		}
		public List<FavoritesTeamList> FavTeamList
		{
			get {
				return favTeamList;  
			}  
			set {  
				favTeamList = value;  
			} 
		}
		public List<UserTeam> Teams
		{
			get {
				return teams;  
			}  
			set {  
				teams = value;  
			} 
		}
		public List<UserTeam> AFCTeam
		{
			get {
				return afcTeam;  
			}  
			set {  
				afcTeam = value;  
			} 
		}
		public List<UserTeam> NFCTeam
		{
			get {
				return nfcTeam;  
			}  
			set {  
				nfcTeam = value;  
			} 
		}
		public List<TrophyUrl> TropyUrlList
		{
			get {
				return alltrophyurlList;  
			}  
			set {  
				alltrophyurlList = value;  
			} 
		}
		
		public List<AvatarUrlList> AvatharList
		{
			get {
				return allavatharurlList;  
			}  
			set {  
				allavatharurlList = value;  
			} 
		}

		public PageData PageData 
		{  
			get {  
				return this.pageData;  
			}  
			set {  
				pageData = value;  
			}  
		}

		/// <summary>
		/// Returns null for null input or an empty object; otherwise each field is copied only when
		/// its key tests non-null. Name and avatar fields also update PlayerPrefs and SFS.
		/// </summary>
		public static UserProfileResponse JSONToUserProfile (string jsonData) 
		{	
			UserProfileResponse getUPR = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					getUPR = new UserProfileResponse();
					if(obj["w"] != null)
					{
						getUPR.Win = obj["w"].AsInt;
					}
					if(obj["l"] != null)
					{
						getUPR.Loss =  obj["l"].AsInt;
					}
					if(obj["d"] != null)
					{
						getUPR.Draw =  obj["d"].AsInt;
					}
					if(obj["acc"] != null)
					{
						getUPR.Accuracy =  obj["acc"].Value;
					}
					// Stores the display name under "UN" and then pushes it to SFS together with
					// the avatar path built from the "AV" stored so far. Because "av2" is read
					// below, a response carrying both keys triggers two updates, and the first one
					// uses the avatar stored before this response.
					if(obj["displayName"] != null)
					{
						getUPR.UserName =  obj["displayName"].Value;
						PlayerPrefs.SetString("UN",getUPR.UserName);
						SFSAbstract.SFSManager.RequestHandler.UpdateUserVariables( 
					                                                          PlayerPrefs.GetString("UN"),
					                                                          Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV"),
					                                                          "nic");
					

					}
					if(obj["pw"] != null)
					{
						getUPR.PartnerWallet =  obj["pw"].Value;
					}
					if(obj["pcb"] != null)
					{
						getUPR.PickitChipsBalance =  obj["pcb"].Value;
					}
					// Balances are parsed as doubles, while "pcb" stays as raw text in
					// PickitChipsBalance.
					if(obj["cb"] != null)
					{
						getUPR.ChipsBalance =  obj["cb"].AsDouble;
					}
					if(obj["bnsf"] != null)
					{
						getUPR.BonusFund=  obj["bnsf"].AsDouble;
					}
					if(obj["tp"] != null)
					{
						getUPR.CurrentTrophyUrl =  obj["tp"].Value;
					}
					// CurrentAvatharUrl gets the S3 avatar prefix, but PlayerPrefs "AV" keeps only
					// the raw value; the prefix is added again each time SFS is updated.
					if(obj["av2"] != null)
					{
						getUPR.CurrentAvatharUrl = Constants.GetS3Path(Constants.S3PATH.Avatar) + obj["av2"].Value;
						PlayerPrefs.SetString("AV",obj["av2"].Value);
						SFSAbstract.SFSManager.RequestHandler.UpdateUserVariables( 
						                                        PlayerPrefs.GetString("UN"),
						                                        Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV"),
						                                        "nic");
						                                       					                                       
						

					}

					// A list is created only for a non-empty array, so TropyUrlList stays null,
					// not empty, when "tpl" is missing or has no items. The same holds for the
					// avatar, team and favourite lists below.
					if(obj["tpl"] != null) 
					{
						JSONArray tplList = obj["tpl"].AsArray;
						if(tplList != null && tplList.Count > 0)
						{
							
							getUPR.alltrophyurlList = new List<TrophyUrl>();
							
							foreach(var item in tplList)
							{
								// Each element is turned back into text and parsed again; an
								// element that is an empty object yields null, which is still
								// added to the list.
								getUPR.alltrophyurlList.Add(TrophyUrl.JSONToTropyUrl(item.ToString()));
							}
						}
					}
					if(obj["al"] != null) 
					{
						JSONArray alList = obj["al"].AsArray;
						if(alList != null && alList.Count > 0)
						{
							
							getUPR.allavatharurlList = new List<AvatarUrlList>();
							
							foreach(var item in alList)
							{
								getUPR.allavatharurlList.Add(AvatarUrlList.JSONToAvatharUrl(item.ToString()));
							}
						}
					}

					// AFC and NFC are read from the same "teamslist" object and filled
					// independently, so one can be set while the other stays null.
					if(obj["teamslist"] != null) 
					{
						JSONArray t1 = obj["teamslist"]["AFC"].AsArray;
						if(t1 != null && t1.Count > 0)
						{
							
							getUPR.AFCTeam = new List<UserTeam>();
							
							foreach(var item in t1)
							{
								getUPR.AFCTeam.Add(UserTeam.JSONToFavTeam(item.ToString()));
							}
						}
						JSONArray t2 = obj["teamslist"]["NFC"].AsArray;
						if(t2 != null && t2.Count > 0)
						{
							
							getUPR.NFCTeam = new List<UserTeam>();
							
							foreach(var item in t2)
							{
								getUPR.NFCTeam.Add(UserTeam.JSONToFavTeam(item.ToString()));
							}
						}
						

					}
					if(obj["teams"] != null) 
					{
						JSONArray tTetamsList = obj["teams"].AsArray;
						if(tTetamsList != null && tTetamsList.Count > 0)
						{
							
							getUPR.Teams = new List<UserTeam>();
							
							foreach(var item in tTetamsList)
							{
								getUPR.Teams.Add(UserTeam.JSONToFavTeam(item.ToString()));
							}
						}
					}
					// "ft" is a single team object, stored directly in the favTeam field rather
					// than in a list.
					if(obj["ft"] != null)
					{
						getUPR.favTeam = UserTeam.JSONToFavTeam(obj["ft"].ToString());
					}

					if(obj["fts"] != null) 
					{
						JSONArray rtList = obj["fts"].AsArray;
						if(rtList != null && rtList.Count > 0)
						{
							
							getUPR.FavTeamList = new List<FavoritesTeamList>();
							
							foreach(var item in rtList)
							{
								getUPR.FavTeamList.Add(FavoritesTeamList.JSONToFavoritesTeamList(item.ToString()));
							}
						}
					}

					// PageData is parsed from the whole raw response, not from a sub-node. The
					// global:: prefix is needed because, inside this class, the name PageData
					// refers to the property.
					getUPR.PageData = global::PageData.JsonToPageData(jsonData);

				}
			}

			return getUPR;
		}


	}
	
	/// <summary>
	/// Parses only the "teams" array, using the same per-team mapping as the profile response.
	/// </summary>
	public class GetTeams
	{
		public List<UserTeam> teams;

		public  List<UserTeam> UserTeamList
		{
			get {
				return teams;  
			}  
			set {  
				teams = value;  
			} 
		}
		public static GetTeams JSONToGetTeams (string jsonData) 
		{	
			GetTeams getUPR = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					getUPR = new GetTeams();
					if(obj["teams"] != null) 
					{
						JSONArray tplList = obj["teams"].AsArray;
						if(tplList != null && tplList.Count > 0)
						{
							
							getUPR.teams = new List<UserTeam>();
							
							foreach(var item in tplList)
							{
								getUPR.teams.Add(UserTeam.JSONToFavTeam(item.ToString()));
							}
						}
					}
				}
			}
			return getUPR;
		}

	}
	
	public class UserTeam
	{
		private  string id;
		private  string name;
		private  string location;
		private  string abbrivation;
		private  string colour;
		private  string outlinecolour;
		private  string jersyUrl;

		public string Id
		{
			get {
				return id;  
			}  
			set {  
				id = value;  
			} 
		}
		public string Name
		{
			get {
				return name;  
			}  
			set {  
				name = value;  
			} 
		}
		public string Location
		{
			get {
				return location;  
			}  
			set {  
				location = value;  
			} 
		}
		public string Abbrivation
		{
			get {
				return abbrivation;  
			}  
			set {  
				abbrivation = value;  
			} 
		}
		public string Colour
		{
			get {
				return colour;  
			}  
			set {  
				colour = value;  
			} 
		}
		public string OutlineColour
		{
			get {
				return outlinecolour;  
			}  
			set {  
				outlinecolour = value;  
			} 
		}
		public string JersyUrl
		{
			get {
				return jersyUrl;  
			}  
			set {  
				jersyUrl = value;  
			} 
		}
	
		/// <summary>
		/// Copies tid, tn, tl, ta, tc and oc without presence checks. Only the jersey URL is
		/// guarded, and when "tj2" is present it gets the S3 jersey prefix, e.g. "x.png" becomes
		/// the jersey path followed by "x.png".
		/// </summary>
		public static UserTeam JSONToFavTeam (string jsonData) 
		{	
			UserTeam favTeam = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					favTeam = new UserTeam();
					favTeam.Id = obj["tid"].Value;
					favTeam.Name =  obj["tn"].Value;
					favTeam.Location =  obj["tl"].Value;
					favTeam.Abbrivation =  obj["ta"].Value;
					favTeam.Colour =  obj["tc"].Value;
					favTeam.OutlineColour =  obj["oc"].Value;
					if(obj["tj2"] != null)
						favTeam.JersyUrl =  Constants.GetS3Path(Constants.S3PATH.Jersey) + obj["tj2"].Value;
				}
			}
			return favTeam;
		}

	}
	public class TrophyUrl
	{
		private  string id;
		private  string turl;
		private  string url;
		private  string title;
		private  string state;
		private  string description;

		public string Id
		{
			get {
				return id;  
			}  
			set {  
				id = value;  
			} 
		}
		public string ThumbnailUrl
		{
			get {
				return turl;  
			}  
			set {  
				turl = value;  
			} 
		}
		public string EnlargeUrl
		{
			get {
				return url;  
			}  
			set {  
				url = value;  
			} 
		}
		public string Title
		{
			get {
				return title;  
			}  
			set {  
				title = value;  
			} 
		}
		public string State
		{
			get {
				return state;  
			}  
			set {  
				state = value;  
			} 
		}
		public string Description
		{
			get {
				return description;  
			}  
			set {  
				description = value;  
			} 
		}

		/// <summary>
		/// Maps "wt" to State, "turl" to ThumbnailUrl and "url" to EnlargeUrl. Unlike avatar and
		/// jersey URLs, no S3 prefix is added.
		/// </summary>
		public static TrophyUrl JSONToTropyUrl (string jsonData) 
		{	
			TrophyUrl getTPR = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					getTPR = new TrophyUrl();
					getTPR.id =  obj["id"].Value;
					getTPR.url =  obj["url"].Value;
					getTPR.turl =  obj["turl"].Value;
					getTPR.title =  obj["title"].Value;
					getTPR.state =  obj["wt"].Value;
					getTPR.description =  obj["desc"].Value;	
				}
			}
			return getTPR;
		}

	}

	/// <summary>
	/// Paging request for avatars; CurrentSet and ItemsPerSet default to 0 when not set.
	/// </summary>
	public class AvatarReq
	{
		private string garsavikToken;
		private int curtset;
		private int itemsPerSet;

		public string GarsavikToken
		{
			get {
				return garsavikToken;  
			}  
			set {  
				garsavikToken = value;  
			} 
		}

		public int CurrentSet
		{
			get {
				return curtset;  
			}  
			set {  
				curtset = value;  
			} 
		}

		public int ItemsPerSet
		{
			get {
				return itemsPerSet;  
			}  
			set {  
				itemsPerSet = value;  
			} 
		}

		
		/// <summary>
		/// Always writes pn and ic as strings, e.g. CurrentSet 2 and ItemsPerSet 10 give "pn":"2"
		/// and "ic":"10". The token is added only when non-null.
		/// </summary>
		public string ToJSON {  
			get {  
				JSONNode jsonClass = JSONNode.Parse("{}");
				if(garsavikToken != null)
				{
					jsonClass.Add("garsaVikToken",garsavikToken);
				}
				jsonClass.Add("pn",curtset.ToString());
				jsonClass.Add("ic",itemsPerSet.ToString());
				
				return jsonClass.ToString();
				
			}  
		}
	}

	public class AvatarRes
	{
		private int isNext;
		private string uri;
		private  List<AvatarUrlList> avatarlist;

		public  int IsNext
		{
			get {
				return isNext;  
			}  
			set {  
				isNext = value;  
			} 
		}
		public  string URI
		{
			get {
				return uri;  
			}  
			set {  
				uri = value;  
			} 
		}

		public  List<AvatarUrlList> AvatharUrlList
		{
			get {
				return avatarlist;  
			}  
			set {  
				avatarlist = value;  
			} 
		}
		
		public static AvatarRes JSONToAvatarResp (string jsonData) 
		{	
			AvatarRes getRES = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					getRES = new AvatarRes();
					
						// Unlike the list below, "npn" is read without a presence check.
						getRES.isNext =  obj["npn"].AsInt;
					
					
					// AvatharUrlList stays null when "al" is missing or empty.
					if(obj["al"] != null) 
					{
						JSONArray alList = obj["al"].AsArray;
						if(alList != null && alList.Count > 0)
						{
							
							getRES.avatarlist = new List<AvatarUrlList>();
							
							foreach(var item in alList)
							{
								getRES.avatarlist.Add(AvatarUrlList.JSONToAvatharUrl(item.ToString()));
							}
						}
					}
					
					
				}
			}
			return getRES;
		}
	}
	public class AvatarUrlList
	{
		private  string id;
		private  string url;
	
		public  string Id
		{
			get {
				return id;  
			}  
			set {  
				id = value;  
			} 
		}
		public  string Url
		{
			get {
				return url;  
			}  
			set {  
				url = value;  
			} 
		}
			
		/// <summary>
		/// Copies id and url as raw text; callers that need a full address must add a prefix
		/// themselves.
		/// </summary>
		public static AvatarUrlList JSONToAvatharUrl (string jsonData) 
		{	
			AvatarUrlList getAUR = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					getAUR = new AvatarUrlList();
					getAUR.id =  obj["id"].Value;
					getAUR.url =  obj["url"].Value;
				}
			}
			return getAUR;
		}
	}



	/// <summary>
	/// Pairs one sport entry with a favourite team, as found in the profile's "fts" array.
	/// </summary>
	public class FavoritesTeamList
	{
		
		private string sid;
		private string dsn;
		private string simg;
		private UserTeam favTeam;

		public string GameId
		{
			get {
				return sid;  
			}  
			set {  
				sid = value;  
			} 
		}
		public string SportsName
		{
			get {
				return dsn;  
			}  
			set {  
				dsn = value;  
			} 
		}
		public string ImageURL
		{
			get {
				return simg;  
			}  
			set {  
				simg = value;  
			} 
		}
		public UserTeam FavTeam
		{
			get {
				return favTeam;  
			}  
			set {  
				favTeam = value;  
			} 
		}


		/// <summary>
		/// Each key is optional. The sport image gets the S3 SportsProfile prefix, and a nested
		/// "ft" object is parsed by UserTeam.JSONToFavTeam, so it may itself be null.
		/// </summary>
		public static FavoritesTeamList JSONToFavoritesTeamList (string jsonData) 
		{	
			FavoritesTeamList favTeamList = null;
			if(jsonData != null)
			{
				JSONNode obj = JSONNode.Parse(jsonData);
				
				if(obj != null && obj.Count > 0)
				{
					favTeamList = new FavoritesTeamList();

					if(obj["sid"] != null) {
						favTeamList.GameId = obj["sid"].Value;
					}

					if(obj["dsn"] != null) {
						favTeamList.SportsName = obj["dsn"].Value;
					}

					if(obj["simg"] != null) {
						favTeamList.ImageURL = Constants.GetS3Path(Constants.S3PATH.SportsProfile) + obj["simg"].Value;
					}

					if(obj["ft"] != null)
					{
						favTeamList.FavTeam = UserTeam.JSONToFavTeam(obj["ft"].ToString());
					}

				}
			}
			return favTeamList;
		}

		
		
	}
	
	
}
