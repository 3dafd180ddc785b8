/*
 * Builds a GameEvent from server JSON; a GameEvent holds an event's id, teams, start dates, week,
 * scores, user games and search options. Two parsers read two layouts. JSONToGameEvent expects the
 * event nested under "gameEvent" and takes "create", "searchOptions", "defaultOptions" and
 * "errorMessage" from the outer object. It also reads paging and page data from the full response.
 * JSONToGameEventFM reads one flat object, takes the create flag from "isCreate", also reads
 * "week", and skips paging, page data and error messages. Both parsers hand nested teams, user
 * games and options to their own parsers as JSON strings.
 */
using System.Collections.Generic; 
using GarsaVik.Notifications;
using SimpleJSON;

namespace GarsaVik.GameData
{
	public class GameEvent
	{
		private Paging pageInfo;

		private PageData pageData; 

		private string eventId;

		private Team homeTeam;

		private Team awayTeam;

		private string localStartDate;

		private string utcStartDate;

		private List<UserGame> userGames;

		private UserGame defSearchFilter;

		private SearchOptions searchOptions;

		private AlertDialogInfo alertInfo;

		private string week;

		private string htscore;

		private string atscore;

		private UserGame userGame;

		/// <summary>
		/// Starts true. Each parser overwrites it only when its create key is present, so a
		/// response without that key leaves it true.
		/// </summary>
		private bool isgameCreate = true;

		public GameEvent ()
		{
		}

		public Paging PageInfo {
			get {
				return this.pageInfo;
			}
			set {
				pageInfo = value;
			}
		}

		public PageData PageData {
			get {
				return pageData;
			}
			set {
				pageData = value;
			}
		}

		public string EventId {
			get {
				return eventId;
			}
			set {
				eventId = value;
			}
		}

		public bool isGameCreate {
			get {
				return isgameCreate;
			}
			set {
				isgameCreate = value;
			}
		}
	
		public Team HomeTeam {
			get {
				return homeTeam;
			}
			set {
				homeTeam = value;
			}
		}

		public Team AwayTeam {
			get {
				return awayTeam;
			}
			set {
				awayTeam = value;
			}
		}

		public string LocalStartDate {
			get {
				return localStartDate;
			}
			set {
				localStartDate = value;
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

		public List<UserGame> UserGames {
			get {
				return userGames;
			}
			set {
				userGames = value;
			}
		}

		public UserGame DefaultSearchFilter {
			get {
				return defSearchFilter;
			}
			set {
				defSearchFilter = value;
			}
		}

		public SearchOptions SearchOptions {
			get {
				return searchOptions;
			}
			set {
				searchOptions = value;
			}
		}

		public AlertDialogInfo AlerInfo {
			get {
				return alertInfo;
			}
			set {
				alertInfo = value;
			}
		}

		public string Week {
			get {
				return week;
			}
			set {
				week = value;
			}
		}

		public string Htscore {
			get {
				return htscore;
			}
			set {
				htscore = value;
			}
		}

		public string Atscore {
			get {
				return atscore;
			}
			set {
				atscore = value;
			}
		}

		public UserGame _UserGame {
			get {
				return userGame;
			}
			set {
				userGame = value;
			}
		}

		/// <summary>
		/// Returns null when jsonData is null or when the "gameEvent" value is null, so callers
		/// must check the result before reading any property.
		/// </summary>
		public static GameEvent JSONToGameEvent (string jsonData)
		{
			if (jsonData == null) {
				return null;
			}

			JSONNode json = JSON.Parse (jsonData);

			string tempStrgameEvent = null;

			if (json ["gameEvent"] != null) {
				tempStrgameEvent = json ["gameEvent"].AsObject.ToString ();
			}

			JSONNode jsongameEvent = null;

			if (tempStrgameEvent != null) {
				jsongameEvent = JSON.Parse (tempStrgameEvent);
			}

			GameEvent gameEvent = null;

			if (jsongameEvent != null) {
				gameEvent = new GameEvent ();

				if (json["create"] != null) {
					gameEvent.isgameCreate = json ["create"].AsBool;
				}

				if (jsongameEvent ["eventId"] != null) {
					gameEvent.EventId = jsongameEvent ["eventId"].Value;
				}

				// Paging and PageData read the whole response rather than the nested event, so
				// their keys are expected beside "gameEvent", not inside it.
				gameEvent.PageInfo = Paging.JSONToPaging (jsonData);

				gameEvent.PageData = PageData.JsonToPageData (jsonData);

				if (jsongameEvent ["homeTeam"] != null) {
					gameEvent.HomeTeam = Team.JSONToTeam (jsongameEvent ["homeTeam"].ToString ());
				}

				if (jsongameEvent ["awayTeam"] != null) {
					gameEvent.AwayTeam = Team.JSONToTeam (jsongameEvent ["awayTeam"].ToString ());
				}

				// localStartDate is read without a presence check, unlike the other event keys.
				gameEvent.LocalStartDate = jsongameEvent ["localStartDate"].Value;

				// utcStartDate wins when both keys exist; "date" is used only as a fallback.
				if (jsongameEvent ["utcStartDate"] != null) {
					gameEvent.UTCStartDate = jsongameEvent ["utcStartDate"].Value;
				} else if (jsongameEvent ["date"] != null) {
					gameEvent.UTCStartDate = jsongameEvent ["date"].Value;
				}

				JSONArray ugArray = jsongameEvent ["userGames"].AsArray;
				// UserGames stays null rather than empty when the array is missing or has no
				// items.
				if (ugArray != null && ugArray.Count > 0) {
					List<UserGame> list = new List<UserGame> ();
					foreach (JSONNode ugItem in ugArray) {
						list.Add (UserGame.JSONToUserGame (ugItem.ToString ()));
					}
					gameEvent.UserGames = list;
				}

				if (jsongameEvent ["htscore"] != null) {
					gameEvent.Htscore = jsongameEvent ["htscore"].Value;
				}

				if (jsongameEvent ["atscore"] != null) {
					gameEvent.Atscore = jsongameEvent ["atscore"].Value;
				}

				if (json ["searchOptions"] != null) {
					gameEvent.searchOptions = GameData.SearchOptions.JSONToSearchOptions (json ["searchOptions"].ToString ());
				}

				if (json ["defaultOptions"] != null) {
					gameEvent.defSearchFilter = UserGame.JSONToUserGame (json ["defaultOptions"].ToString ());
				}

				if (json ["errorMessage"] != null) {
					gameEvent.AlerInfo = AlertDialogInfo.ParseFromJSONMessage (json ["errorMessage"].AsObject.ToString ());
				}
			}
			
			return gameEvent;
		}

		/// <summary>
		/// Apart from the null check on jsonData, this parser has no path that returns null, unlike
		/// JSONToGameEvent. The text is parsed, written back out and parsed again, so json and
		/// jsongameEvent hold the same content.
		/// </summary>
		public static GameEvent JSONToGameEventFM (string jsonData)
		{
			if (jsonData == null) {
				return null;
			}

			JSONNode json = JSON.Parse (jsonData);
			string tempStrgameEvent = json.ToString ();
			JSONNode jsongameEvent = JSON.Parse (tempStrgameEvent);

			GameEvent gameEvent = new GameEvent ();

			if (jsongameEvent ["isCreate"] != null) {
				gameEvent.isgameCreate = jsongameEvent ["isCreate"].AsBool;
			}

			if (jsongameEvent ["eventId"] != null) {
				gameEvent.EventId = jsongameEvent ["eventId"].Value;
			}

			if (jsongameEvent ["homeTeam"] != null) {
				gameEvent.HomeTeam = Team.JSONToTeam (jsongameEvent ["homeTeam"].ToString ());
			}

			if (jsongameEvent ["awayTeam"] != null) {
				gameEvent.AwayTeam = Team.JSONToTeam (jsongameEvent ["awayTeam"].ToString ());
			}

			gameEvent.LocalStartDate = jsongameEvent ["localStartDate"].Value;
			
			if (jsongameEvent ["utcStartDate"] != null) {
				gameEvent.UTCStartDate = jsongameEvent ["utcStartDate"].Value;
			} else if (jsongameEvent ["date"] != null) {
				gameEvent.UTCStartDate = jsongameEvent ["date"].Value;
			}
			
			// Week is read only by this parser, not by JSONToGameEvent.
			gameEvent.Week = jsongameEvent ["week"].Value;

			JSONArray ugArray = jsongameEvent ["userGames"].AsArray;
			if (ugArray != null && ugArray.Count > 0) {
				List<UserGame> list = new List<UserGame> ();
				foreach (JSONNode ugItem in ugArray) {
					list.Add (UserGame.JSONToUserGame (ugItem.ToString ()));
				}
				gameEvent.UserGames = list;
			}

			if (jsongameEvent ["htscore"] != null) {
				gameEvent.Htscore = jsongameEvent ["htscore"].Value;
			}

			if (jsongameEvent ["atscore"] != null) {
				gameEvent.Atscore = jsongameEvent ["atscore"].Value;
			}

			// Because json and jsongameEvent hold the same content, these options are read from
			// the same level as the event keys.
			if (json ["searchOptions"] != null) {
				gameEvent.searchOptions = GameData.SearchOptions.JSONToSearchOptions (json ["searchOptions"].ToString ());
			}

			if (json ["defaultOptions"] != null) {
				gameEvent.defSearchFilter = UserGame.JSONToUserGame (json ["defaultOptions"].ToString ());
			}
			
			return gameEvent;
		}
	}
}
