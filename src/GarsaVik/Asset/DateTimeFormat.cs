using System;

namespace GarsaVik.Asset
{
	[Serializable]
	public enum DateTimeFormat
	{
		/// <summary>
		/// Game_Start is 0 and the default; Custom comes last, at 5.
		/// </summary>
		Game_Start,
		DateOnly,
		TimeOnly,
		DayMonth,
		RF1123StandardUTC,
		//None (No Formatting) To deal back with Raw Date/Time string json data
		Custom
	}
}
