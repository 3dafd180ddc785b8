	/// <summary>
	/// View ids 0 to 9; only SelectMatch is set explicitly.
	/// </summary>
	public enum OnBoardViewId
	{
		SelectMatch = 0,
		SelectTournament,
		GameTimer,
		CollapseBand,
		ExpandBand,
		SubmitPicksPopupPreset,
		SubmitPicksPopup,
		PickResolution,
		GameResult,
		BonusPicksPopup
	}
