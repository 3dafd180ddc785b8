using UnityEngine;

namespace GarsaVik{
	/// <summary>
	/// To define the keys which are used to Identify the notifications.
	/// Value of each key in the Enum is to uniquely identify notifications.
	/// </summary>
	[System.Serializable]
	public enum BroadcastKeys{

		/// <summary>
		/// Serializable enum stored by ordinal. Add new keys only at the end so saved values keep
		/// their meaning.
		/// </summary>
		None,
		BuyChips,
		DailyBonus,
		HourlyBonus,
		LeaderBoard,
		TournamentStart,
		TournamentEnd,
		LevelXp,
		Gifting,
		SpinWallet,
		SaleOffer,
		ChipBalance
	}
}
