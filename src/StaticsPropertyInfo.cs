/*
 * Holds one statistics record, mapping the short JSON keys w, l, d and acc to Win, Loss, Draw and
 * Accuracy. GameStaticsInfo.ToJson sends each sports or casino element here as JSON text.
 */
using SimpleJSON;
using UnityEngine;


public class StaticsPropertyInfo
{
    private string w;

    private string l;

    private string d;

    private string acc;

    public string Win
    {
        get { return w; }
        set { w = value; }
    }

    public string Loss
    {
        get { return l; }
        set { l = value; }
    }

    public string Draw
    {
        get { return d; }
        set { d = value; }
    }

    public string Accuracy
    {
        get { return acc; }
        set { acc = value; }
    }

    public static StaticsPropertyInfo ToJson(string jsonData)
    {
        StaticsPropertyInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        // A root with no entries returns null. Otherwise a record is made and each present key
        // copied, so {"w":"5","acc":"0.8"} sets Win and Accuracy and leaves Loss and Draw null.
        if (itemList != null && itemList.Count > 0)
        {
            info = new StaticsPropertyInfo();
            if (itemList["w"] != null)
            {
                info.Win = itemList["w"].Value;
            }
            if (itemList["l"] != null)
            {
                info.Loss = itemList["l"].Value;
            }
            if (itemList["d"] != null)
            {
                info.Draw = itemList["d"].Value;
            }
            if (itemList["acc"] != null)
            {
                info.Accuracy = itemList["acc"].Value;
            }
        }
        return info;
    }
}
