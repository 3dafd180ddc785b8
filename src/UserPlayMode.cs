	/// <summary>
	/// Play modes paired with sprites in UserPlayModeSprite; SOC is zero.
	/// </summary>
	public enum UserPlayMode
	{
		SOC,
		RMG,
		FAN
	}
