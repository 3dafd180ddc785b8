/*
 * Builds JSON request bodies for opening a slot game and for the slot lobby, adding only the
 * fields that hold values.
 */
using UnityEngine;
using System;
using System.Text;

namespace GarsaVik.GamePlay
{
	[System.Serializable]
	public class GetSlotGameRequest
	{
		public string gameId;
		public string betAmt;
		public string payLines;
		public string garsavikToken;

		/// <summary>
		/// The session token comes from PlayerPrefs under "SESID", so it must be stored before a
		/// request is built; bet amount and pay lines are optional.
		/// </summary>
		public GetSlotGameRequest(string gameID,string betAmount=null,string  paylines=null)
		{
			gameId = gameID;
			garsavikToken = PlayerPrefs.GetString("SESID");	
			betAmt = betAmount;
			payLines = paylines;
		}

		public string ToJSON
		{
			get
			{
				SimpleJSON.JSONNode jObject = SimpleJSON.JSONNode.Parse("{}");
				if (gameId != null)
				{
					jObject.Add("gameId", gameId);
				}
				if (garsavikToken != null && !string.IsNullOrEmpty(garsavikToken))
				{
					// The wire key is "garsaVikToken" (capital V) even though the field is spelled
					// garsavikToken.
					jObject.Add("garsaVikToken", garsavikToken);
				}
				if(betAmt != null && !string.IsNullOrEmpty(betAmt))
				{
					jObject.Add("betAmt",betAmt);
				}
				if(payLines != null && !string.IsNullOrEmpty(payLines))
				{
					// Pay lines are sent under the key "linesBet".
					jObject.Add("linesBet",payLines);
				}
				return jObject.ToString();
			}
		}
	}

    public class GetSlotLobbyRequest
    {
    	public string garsaVikToken;
    	public GetSlotLobbyRequest(string garsavikTocken)
    	{
    		garsaVikToken = garsavikTocken;
    	}

    	public string ToJSON 
    	{
    		get
    		{
				SimpleJSON.JSONNode jObject = SimpleJSON.JSONNode.Parse("{}");
				// Only null is skipped here, so an empty token is still sent.
				if (garsaVikToken != null)
				{
					jObject.Add("garsaVikToken", garsaVikToken);
				}
				return jObject.ToString();
			}
    	}
    }

}
