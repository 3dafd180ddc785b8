/*
 * Fetches the first page of the featured game list before the game-select view opens. LoadView
 * posts the request and LoadViewListener picks the destination. A non-empty list loads
 * FEATURESELECTGAME with the raw response as switch data, which GameSelect.UpdateView then parses.
 * An empty list redirects to the lobby.
 */
using UnityEngine;
using GarsaVik.NetworkServices;
using GarsaVik.HTTPService;
using GarsaVik.GameData;
using SimpleJSON;
using GarsaVik.Notifications;

public class GameSelectLoader: AbstractLoadView
{
	/// <summary>
	/// These are never changed here, so the request always covers indices 1 to 10.
	/// </summary>
	private int itemperPage = 10;
	private int currentPage = 1;
	public override void LoadView (params object[] pList)
	{
		StatusDialog.Show();
		IsLoadViewProcessed = false;
		GarsaVik.NetworkServices.Manager networkMngr = GarsaVik.NetworkServices.Manager.pInstance;
		JSONNode rootNode = JSONNode.Parse("{}");
		rootNode.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
		rootNode.Add("fromIndx", currentPage.ToString());
		rootNode.Add("toIndx", itemperPage.ToString());
		GarsaVik.HTTPService.HTTPRequest gameListRequest = new GarsaVik.HTTPService.HTTPRequest();
		gameListRequest.jsonData = rootNode.ToString();
		gameListRequest.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.SOCIAL_GAME_LIST_V2;
		gameListRequest.requestType = GarsaVik.HTTPService.HTTPRequestType.POST;
		gameListRequest.responseCB = LoadViewListener;
		HTTPManager.Instance.PostRequest(gameListRequest);
	}
	
	/// <summary>
	/// A successful but empty body loads nothing. Fail shows the server alert, whose actions go
	/// through AlertActionListener. ServerError goes to the view error handler.
	/// </summary>
	public override void LoadViewListener (HTTPResponse httpResponse)
	{
		switch(httpResponse.responseStatus)
		{
			case ResponseStatus.Success:
				string serverResponseData = httpResponse.responseData;
				if(!string.IsNullOrEmpty(serverResponseData))
				{
					GameEventDetails gameEventDetails = GameEventDetails.JSONToGameEvents(serverResponseData);
					if(gameEventDetails != null && gameEventDetails.GameEventList != null && gameEventDetails.GameEventList.Count > 0)
					{
						mResponseData = httpResponse;
						ViewController.pInstance.LoadView(SylaTixtate.Gameselect.FEATURESELECTGAME, ViewLoadProperty.ViewSwitchData(httpResponse));
					}
					else
					{
						ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.GameLobby.Lobby);
					}
				}
				break;
			
			case ResponseStatus.Fail:
				if(httpResponse.alertinfo != null)
				{
					httpResponse.alertinfo.actionCB = AlertActionListener;
					AlertDialog.Create(httpResponse.alertinfo);
				}
				break;
			
			case ResponseStatus.ServerError:
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError, httpResponse);
				break;
		}
		// After any outcome the stored response and the global loader reference are cleared and
		// the load is marked processed.
		mResponseData = null;
		LoadViewRequestHandler.gsLoader = null;
		IsLoadViewProcessed = true;
	}
	
	/// <summary>
	/// SPORTSLOBBY and LEAGUELOBBY commands go to the network manager. Anything else, including
	/// null info or an empty command, redirects to the lobby.
	/// </summary>
	public void AlertActionListener(AlertDialogInfo aInfo)
	{		
		if(aInfo != null && !string.IsNullOrEmpty(aInfo.command))
		{
			if("SPORTSLOBBY".Equals(aInfo.command) || "LEAGUELOBBY".Equals(aInfo.command))
			{
				GarsaVikNetworkManager.AlertDialogActionListener(aInfo);
				return;
			}
		}
		ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, aInfo, SylaTixtate.GameLobby.Lobby);
	}
}
