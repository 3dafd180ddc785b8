/*
 * Parses per-category statistics: sports and casino are each an array of StaticsPropertyInfo
 * entries. Every array element is turned back into JSON text and parsed again by
 * StaticsPropertyInfo.ToJson, so both lists are filled the same way.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;


public class GameStaticsInfo 
{
    private List<StaticsPropertyInfo> sports;

    private List<StaticsPropertyInfo> casino;

    public List<StaticsPropertyInfo> Sports
    {
        get { return sports; }
        set { sports = value; }
    }

    public List<StaticsPropertyInfo> Casino
    {
        get { return casino; }
        set { casino = value; }
    }

    public static GameStaticsInfo ToJson(string jsonData)
    {
        GameStaticsInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            info = new GameStaticsInfo();
            if (itemList["sports"] != null)
            {
                JSONArray userStaticsArray = itemList["sports"].AsArray;
                // A missing or empty array leaves the list null rather than empty, so callers must
                // check for null.
                if (userStaticsArray != null && userStaticsArray.Count > 0)
                {
                    info.Sports = new List<StaticsPropertyInfo>();
                    for (int i = 0; i < userStaticsArray.Count; i++)
                    {
                        // An element with no entries parses to null and is still added, so
                        // [{"w":"3"},{}] gives a list of two whose second item is null.
                        info.Sports.Add(StaticsPropertyInfo.ToJson(userStaticsArray[i].ToString()));
                    }
                }
            }
            if (itemList["casino"] != null)
            {
                JSONArray userStaticsArray = itemList["casino"].AsArray;
                if (userStaticsArray != null && userStaticsArray.Count > 0)
                {
                    info.Casino = new List<StaticsPropertyInfo>();
                    for (int i = 0; i < userStaticsArray.Count; i++)
                    {
                        info.Casino.Add(StaticsPropertyInfo.ToJson(userStaticsArray[i].ToString()));
                    }
                }
            }
        }
        return info;
    }
}
