/*
 * Sparse explicit values; NONE is 0, the default for unset fields.
 */
using GarsaVik.Asset;

	public enum LeagueID
	{
        NONE = 0,
		NFL = 8,
        SOCCER_ITALY = 106
    }
