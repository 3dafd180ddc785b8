/*
 * Demo game details exposed as read-only properties, plus a chip balance that implementers must
 * also let callers set.
 */
namespace GarsaVik
{
	#region DEMO GAME INFO speicifc interfaces
	public interface IDemoGameInfo
	{
		string UserGameId{get;}
		string UserName{get;}
		double ChipsBal{get;set;}
		SylaTixDemo SelectGame{get;}
		double MaxPrizeAmount{get;}
	}
	#endregion
}
