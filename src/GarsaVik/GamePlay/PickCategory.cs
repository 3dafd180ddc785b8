using GarsaVik.AssetBundleManagment;

namespace GarsaVik.GamePlay
{
	public enum PickCategory
	{
		/// <summary>
		/// None is 0, so an unset category reads as None.
		/// </summary>
		None,
		QP, //Quick Pick
		SLP, //Special Line Props
		SQP, //Special Quick Picks
		T, //Teams
		P, //Props
		PP, //Player Prop
		SB, //Side Bets
	}
}
