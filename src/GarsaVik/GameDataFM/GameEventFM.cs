/*
 * Parses paged listings of fantasy events in two levels. GameEventDetailsFM reads paging
 * information from the whole payload and turns each "fanGameEvents" entry into a GameEventFM. Each
 * GameEventFM then turns its own "gameEvents" entries into GameEvent objects through
 * GameEvent.JSONToGameEventFM. Both parsers follow the same rules: null text gives null, nested
 * entries are converted back to text before parsing, and null children are dropped.
 */
using System.Collections.Generic;
using GarsaVik.GameData;
using SimpleJSON;

namespace GarsaVik.GameDataFM
{
	public class GameEventDetailsFM
	{
		
		private List<GameEventFM> gameEvents;
		private Paging pageInfo;
        private PageData pageData;
		
        public GameEventDetailsFM ()
		{
		}
		
		public Paging PageInfo {
			get {
				return pageInfo;
			}
			set {
				pageInfo = value;
			}
		}
		
		
		
		public List<GameEventFM> GameEventList {
			get {
				return gameEvents;
			}
			set {
				gameEvents = value;
			}
		}

        public PageData PageData
        {
            get
            {
                return pageData;
            }
            set
            {
                pageData = value;
            }
        }
        
        /// <summary>
        /// Returns null only when the input is null or the parse fails. When the "fanGameEvents"
        /// key check fails, GameEventList stays null.
        /// </summary>
        public static GameEventDetailsFM JSONToGameEvents(string jsonData)
		{
			if (jsonData == null) 
			{
				return null;
			}
			
			GameEventDetailsFM gameEvent = null;
				
			JSONNode node = JSON.Parse (jsonData);
				
			if (node != null) 
			{
				gameEvent = new GameEventDetailsFM();
                
                // Paging and PageData receive the full original string, not a sub-node, so they
                // read their keys from the top level of the same payload. Inside this class the
                // bare name PageData refers to the property, which is why the type is reached
                // through global::.
                gameEvent.PageInfo = Paging.JSONToPaging(jsonData);
				gameEvent.PageData = global::PageData.JsonToPageData(jsonData);
                
                // When the key is present, even an empty array produces an empty list rather than
                // null. This differs from Game.JSONToGame, which leaves the list null in that
                // case.
                if(node["fanGameEvents"] != null)
                {
                    JSONArray gameEvents = node["fanGameEvents"].AsArray;
                    List<GameEventFM> gameEventList = new List<GameEventFM>();
                    foreach(JSONNode eventNode in gameEvents)
                    {
                        GameEventFM eventInfo = GameEventFM.JSONToGameEvents(eventNode.ToString());
                        if(eventInfo != null)
                        {
                            gameEventList.Add(eventInfo);    
                        }
                    }
                    
                    gameEvent.gameEvents = gameEventList;
                }
			}
			
			return gameEvent;
		}

    }

    public class GameEventFM
    {
        
        private string fanEventId;
        private List<GameEvent> gameEvents;
		
        public GameEventFM ()
		{
		}
		
		public string EventId {
			get {
				return fanEventId;
			}
			set {
				fanEventId = value;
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
        
        /// <summary>
        /// Parses a single fantasy event entry. Null input gives null. A present but empty
        /// "gameEvents" array gives an empty list, while a failed key check leaves GameEventList
        /// null.
        /// </summary>
        public static GameEventFM JSONToGameEvents(string jsonData)
		{
			if (jsonData == null) 
			{
				return null;
			}
			
			GameEventFM gameEvent = null;
				
			JSONNode node = JSON.Parse (jsonData);
				
			if (node != null) 
			{
				gameEvent = new GameEventFM();
                // EventId is set to null, rather than to the node's Value, when the "fanEventId"
                // key check fails.
                gameEvent.EventId = (node["fanEventId"] != null)?node["fanEventId"].Value:null;
                
                if(node["gameEvents"] != null)
                {
                    JSONArray gameEvents = node["gameEvents"].AsArray;
                    List<GameEvent> gameEventList = new List<GameEvent>();
                    foreach(JSONNode eventNode in gameEvents)
                    {
                        GameEvent eventInfo = GameEvent.JSONToGameEventFM(eventNode.ToString());
                        if(eventInfo != null)
                        {
                            gameEventList.Add(eventInfo);    
                        }
                    }
                    
                    gameEvent.gameEvents = gameEventList;
                }
			}
			
			return gameEvent;
		}
    }
}
