/*
 * Reads a flat error object, with string type and msg fields, into an ErrorInfo. Null input, or
 * JSON whose root has no entries, gives null. A missing key leaves its property null.
 */
using System;
using SimpleJSON;
using UnityEngine;


public class ErrorInfo 
{
    private string type;

    private string msg;

    public string Type 
    {
        get { return type; }
        set { type = value; }
    }

    public string Msg 
    {
        get { return msg; }
        set { msg = value; }
    }

    public static ErrorInfo ToJson(string jsonData)
    {
        ErrorInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            // An object is created as soon as the root has any entry, even if neither key is among
            // them.
            info = new ErrorInfo();
            if (itemList["type"] != null)
            {
                info.Type = itemList["type"].Value;
            }
            if (itemList["msg"] != null)
            {
                info.Msg = itemList["msg"].Value;
            }
        }
        return info;
    }
}
