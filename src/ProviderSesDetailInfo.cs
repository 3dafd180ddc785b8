/*
 * Reads provider session details into strings: device UID, transaction ID, user balance and game
 * type. ToJson returns null for null input or an empty root. Otherwise it copies whichever of the
 * four keys exist.
 */
using SimpleJSON;
using UnityEngine;


public class ProviderSesDetailInfo
{
    private string deviceUid;

    private string transactionId;

    private string userBalance;

    private string gameType;

    public string DeviceUid
    {
        get { return deviceUid; }
        set { deviceUid = value; }
    }

    public string TransactionId
    {
        get { return transactionId; }
        set { transactionId = value; }
    }

    public string UserBalance
    {
        get { return userBalance; }
        set { userBalance = value; }
    }

    public string GameType
    {
        get { return gameType; }
        set { gameType = value; }
    }

    public static ProviderSesDetailInfo ToJson(string jsonData)
    {
        ProviderSesDetailInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            // The object is created once the root has any entry, even an unrelated one, so a
            // non-null result does not mean any field is set.
            info = new ProviderSesDetailInfo();
            if (itemList["deviceUid"] != null)
            {
                info.DeviceUid = itemList["deviceUid"].Value;
            }
            if (itemList["transactionId"] != null)
            {
                info.TransactionId = itemList["transactionId"].Value;
            }
            if (itemList["userBalance"] != null)
            {
                // The balance is kept as text, not converted to a number, so any arithmetic needs
                // its own parsing.
                info.UserBalance = itemList["userBalance"].Value;
            }
            if (itemList["gameType"] != null)
            {
                info.GameType = itemList["gameType"].Value;
            }
        }
        return info;
    }
}
