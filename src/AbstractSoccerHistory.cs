using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Pagination;
using SimpleJSON;
using GarsaVik.Asset;

/// <summary>
/// Class to handle the retrieval the  user bet history for playing the soccer and horse vertical game
/// </summary>
public abstract class AbstractSoccerHistory : MonoBehaviour 
{
  //Gameobject with references to page2 and navigation buttons
  public PaginationHandler pagination;

  protected SoccerHamburgerMenu target;

  //List containing information about each item
  protected BetHistoryDriveList betHistoryDriveList;

  //Userroundid used for creating the drives
  private string mUserGameId = string.Empty;


  //drid value for populating only the specific items
  private string mDriveId = string.Empty;

  //Method to populates all the content related to history for the soccer or verticalhorse game
  protected abstract void FillHistoryItems(BetHistoryData data);

  //Method to populate the drive list
  protected abstract void FillDriveItemsList(BetHistoryDriveList list);

  //Method to display the contents of a particular drive
  protected abstract void FillDriveItem(BetHistoryDriveData driveInfo);

  public virtual void RequestDriveHistory(SoccerHamburgerMenu target, string userGameId, HTTPResponse response)
  {
    this.target = target;
    mUserGameId = userGameId;

    DriveReqListener(response);

  }

  //Method to handle the response from the back-end server
  public virtual void DriveReqListener(HTTPResponse response)
  {
    switch (response.responseStatus)
    {
      case ResponseStatus.Success:
        PickitUtils.Log(ToString() + "RES : " + response.responseData, 300);

        betHistoryDriveList = JsonUtility.FromJson<BetHistoryDriveList>(response.responseData);
        if (null != betHistoryDriveList && null != betHistoryDriveList.DriveList && betHistoryDriveList.DriveList.Count > 0)
        {
          // Only the last drive in the list is shown.
          FillDriveItem(betHistoryDriveList.DriveList[(betHistoryDriveList.DriveList.Count - 1)]);
        }
        break;

      case ResponseStatus.Fail:
      case ResponseStatus.ServerError:
        if (response.alertinfo != null)
        {
          AlertDialog.Create(response.alertinfo);
        }
        // On success the status dialog is left open; hiding it is left to the fill methods.
        StatusDialog.Hide();
        break;
    }
  }

  //Requests the first page of history items for a drive
  public virtual void RequestHistoryItems(string driveId)
  {
    mDriveId = driveId;
    PageData pageData = new PageData();

    // Item indexes start at 1.
    pageData.FromIndex = 1;
    pageData.ToIndex = pagination._MaxItemsPerPage;
    RequestHistoryItems(pageData);
  }

  public virtual void RequestHistoryItems(PageData data)
  {
    StatusDialog.Show();

    JSONNode jsonObj = JSONNode.Parse("{}");
    jsonObj.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
    jsonObj.Add("userGameId", mUserGameId);
    jsonObj.Add("drid", mDriveId);
    jsonObj.Add("fromIndx", data.FromIndex.ToString());
    // The upper bound is data.ToIndex. For example, FromIndex 1
    // with 10 items per page requests items 1 to 10.
    jsonObj.Add("toIndx", data.ToIndex.ToString());
    HTTPRequest request = new HTTPRequest();
    request.jsonData = jsonObj.ToString();
    request.requestMethod = HTTPRequestMethod.GET_GAME_PICK_HISTORY_V2;
    request.requestType = HTTPRequestType.POST;
    request.responseCB = HistoryItemsListener;
    HTTPManager.Instance.PostRequest(request);
  }

  protected virtual void HistoryItemsListener(HTTPResponse response)
  {
    switch (response.responseStatus)
    {
      case ResponseStatus.Success:
        PickitUtils.Log(ToString() + "RES : " + response.responseData, 300);

        BetHistoryData betHistoryData = new BetHistoryData(response.responseData);
        // A constructor never returns null, so this check is always true; a parse problem shows up
        // as null fields inside the data.
        if (null != betHistoryData)
        {
          FillHistoryItems(betHistoryData);
        }
        break;

      case ResponseStatus.Fail:
      case ResponseStatus.ServerError:
        if (response.alertinfo != null)
        {
          AlertDialog.Create(response.alertinfo);
        }
        // On success the status dialog is left open for FillHistoryItems to close.
        StatusDialog.Hide();
        break;
    }
  }
}
