/*
 * Reads partner identifiers from JSON, namely user ID, token, product ID and session ID, and keeps
 * them all as strings. ToJson parses the text once, creates a PartnerInfo only when the root has
 * at least one entry, and copies each key that is present.
 */
using SimpleJSON;
using UnityEngine;


public class PartnerInfo 
{
    private string partnerUserId;

    private string partnerToken;

    private string partnerProductId;

    private string partnerSessionId;

    public string PartnerUserId
    {
        get { return partnerUserId; }
        set { partnerUserId = value; }
    }

    public string PartnerToken
    {
        get { return partnerToken; }
        set { partnerToken = value; }
    }

    public string PartnerProductId
    {
        get { return partnerProductId; }
        set { partnerProductId = value; }
    }

    public string PartnerSessionId
    {
        get { return partnerSessionId; }
        set { partnerSessionId = value; }
    }

    public static PartnerInfo ToJson(string jsonData)
    {
        PartnerInfo info = null;
        // Only null is screened out here; empty or malformed text goes straight to JSONNode.Parse.
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            // With {"partnerToken":"x"}, the result has PartnerToken set and the other three
            // properties null.
            info = new PartnerInfo();
            if (itemList["partnerUserId"] != null)
            {
                info.PartnerUserId = itemList["partnerUserId"].Value;
            }
            if (itemList["partnerToken"] != null)
            {
                info.PartnerToken = itemList["partnerToken"].Value;
            }
            if (itemList["partnerProductId"] != null)
            {
                info.PartnerProductId = itemList["partnerProductId"].Value;
            }
            if (itemList["partnerSessionId"] != null)
            {
                info.PartnerSessionId = itemList["partnerSessionId"].Value;
            }
        }
        return info;
    }
}
