/*
 * Parses a structured error whose msg is itself an object, and hands that object to
 * ErrorMessageInfo.Parse. The string overload only screens out null or empty text and passes the
 * parsed node to the node overload, which does the mapping.
 */
using UnityEngine;
using SimpleJSON;

public class ErrorMessage
{
    string type;
    public string Type
    {
        get{return type;}
        set{type = value;}
    }

    ErrorMessageInfo msg;
    public ErrorMessageInfo Msg
    {
        get{return msg;}
        set{msg = value;}
    }

    public static ErrorMessage Parse(string jsonData)
    {
        ErrorMessage errorMessage = null;
        if (jsonData != null && jsonData.Length > 0)
        {
            JSONNode jsonNode = JSONNode.Parse(jsonData);
            errorMessage = Parse(jsonNode);
        }
        return errorMessage;
    }
    public static ErrorMessage Parse(JSONNode jsonData)
    {
        ErrorMessage errorMessage = null;
        // An empty node such as {} yields null rather than an ErrorMessage with no fields.
        if (jsonData != null && jsonData.Count > 0)
        {
            errorMessage = new ErrorMessage();

            if (jsonData["type"] != null)
                errorMessage.Type = jsonData["type"].Value;

            if (jsonData["msg"] != null)
                errorMessage.Msg = ErrorMessageInfo.Parse(jsonData["msg"]);
        }
        return errorMessage;
    }
}
