	/// <summary>
	/// Single notification that spotlight picks were submitted.
	/// </summary>
	public interface ISpotlightPicks
	{	
		void SpotlightPicksSubmitted();
	}
