/*
 * Holds one league identifier in a private field with no accessors.
 */
using UnityEngine;

public class League
{
    private LeagueID mLeageID;

}
