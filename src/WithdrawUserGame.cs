/*
 * Withdraws a user from a game in two steps: ReqWithdraw asks for confirmation, and only the OK
 * action posts the withdraw request. The id waits in mUserGameId between the two steps. A success
 * response shows the server's alert, and its REFRESH action tells the owning handler through
 * OnWithdrawSuccess. A failure shows the server's alert, wired to the shared network listener.
 */
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;

public class WithdrawUserGame
{
    private IWithdrawUserGame handler;

    public WithdrawUserGame(IWithdrawUserGame handler)
    {
        this.handler = handler;
    }

    /// <summary>
    /// Holds the id between the confirmation dialog and the request. A second ReqWithdraw before OK
    /// replaces it, so OK withdraws the id asked for last.
    /// </summary>
    private string mUserGameId = string.Empty;

    public void ReqWithdraw(string userGameId) {

        mUserGameId = userGameId;
        // Only the OK action is given a command; AlertActionListener acts on "OK" alone.
        AlertDialogAction okAction = new AlertDialogAction();
        okAction.Button = AlertButton.OK;
        okAction.Command = "OK";
        AlertDialogAction cancelAction = new AlertDialogAction();
        cancelAction.Button = AlertButton.CANCEL;
        List<AlertDialogAction> alertActionsList = new List<AlertDialogAction>();
        alertActionsList.Add(okAction);
        alertActionsList.Add(cancelAction);
        AlertDialogInfo alertinfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("POPUP_WITHDRAW_MESSEGE"), alertActionsList, AlertActionListener);
        AlertDialog.Create(alertinfo);
    }

    public void AlertActionListener(AlertDialogInfo aAlertInfo)
        {
            string lCommand = aAlertInfo.command;
            // Any command other than "OK", including the cancel action's, sends no request.
            switch (lCommand)
            {
                case "OK":
                {
                    RequestWithdarwUserGame(mUserGameId);
                    break;
                }
                default:
                    break;
            }
        }

        private void RequestWithdarwUserGame(string userGameId){
			JSONNode node = JSONNode.Parse("{}");
			// The body holds the session token from "SESID", the game id and a fixed partner
			// value.
			node.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
			node.Add("userGameId",userGameId);
			node.Add("partner", "CALVILIO");
			
			HTTPRequest lRequest = new HTTPRequest();
			lRequest.jsonData = node.ToString();
			lRequest.responseCB = WithdrawUserGameListener;
			lRequest.requestMethod = HTTPRequestMethod.GET_WITHDRAW_GAME;
			HTTPManager.Instance.PostRequest(lRequest, 50, true);
			
			// The dialog is shown after posting; the listener hides it on every outcome.
			StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);
		}

        private void WithdrawUserGameListener(HTTPResponse response)
        {

        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                // A success without response data shows nothing, but the dialog is still hidden.
                if (response.responseData != null)
                {
                    ShowGameWithdrawnAlert(response);
                }
                break;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                    {
                        AlertDialogInfo alertinfo = response.alertinfo;
                        alertinfo.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
                        AlertDialog.Create(alertinfo);
                     }

                break;


        }
            StatusDialog.Hide();
        }

        private void ShowGameWithdrawnAlert(HTTPResponse response)
		{
			// If the success carries no alert, the handler is never told of the withdrawal.
			if (response.alertinfo != null)
			{
				AlertDialogInfo alertinfo = AlertDialogInfo.GetAlertDialogInfo(response, AlertActionListenerUserGameWithdrawn);
				AlertDialog.Create(alertinfo);
			}
		}

        public void AlertActionListenerUserGameWithdrawn(AlertDialogInfo aAlertInfo)
        {
            string lCommand = aAlertInfo.command;
            switch (lCommand)
            {
                // Only a REFRESH action reports success, and only when a handler was passed to the
                // constructor.
                case "REFRESH":
                    {
                        if (handler != null){
                           handler.OnWithdrawSuccess();
                        }
                        break;
                    }
                default:
                    break;
            }
        }
}
