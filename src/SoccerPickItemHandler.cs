/*
 * Adds nothing of its own; all behavior comes from PickItemHandler.
 */
using UnityEngine;
using GarsaVik.AddPicks;
public class SoccerPickItemHandler : PickItemHandler  {


}
