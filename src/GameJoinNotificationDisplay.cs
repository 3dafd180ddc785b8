/*
 * Handles game-join invitation notifications by opening the invited user game, or by first asking
 * the user to switch sport or play mode. DisplayNotification checks the payload. If the current
 * sport matches the notification's sport, it calls ProcessGameJoin directly; otherwise it prompts
 * for a sport switch. A sport switch goes through OnProcessGameJoinBtn and SportsIdListener, which
 * stores the new token and re-enters ProcessGameJoin. A mode switch goes through GpsListner and
 * ChangePlayModeListener, which replays DisplayNotification. Alert buttons come back through
 * AlertDialogListner by command string, and the callbacks read gjNotif, target and
 * activeNotification as DisplayNotification left them.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using GarsaVik.MultiProductLobby;
using GarsaVik.NetworkServices;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.LocationService;

public class GameJoinNotificationDisplay : AbstractNotificationDisplay
{
    /// <summary>
    /// Typed payload cast from the notification's DataObject. It is kept so the alert and HTTP
    /// callbacks can still read LeagueID, Fuuid, Mode and the first action's content after
    /// DisplayNotification has returned.
    /// </summary>
    private Notification.GameJoinNotification gjNotif;

    public GameJoinNotificationDisplay() : base()
    {
    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        if (target != null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            activeNotification = notification;
            gjNotif = notification.DataObject as Notification.GameJoinNotification;
            JSONNode notifActionContent;
            // Each level of Content[0].Actions[0].Content is checked in order so the index reads
            // below cannot throw. An empty Content or Actions list takes the error branch, which
            // shows a generic alert and stops.
            if (gjNotif != null && gjNotif.Content != null && gjNotif.Content.Count > 0 && gjNotif.Content[0].Actions != null
             && gjNotif.Content[0].Actions.Count > 0 && gjNotif.Content[0].Actions[0].Content!= null)
            {
                notifActionContent = gjNotif.Content[0].Actions[0].Content as JSONNode;
            }
            else
            {
                CreateSimpleAlert(Localization.Get("ERROR_UNABLE_TO_PROCESS"));
                PickitUtils.Log("ERROR_NOT_ENOUGH_DATA_FOR_NOTIFICATION", 300);
                return;
            }
            // The stored sport name is compared with the notification's sport upper-cased, so it
            // can only match when stored in upper case. For example, stored "SOCCER" matches a
            // notification sport of "soccer" or "Soccer". An empty stored name always leads to the
            // switch-sport prompt.
            if (!string.IsNullOrEmpty(UserProperty.CurrentSportName) && UserProperty.CurrentSportName == gjNotif.SportsName.ToUpper())
            {
                // Null Fuuid and Mode are passed as empty strings. An empty mode makes
                // ProcessGameJoin skip the game and send the user to the lobby or the login view.
                ProcessGameJoin(notifActionContent["userGameId"].Value,
                        gjNotif.Fuuid == null ? string.Empty : gjNotif.Fuuid,
                        gjNotif.Mode == null ? string.Empty : gjNotif.Mode
                        );
            }
            else
            {
                // Another sport is active, so the user is asked to switch first; the notification
                // travels in the alert's data.
                ProcessGameJoinFromNotification(notification);
            }
        }
        else
        {
            PickitUtils.Log("No Target Attached", 300);
        }
    }

    /// <summary>
    /// Dispatches on the command string of the pressed alert button. Most branches release the
    /// manager by setting State to FREE. CONTINUE and PROCESS_GAME_JOIN leave it busy because they
    /// start a request whose callback carries the flow on.
    /// </summary>
    protected override void AlertDialogListner(AlertDialogInfo alertInfo)
    {
        Notification notif;
        string strAlertBtn = alertInfo.command;

        switch (strAlertBtn)
        {
            case "OK":
                // "OK" is the command GpsListner puts on its out-of-jurisdiction alert, so
                // dismissing that alert leads to the sign-in view.
                NotificationManager.State = NotificationState.FREE;
                ViewController.pInstance.LoadView(SylaTixtate.Login.SignIn);
                break;

            case "CONTINUE":
                Debug.LogError("SWITCH MODE");
                // CONTINUE comes from the change-mode prompt in ProcessGameJoin. Location is
                // fetched first, and GpsListner decides whether the mode switch request is sent.
                LocationManager.Instance.GetLocationData(new LocationManager.GPSListner(GpsListner));
                break;

            case "CLOSE":
            case "CANCEL":
                NotificationManager.State = NotificationState.FREE;
                break;

            case "LOGIN":
                NotificationManager.State = NotificationState.FREE;
               LobbyManager.OnClickRegisteredUser();
                break;

            case "PROCESS_GAME_JOIN":
                notif = alertInfo.data as Notification;
                // The sport switch uses the league id of the stored payload; an empty id shows the
                // generic error and leaves the manager state untouched.
                if (!string.IsNullOrEmpty(gjNotif.LeagueID))
                {
                    OnProcessGameJoinBtn(gjNotif.LeagueID);
                }
                else
                {
                    PickitUtils.Log("League Id Not Available", 300);
                    CreateSimpleAlert(Localization.Get("ERROR_UNABLE_TO_PROCESS"));
                }
                break;

            case "DECLINE_GAME_JOIN":
                NotificationManager.State = NotificationState.FREE;
                LoadGameLobby();
                break;

            default:
                NotificationManager.State = NotificationState.FREE;
                break;
        }
    }

    // after Location Settings response with Error or success clicking OK
    private void GpsListner(GPS gpsData)
    {
        // A non-null location result lets the mode switch go ahead; ModeSwitchManager sends it and
        // ChangePlayModeListener handles the reply.
        if(gpsData != null)
        {
            ModeSwitchManager.DoSwitchMode(new HTTPResponseDelegate(ChangePlayModeListener));
        }
        else
        {
            // Clearing the pending notification stops ChangePlayModeListener from replaying it
            // later. The alert's single button carries "OK", which AlertDialogListner turns into
            // the sign-in view.
            activeNotification = null;
            AlertDialogAction alertAction = new AlertDialogAction(AlertButton.CONTINUE, "OK");

            var actionsList = new System.Collections.Generic.List<AlertDialogAction>();
            actionsList.Add(alertAction);

            var info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_NOT_IN_LEGAL_JURISDICTION_AUTH"), actionsList, AlertDialogListner);
            AlertDialog.Create(info);

            StatusDialog.Hide();
            NotificationManager.State = NotificationState.FREE;
        }
    }

    // after sending request to change mode response
    private void ChangePlayModeListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                var authResp = AutheticationResponse.ToJson(response.responseData);
                // Success counts only when a non-empty session token came back and the user-access
                // error message is empty. The token then replaces the one stored under "SESID",
                // which ProcessGameJoin sends as garsaVikToken.
                if (authResp != null && authResp.SessionInfo.GarsaVikToken != null && authResp.SessionInfo.GarsaVikToken.Length > 0
                    && string.IsNullOrEmpty(authResp.SessionInfo.UserAccess.ErrorMsg))
                {
                    PlayerPrefs.SetString("SESID", authResp.SessionInfo.GarsaVikToken);
                    PlayerPrefs.Save();

                    if (activeNotification != null)
                    {
                        // Replays the whole notification under the switched session, so the sport
                        // check and ProcessGameJoin run again from the start.
                        DisplayNotification(target, activeNotification);
                    }
                }
                else if (authResp != null && !string.IsNullOrEmpty(authResp.SessionInfo.UserAccess.ErrorMsg))
                {
                    // A server-side access error is shown with a LOGIN button whose clicks go to
                    // the network manager's listener, not to this class.
                    AlertDialogAction alertAction = new AlertDialogAction(GarsaVik.Notifications.AlertButton.OK, "LOGIN");
                    AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(authResp.SessionInfo.UserAccess.ErrorMsg, new System.Collections.Generic.List<GarsaVik.Notifications.AlertDialogAction>(new AlertDialogAction[] { alertAction }), GarsaVikNetworkManager.AlertDialogActionListener);
                    AlertDialog.Create(alertInfo);
                }
                break;

            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                {
                    AlertDialog.Create(response.alertinfo);
                }
                break;

            default:
                break;
        }
        // Runs after every branch of the switch, including the default one.
        StatusDialog.Hide();
    }

    //alert notification in other sports
    private void ProcessGameJoinFromNotification(Notification notif)
    {
        // The prompt text is built from two localized fragments around the upper-cased sport name.
        // Its CONTINUE button carries "PROCESS_GAME_JOIN", which starts the sport switch through
        // OnProcessGameJoinBtn.
        AlertDialogAction continueAction = new AlertDialogAction(AlertButton.CONTINUE, "PROCESS_GAME_JOIN");
        AlertDialogAction Cancel = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");

        var actionsList = new System.Collections.Generic.List<AlertDialogAction>();
        actionsList.Add(continueAction);
        actionsList.Add(Cancel);

        AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("SWITCH_TO") + gjNotif.SportsName.ToUpper() + Localization.Get("TO_PROCESS_NOTIFICATION"),
                                                        actionsList, AlertDialogListner);
        info.data = notif;
        AlertDialog.Create(info);
    }

    /// <summary>
    /// Processes the game join.
    /// </summary>
    /// <param name="usergameId">User game identifier.</param>
    /// <param name="fuuid">Fuid.</param>
    /// <param name="mode">Mode.</param>
    public void ProcessGameJoin(string usergameId, string fuuid, string mode)
    {
        // Both a user game id and a mode are required. If either is empty, the manager is freed
        // and the user goes to the lobby when a session is active, or to the login view otherwise.
        if (!string.IsNullOrEmpty(usergameId) && !string.IsNullOrEmpty(mode))
        {
            // The search request carries the stored session token, the user game id, search "true"
            // and, only when present, fuuid. It becomes the request data of the user games results
            // view.
            JSONNode searchData = JSONNode.Parse("{}");
            searchData.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
            searchData.Add("userGameId", usergameId);
            searchData.Add("search", "true");
            if (!string.IsNullOrEmpty(fuuid))
            {
                searchData.Add("fuuid", fuuid);
            }


            // The mode string is matched against the enum value's ToString, so it must be spelled
            // exactly as the enum member name.
            if (mode == UserProperty.CurUserPlayMode.ToString())
            {
                NotificationManager.State = NotificationState.FREE;
                ViewController.pInstance.LoadView(SylaTixtate.Gameselect.USERGAMESRESULTS, ViewLoadProperty.ViewRequestData(new object[] { searchData }));
            }
            else
            {
                // PLAY_MODES holds a JSON array of mode names. For example, with ["FAN","SOC"]
                // stored and an invite for "SOC", the CONTINUE/CANCEL change-mode prompt is shown;
                // for a mode outside the list, nothing is shown and the manager is freed.
                string strPlayModes = PlayerPrefs.GetString("PLAY_MODES");
                if (strPlayModes != null && strPlayModes.Length > 0)
                {
                        JSONNode availableModesResponse = JSONNode.Parse(strPlayModes);
                        JSONArray availableModesArray = availableModesResponse.AsArray;

                        System.Collections.Generic.List<string> availableModes = new System.Collections.Generic.List<string>();
                        for (int cnt = 0; cnt < availableModesArray.Count; cnt++)
                        {
                            availableModes.Add(availableModesArray[cnt].Value);
                        }

                        // If the target mode is not available, no alert is shown and the manager
                        // is set back to free.
                        if (availableModes.Contains(mode))
                        {
                            AlertDialogAction continueAction = new AlertDialogAction(AlertButton.CONTINUE, "CONTINUE");
                            AlertDialogAction Cancel = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");

                        var actionsList = new System.Collections.Generic.List<AlertDialogAction>();
                        actionsList.Add(continueAction);
                        actionsList.Add(Cancel);

                        AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_CHANGE_MODE_TO_ACCEPT_INVITE"),
                                                                        actionsList, AlertDialogListner);
                        AlertDialog.Create(info);
                    }
                    else
                    {
                        NotificationManager.State = NotificationState.FREE;
                    }
                }
                else
                {
                    // With no stored mode list, only "FAN" and "SOC" get a localized switch hint;
                    // for any other mode the alert is created with an empty string.
                    string mode_namw_alert = string.Empty;
                    if (mode == "FAN")
                    {
                        mode_namw_alert = Localization.Get("SWITCH_TO_FANTASY_MODE");
                    }
                    else if (mode == "SOC")
                    {
                        mode_namw_alert = Localization.Get("SWITCH_TO_SOCIAL_MODE");
                    }

                    CreateSimpleAlert(mode_namw_alert);
                }
            }
        }
        else
        {
            NotificationManager.State = NotificationState.FREE;
            if (AuthService.IsSessionActive)
            {
                LoadGameLobby();
            }
            else
            {
                ViewController.pInstance.LoadView((ViewID)SylaTixtate.Login);
            }
        }
    }

    //Process the  selected sports if already not selected 
    public void OnProcessGameJoinBtn(string leagueId)
    {
        // Sends the league id so the server selects that sport; SportsIdListener handles the
        // reply.
        LeagueSelectSceneManger.SendLeagueId(leagueId, new HTTPResponseDelegate(SportsIdListener));
    }

    private void SportsIdListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                PickitUtils.Log("success", 300);
                var selectedData = SelectSports.JSONToSSResponse(response.responseData);
                // The reply counts only when it carries a non-empty token. Then the current sport,
                // the league and the stored session token are all replaced before the game join is
                // retried.
                if (selectedData != null && selectedData.IProtoken != null && selectedData.IProtoken.Length > 0)
                {
                    UserProperty.CurrentSportName = selectedData.Sports;
                    UserProperty.CurrentLeagueName = selectedData.League;
                    PlayerPrefs.SetString("SESID", selectedData.IProtoken);

                    if (activeNotification != null)
                    {
                        // The game id is read again from the stored payload's first action, which
                        // DisplayNotification already checked. Fuuid and Mode are passed as they
                        // are, possibly null.
                        var actionData = gjNotif.Content[0].Actions[0].Content as JSONNode;
                        ProcessGameJoin(actionData["userGameId"].Value, gjNotif.Fuuid, gjNotif.Mode);
                    }
                }
                else
                {
                    StatusDialog.Hide();
                    AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOG_SELECTING_SPORT"));
                    alertInfo.type = "notification";
                    AlertDialog.Create(alertInfo);
                }
                // Returning instead of breaking skips the trailing Hide on this path; the failure
                // branch above hides the dialog itself.
                return;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                {
                    AlertDialog.Create(response.alertinfo);
                }
                break;

            default:
                break;
        }
        StatusDialog.Hide();
    }

    /// <summary>
    /// Only a LOAD_VIEW action whose vid is "GAME_JOIN" is handled, by passing its userGameId,
    /// fuuid and mode to ProcessGameJoin. The method returns false even when it acts.
    /// </summary>
    public override bool OnStartActionClickOnNotification(Notification.Action notifAction)
    {
        bool viewed = false;
        switch (notifAction.Command)
        {
            case "LOAD_VIEW":
                if (notifAction.Content != null)
                {
                    JSONNode actionContent = notifAction.Content as JSONNode;
                    string vid = actionContent["vid"].Value;
                    if (vid != null && vid.Length > 0 && vid.Equals("GAME_JOIN"))
                    {

                        ProcessGameJoin(actionContent["userGameId"].Value, actionContent["fuuid"].Value, actionContent["mode"].Value);
                    }
                }
                break;
            default:
                break;
        }
        return viewed;
    }
}
