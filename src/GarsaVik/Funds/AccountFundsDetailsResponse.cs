/*
 * Turns a JSON account-funds reply into plain objects. JSONToAccountFunds parses the text with
 * SimpleJSON and copies its top-level keys into AccountFundsDetailsResponse. Each nested object or
 * array element is turned back into text with ToString and handed to WithdrawDetails.SetJSONData,
 * States.JSONToState or Countries.JSONToCountry, which parse it the same way. Every parser returns
 * null for null text or for a parse that yields no keys, so callers must null-check each result
 * and list. WithdrawDetails also works the other way, building JSON through ToJSON with the same
 * short keys SetJSONData reads.
 */
using System;
using System.Collections.Generic;
 



namespace GarsaVik.Funds
{
	/// <summary>
	/// Holds balances, withdrawal limits and country and state choices. Every property is a plain
	/// get/set over its field with no validation, so Min and Max are not checked against each other
	/// or against the balances.
	/// </summary>
	public class AccountFundsDetailsResponse
	{
		

		private string garsaVikToken;

		private double fb;

		private double pckb;
	
		private double bnsf;

		private string cs;

		private double afw;
	
		
		private WithdrawDetails wtdDetails;


		private string countryCode;

		private string stateName;


		/// <summary>
		/// Filled from key state; stateLt below is filled from the separate key states.
		/// </summary>
		private List<States> state;
		private List<Countries> country;

		private List<States> stateLt;

		private int min;

		private int max;

		private bool wtdAllowed;


		public AccountFundsDetailsResponse ()
		{
			
		}

		public string GarsavikToken {
			get {
				return garsaVikToken;
			}
			set {
				garsaVikToken = value;
			}
		}

		public double FundBalance {
			get {
				return fb;
			}
			set {
				fb = value;
			}
		}

		public double PickitChipsBalance {
			get {
				return pckb;
			}
			set {
				pckb = value;
			}
		}

		public double BonusFund {
			get {
				return bnsf;
			}
			set {
				bnsf = value;
			}
		}

		public string CurrencySymbol {
			get {
				return cs;
			}
			set {
				cs = value;
			}
		}

		public double AvailableForWithdraw {
			get {
				return afw;
			}
			set {
				afw = value;
			}
		}

		public List<States> State {
			get {
				return state;
			}
			set {
				state = value;
			}
		}

		public List<States> StateLT {
			get {
				return stateLt;
			}
			set {
				stateLt = value;
			}
		}

		public List<Countries> Country {
			get {
				return country;
			}
			set {
				country = value;
			}
		}

		public string CountryCode {
			get {
				return countryCode;
			}
			set {
				countryCode = value;
			}
		}

		public string StateName {
			get {
				return stateName;
			}
			set {
				stateName = value;
			}
		}

		public int Min {
			get {
				return min;
			}
			set {
				min = value;
			}
		}

		public int Max {
			get {
				return max;
			}
			set {
				max = value;
			}
		}

		public bool WtdAllowed {
			get {
				return wtdAllowed;
			}
			set {
				wtdAllowed = value;
			}
		}

		public WithdrawDetails WtdDetails {
			get {
				return wtdDetails;
			}
			set {
				wtdDetails = value;
			}
		}

		/// <summary>
		/// Returns null for null text or a parse with no keys, for example "{}". Otherwise it
		/// returns a new object whose skipped numeric fields stay 0, whose WtdAllowed stays false
		/// and whose skipped strings and lists stay null.
		/// </summary>
		public static AccountFundsDetailsResponse JSONToAccountFunds(string jsonData)
		{

			AccountFundsDetailsResponse accountFunds = null;
			if(jsonData == null )
				return accountFunds;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);

			if (node != null && node.Count > 0) {
				accountFunds = new AccountFundsDetailsResponse ();


				// Token and currency symbol are copied without any check, so they can end up as
				// empty strings rather than null.
				accountFunds.GarsavikToken = node ["garsaVikToken"].Value;
				
				// Unlike the keys below, fb is guarded by a null test and not a blank test, so a
				// present but blank value is still read through AsDouble.
				if(node ["fb"] != null)
				{
					accountFunds.FundBalance = node ["fb"].AsDouble;
				}
				// Whitespace-only values are skipped. For example, "pckb":" " trims to empty and
				// leaves PickitChipsBalance at 0, while "pckb":"12.5" sets it to 12.5.
				if (!node ["pckb"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.PickitChipsBalance = node ["pckb"].AsDouble;
				}
				if (!node ["bnsf"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.BonusFund = node ["bnsf"].AsDouble;
				}
				if (!node ["afw"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.AvailableForWithdraw = node ["afw"].AsDouble;
				}

				if (!node ["ccc"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.CountryCode = node ["ccc"].Value;
				}
				if (!node ["csn"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.StateName = node ["csn"].Value;
				}
				// Min and Max are read through AsInt; for example, "min":"10" gives 10.
				if (!node ["min"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.Min = node ["min"].AsInt;
				}
				if (!node ["max"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.Max = node ["max"].AsInt;
				}
				if (!node ["wtdAllowed"].Value.Trim ().Equals (string.Empty)) {
					accountFunds.WtdAllowed = node ["wtdAllowed"].AsBool;
				}

				// The nested object is turned back into text and parsed again by SetJSONData. If
				// that returns null, WtdDetails is left null.
				if(node ["wtddetails"] != null )
				{
					accountFunds.WtdDetails = WithdrawDetails.SetJSONData(node ["wtddetails"].ToString());
				}


				accountFunds.CurrencySymbol =  node ["cs"].Value;


				// A list is created only when the array has at least one element, so an empty
				// array leaves State null rather than empty. Each element goes through
				// JSONToState, which returns null for a keyless element, so the list can hold null
				// entries.
				if (node ["state"] != null) {

					SimpleJSON.JSONArray sArray = node ["state"].AsArray;

					if (sArray != null && sArray.Count>0) {

						accountFunds.State = new List<States> ();

						foreach (object row in sArray) {

							accountFunds.State.Add (States.JSONToState (row.ToString()));

						}
					}
				}

				// The plural key states fills StateLT, kept apart from State.
				if (node ["states"] != null) {

					SimpleJSON.JSONArray stArray = node ["states"].AsArray;

					if (stArray != null && stArray.Count>0) {

						accountFunds.StateLT = new List<States> ();

						foreach (object row in stArray) {

							accountFunds.StateLT.Add (States.JSONToState (row.ToString()));

						}
					}
				}



				// Same pattern as the state lists: Country stays null unless the array has
				// elements, and a keyless element adds a null entry.
				if (node ["country"] != null) {

					SimpleJSON.JSONArray cArray = node ["country"].AsArray;

					if (cArray != null && cArray.Count>0) {

						accountFunds.Country = new List<Countries> ();

						foreach (object row in cArray) {

							accountFunds.Country.Add (Countries.JSONToCountry (row.ToString()));

						}
					}
				}
			}

			return accountFunds;
		}

	}

	public class States
	{
		private string stateName;
		private string stateShortName;

		public States()
		{

		}

		public string StateName {
			get {
				return stateName;
			}
			set {
				stateName = value;
			}
		}

		public string StateShortName {
			get {
				return stateShortName;
			}
			set {
				stateShortName = value;
			}
		}



		/// <summary>
		/// Reads sn and ssn as raw strings. It returns null for null text or a parse with no keys.
		/// </summary>
		public static States JSONToState(string jsonData)
		{
			
			States state = null;
			if(jsonData == null )
				return state;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			
			if (node != null && node.Count > 0) {
				state = new States ();

			


				state.StateName = node ["sn"].Value;
				state.StateShortName = node ["ssn"].Value;


				
			
			}
			
			return state;
		}
	}


	public class Countries
	{
		private string countryCode;
		private string countryName;

		public Countries()
		{
			
		}

		public string CountryCode {
			get {
				return countryCode;
			}
			set {
				countryCode = value;
			}
		}

		public string CountryName {
			get {
				return countryName;
			}
			set {
				countryName = value;
			}
		}



		/// <summary>
		/// Reads cc and cn as raw strings. It returns null for null text or a parse with no keys.
		/// </summary>
		public static Countries JSONToCountry(string jsonData)
		{
			
			Countries country = null;
			if(jsonData == null )
				return country;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			
			if (node != null && node.Count > 0) {
				country = new Countries ();

				country.CountryCode = node ["cc"].Value;
				country.CountryName = node ["cn"].Value;
			
			}
			
			return country;
		}
	}


	public class WithdrawDetails
	{



		private string pe;
		private string fn;

		private string ln;

		private string sa1;

		private string sa2;
	
		private string city;
		private string zip;

		private string country;
		private string state;

		private string phone;


		public WithdrawDetails()
		{
		}

		public string PaypalEmail {
			get {
				return pe;
			}
			set {
				pe = value;
			}
		}

		public string FirstName {
			get {
				return fn;
			}
			set {
				fn = value;
			}
		}

		public string LastName {
			get {
				return ln;
			}
			set {
				ln = value;
			}
		}

		public string StreetAddress1 {
			get {
				return sa1;
			}
			set {
				sa1 = value;
			}
		}

		public string StreetAddress2 {
			get {
				return sa2;
			}
			set {
				sa2 = value;
			}
		}

		public string City {
			get {
				return city;
			}
			set {
				city = value;
			}
		}

		public string Zip {
			get {
				return zip;
			}
			set {
				zip = value;
			}
		}
		public string State {
			get {
				return state;
			}
			set {
				state = value;
			}
		}

		public string Country {
			get {
				return country;
			}
			set {
				country = value;
			}
		}

		public string Phone {
			get {
				return phone;
			}
			set {
				phone = value;
			}
		}


		/// <summary>
		/// Starts from an empty object parsed from "{}" and adds only the properties that are not
		/// null, so a fresh WithdrawDetails yields {}. A new node is built on every read of this
		/// property.
		/// </summary>
		public SimpleJSON.JSONNode ToJSON {
			get {
			
				SimpleJSON.JSONNode obj = SimpleJSON.JSONNode.Parse ("{}");

				if (PaypalEmail != null)
					obj.Add ("pe", PaypalEmail.ToString());
				
				if (FirstName != null)
					obj.Add ("fn", FirstName);
				
				if (LastName != null)
					obj.Add ("ln", LastName);
				
				
				if (StreetAddress1 != null)
					obj.Add ("sa1", StreetAddress1);
				
				if (StreetAddress2 != null)
					obj.Add ("sa2", StreetAddress2);

				
				if (City != null)
					obj.Add ("city", City);
				
				if (Zip != null)
					obj.Add ("zip", Zip);
				
				if (State != null)
					obj.Add ("state", State);
				
				if (Country != null)
					obj.Add ("country", Country);
				
				if (Phone != null)
					obj.Add ("phone", Phone);

				return obj;
			}
		}


		/// <summary>
		/// Reads the same keys that ToJSON writes. pe and sa1 are set whenever their key is
		/// present, even when blank. The other keys are skipped when blank after trimming, which
		/// leaves those properties null, so ToJSON then omits them.
		/// </summary>
		public static WithdrawDetails SetJSONData (string jsonData)
		{
			WithdrawDetails wd = null;

			if (jsonData == null)
				return wd;
			
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse (jsonData);

			if (node != null && node.Count > 0) {
				wd = new WithdrawDetails ();




				if(node ["pe"] != null )
				{
					wd.PaypalEmail = node ["pe"].Value;
				}

				if (!node ["fn"].Value.Trim ().Equals (string.Empty)) {
					wd.FirstName = node ["fn"].Value;
				}
				if (!node ["ln"].Value.Trim ().Equals (string.Empty)) {
					wd.LastName = node ["ln"].Value;
				}

				if(node ["sa1"] != null )
				{
					wd.StreetAddress1 = node ["sa1"].Value;
				}

				if (!node ["sa2"].Value.Trim ().Equals (string.Empty)) {
					wd.StreetAddress2 = node ["sa2"].Value;
				}
				if (!node ["city"].Value.Trim ().Equals (string.Empty)) {
					wd.City = node ["city"].Value;
				}
				if (!node ["zip"].Value.Trim ().Equals (string.Empty)) {
					wd.Zip = node ["zip"].Value;
				}
				if (!node ["state"].Value.Trim ().Equals (string.Empty)) {
					wd.State = node ["state"].Value;
				}
				if (!node ["country"].Value.Trim ().Equals (string.Empty)) {
					wd.Country = node ["country"].Value;
				}
				if (!node ["phone"].Value.Trim ().Equals (string.Empty)) {
					wd.Phone = node ["phone"].Value;
				}
			}
			return wd;
		
		}
	}
}
