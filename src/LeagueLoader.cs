/*
 * Holds what the league select view receives: raw JSON, a user-game flag, a league id and a sport
 * name.
 */
using GarsaVik.HTTPService;
using SimpleJSON;
using UnityEngine;
using GarsaVik.Notifications;

public class LeagueLoader
{
	public string jsonData = string.Empty;
	public bool loadeUserGame = false;
	public string leagueId;
	public string sportName;
}
