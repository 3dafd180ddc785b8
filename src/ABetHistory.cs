using GarsaVik.HTTPService;
using System;
using System.Collections.Generic;
using UnityEngine;

// CLass containing betpick item for the betpick history
[Serializable]
public class BetHistoryPickItem
{
  //Position string
  public string pos;

  // Bet amount
  public double pa;

  // Status message
  public string sts;

}

//Class to represent bet item
[Serializable]
public class BetHistory
{
  //Unique bethistory id
  public string id;

  //Position string
  public string pos;

  //Bet amount
  public double pa;

  //Status message
  public string sts;

  // Bet pick items
  public BetHistoryPickItem[] pi;

  //Initialize to the defult values
  public BetHistory()
  {
    // The pi array is not initialised here, so it can be null when the JSON does not contain it.
    id = pos = sts = string.Empty;
    pa = 0;
  }

}

//Class to hold the list containing  bet history items.
[Serializable]
public class BetHistoryList
{
  public List<BetHistory> history;

  public List<BetHistory> BetHistoryItems
  {
    get
    {
      // This is null when the JSON has no history field.
      return history;
    }
  }
}

// Class to store page and history list responses received from the handler
[Serializable]
public class BetHistoryData
{
  //Reference to the page data
  PageData pageData;

  //Bet history list
  BetHistoryList betHistoryList;

  //Initialize the bethistory using the data received from the handler
  public BetHistoryData(string data)
  {
    // The same JSON string is parsed twice, once for the paging fields and once for the history
    // list.
    pageData = new PageData(data);
    betHistoryList = JsonUtility.FromJson<BetHistoryList>(data);
  }

  // Property to return the pagedata
  public PageData PageData
  {
    get
    {
      return pageData;
    }
  }

  // Returns the bet history list
  public BetHistoryList BetHistoryList
  {
    get
    {
      return betHistoryList;
    }
  }
}
