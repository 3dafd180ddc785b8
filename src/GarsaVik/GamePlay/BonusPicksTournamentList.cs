/*
 * Parses a response's "trnmts" array into a list of SpotLightBand objects, one per element, by
 * reserializing each element and handing it to SpotLightBand.JSONToSpotLightBand.
 */
using System.Collections.Generic;
using SimpleJSON;
namespace GarsaVik.GamePlay
{
	public class BonusPicksTournamentList
	{
		private List<SpotLightBand> tournaments;
		public List<SpotLightBand> Tournaments {
			get {
				return tournaments;
			}
			set {
				tournaments = value;
			}
		}
		/// <summary>
		/// Never returns null. Tournaments stays null when the input is null, the object is empty,
		/// or the array is missing or empty, so callers must check it.
		/// </summary>
		public static BonusPicksTournamentList JSONToBonusPicksTournaments(string jsonData)
		{
			BonusPicksTournamentList bonusPicksTournamentList = new BonusPicksTournamentList();
			if (jsonData == null)
			{
				return bonusPicksTournamentList;
			}
			JSONNode jSONNode = JSONNode.Parse(jsonData);
			if (jSONNode != null && jSONNode.Count > 0 && jSONNode["trnmts"] != null)
			{
				JSONArray jSONArray = jSONNode["trnmts"].AsArray;
				if (jSONArray != null && jSONArray.Count > 0)
				{
					List<SpotLightBand> list = new List<SpotLightBand>();
					foreach (var current in jSONArray)
					{
						list.Add(SpotLightBand.JSONToSpotLightBand(current.ToString()));
					}
					bonusPicksTournamentList.Tournaments = list;
				}
			}
			return bonusPicksTournamentList;
		}
	}
}
