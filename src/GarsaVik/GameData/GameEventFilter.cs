/*
 * Holds the short string codes used to filter game events.
 */
namespace GarsaVik.GameData
{
	public sealed class GameEventFilter
	{
		public const string PLAYER = "P";
		public const string ENTRY_FEE = "EF";
		public const string PRIZES = "PS";
	}
}
