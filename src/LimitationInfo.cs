/*
 * Reads a limits object into a LimitationInfo: an allowed flag, a minimum and maximum, and
 * per-day, per-week and per-month limits. Only allowed is converted, through AsBool. The limits
 * are copied as text, so callers parse them themselves. Null input or an empty root gives null.
 */
using SimpleJSON;
using UnityEngine;

public class LimitationInfo 
{
    private bool allowed;

    private string limitMin;
    private string limitMax;

    private string perDay;
    private string perWeek;
    private string perMonth;

    public bool Allowed
    {
        get { return allowed; }
        set { allowed = value; }
    }

    public string LimitMin
    {
        get { return limitMin; }
        set { limitMin = value; }
    }

    public string LimitMax
    {
        get { return limitMax; }
        set { limitMax = value; }
    }

    public string PerDay
    {
        get { return perDay; }
        set { perDay = value; }
    }

    public string PerWeek
    {
        get { return perWeek; }
        set { perWeek = value; }
    }

    public string PerMonth
    {
        get { return perMonth; }
        set { perMonth = value; }
    }

    public static LimitationInfo ToJson(string jsonData)
    {
        LimitationInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            info = new LimitationInfo();
            // A missing allowed key leaves Allowed false, the bool default, so an object with only
            // limits reads as not allowed.
            if (itemList["allowed"] != null)
            {
                info.Allowed = itemList["allowed"].AsBool;
            }
            // Each limit is read on its own. A missing key leaves its property null, which is not
            // the same as a present empty string.
            if (itemList["limitMin"] != null)
            {
                info.LimitMin = itemList["limitMin"].Value;
            }
            if (itemList["limitMax"] != null)
            {
                info.LimitMax = itemList["limitMax"].Value;
            }
            if (itemList["perDay"] != null)
            {
                info.PerDay = itemList["perDay"].Value;
            }
            if (itemList["perWeek"] != null)
            {
                info.PerWeek = itemList["perWeek"].Value;
            }
            if (itemList["perMonth"] != null)
            {
                info.PerMonth = itemList["perMonth"].Value;
            }

        }
        return info;
    }
}
