/*
 * Parses the user's access mode, play mode and available play modes, and also persists them.
 * Non-empty modes are written to PlayerPrefs, and the available modes go to both UserProperty and
 * PlayerPrefs. Each mode object is reserialized and handed to
 * UserAccessOrPlayMode.JSONToUserAccessOrPlayMode. Reading a response therefore changes stored
 * state even when the caller only wants the object.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;


public class UserAccessInfo 
{
    private UserAccessOrPlayMode accessMode;

    private UserAccessOrPlayMode playMode;

    private List<string> opm;

    private string errorMsg;

    public UserAccessOrPlayMode UserAccessMode
    {
        get { return accessMode; }
        set { accessMode = value; }
    }

    public UserAccessOrPlayMode UserAccOrPlayMode
    {
        get { return playMode; }
        set { playMode = value; }
    }

    /// <summary>
    /// This property has no setter; ToJson fills the backing list directly.
    /// </summary>
    public List<string> OptionalPlayModes
    {
        get { return opm; }
    }

    public string ErrorMsg
    {
        get { return errorMsg; }
        set { errorMsg = value; }
    }

    public static UserAccessInfo ToJson(string jsonData)
    {
        UserAccessInfo userAccessInfo = null;
        if(jsonData ==null)
            return userAccessInfo;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if(itemList !=null && itemList.Count>0)
        {
            userAccessInfo =  new UserAccessInfo();
            // A mode object is parsed only when it has a mode key; one with just a message leaves
            // the property null.
            if (itemList["playMode"] != null && itemList["playMode"]["mode"] != null)
            {
                userAccessInfo.UserAccOrPlayMode = UserAccessOrPlayMode.JSONToUserAccessOrPlayMode(itemList["playMode"].ToString());
                // The play mode is saved only if it is not blank after trimming, so a mode of "  "
                // is parsed but not stored.
                if (userAccessInfo.UserAccOrPlayMode != null && userAccessInfo.UserAccOrPlayMode.Mode != null && !string.IsNullOrEmpty(userAccessInfo.UserAccOrPlayMode.Mode.Trim()))
                {
                    PickitUtils.Log("Response Play Mode : " + userAccessInfo.UserAccOrPlayMode.Mode + ",   Active Mode : ", Private.Log.LOG_LEVELS.Verbose);

                    PlayerPrefs.SetString("USER_PLAY_MODE", userAccessInfo.UserAccOrPlayMode.Mode);
                    PlayerPrefs.Save();
                }
            }

            if(itemList["accessMode"] != null && itemList["accessMode"]["mode"] != null)
            {
                userAccessInfo.UserAccessMode = UserAccessOrPlayMode.JSONToUserAccessOrPlayMode(itemList["accessMode"].ToString());
                // The access mode check looks at length alone, so a mode made only of whitespace
                // is still saved.
                if (userAccessInfo.UserAccessMode != null && userAccessInfo.UserAccessMode.Mode != null && userAccessInfo.UserAccessMode.Mode.Length > 0)
                {
                    PlayerPrefs.SetString("USER_ACCESS_MODE", userAccessInfo.UserAccessMode.Mode);
                    PlayerPrefs.Save();
                }
            }

            if (itemList["availableMode"] != null)
            {
                JSONArray optionalPlayModeArray = itemList["availableMode"].AsArray;
                // An absent or empty availableMode array leaves OptionalPlayModes null and keeps
                // any earlier PLAY_MODES value.
                if (optionalPlayModeArray != null && optionalPlayModeArray.Count > 0)
                {
                    userAccessInfo.opm = new List<string>();
                    for (int i = 0; i < optionalPlayModeArray.Count; i++)
                    {
                        userAccessInfo.opm.Add(optionalPlayModeArray[i].Value);
                    }
                    UserProperty.OptionalPlayModes = userAccessInfo.OptionalPlayModes;

                    // The raw array is stored as JSON text, not the list built above.
                    PlayerPrefs.SetString("PLAY_MODES", itemList["availableMode"].AsArray.ToString());
                    PlayerPrefs.Save();
                }
            }
        }

        return userAccessInfo;
    }
}
