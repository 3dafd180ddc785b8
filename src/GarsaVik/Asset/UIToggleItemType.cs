/*
 * Serializable enum; values run 0 to 5 in declaration order, GameType first.
 */
using System;

namespace GarsaVik.Asset
{
    [Serializable]
    public enum UIToggleItemType
    {
        GameType,
        NoOfPlayers,
        PicsCount,
        RebuyCount,
        PayoutType,
        EntryFeeBtn
    }
}
