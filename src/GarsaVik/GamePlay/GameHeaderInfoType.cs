/*
 * Header item kinds passed to IGameScreenHeaderObserver.GameHeaderInfoUpdated.
 */
using GarsaVik.Asset;
namespace  GarsaVik.GamePlay
{
	 
	public enum GameHeaderInfoType
	{
		CHIPS_BAL,
		PICKS_LEFT,
		PICK_TIME_OPEN,
		PICK_TIME_EXPIRED	
	}
	
}
