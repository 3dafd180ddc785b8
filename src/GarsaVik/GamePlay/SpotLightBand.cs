/*
 * Represents one event band: its event and user-game ids, its start time as text, home and away
 * teams parsed by Team.JSONToTeam, and the spotlights shown for it.
 */
using System.Collections.Generic;
using SimpleJSON;
using GarsaVik.GameData;
namespace GarsaVik.GamePlay
{
	public class SpotLightBand
	{
		public string eventId;
		public string userGameId;
		public Team homeTeam;
		public Team awayTeam;
		public string utcStartDate;
		public List<SpotLight> spotlights;
		public string EventId {
			get {
				return eventId;
			}
			set {
				eventId = value;
			}
		}
		public string UserGameID {
			get {
				return userGameId;
			}
			set {
				userGameId = value;
			}
		}
		public Team HomeTeam {
			get {
				return homeTeam;
			}
			set {
				homeTeam = value;
			}
		}
		public Team AwayTeam {
			get {
				return awayTeam;
			}
			set {
				awayTeam = value;
			}
		}
		public string UTCStartDate {
			get {
				return utcStartDate;
			}
			set {
				utcStartDate = value;
			}
		}
		public List<SpotLight> SpotlightsArray {
			get {
				return spotlights;
			}
			set {
				spotlights = value;
			}
		}

		/// <summary>
		/// The instance is created before the null check, but null input still returns null. An
		/// empty object returns a blank band instead, unlike SpotLight, which returns null in that
		/// case.
		/// </summary>
		public static SpotLightBand JSONToSpotLightBand(string jsonData)
		{
			SpotLightBand spotLightBand = new SpotLightBand();
			if (jsonData == null)
			{
				return null;
			}
			JSONNode jSONNode = JSONNode.Parse(jsonData);
			if (jSONNode != null && jSONNode.Count > 0)
			{
				if (jSONNode["userGameId"] != null)
				{
					spotLightBand.UserGameID = jSONNode["userGameId"].Value;
				}
				if (jSONNode["eventId"] != null)
				{
					spotLightBand.EventId = jSONNode["eventId"].Value;
				}
				if (jSONNode["utcStartDate"] != null)
				{
					spotLightBand.UTCStartDate = jSONNode["utcStartDate"].Value;
				}
				if (jSONNode["homeTeam"] != null)
				{
					// The nested team object is reserialized to text because Team.JSONToTeam takes
					// a string.
					spotLightBand.HomeTeam = Team.JSONToTeam(jSONNode["homeTeam"].ToString());
				}
				if (jSONNode["awayTeam"] != null)
				{
					spotLightBand.AwayTeam = Team.JSONToTeam(jSONNode["awayTeam"].ToString());
				}
				if (jSONNode["spotlights"] != null)
				{
					JSONArray jSONArray = jSONNode["spotlights"].AsArray;
					if (jSONArray != null && jSONArray.Count > 0)
					{
						List<SpotLight> list = new List<SpotLight>();
						foreach (var current in jSONArray)
						{
							// An element that is an empty object makes SpotLight.JSONToSpotLight
							// return null, so the list can hold null entries.
							list.Add(SpotLight.JSONToSpotLight(current.ToString()));
						}
						spotLightBand.SpotlightsArray = list;
					}
				}
			}
			return spotLightBand;
		}
	}
}
