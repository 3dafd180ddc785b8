	/// <summary>
	/// Single callback for the winner reward animation having played.
	/// </summary>
	public interface IWinnerRewardAnimaiton
	{
		void WinnerRewardAnimationPlayed();
	}
