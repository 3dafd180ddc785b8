/*
 * Plain data for one league menu entry: id, name, description, click id, image.
 */
using UnityEngine;

public class LeagueMenuItem  {
	public string leagueId;
	public string leagueName;
	public string leagueDescription;
	public int clickId;
	public string image;
}
