/*
 * Turns a JSON response into a list of active picks, each with a description, an "ot" text and a
 * nested odds record, plus paging data read from the same response. JSONToActivePickItemDetails
 * parses the text once to confirm it is valid, then passes the whole raw string to both
 * Paging.JSONToPaging and ActivePickItem.JSONTOActivePickItems. That method walks the "picks"
 * array and re-serializes each element, so that JSONTOActivePickItem and APOdds.JSONTOAPOdds each
 * parse only their own fragment.
 */
using System.Collections.Generic;
using SimpleJSON;

namespace GarsaVik.GameData 
{
	public class ActivePickItems
	{
		private List<ActivePickItem> activePickItemList;

		private Paging pageInfo;

		public ActivePickItems ()
		{
		}

		public List<ActivePickItem> ActivePickItemList {
			get {
				return activePickItemList;
			}
			set {
				activePickItemList = value;
			}
		}

		public Paging PageInfo {
			get {
				return pageInfo;
			}
			set {
				pageInfo = value;
			}
		}

		/// <summary>
		/// Returns null for null input or for text that parses to null. An empty string is not
		/// rejected here, unlike in the ActivePickItem and APOdds parsers.
		/// </summary>
		public static ActivePickItems JSONToActivePickItemDetails (string jsonData)
		{
			ActivePickItems activePickItemDetails = null;
			
			if (jsonData == null) {
				return activePickItemDetails;
			}
			
			JSONNode json = JSON.Parse (jsonData);
			
			if (json != null) {

				activePickItemDetails = new ActivePickItems ();
				activePickItemDetails.PageInfo = Paging.JSONToPaging (jsonData);
				activePickItemDetails.ActivePickItemList = ActivePickItem.JSONTOActivePickItems (jsonData);
			}
			
			return activePickItemDetails;
		}
	}

	public class ActivePickItem {
		private string desc;

		private string ot;
	
		private APOdds odd;

		public ActivePickItem ()
		{
		}
		
		public string Desc {
			get {
				return desc;
			}
			set {
				desc = value;
			}
		}
		
		public string Ot {
			get {
				return ot;
			}
			set {
				ot = value;
			}
		}
		
		public APOdds Odd {
			get {
				return odd;
			}
			set {
				odd = value;
			}
		}

		private static ActivePickItem JSONTOActivePickItem (string jsonData){
			ActivePickItem activePickItem = null;
			
			if (jsonData == null || jsonData.Length <=0) {
				return activePickItem;
			}
			
			JSONNode json = JSON.Parse (jsonData);
			
			if (json != null) {
				activePickItem = new ActivePickItem ();
				activePickItem.Desc = json ["desc"].Value;
				activePickItem.Ot = json ["ot"].Value;
				activePickItem.Odd = GarsaVik.GameData.APOdds.JSONTOAPOdds (json ["odd"].ToString ());
			}
			
			return activePickItem;
		}

		/// <summary>
		/// Returns null for null or empty input, and an empty list when parsing succeeds but
		/// "picks" has no elements.
		/// </summary>
		public static List<ActivePickItem> JSONTOActivePickItems (string jsonData){
			List<ActivePickItem> activePickItemList = null;
			
			if (jsonData == null || jsonData.Length <=0) {
				return activePickItemList;
			}
			
			JSONNode json = JSON.Parse (jsonData);
			
			if (json != null) {
				activePickItemList = new List<ActivePickItem>();
				JSONArray jsonPicksArry = json ["picks"].AsArray;
				foreach (JSONNode jsonRow in jsonPicksArry) {			
					// Whatever JSONTOActivePickItem returns is added, including null, so callers
					// may find null entries in the list.
					activePickItemList.Add(JSONTOActivePickItem(jsonRow.ToString()));
				}
			}
			
			return activePickItemList;
		}
	}

	public class APOdds {
		private int pv;
		
		private double pa;
		
		private int pvn;
		
		private int pvd;
		
		private double ps;
		
		private string cc;

		private string st;

		public APOdds ()
		{
		}

		public int Pv {
			get {
				return pv;
			}
			set {
				pv = value;
			}
		}

		public double Pa {
			get {
				return pa;
			}
			set {
				pa = value;
			}
		}

		public int Pvn {
			get {
				return pvn;
			}
			set {
				pvn = value;
			}
		}

		public int Pvd {
			get {
				return pvd;
			}
			set {
				pvd = value;
			}
		}

		public double Ps {
			get {
				return ps;
			}
			set {
				ps = value;
			}
		}

		public string Cc {
			get {
				return cc;
			}
			set {
				cc = value;
			}
		}

		public string St {
			get {
				return st;
			}
			set {
				st = value;
			}
		}

		/// <summary>
		/// Integers come from AsInt, decimals from AsDouble and strings from Value. The result is
		/// null only for null or empty input or for text that parses to null.
		/// </summary>
		public static APOdds JSONTOAPOdds (string jsonData){
			APOdds apOdds = null;
			
			if (jsonData == null || jsonData.Length <=0) {
				return apOdds;
			}
			
			JSONNode json = JSON.Parse (jsonData);
			
			if (json != null) {
				apOdds = new APOdds ();
				apOdds.pv = json ["pv"].AsInt;
				apOdds.Pa = json ["pa"].AsDouble;
				apOdds.Pvn = json ["pvn"].AsInt;
				apOdds.Pvd = json ["pvd"].AsInt;
				apOdds.Ps = json ["ps"].AsDouble;
				apOdds.Cc = json ["cc"].Value;
				apOdds.St = json ["st"].Value;
			}
			
			return apOdds;
		}
	}
}
