/*
 * Plain data classes that JsonUtility fills from the game-lobby list response: a root holding a
 * list of sports, each sport holding a list of leagues. Each lowercase public field is filled from
 * the JSON key of the same name, and each capitalised property only reads its field back. Sport
 * and LeagueItem are marked [Serializable] because JsonUtility fills nested class fields only for
 * serializable types.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GarsaVik.SportsLobby {
	[Serializable]
	public class LeagueItem {
		/// <summary>
		/// These field names must match the response keys exactly, because JsonUtility maps JSON
		/// keys to fields by name; renaming a field silently leaves it unset.
		/// </summary>
		public string leagueId;
		public string leagueName;
		public string desc;
		public string img;

		public LeagueItem() {}

		public string LeagueId {
			get {
				return leagueId;
			}
		}

		public string LeagueName {
			get {
				return leagueName;
			}
		}

		public string Description {
			get {
				return desc;
			}
		}

		public string Image {
			get {
				return img;
			}
		}
	}

	[Serializable]
	public class Sport {
		public string sportsId;
		public string sportsName;
		public string img;
		public string displayName;
		public List<LeagueItem> leagues;

		public Sport() {}

		public string SportsId {
			get {
				return sportsId;
			}
		}

		public string SportsName {
			get {
				return sportsName;
			}
		}

		public string DisplayName {
			get {
				return displayName;
			}
		}

		public string Image {
			get {
				return img;
			}
		}

		public List<LeagueItem> LeagueList {
			get {
				return leagues;
			}
		}
	}

	public class SportsLobbyItems {
		public List<Sport> sports;

		public SportsLobbyItems() {}

		public List<Sport> Sports {
			get {
				return sports;
			}
		}
	}
}
