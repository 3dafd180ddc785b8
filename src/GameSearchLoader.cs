/*
 * Runs a game search: the caller's JSON criteria get a page window added and are posted, and a
 * successful reply is parsed into one GameEvent that opens the user-game results view. Failures
 * and server errors show an alert whose single OK button either continues to the lobby or cancels.
 */
using System.Collections.Generic;
using GarsaVik.GameData;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using SimpleJSON;
using UnityEngine;

public class GameSearchLoader : AbstractLoadView
{
	private int itemperPage = 10;

	private int currentPage = 1;

	public override void LoadView(params object[] pList)
	{
		StatusDialog.Show();
		IsLoadViewProcessed = false;
		// The first argument must be a JSON object string. With the field values shown, fromIndx
		// becomes "1" and toIndx becomes "10".
		string text = pList[0] as string;
		JSONNode jSONNode = JSONNode.Parse(text);
		jSONNode.Add("fromIndx", currentPage.ToString());
		jSONNode.Add("toIndx", itemperPage.ToString());
		text = jSONNode.ToString();
		HTTPRequest hTTPRequest = new HTTPRequest();
		hTTPRequest.jsonData = text;
		hTTPRequest.requestMethod = HTTPRequestMethod.SOCIAL_GAME_SEARCH_V2;
		hTTPRequest.requestType = HTTPRequestType.POST;
		hTTPRequest.responseCB = LoadViewListener;
		HTTPManager.Instance.PostRequest(hTTPRequest);
	}

	public override void LoadViewListener(HTTPResponse response)
	{
		switch (response.responseStatus)
		{
		case ResponseStatus.Success:
		{
			string responseData = response.responseData;
			if (responseData != null)
			{
				GameEvent gameEvent = GameEvent.JSONToGameEvent(responseData);
				ViewController.pInstance.LoadView(SylaTixtate.Gameselect.USERGAMESRESULTS, ViewLoadProperty.ViewSwitchData(gameEvent));
			}
			else if (ViewController.pInstance.ActiveView.Scene == SylaTixtate.Login || ViewController.pInstance.ActiveView.Scene == SylaTixtate.SplashScreen)
			{
				ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
				IsLoadViewProcessed = true;
			}
			break;
		}
		case ResponseStatus.ServerError:
		case ResponseStatus.Fail:
			if (response.alertinfo != null)
			{
				// Inside the football or soccer game scenes the button command is CANCEL, so the
				// listener below does nothing. Everywhere else it is CONTINUE, which leads back to
				// the lobby.
				AlertDialogAction action = ((ViewController.pInstance.ActiveView.Scene != SylaTixtate.FootBallGame && ViewController.pInstance.ActiveView.Scene != SylaTixtate.SoccerGame) ? new AlertDialogAction(AlertButton.OK, "CONTINUE") : new AlertDialogAction(AlertButton.OK, "CANCEL"));
				AlertDialogInfo simpleAlertWithActions = AlertDialogInfo.GetSimpleAlertWithActions(response.alertinfo.message.Value, new List<AlertDialogAction>(new AlertDialogAction[1] { action }), AlertDialogActionListener_Deeplink);
				AlertDialog.Create(simpleAlertWithActions);
			}
			StatusDialog.Hide();
			IsLoadViewProcessed = true;
			break;
		default:
			StatusDialog.Hide();
			break;
		}
		// IsLoadViewProcessed ends true for every status.
		IsLoadViewProcessed = true;
	}

	private void AlertDialogActionListener_Deeplink(AlertDialogInfo alertInfo)
	{
		if (alertInfo.command == "CONTINUE")
		{
			StatusDialog.Show();
			ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
		}
	}
}
