/*
 * Requests the first page of active games and decides where to navigate from the reply. A
 * non-empty event list opens the ActiveGames view with the raw response. An empty or failed reply
 * falls back to the game select loader when the caller asked for that, and otherwise returns to
 * the lobby with an alert. Server errors go to the error handler.
 */
using System;
using GarsaVik.GameData;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using Sfs2X;
using Sfs2X.Requests;
using SimpleJSON;
using UnityEngine;


public class ActiveGamesLoader : AbstractLoadView
{
	private bool mDoLoadGameSelect;

	private string type = string.Empty;

	public override void LoadView(params object[] pList)
	{
		StatusDialog.Show();
		IsLoadViewProcessed = false;

		JSONNode jSONNode = JSONNode.Parse("{}");
		// The request carries the stored session id under "SESID" and a fixed window of indexes 1
		// to 10.
		jSONNode.Add("garsaVikToken",PlayerPrefs.GetString("SESID"));
        jSONNode.Add("fromIndx", "1");
        jSONNode.Add("toIndx", "10");
        
        // The optional second argument, when it is a bool, turns on the game-select fallback.
        if (pList != null && pList.Length > 0 && pList.Length > 1 && pList[1] is bool)
		{
			mDoLoadGameSelect = (bool)pList[1];
		}
		HTTPRequest hTTPRequest = new HTTPRequest();
		hTTPRequest.jsonData = jSONNode.ToString();
		hTTPRequest.requestMethod = HTTPRequestMethod.SOCIAL_ACTIVE_GAMES_V2;
		hTTPRequest.requestType = HTTPRequestType.POST;
		hTTPRequest.responseCB = LoadViewListener;
		HTTPManager.Instance.PostRequest(hTTPRequest);
	}

	public override void LoadViewListener(HTTPResponse httpResponse)
	{
	switch (httpResponse.responseStatus)
	{
		case ResponseStatus.Success:
			string responseData = httpResponse.responseData;
			GameEventDetails gameEventDetails = GameEventDetails.JSONToGameEvents(responseData);
			if (gameEventDetails != null && gameEventDetails.GameEventList != null && gameEventDetails.GameEventList.Count > 0)
			{
				ViewController.pInstance.LoadView(SylaTixtate.ActiveGames.ActiveGames, ViewLoadProperty.ViewSwitchData(httpResponse));
				mResponseData = httpResponse;
			}
			else if (mDoLoadGameSelect)
			{
				GameSelectLoader gameSelectLoader = new GameSelectLoader();
				gameSelectLoader.LoadView(type);
			}
			else
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection_Alert, httpResponse.alertinfo, SylaTixtate.GameLobby.Lobby);
			}
			break;
		case ResponseStatus.Fail:
			if (mDoLoadGameSelect)
			{
				GameSelectLoader gameSelectLoader2 = new GameSelectLoader();
				gameSelectLoader2.LoadView(type);
			}
			else
			{
				httpResponse.alertinfo.actionCB = AlertActionListener;
				AlertDialog.Create(httpResponse.alertinfo);
			}
			break;
		case ResponseStatus.ServerError:
			ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError, httpResponse);
			break;
		}
		// Whatever the status, the shared loader reference is cleared and the load is marked
		// processed.
		LoadViewRequestHandler.agLoader = null;
		IsLoadViewProcessed = true;
	}

	public void AlertActionListener(AlertDialogInfo aInfo)
	{
		// Only the SPORTSLOBBY and LEAGUELOBBY commands are passed to the network manager's alert
		// handler. Any other command, or a null dialog, redirects to the lobby.
		if (!(aInfo == null) && !string.IsNullOrEmpty(aInfo.command) && ("SPORTSLOBBY".Equals(aInfo.command) || "LEAGUELOBBY".Equals(aInfo.command)))
		{
			GarsaVikNetworkManager.AlertDialogActionListener(aInfo);
		}
		else
		{
			ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, aInfo, SylaTixtate.GameLobby.Lobby);
		}
	}
}
