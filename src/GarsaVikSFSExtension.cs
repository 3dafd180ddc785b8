/*
 * Holds the extension command names used with the SFS server as plain string constants. The class
 * has no state and no behaviour.
 */
using UnityEngine;

using Sfs2X.Util;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

public class GarsaVikSFSExtension
{
	public const string METHOD_GAME_SELECT = 		"GameSelect";
	public const string METHOD_GAME_SEARCH = 		"GameSearch";
	public const string METHOD_GAME_CREATE = 		"GameCreate";
	public const string METHOD_GAME_JOIN = 			"GameJoin";
	public const string METHOD_ACTIVE_GAMES =  		"ListActiveGames";
	public const string METHOD_PICK = 				"RequestBet";
	public const string METHOD_REPEAT_PICKS = 		"RepeatPicks";
	public const string METHOD_PICK_RESOLUTION = 	"BetResolution";
	public const string METHOD_KEEP_ALIVE = 		"KeepAlive";
	public const string METHOD_USER_GAME_INFO = 	"UserGameInfo";

	/// <summary>
	/// These are the fantasy game variants. The same "FanGameJoin" literal, like "GameJoin", is
	/// what makes the network manager's response handler load the game view.
	/// </summary>
	public const string METHOD_FANTASY_GAME_CREATE = "FanGameCreate";
	public const string METHOD_FANTASY_GAME_JOIN = "FanGameJoin";
}
