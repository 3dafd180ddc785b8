/*
 * Starts the loaders for lobby, profile, search and history screens and keeps each one in a static
 * field. Most methods create and start a loader only while its field is null, so further calls do
 * nothing until that field is cleared elsewhere. LoadUserProfile replaces its loader on every
 * call. LoadGame shows the status dialog and returns the result of the game-join request.
 */
using UnityEngine;
using SFSAbstract;
using GarsaVik.GamePlay;

public class LoadViewRequestHandler
{
	public static ActiveGamesLoader agLoader;
	public static GameSelectLoader gsLoader;
	public static UserProfileLoader upLoader;
	public static GameSearchLoader gserchLoader;
	public static TransactionHistoryLoader thLoader;
	public static SportsLobbyLoader slLoader;
	public static LeagueSelectLoader lLoader;
	public static PastTournamentLoader ptloader;
	public static AbstractLoadView loader;

	public void LoadActiveGames(string gameType, bool doLoadGameList = false, params object[] data)
	{
		if (agLoader == null)
		{
			agLoader = ScriptableObject.CreateInstance<ActiveGamesLoader>();
			agLoader.LoadView(gameType, doLoadGameList);
		}
	}

	public void LoadGameSelect(string gameType)
	{
		if (gsLoader == null)
		{
			gsLoader = ScriptableObject.CreateInstance<GameSelectLoader>();
			gsLoader.LoadView(gameType);
		}
	}

	public void LoadUserProfile()
	{
		// No null check here: each call creates and starts a new profile loader and overwrites the
		// stored reference.
		upLoader = ScriptableObject.CreateInstance<UserProfileLoader>();
		upLoader.LoadView();
	}

	public void LoadGameSearch(string json)
	{
		if (gserchLoader == null)
		{
			gserchLoader = ScriptableObject.CreateInstance<GameSearchLoader>();
			gserchLoader.LoadView(json);
		}
	}

	public bool LoadGame(SFSData data)
	{
		// The status dialog is shown before the join request, and it is shown whatever the request
		// returns.
		StatusDialog.Show();
		return SFSManager.RequestHandler.GameJoin(data);
	}

	public void LoadTransactionHistory(int pageNo)
	{
		if (thLoader == null)
		{
			thLoader = ScriptableObject.CreateInstance<TransactionHistoryLoader>();
			thLoader.LoadView(pageNo);
		}
	}

	public void LoadSportsLobby(bool forceToSportsLobby)
	{
		if (slLoader == null)
		{
			slLoader = new SportsLobbyLoader();
			slLoader.LoadView(forceToSportsLobby);
		}
	}

	public void LoadLeagueSelect(string sportName)
	{
		if (lLoader == null)
		{
			lLoader = new LeagueSelectLoader();
			lLoader.LoadView(sportName);
		}
	}

	public void LaodPastTournament()
	{
		if (ptloader == null)
		{
			ptloader = new PastTournamentLoader();
			ptloader.LoadView();
		}
	}
}
