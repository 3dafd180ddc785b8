/*
 * Maps the msg object of a structured error: code, value, ref_id, title and one nested actions
 * object. Parse(string) filters out null or empty text, parses it and forwards the node to
 * Parse(JSONNode). That overload builds the result and returns null for a null or empty node.
 */
using UnityEngine;
using SimpleJSON;

public class ErrorMessageInfo
{
    string code;
    public string Code
    {
        get{return code;}
        set{code= value;}
    }

    string tValue;
    public string Value
    {
        get{return tValue;}
        set{tValue = value;}
    }

    string ref_id;
    public string Ref_id
    {
        get{return ref_id;}
        set{ref_id = value;}
    }

    ErrorMessageActionInfo actions;
    public ErrorMessageActionInfo Actions
    {
        get{return actions;}
        set{actions = value;}
    }

    string title;
    public string Title
    {
        get{return title;}
        set{title = value;}
    }

    public static ErrorMessageInfo Parse(string jsonData)
    {
        ErrorMessageInfo errorMessageInfo = null;
        if (jsonData != null && jsonData.Length > 0)
        {
            JSONNode jsonNode = JSONNode.Parse(jsonData);
            errorMessageInfo = Parse(jsonNode);
        }
        return errorMessageInfo;
    }

    public static ErrorMessageInfo Parse(JSONNode jsonData)
    {
        ErrorMessageInfo errorMessageInfo = null;
        if (jsonData != null && jsonData.Count > 0)
        {
            errorMessageInfo = new ErrorMessageInfo();

            // String fields take the node's text through Value, so any number in them is stored as
            // its text.
            errorMessageInfo.Code = jsonData["code"] == null ? null : jsonData["code"].Value;
            errorMessageInfo.Value = jsonData["value"] == null ? null : jsonData["value"].Value;
            errorMessageInfo.Ref_id = jsonData["ref_id"] == null ? null : jsonData["ref_id"].Value;
            // Actions is passed on as a node, not reserialized, and it is a single object rather
            // than a list; if it is missing or empty, Actions is left null.
            errorMessageInfo.Actions = jsonData["actions"] == null ? null : ErrorMessageActionInfo.ToJson(jsonData["actions"]);
            errorMessageInfo.Title = jsonData["title"] == null ? null : jsonData["title"].Value;
        }
        return errorMessageInfo;
    }
}
