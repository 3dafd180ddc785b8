/*
 * Maps the action attached to an error message: a button, a command and a nested value object. The
 * string overload parses the text and defers to the node overload, which builds the result. Null
 * input, empty text or an empty node give null.
 */
using UnityEngine;
using SimpleJSON;

public class ErrorMessageActionInfo
{
    string button;
    public string Button
    {
        get { return button; }
        set { button = value; }
    }

    string command;
    public string Command
    {
        get { return command; }
        set { command = value; }
    }

    ErrorMessageActionValueInfo tValue;
    public ErrorMessageActionValueInfo Value
    {
        get { return tValue; }
        set { tValue = value; }
    }

    public static ErrorMessageActionInfo ToJson(string jsonData)
    {
        ErrorMessageActionInfo  info = null;
        if (jsonData != null && jsonData.Length > 0)
        {
            JSONNode jsonNode = JSONNode.Parse(jsonData);
            info = ToJson(jsonNode);
        }
        return info;
    }

    public static ErrorMessageActionInfo ToJson(JSONNode jsonNode)
    {
        ErrorMessageActionInfo info = null;
        if (jsonNode != null && jsonNode.Count > 0)
        {
            info = new ErrorMessageActionInfo();
            // Absent keys get different defaults: Button stays null while Command becomes an empty
            // string.
            info.Button = jsonNode["button"] == null ? null : jsonNode["button"].Value;
            info.Command = jsonNode["command"] == null ? string.Empty : jsonNode["command"].Value;
            // The value node is turned back into JSON text and parsed again by
            // ErrorMessageActionValueInfo.ToJson. When the key is missing, that parser still runs,
            // on an empty string.
            info.Value = jsonNode["value"] == null ? ErrorMessageActionValueInfo.ToJson(string.Empty) : ErrorMessageActionValueInfo.ToJson(jsonNode["value"].ToString());
        }
        return info;
    }
}
