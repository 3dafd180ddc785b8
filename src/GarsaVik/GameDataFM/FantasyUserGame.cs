/*
 * Turns a JSON string into a FantasyUserGame. It fills the fantasy ids and the user count declared
 * here, plus seats, picks, chips, mode, pot, entry fee and other members that are not declared
 * here and so come from UserGame. Nested "payout", "userGame" and "usergames" entries are
 * converted back to text and passed to Payout.JSONToPayout and UserGame.JSONToUserGame. The
 * properties are plain get/set wrappers with no checks, so every value is whatever the last parse
 * or caller assigned.
 */
using System.Collections.Generic;
using GarsaVik.GameData;
using SimpleJSON;

namespace GarsaVik.GameDataFM
{
	public class FantasyUserGame : UserGame
	{

		private string userFanGameId;
		private string fanGameId;
		private string fanEventId;
		private List<UserGame> userGames;
		private int curUserCount;
		private UserGame userGame;

        public FantasyUserGame ()
		{
		}

		public string UserFantasyGameId {
			get {
				return userFanGameId;
			}
			set {
				userFanGameId = value;
			}
		}

		public string FantasyGameId {
			get {
				return fanGameId;
			}
			set {
				fanGameId = value;
			}
		}
		
		public string FantasyEventId {
			get {
				return fanEventId;
			}
			set {
				fanEventId = value;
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

		public int CurrentUserCount {
			get {
				return curUserCount;
			}
			set {
				curUserCount = value;
			}
		}

		public UserGame UserGame {
			get {
				return userGame;
			}
			set {
				userGame = value;
			}
		}

        /// <summary>
        /// Returns null when the input is null or JSON.Parse gives null. Otherwise it returns an
        /// instance even when keys are absent, leaving those members at whatever the node accessors
        /// produce.
        /// </summary>
        public static FantasyUserGame JSONToFantasyUserGame(string jsonData)
		{
			if (jsonData == null) 
			{
				return null;
			}
			
			FantasyUserGame fantasyUserGame = null;
				
			JSONNode node = JSON.Parse (jsonData);
				
			if (node != null) 
			{
                fantasyUserGame = new FantasyUserGame();
				
				fantasyUserGame.UserFantasyGameId  = node["userFanGameId"].Value;
				// Writes the backing field directly, which has the same effect as going through
				// the FantasyGameId setter.
				fantasyUserGame.fanGameId = node["fanGameId"].Value;
				fantasyUserGame.CurrentUserCount = node["curUserCount"].AsInt;
				fantasyUserGame.FantasyEventId = node["fanEventId"].Value;
				fantasyUserGame.NoOfSeat = node ["noOfSeat"].AsInt;
				fantasyUserGame.PicksCount = node ["picksCount"].AsInt;
				fantasyUserGame.Chips = node ["chips"].AsFloat;
				fantasyUserGame.GameMode = node ["gameMode"].Value;
				fantasyUserGame.GameType = node ["gameType"].Value;
				fantasyUserGame.IsReJoin = node ["isRejoin"].AsBool;
				fantasyUserGame.TotalUsers = node ["totalusers"].AsInt;
				fantasyUserGame.Cs = node ["cs"].Value;
				fantasyUserGame.Csc = node ["csc"].AsInt;
				fantasyUserGame.Gn = node ["gn"].Value;
				fantasyUserGame.PotSize= node ["potSize"].AsDouble;
                // The ended flag is read from the short key "gc", not from a key named like the
                // property.
                fantasyUserGame.IsGameEnded = node["gc"].AsBool;
                fantasyUserGame.EntryFee = node["entryFee"].AsDouble;

                // Nested objects are turned back into text with ToString and parsed a second time
                // by their own parser. They are assigned only when the key check passes, so
                // otherwise the members keep their default null.
                if (node ["payout"] != null) 
				{
					fantasyUserGame.Payout = Payout.JSONToPayout(node["payout"].ToString ());
				}

				if (node ["userGame"] != null) 
				{
					fantasyUserGame.UserGame = UserGame.JSONToUserGame(node["userGame"].ToString());
				}


				// UserGames stays null, not an empty list, when the array is missing or empty.
				// Entries that the nested parser returns null for are dropped, so the list can be
				// shorter than the JSON array.
				JSONArray usersGamesArray = node["usergames"].AsArray;
				if (usersGamesArray != null && usersGamesArray.Count > 0) 
				{
					fantasyUserGame.UserGames = new List<UserGame>();
					foreach (JSONNode ug in usersGamesArray)
					{
						UserGame ugameInfo = UserGame.JSONToUserGame (ug.ToString());
						if(ugameInfo != null)
						{
							fantasyUserGame.UserGames.Add (ugameInfo);
						}
					}
				}
			}
			
			return fantasyUserGame;
		}
	}
}
