/*
 * Builds the game container for one server response: JSONToGarsaVikGame reads paging, the current
 * game, a list of the user's games, search options, rules, a default filter and an error message.
 * Each nested part is handed to its own parser, mostly from GarsaVik.GameData.
 */
using System;
using System.Collections.Generic;
using GarsaVik.GameData;
using SimpleJSON;

namespace GarsaVik.GameDataFM
{
	public class GameEventsFM
	{
		public GameEventsFM () {
		}
		
	}

	public class GarsaVikGame
	{
		/// <summary>
		/// Starts true, so a response without "create" leaves the flag set.
		/// </summary>
		bool isgameCreate = true;
		private Game game;
        private List<Game> actUserGames;
		private SearchOptions searchOptions;
		private UserGame defSearchFilter;
		private GarsaVik.Notifications.AlertDialogInfo alertInfo;
		private Paging pageInfo;
		private GameRules gRules;
		private PageData pageData;

		public GarsaVikGame ()
		{
		}
		
		public bool isGameCreate
		{
			get { return this.isgameCreate; }
			set { this.isgameCreate = value; }
		}

		public Game Game {
			get { return game; }
			set { this.game = value; }
		}
		public List<Game> ActiveUserGames
		{
			get { return this.actUserGames; }
			set { this.actUserGames = value; }
		}
		public UserGame DefaultSearchFilter {
			get { return this.defSearchFilter; }
			set { this.defSearchFilter = value; }
		}
		public SearchOptions SearchOptions {
			get { return this.searchOptions; }
			set { this.searchOptions = value; }
		}
		public GarsaVik.Notifications.AlertDialogInfo AlerInfo {
			get { return this.alertInfo; }
			set { this.alertInfo = value; }
		}
		public Paging PageInfo {
			get { return this.pageInfo; }
			set { this.pageInfo = value; }
		}
		public GameRules GameRules {
			get { return this.gRules; }
			set { this.gRules = value; }
		}
		public PageData PageData {
			get { return this.pageData; }
			set { this.pageData = value; }
		}

		/// <summary>
		/// Builds a GarsaVikGame from a response. It returns null only for null input or when Parse
		/// yields null. A missing key leaves its property at its default. Paging and page data read
		/// the top level of the same input text, and "errorMessage" is passed on as an object's
		/// JSON text to AlertDialogInfo.
		/// </summary>
		public static GarsaVikGame JSONToGarsaVikGame ( String jsonData )
		{
			// This function convert the incoming JSON data in text format into GarsaVikGame class object.
			if(jsonData == null) { return null; }

			GarsaVikGame p = null;
			JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);
			if (node != null) {
				p = new GarsaVikGame();
				if (node ["create"] != null) {
					p.isgameCreate = node["create"].AsBool;
				}

				p.PageInfo = Paging.JSONToPaging(jsonData);
				p.pageData = PageData.JsonToPageData(jsonData);

				if(node["game"] != null)
				{
					p.Game = Game.JSONToGame(node["game"].ToString());
				}
				// The user's games come from "fanActUserGames" when present and otherwise from
				// "fangames", never both. Games whose parser returns null are dropped, so the list
				// can be shorter than the array. The list stays null when the array is missing or
				// has no items.
				JSONArray arr = null;
				if (node ["fanActUserGames"] != null) {
					arr = node ["fanActUserGames"].AsArray;
				} else if (node ["fangames"] != null) {
					arr = node ["fangames"].AsArray;
				}
				if(arr != null && arr.Count>0)
				{
					p.ActiveUserGames = new List<Game>();
					foreach(JSONNode n in arr)
					{
						Game g = Game.JSONToGame(n.ToString());
						if(g != null)
						{
							p.ActiveUserGames.Add(g);
						}
					}
				}
        
				if(node["searchOptions"] != null) {
					p.searchOptions = SearchOptions.JSONToSearchOptions(node["searchOptions"].ToString());
				}
				if(node["rules"] != null) {
					p.GameRules = GarsaVik.GameDataFM.GameRules.JSONToGameRules(node["rules"].ToString());
				}
				if(node["defaultOptions"] != null) {
					p.defSearchFilter = UserGame.JSONToUserGame(node["defaultOptions"].ToString());
				}

				if (node ["errorMessage"] != null) {
					p.AlerInfo = GarsaVik.Notifications.AlertDialogInfo.ParseFromJSONMessage (node ["errorMessage"].AsObject.ToString ());
				}
			}
			
			return p;
		}
		
	}
}
