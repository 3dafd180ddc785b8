/*
 * Read access to one game's ids, home and away Team info and SivList; only the current and next
 * DrivePicksInfo have setters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GarsaVik.GameData;
using GarsaVik.GamePlay;

	public interface IGamePlayInfo
	{
		string UserGameId { get; }
		string EventId { get; }
		string Pref { get; }
		string Dref { get; }

		DrivePicksInfo CurrentDriveInfo{ get; set; }
		DrivePicksInfo NextDriveInfo{ get; set; }

		Team HomeTeamInfo { get; }
		Team AwayTeamInfo { get; }
				
		List<string> SivList { get; }
	}
