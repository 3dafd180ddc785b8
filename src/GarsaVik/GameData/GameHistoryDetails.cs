/*
 * Parses a game history response into five integer counters, paging data and a list of events.
 * Each event is built inline from its JSON element rather than through GameEvent's parsers. Only
 * the id, teams, local and UTC start dates, week and user games are filled in; scores, options and
 * the create flag keep their defaults.
 */
using SimpleJSON;
using System.Collections.Generic;

namespace GarsaVik.GameData
{
	public class GameHistoryDetails
	{
		public const int ITEM_COUNT = 10;

		private int tp;

		private int pp;

		private int ipp;

		private int np;

		private int cp;

		private Paging pageInfo;
		
		private List<GameEvent> gameEvents;
		
		public int TP {
			get {
				return tp;
			}
			set {
				tp = value;
			}
		}


		public int PP {
			get {
				return pp;
			}
			set {
				pp = value;
			}
		}


		public int IPP {
			get {
				return ipp;
			}
			set {
				ipp = value;
			}
		}


		public int NP {
			get {
				return np;
			}
			set {
				np = value;
			}
		}


		public int CP {
			get {
				return cp;
			}
			set {
				cp = value;
			}
		}

		public List<GameEvent> GameEventList {
			get {
				return gameEvents;
			}
			set {
				gameEvents = value;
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
		/// Returns null only for null input or for text that parses to null. The five counters are
		/// read as integers from keys of the same names.
		/// </summary>
		public static GameHistoryDetails JSONToGameHistoryDetails (string jsonData)
		{
			GameHistoryDetails details = null;
			
			if (jsonData == null) {
				return details;
			}
			
			JSONNode json = JSON.Parse (jsonData);
			
			if (json != null) {
				details = new GameHistoryDetails ();
				details.PageInfo = Paging.JSONToPaging (jsonData);
				details.TP = json ["tp"].AsInt;
				details.PP = json ["pp"].AsInt;
				details.IPP = json ["ipp"].AsInt;
				details.NP = json ["np"].AsInt;
				details.CP = json ["cp"].AsInt;

				// Game Event List Parsing
				if (json["gameEvents"] != null) {
					// Fetch game event string list from main Game History
					JSONArray jsonGameEventsArry = json["gameEvents"].AsArray;

					List<GameEvent> gameEventList = new List<GameEvent>();

					foreach (JSONNode gameEvent in jsonGameEventsArry) {
						GameEvent gevent = new GameEvent();
						gevent.EventId = gameEvent["eventId"].Value;

						if(gameEvent["homeTeam"] != null) {
							gevent.HomeTeam = Team.JSONToTeam(gameEvent["homeTeam"].ToString());
						}
						
						if(gameEvent["awayTeam"] != null) {
							gevent.AwayTeam = Team.JSONToTeam(gameEvent["awayTeam"].ToString());
						}

						gevent.LocalStartDate = gameEvent["localStartDate"].Value;
						// Unlike GameEvent's parsers, this has no fallback to a "date" key.
						gevent.UTCStartDate = gameEvent["utcStartDate"].Value;
						gevent.Week = gameEvent ["week"].Value;
						
						if(gameEvent["userGames"] != null) {
							// Fetch user games string lis from Game Event
							JSONArray jsonUserGamesArry = gameEvent ["userGames"].AsArray;
							
							// As in GameEvent, UserGames is left null, not empty, for a missing or
							// empty array.
							if(jsonUserGamesArry != null && jsonUserGamesArry.Count > 0) {
								gevent.UserGames = new List<UserGame>();

								foreach (JSONNode userGame in jsonUserGamesArry) {
									gevent.UserGames.Add (UserGame.JSONToUserGame (userGame.ToString ()));
								}
							}
						}
						
						gameEventList.Add(gevent);
					}
					
					details.gameEvents = gameEventList;
				}
			}
			
			return details;
		}
	}
}
