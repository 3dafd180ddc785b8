/*
 * Defines the single-letter string codes for odd, multiplier and even types.
 */
namespace GarsaVik.GameData
{
	public sealed class OddsType
	{
		public const string ODD = "O";
		public const string MULTIPLIER = "M";
		public const string EVEN = "E";
	}
}
