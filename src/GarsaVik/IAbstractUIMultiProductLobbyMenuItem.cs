/*
 * League click callback that takes an integer ID first and the name second, the reverse order of
 * the string-based league callback.
 */
namespace GarsaVik
{
	public interface IAbstractUIMultiProductLobbyMenuItem
	{
		void OnLeagueButtonClick(int leagueId, string leagueName);
	}	
}
