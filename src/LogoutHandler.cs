/*
 * Asks the user to confirm logout in an alert with continue and cancel actions. The listener shows
 * a status dialog and logs out only when continue is chosen.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices.HTTPService.Auth;

public class LogoutHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void OnClickLogout()
	{
		AlertDialogAction continueAction = new AlertDialogAction(AlertButton.CONTINUE, "CONTINUE");
		AlertDialogAction cancelAction = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");
		AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("LOGOUT_THE_APP"), new System.Collections.Generic.List<AlertDialogAction>(new AlertDialogAction[]{continueAction, cancelAction}), AlertDialogActionListener_AppQuit);
		alertInfo.message.Title = Localization.Get("COMMON_LABEL_LOGOUT");
		AlertDialog.Create(alertInfo);
	}
	
	void AlertDialogActionListener_AppQuit (AlertDialogInfo alertInfo)
	{
		// Any other command, such as the cancel action's, does nothing in this listener.
		if (alertInfo.command == "CONTINUE")
		{
			// Display Load Application Window
			StatusDialog.Show(null);
			
			// Logout GarsaVik User
			AuthService.LogoutApp(false);
		}
	}
}
