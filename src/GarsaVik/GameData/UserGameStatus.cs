/*
 * Three statuses, NEW being zero and so the default.
 */
using GarsaVik.Asset;

namespace GarsaVik.GameData
{
	public enum UserGameStatus
	{
		NEW,
		ACTIVE,
		COMPLETE
	}
}
