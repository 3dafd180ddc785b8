	/// <summary>
	/// Slot header holding a settable chip balance and game level.
	/// </summary>
	public interface ISlotGameHeaderHandler 
	{
		double ChipsBalance { get; set;}
		int GameLevel{ get; set;}
	}
