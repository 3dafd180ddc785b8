/*
 * Defines the string codes that mark a game private or public.
 */
namespace GarsaVik.GameData
{
	public sealed class GameMode
	{
		public const string PRIVATE = "PRI";
		public const string PUBLIC = "PUB";
	}
}
