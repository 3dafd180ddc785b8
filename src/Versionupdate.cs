/*
 * Reads, in the constructor, whether an update is forced and the alert to show. The message node
 * is passed as JSON text to AlertDialogInfo.ParseFromJSONMessage.
 */
using System;
using UnityEngine;
using SimpleJSON;
using GarsaVik.Notifications;

public class VersionUpdate
{
    public bool ForceUpdate;

    public AlertDialogInfo Message ;

    public VersionUpdate(string JSONData)
    {
        
        // Null or empty text leaves ForceUpdate false and Message null.
        if(String.IsNullOrEmpty(JSONData))
            return;
        JSONNode dataNode = JSONNode.Parse(JSONData);

        if (dataNode["forceupdate"] != null)
        {
            ForceUpdate = dataNode["forceupdate"].AsBool;
        }
        if (dataNode["message"] != null)
        {
            Message = AlertDialogInfo.ParseFromJSONMessage(dataNode["message"].ToString());

        }
    }
}
