/*
 * Parses lobby connection details: server address, port, zone name, an optional serverint value
 * and an optional list of SfsUserListInfo entries. Unlike the other parsers here, it treats
 * server, port and name as required. When any of them is missing, it logs a critical error and
 * returns null, so callers get either a complete endpoint or nothing.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;


public class LobbyConnectInfo 
{
	private string server;

	private int port;

	private string name;

    private string  lobbyserverint;

    private List<SfsUserListInfo> sfsuserlist;

	public string IP
	{
		get { return server; }
		set { server = value; }
	}

	public int Port
	{
		get { return port; }
		set { port = value; }
	}

	public string ZoneName
	{
		get { return name; }
		set { name = value; }
	}

    public string Lobbyserverint
    {
        get { return lobbyserverint; }
        set { lobbyserverint = value; }
    }

    public List<SfsUserListInfo> Sfsuserlist
    {
        get { return sfsuserlist; }
        set { sfsuserlist = value; }
    }


	public static LobbyConnectInfo ToJson(string jsonData)
	{
        LobbyConnectInfo info = null;
        // Empty text is rejected here too, not only null, and is logged as critical.
        if (string.IsNullOrEmpty(jsonData))
		{
            PickitUtils.LogCriticalError("LobbyConnectInfo is null");
			return null;
		}


        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
		{
			info = new LobbyConnectInfo();
			if (itemList["server"] != null)
			{
				info.IP = itemList["server"].Value;
			}
			else
			{
                PickitUtils.LogCriticalError("ip not available");
                // Returning null discards the partly filled object, and later keys are not read.
                return null;
            }
			if (itemList["port"] != null)
			{
				// An empty port string becomes -1. Otherwise int.Parse applies, so "8080" gives
				// 8080 and non-numeric text throws a FormatException.
				info.Port = string.IsNullOrEmpty(itemList["port"].Value) ? -1 : int.Parse(itemList["port"].Value);
			}
			else
            {
                PickitUtils.LogCriticalError("port not available");
                return null;
            }
			if (itemList["name"] != null)
			{
				info.ZoneName = itemList["name"].Value;
			}
			else
			{
                PickitUtils.LogCriticalError("zone not available");
                return null;
            }
            if (itemList["serverint"] != null)
            {
                info.Lobbyserverint = itemList["serverint"].Value;
            }
            if (itemList["sfsuserlist"] != null)
            {
                JSONArray sfsUserArray = itemList["sfsuserlist"].AsArray;
                if (sfsUserArray != null && sfsUserArray.Count > 0)
                {
                    info.Sfsuserlist = new List<SfsUserListInfo>();
                    for (int i = 0; i < sfsUserArray.Count; i++)
                    {
                        // Each user entry is turned back into JSON text and parsed again; an entry
                        // with no fields adds null to the list.
                        info.Sfsuserlist.Add(SfsUserListInfo.ToJson((sfsUserArray[i].ToString())));
                    }
                }
            }
		}

        return info;
	}
}
