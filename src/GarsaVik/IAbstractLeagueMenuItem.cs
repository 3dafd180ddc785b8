/*
 * Callback contract for a league button click, passing the league name first and its ID second.
 */
namespace GarsaVik{

	public interface IAbstractLeagueMenuItem
	{
		void OnLeagueButtonClick(string leagueName, string leagueId);
	}	
}
