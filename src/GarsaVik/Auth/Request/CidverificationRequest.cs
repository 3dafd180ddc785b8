/*
 * Carries a single cid value. ToJSON returns an empty object when cid is null and otherwise
 * returns {"cid": value}. SendAuthRequest.CidVerification posts that string as the request body.
 */
using UnityEngine;
using SimpleJSON;
using GarsaVik;

namespace GarsaVik.Auth.Request
{
	public class CidverificationRequest
	{
		public string cid;

		public CidverificationRequest ()
		{

		}
		public string Cid
		{
			get
			{
				return cid;
			}
			set
			{
				cid = value;
			}
		}

		public string ToJSON
		{
			get
			{
				JSONNode jsonNode = JSONNode.Parse ("{}");
				if(Cid != null)
				{
					jsonNode.Add ("cid", Cid);
				}
				return jsonNode.ToString();
			}
		}

	}
}
