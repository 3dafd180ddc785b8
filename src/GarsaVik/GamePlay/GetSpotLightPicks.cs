/*
 * Extends SpotLightPicks with SpotLightBand entries read from the "bands" array. The shared fields
 * are parsed first by the base method from the same JSON text.
 */
using System.Collections.Generic;
using SimpleJSON;
namespace GarsaVik.GamePlay
{
	public class GetSpotLightPicks : SpotLightPicks
	{
		public List<SpotLightBand> spotlightBands;
		public List<SpotLightBand> SpotlightBandArray {
			get {
				return spotlightBands;
			}
			set {
				spotlightBands = value;
			}
		}
		/// <summary>
		/// Null input or an empty object yields null. A missing or empty "bands" array leaves
		/// SpotlightBandArray null, and each element is parsed from its own reserialized text.
		/// </summary>
		public static GetSpotLightPicks JSONToGetSpotLightPicks(string jsonData)
		{
			GetSpotLightPicks getSpotLightPicks = null;
			if (jsonData == null)
			{
				return getSpotLightPicks;
			}
			JSONNode jSONNode = JSONNode.Parse(jsonData);
			if (jSONNode != null && jSONNode.Count > 0)
			{
				getSpotLightPicks = new GetSpotLightPicks();
				getSpotLightPicks.JSONToSpotLightPicks(jsonData);
				if (jSONNode["bands"] != null)
				{
					JSONArray jSONArray = jSONNode["bands"].AsArray;
					if (jSONArray != null && jSONArray.Count > 0)
					{
						List<SpotLightBand> list = new List<SpotLightBand>();
						foreach (var current in jSONArray)
						{
							list.Add(SpotLightBand.JSONToSpotLightBand(current.ToString()));
						}
						getSpotLightPicks.SpotlightBandArray = list;
					}
				}
			}
			return getSpotLightPicks;
		}
	}
}
