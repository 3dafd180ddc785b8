/*
 * Extends SpotLightPicks with a list of PickItem built from the "picks" array, filling the
 * inherited fields first from the same JSON text.
 */
using System.Collections.Generic;
using SimpleJSON;
namespace GarsaVik.GamePlay
{
	public class GetBonusPicks : SpotLightPicks
	{
		public List<PickItem> picksList;
		public List<PickItem> PicksList {
			get {
				return picksList;
			}
			set {
				picksList = value;
			}
		}

		/// <summary>
		/// Returns null for null input or an empty object. A missing or empty "picks" array leaves
		/// picksList null rather than an empty list.
		/// </summary>
		public static GetBonusPicks JSONToGetBonusPicks(string jsonData)
		{
			GetBonusPicks getBonusPicks = null;
			if (jsonData == null)
			{
				return getBonusPicks;
			}
			JSONNode jSONNode = JSONNode.Parse(jsonData);
			if (jSONNode != null && jSONNode.Count > 0)
			{
				getBonusPicks = new GetBonusPicks();
				getBonusPicks.JSONToSpotLightPicks(jsonData);
				if (jSONNode["picks"] != null)
				{
					JSONArray jSONArray = jSONNode["picks"].AsArray;
					if (jSONArray != null && jSONArray.Count > 0)
					{
						List<PickItem> list = new List<PickItem>();
						foreach (var current in jSONArray)
						{
							list.Add(PickItem.JSONToPickItem(current.ToString()));
						}
						getBonusPicks.picksList = list;
					}
				}
			}
			return getBonusPicks;
		}
	}
}
