	/// <summary>
	/// Two actions: retry the play field or exit the game.
	/// </summary>
	public interface IRetryPlayField
	{
		void Retry();
		void ExitFromGame();
	}
