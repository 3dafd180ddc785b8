/*
 * Turns a JSON object with a balance and a bonus balance into a BalanceInfo that holds both as
 * strings. ToJson returns null for null input or for a root with no entries. A key that is absent
 * leaves its property null.
 */
using SimpleJSON;
using UnityEngine;


public class BalanceInfo 
{
    private string balance;

    private string bonusBalance;

    public string Balance 
    {
        get { return balance; }
        set { balance = value; }
    }

    public string BonusBalance 
    {
        get { return bonusBalance; }
        set { bonusBalance = value; }
    }

    public static BalanceInfo ToJson(string jsonData)
    {
        BalanceInfo info = null;
        if (jsonData == null)
            return info;

        JSONNode itemList = JSONNode.Parse(jsonData);
        if (itemList != null && itemList.Count > 0)
        {
            info = new BalanceInfo();
            // Values are copied as text through Value, so callers parse any amount themselves.
            if (itemList["balance"] != null)
            {
                info.Balance = itemList["balance"].Value;
            }
            if (itemList["bonusBalance"] != null)
            {
                info.BonusBalance = itemList["bonusBalance"].Value;
            }
        }
        return info;
    }
}
