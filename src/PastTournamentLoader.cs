/*
 * Loads the featured games history before its view is shown. LoadView posts the session token and
 * a fixed item range of 1 to 10. LoadViewListener turns the reply into a view switch or an alert,
 * then marks the load as processed.
 */
using SimpleJSON;
using GarsaVik.HTTPService;
using GarsaVik.GameData;
using System;
using GarsaVik.Notifications;
using UnityEngine;
public class PastTournamentLoader:AbstractLoadView
{
    private int fromIndex = 1;
    private int toIndex = 10;

    public override void LoadView (params object[] pList)
    {

        StatusDialog.Show ();

        HTTPRequest request = new HTTPRequest ();
        JSONNode sendData = JSONNode.Parse ("{}");
        sendData.Add ("garsaVikToken", PlayerPrefs.GetString (Constants.SESSION_ID));
        sendData.Add ("fromIndx", fromIndex.ToString ());
        sendData.Add ("toIndx", toIndex.ToString ());
        request.jsonData = sendData.ToString ();
        request.requestMethod = HTTPRequestMethod.GAME_HISTORY_FEATURED_GAMES;
        request.requestType = HTTPRequestType.POST;
        request.responseCB = LoadViewListener;

        HTTPManager.Instance.PostRequest (request);
    }

    /// <summary>
    /// The PastTournamentsFeatureGames view is opened only on success with at least one event; a
    /// successful but empty reply opens nothing.
    /// </summary>
    public override void LoadViewListener(HTTPResponse httpResponse)
    {
        switch (httpResponse.responseStatus)
        {
            case ResponseStatus.Success:
                {

                    GameEventDetails gameEvents = GameEventDetails.JSONToGameEvents(httpResponse.responseData);
                    if (gameEvents != null && gameEvents.GameEventList != null && gameEvents.GameEventList.Count > 0)
                    {
                        ViewController.pInstance.LoadView(SylaTixtate.PastTournaments.PastTournamentsFeatureGames, ViewLoadProperty.ViewSwitchData(gameEvents));
                    }

                    if (httpResponse.alertinfo != null)
                    {
                        AlertDialog.Create(httpResponse.alertinfo);
                    }

                    break;
                }
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                {

                    if (httpResponse.alertinfo != null)
                    {
                        // A BACK command returns to the previous view instead of showing the
                        // alert.
                        if ("BACK".Equals(httpResponse.alertinfo.command))
                        {
                            ViewController.pInstance.LoadPreviousView();
                        }
                        else
                        {
                            AlertDialog.Create(httpResponse.alertinfo);
                        }
                    }

                    StatusDialog.Hide();

                    break;
                }
        }

        // Runs for every status, including failures and unlisted ones. It hides the status dialog,
        // clears the request handler's ptloader slot and flags the load as done.
        StatusDialog.Hide();
        LoadViewRequestHandler.ptloader = null;
        IsLoadViewProcessed = true;
    }
}
