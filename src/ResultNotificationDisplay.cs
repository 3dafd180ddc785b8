/*
 * Asks the user in a two-button alert whether to view a game result, and on confirmation opens the
 * result view or the sports lobby. DisplayNotification builds the alert from the first Content
 * message with CANCEL and SHOW_RESULT commands and routes the button press to AlertDialogListner.
 * Every command, including unknown ones, sets NotificationManager.State back to FREE. SHOW_RESULT
 * opens the GameResult view for the payload's userGameId only when the current sport matches the
 * notification's sport name.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.Notifications;
using SimpleJSON;

public class ResultNotificationDisplay : AbstractNotificationDisplay 
{
	private Notification.GameResultNotification resultNotif = null;
	
	public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
	{
		if (target != null && target as NotificationManager != null && notification != null) {
			this.target = target;
			resultNotif = notification.DataObject as Notification.GameResultNotification;
            AlertDialogAction alertAction = new AlertDialogAction(AlertButton.CONTINUE, "SHOW_RESULT");
			AlertDialogAction alertActionCancel = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");
			// Cancel is added before Continue, fixing the order of the two actions in the list.
			List<AlertDialogAction> listAction = new List<AlertDialogAction>();
			listAction.Add(alertActionCancel);
			listAction.Add(alertAction); 
            AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(resultNotif.Content[0].Message, listAction, new AlertResponseDelegate(AlertDialogListner));
            alertInfo.data = notification; // keeping local because notification will be changed before user click alert button
            AlertDialog.Create(alertInfo);
        }
        else
        {
			PickitUtils.Log("No Target Attached");
        }
    }

    /// <summary>
    /// Sport name and game id come from resultNotif, the field set by the most recent
    /// DisplayNotification call, not from alertInfo.data.
    /// </summary>
    protected override void AlertDialogListner(AlertDialogInfo alertInfo)
    {
        switch (alertInfo.command)
        {
            case "CLOSE":
                NotificationManager.State = NotificationState.FREE;
                break;
            case "CANCEL":
                NotificationManager.State = NotificationState.FREE;
                break;
            case "SHOW_RESULT":
                PickitUtils.Log("Game Result called");
				// State is freed before any view loads, so it stays FREE even when the error alert
				// below is shown.
				NotificationManager.State = NotificationState.FREE;
				// The notification's sport name is upper-cased before comparing, so "cricket" in
				// the payload matches a current sport of "CRICKET"; an empty current sport always
				// goes to the lobby.
				if (string.IsNullOrEmpty(UserProperty.CurrentSportName) || UserProperty.CurrentSportName != resultNotif.SportsName.ToUpper()) {
					PickitUtils.Log ("No default Sports available during login");
					ViewController.pInstance.LoadView(SylaTixtate.SportsLobby.SportsLobby);
				} else {
					// The game id is read from the first Action of the first Content container.
					JSONNode data = resultNotif.Content [0].Actions [0].Content as JSONNode;
					string userGameId = data ["userGameId"].Value;
					if (!string.IsNullOrEmpty (userGameId)) {
						ViewController.pInstance.LoadView (SylaTixtate.PastTournaments.GameResult, ViewLoadProperty.ViewSwitchData (userGameId));
					} else {
						PickitUtils.Log ("User Game Id not available");	
						CreateSimpleAlert (Localization.Get("ERROR_UNABLE_TO_PROCESS"));
					}
				}
				break;    
            default:
                NotificationManager.State = NotificationState.FREE;
                break;
        }


    }
	
}
