	// to know the status of Drive counter
public interface IPickCounterStatusListener
	{
		/// <summary>
		/// pickType may be any UserGamePickType, REG included; status is a bare flag for that type.
		/// </summary>
		void PickCounterStatus(GarsaVik.GamePlay.UserGamePickType pickType, bool status);
	}
