/*
 * Callback for a past tournament's view button, receiving that tournament's UserGame.
 */
using GarsaVik.GameData;

namespace GarsaVik
{
	public interface IAbstractPastTournamentMenuItem
	{
		void OnViewBtnClick(UserGame pastTournament);
	}
}
