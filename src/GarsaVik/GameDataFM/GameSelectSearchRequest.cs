/*
 * Holds the parameters of a game-select search. Callers set the public fields directly, and the
 * ToJSON property builds a JSON object containing only the fields that were set: strings when they
 * are non-null, integers when they are non-zero. Every value is written as a JSON string, and
 * several keys differ from the field names.
 */
using System;
using GarsaVik.HTTPService;
using GarsaVik.GameData;
using SimpleJSON;

namespace GarsaVik.GameDataFM
{
	public sealed class GameSelectSearchRequest
	{
		public string garsaVikToken;
		public string search;
		public string eventId;
		public string fanEventId;
		public string userGameId;
		public string opponents;
		public string rebuys;
		public string picksPerGame;
		public string chips;
		public string payoutId;
		public string fc;
		public string gm;
		public string gt;
		public string requireSearchOptions;
		public string fuuid;
		public string gpt;
		public int curretpage;
		public int itemperpage;
        public int fromIndex;
        public int toIndex;
        
		public GameSelectSearchRequest ()
		{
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
				
				if(search != null)
				{
					// The value is normalized: exactly "True", matched case-sensitively, becomes
					// "true", and any other non-null value, including "true", becomes "false".
					node.Add("search", (search.Equals("True"))?"true":"false");
				}
				
				if(eventId != null)
				{
					node.Add("eventId", eventId);
				}

				if(fanEventId != null)
				{
					node.Add("fanEventId", fanEventId);
				}

				if(userGameId != null)
				{
					node.Add("userGameId", userGameId);
				}
				
				if(opponents != null)
				{
					node.Add("opponents", opponents);
				}
				
				if(rebuys != null)
				{
					node.Add("rebuys", rebuys);
				}
				
				if(picksPerGame != null)
				{
					node.Add("picksPerGame", picksPerGame);
				}
				
				if(chips != null)
				{
					node.Add("chips", chips);
				}

				if(payoutId != null)
				{
					node.Add("payoutId", payoutId);
				}
				
				if(fc != null)
				{
					node.Add("fc", fc);
				}
				
				if(gm != null)
				{
					node.Add("gm", gm);
				}
				
				if(gt != null)
				{
					node.Add("gt", gt);
				}
				
				// This writes to the same "search" key as above. When both fields are set, this
				// later Add replaces the earlier value, so requireSearchOptions is the one sent.
				if(requireSearchOptions != null)
				{
					node.Add("search", requireSearchOptions);
				}
				
				if( fuuid != null)
				{
					node.Add("fuuid", fuuid);
				}
				
				if (gpt != null)
				{
					node.Add ("gpt", gpt);
				}
				
                // Zero counts as unset for the paging fields, so page 0 or index 0 can never be
                // sent. For example, fromIndex = 0 and toIndex = 20 yield only "toIndx":"20". The
                // keys are shortened to cp, ipp, fromIndx and toIndx.
                if(curretpage != 0)
                {
                    node.Add("cp", curretpage.ToString());
                }
                
                if(itemperpage != 0)
                {
                    node.Add("ipp", itemperpage.ToString());
                }
                
                if(fromIndex != 0)
                {
                    node.Add("fromIndx", fromIndex.ToString());
                }
                
                if(toIndex != 0)
                {
                    node.Add("toIndx", toIndex.ToString());
                }
                
				return node.ToString();
			}
		}
	}
}
