/// <summary>
/// Asset names of the lobby scene.
/// </summary>
public class LobbySceneHandler
{
	/// <summary>
	/// The tournament result popup, named like the other EVS popups.
	/// </summary>
	public const string TOURNAMENT_RESULT_PATH = "EVS_PopUp_TournamentResult";
}
