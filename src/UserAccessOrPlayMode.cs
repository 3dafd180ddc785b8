/*
 * Holds a mode string and its message, read from a mode object. UserAccessInfo passes its playMode
 * and accessMode nodes here as JSON text. Null input or an empty root gives null, and a missing
 * key leaves its property null.
 */
using SimpleJSON;
using UnityEngine;


public class UserAccessOrPlayMode
{
    private string mode;

    private string message;

    public string Mode
    {
        get { return mode; }
        set { mode = value; }
    }

    public string Message
    {
        get { return message; }
        set { message = value; }
    }

    public static UserAccessOrPlayMode JSONToUserAccessOrPlayMode(string jsonData)
    {
        UserAccessOrPlayMode info = null;
        if(jsonData ==null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if(itemList !=null && itemList.Count>0)
        {
            info=new UserAccessOrPlayMode();
            if(itemList["message"] !=null)
            {
                info.Message=itemList["message"].Value;
            }
            if (itemList["mode"] != null)
            {
                info.Mode = itemList["mode"].Value;
            }
        }
        return info;
    }
}
