/*
 * Holds the reply to a cid verification. Its fields are filled from the short JSON keys md, dob,
 * dobd and ctxt. JSONToCidVerification returns null for null or empty text. Otherwise it returns a
 * new object and sets only the properties whose keys are present.
 */
using UnityEngine;
using SimpleJSON;

namespace GarsaVik.Auth.Request
{
	public class CidverificationResponse
	{
		bool md;
		int dob;
		string dobd;
		string ctxt;
		public CidverificationResponse ()
		{

		}

		public bool MoreData
		{
			get
			{
				return md;
			}
			set
			{
				md = value;
			}
		}

		public int DateOfBirth
		{
			get
			{
				return dob;
			}
			set
			{
				dob = value;
			}
		}

		public string DateOfBirthDescription
		{
			get
			{
				return dobd;
			}
			set
			{
				dobd = value;
			}
		}

		public string ConfirmationText
		{
			get
			{
				return ctxt;
			}
			set
			{
				ctxt = value;
			}
		}

		/// <summary>
		/// Absent keys leave the defaults: MoreData false, DateOfBirth 0 and both strings null. The
		/// != null checks depend on SimpleJSON comparing a missing key as equal to null.
		/// </summary>
		public static CidverificationResponse JSONToCidVerification(string jsonData)
		{
			CidverificationResponse cidResponse = null;
			if (jsonData == null || jsonData.Length <= 0)
			{
				return cidResponse;
			}
			cidResponse = new CidverificationResponse();
			JSONNode jsonConvertNode = JSON.Parse(jsonData);

			if (jsonConvertNode != null)
			{
				if (jsonConvertNode["md"] != null)
				{
					cidResponse.MoreData = jsonConvertNode["md"].AsBool;
				}
				if (jsonConvertNode["dob"] != null)
				{
					cidResponse.DateOfBirth = jsonConvertNode["dob"].AsInt;
				}
				if (jsonConvertNode["dobd"] != null)
				{
					cidResponse.DateOfBirthDescription = jsonConvertNode["dobd"].Value;
				}
				if (jsonConvertNode["ctxt"] != null)
				{
					cidResponse.ConfirmationText = jsonConvertNode["ctxt"].Value;
				}
			}
			return cidResponse;
		}

	}
}
