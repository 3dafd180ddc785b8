/*
 * Parses a fantasy game template from JSON. It reads the title and description, then builds three
 * nested parts. Each entry of "gameEvents" goes through GameEvent.JSONToGameEventFM. Each entry of
 * "fanUserGames", and the single "fanUserGame" object, goes through
 * FantasyUserGame.JSONToFantasyUserGame. Every nested item is converted back to text before it is
 * handed to its parser.
 */
using System.Collections.Generic;
using GarsaVik.GameData;
using SimpleJSON;

namespace GarsaVik.GameDataFM
{
	public class Game
	{
		private string fanTempTitle;
		private string fanTempDes;
		private List<GameEvent> gameEvents;
		private List<FantasyUserGame> fanUsergames;
		private FantasyUserGame fanUserGame;
        
        public Game ()
		{
		}

		public string FantasyTemplateTitle {
			get {
				return fanTempTitle;
			}
			set {
				fanTempTitle = value;
			}
		}

		public string FantasyTemplateDescription {
			get {
				return fanTempDes;
			}
			set {
				fanTempDes = value;
			}
		}
		
		public List<GameEvent> GameEvents {
			get {
				return gameEvents;
			}
			set {
				gameEvents = value;
			}
		}

		public List<FantasyUserGame> FantasyUserGames {
			get {
				return fanUsergames;
			}
			set {
				fanUsergames = value;
			}
		}

        public FantasyUserGame FantasyUserGame {
            get {
                return fanUserGame;
            }
            set {
                fanUserGame = value;
            }
        }

        /// <summary>
        /// Null input or a null parse result gives null. Any other input gives a Game whose list
        /// properties may still be null.
        /// </summary>
        public static Game JSONToGame(string jsonData)
		{
			if (jsonData == null) 
			{
				return null;
			}
			
			Game fantasyGame = null;
				
			JSONNode node = JSON.Parse (jsonData);
			
			if (node != null) 
			{
				fantasyGame = new Game();
				fantasyGame.FantasyTemplateTitle = node["title"].Value;
				fantasyGame.FantasyTemplateDescription = node["desc"].Value;
				// GameEvents is created only for a non-empty array, so consumers must handle null
				// as well as empty. Null results from the event parser are skipped.
				JSONArray gameEventsArray = node["gameEvents"].AsArray;
				if (gameEventsArray != null && gameEventsArray.Count > 0) 
				{
					fantasyGame.GameEvents = new List<GameEvent>();
					foreach (JSONNode ge in gameEventsArray)
					{
						GameEvent gameEvent = GameEvent.JSONToGameEventFM (ge.ToString());
						if(gameEvent != null)
						{
							fantasyGame.GameEvents.Add (gameEvent);                            
						}
					}
				}
				// Same rule as the events: FantasyUserGames stays null for a missing or empty
				// array, and unparseable entries are left out.
				JSONArray fanUserGamesArray = node["fanUserGames"].AsArray;
				if (fanUserGamesArray != null && fanUserGamesArray.Count > 0) 
				{
					fantasyGame.FantasyUserGames = new List<FantasyUserGame>();
					foreach (JSONNode ug in fanUserGamesArray)
					{
						FantasyUserGame userGame = FantasyUserGame.JSONToFantasyUserGame (ug.ToString());
						if(userGame != null)
						{
							fantasyGame.FantasyUserGames.Add (userGame);
						}
					}
				}

                // The single user game is assigned only when its parse succeeds, so on failure the
                // property keeps its earlier value, which is null for a freshly built Game.
                if (node["fanUserGame"] != null)
                {
                    FantasyUserGame userGame = FantasyUserGame.JSONToFantasyUserGame(node["fanUserGame"].ToString());
                    if (userGame != null)
                    {
                        fantasyGame.FantasyUserGame = userGame;
                    }
                }
            }
			
			return fantasyGame;
		}
	}
}
