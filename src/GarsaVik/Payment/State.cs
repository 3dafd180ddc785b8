/*
 * Holds a state's name and short name and converts them to and from JSON under the keys sn and
 * ssn.
 */
using UnityEngine;
using SimpleJSON;


namespace GarsaVik.Payment
{
	public class State
	{
		private string sn;
		private string ssn;

		public State ()
		{
		}

		public string StateName {
			get { return sn; }
			set { sn = value; }
		}

		public string StateShortName {
			get { return ssn; }
			set { ssn = value; }
		}

		/// <summary>
		/// A null string gives null; any other text is parsed and handed to the node overload.
		/// </summary>
		public static State Parse (string jsonData)
		{
			if (jsonData == null) {
				return null;
			}

			JSONNode info = JSON.Parse (jsonData);
			return Parse (info);
		}

		public static State Parse (JSONNode jsonData)
		{
			State stateInfo = null;
			if (jsonData == null) { return stateInfo; }

			// A node with no children gives null rather than an empty State, so callers must
			// null-check the result.
			if (jsonData != null && jsonData.Count > 0) {
				stateInfo = new State ();

				stateInfo.StateName = jsonData ["sn"].Value;
				stateInfo.StateShortName = jsonData ["ssn"].Value;
			}

			return stateInfo;
		}

		public JSONNode ToJSON ()
		{
			// Builds a new object on each call, adding both keys even when a value is null.
			JSONNode jsonData = JSON.Parse ("{}");
			jsonData.Add ("sn", StateName);
			jsonData.Add ("ssn", StateShortName);
			return jsonData;
		}
	}
}
