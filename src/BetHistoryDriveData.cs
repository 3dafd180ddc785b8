using GarsaVik.GamePlay;
using System;
using System.Collections.Generic;
using UnityEngine;

//Class containing the list of drives being played during the game
[Serializable]
public class BetHistoryDriveList
{
  //List of drives
  public List<BetHistoryDriveData> drives;

  public List<BetHistoryDriveData> DriveList {
    get
    {
      // This is null when the JSON has no drives field; DriveReqListener checks for that.
      return drives;
    }
  }

}

//Class which holds the drive infomation
[Serializable]
public class BetHistoryDriveData
{
  // drive id
  public string drid;
  public string DriveId
  {
    get
    {
      return drid;
    }
  }
  // Drive start time
  public int dss;
  /// <summary>
  /// dss and des are JSON ints; their unit is not defined here.
  /// </summary>
  public int DriveStartTime
  {
    get
    {
      return dss;
    }
  }
  // Drive finish time
  public int des;
  public int DriveEndTime
  {
    get
    {
      return des;
    }
  }
  // Drive name
  public string dn;

  public string DriveName
  {
    get
    {
      return dn;
    }
  }

}
