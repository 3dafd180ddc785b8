/*
 * Sport name constants. NFL holds "FOOTBALL", the value that comparisons match.
 */
using UnityEngine;

public sealed class SportsName
{
    public const string NFL = "FOOTBALL";
    public const string SOCCER = "SOCCER";
}
