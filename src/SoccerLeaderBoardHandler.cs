using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.Asset;

/// <summary>
/// Leader board handler for Soccer.
/// </summary>
public class SoccerLeaderBoardHandler : AbstractLeaderBoard 
{
}
