/*
 * Callback for a sport button click, passing the sport name first and its ID second.
 */
namespace GarsaVik{
	
	public interface IAbstractSportsLobbyItem
	{
		void OnSportButtonClick(string sportName, string sportId);
	}
}
