/*
 * Holds the msgs string from an error action's value object. ToJson returns null for null input or
 * an empty root. Otherwise it copies msgs when present and leaves it null when absent.
 */
using UnityEngine;
using SimpleJSON;


public class ErrorMessageActionValueInfo
{
    private string msgs;

    public string Msgs
    {
        get { return msgs; }
        set { msgs = value; }
    }

    public static ErrorMessageActionValueInfo ToJson(string jsonData)
    {
        ErrorMessageActionValueInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            info = new ErrorMessageActionValueInfo();
            if (itemList["msgs"] != null)
            {
                info.Msgs = itemList["msgs"].Value;
            }
        }
        return info;
    }
}
