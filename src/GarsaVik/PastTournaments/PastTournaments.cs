/*
 * Holds one page of past tournaments. The public fields total, fromIndx, toIndx and gameEvents are
 * set directly by whatever fills the object, and the properties expose them read-only, returning
 * the same list rather than a copy.
 */
using System.Collections.Generic;

using UnityEngine;
using SimpleJSON;

namespace GarsaVik.PastTournaments
{
    public class PastTournaments
    {
        public int total;
        public int fromIndx;
        public int toIndx;
        public List<PastTournament> gameEvents;

        public PastTournaments()
        {

        }

        public int TotalItems
        {
            get { return total; }
        }

        public int FromIndex
        {
            get { return fromIndx; }
        }

        public int ToIndex
        {
            get { return toIndx; }
        }

        public List<PastTournament> PastTournamentList
        {
            get { return gameEvents; }
        }
    }
}
