/*
 * Describes one entry of a lobby's sfsuserlist, with user, password, token and lobby strings.
 * LobbyConnectInfo.ToJson passes each array element's JSON text here; this method parses it and
 * copies the keys that are present.
 */
using SimpleJSON;
using UnityEngine;

public class SfsUserListInfo
{
    private string user;
    private string password;
    private string token;
    private string lobby;

    public string User
    {
        get { return user; }
        set { user = value; }
    }
    public string Password
    {
        get { return password; }
        set { password = value; }
    }

    public string Token
    {
        get { return token; }
        set { token = value; }
    }
    public string Lobby
    {
        get { return lobby; }
        set { lobby = value; }
    }
    public static SfsUserListInfo ToJson(string jsonData)
    {
        SfsUserListInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        // An element with no entries gives null, and the lobby parser still adds that null to its
        // list.
        if (itemList != null && itemList.Count > 0)
        {
            info = new SfsUserListInfo();
            if (itemList["user"] != null)
            {
                // Missing keys leave their property null; present values are taken as text through
                // Value.
                info.User = itemList["user"].Value;
            }
            if (itemList["password"] != null)
            {
                info.Password = itemList["password"].Value;
            }
            if(itemList["token"] != null)
            {
                info.Token = itemList["token"].Value;
            }
            if(itemList["lobby"] != null)
            {
                info.Lobby = itemList["lobby"].Value;
            }
        }
        return info;
    }
}
