	/// <summary>
	/// Single parameterless callback for a successful withdrawal.
	/// </summary>
	public interface IWithdrawUserGame
	{
		void OnWithdrawSuccess();
	}
