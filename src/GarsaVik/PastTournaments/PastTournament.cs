/*
 * Holds one past tournament event as read from a JSON object: event id, date, home and away teams
 * with their scores, the user games played in it, and the from/to/total paging figures.
 * JSONToPastTournament is the only code shown that fills it. It parses the string, copies each key
 * the parse yields into the matching property, and hands nested team and user game objects to
 * their own parsers as re-serialized JSON text. The properties are plain get/set wrappers with no
 * checks.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using SimpleJSON;
using GarsaVik.GameData;

namespace GarsaVik.PastTournaments
{
    [Serializable]
    public class PastTournament
    {
        private string eventId;
        private double date;
        private Team homeTeam;
        private Team awayTeam;
        /// <summary>
        /// Stays null unless the JSON has a non-empty userGames array, so readers must check for
        /// null as well as for an empty list.
        /// </summary>
        private List<UserGame> userGame;
        /// <summary>
        /// Copied as-is from total, fromIndx and toIndx; each stays 0 when its key is absent.
        /// </summary>
        private int total;
        private int fromIndx;
        private int toIndx;
        string htscore;
        string atscore;

        public PastTournament()
        {

        }

        public string Htscore
        {
            get { return htscore; }
            set { htscore = value; }
        }

        public string Atscore
        {
            get { return atscore; }
            set { atscore = value; }
        }

        public string EventId
        {
            get { return eventId; }
            set { eventId = value; }
        }

        public double Date
        {
            get { return date; }
            set { date = value; }
        }

        public Team HomeTeam
        {
            get { return homeTeam; }
            set { homeTeam = value; }
        }

        public Team AwayTeam
        {
            get { return awayTeam; }
            set { awayTeam = value; }
        }

        public List<UserGame> PastTournamentUserList
        {
            get { return userGame; }
            set { userGame = value; }
        }

        public int TotalItems
        {
            get { return total; }
            set { total = value; }
        }

        public int FromIndex
        {
            get { return fromIndx; }
            set { fromIndx = value; }
        }

        public int ToIndex
        {
            get { return toIndx; }
            set { toIndx = value; }
        }

        /// <summary>
        /// Returns null for a null string or when parsing yields no node. Otherwise it returns an
        /// object whose fields keep their defaults for every key that is absent.
        /// </summary>
        public static PastTournament JSONToPastTournament(string jsonData)
        {
            PastTournament gameEvent = null;

            if (jsonData == null)
            {
                return gameEvent;
            }

            JSONNode node = JSONNode.Parse(jsonData);
            if (node != null)
            {
                gameEvent = new PastTournament();

                if (node["eventId"] != null)
                {
                    gameEvent.EventId = node["eventId"].Value;
                }

                if (node["date"] != null)
                {
                    gameEvent.Date = node["date"].AsDouble;
                }

                if (node["homeTeam"] != null)
                {
                    // The team node is turned back into JSON text with ToString so that
                    // Team.JSONToTeam can parse it on its own.
                    gameEvent.HomeTeam = Team.JSONToTeam(node["homeTeam"].ToString());
                }

                if (node["awayTeam"] != null)
                {
                    gameEvent.AwayTeam = Team.JSONToTeam(node["awayTeam"].ToString());
                }

                if (node["htscore"] != null)
                {
                    gameEvent.Htscore = node["htscore"].Value;
                }

                if (node["atscore"] != null)
                {
                    gameEvent.Atscore = node["atscore"].Value;
                }

                // User games are added in array order, one UserGame per element, each parsed from
                // that element's own JSON text.
                JSONArray usrGames = node["userGames"].AsArray;
                if (usrGames != null && usrGames.Count > 0)
                {
                    gameEvent.PastTournamentUserList = new List<UserGame>();

                    foreach (JSONNode ug in usrGames)
                    {
                        gameEvent.PastTournamentUserList.Add(UserGame.JSONToUserGame(ug.ToString()));
                    }
                }

                if (node["total"] != null)
                {
                    gameEvent.TotalItems = node["total"].AsInt;
                }

                if (node["fromIndx"] != null)
                {
                    gameEvent.FromIndex = node["fromIndx"].AsInt;
                }

                if (node["toIndx"] != null)
                {
                    gameEvent.ToIndex = node["toIndx"].AsInt;
                }
            }
            return gameEvent;
        }

    }
}
