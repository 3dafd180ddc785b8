/*
 * Parses a rules header and message from the "hdr" and "msg" keys of a JSON string into a
 * GameRules object, returning null when the input is null or cannot be parsed.
 */
using GarsaVik.GameData;
using SimpleJSON;

namespace GarsaVik.GameDataFM
{
	public class GameRules
	{
		private string hdr;
		private string msg;

        public GameRules ()
		{
		}
		public string Hdr {
			get {
				return hdr;
			}
			set {
				hdr = value;
			}
		}

		public string Msg {
			get {
				return msg;
			}
			set {
				msg = value;
			}
		}

		public static GameRules JSONToGameRules(string jsonData)
		{
			if (jsonData == null) 
			{
				return null;
			}
			
			GameRules pfrInfo = null;
				
			JSONNode node = JSON.Parse (jsonData);
				
			if (node != null) 
			{
				pfrInfo = new GameRules ();
				pfrInfo.Hdr = node["hdr"].Value;
				pfrInfo.Msg = node["msg"].Value;
			}
			return pfrInfo;
		}
	}
}
