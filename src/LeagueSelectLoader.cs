/*
 * Loads the league selection view for one sport. LoadView reads an optional sport name from its
 * first argument, shows the status dialog and posts a GET_LEAGUE request with the session token
 * and that name. LoadViewListener parses a successful reply into a Sport. When it lists leagues,
 * LoadViewListener opens the league select view with a LeagueLoader holding the raw JSON. Whatever
 * the status, it then hides the dialog, clears LoadViewRequestHandler.lLoader and marks the load
 * as processed.
 */
using GarsaVik.HTTPService;
using SimpleJSON;
using GarsaVik.Notifications;
using UnityEngine;

public class LeagueSelectLoader : AbstractLoadView
{
	private string sportsName = string.Empty;
	public override void LoadView (params object[] pList)
	{
		// A null or non-string first argument keeps the previous sportsName, which starts empty.
		if (pList [0] != null && pList [0] is string) {
			sportsName = (string)pList [0];
		}

		StatusDialog.Show();
		
		HTTPRequest sportsRequest = new HTTPRequest();		
		sportsRequest.requestMethod = HTTPRequestMethod.GET_LEAGUE;
		sportsRequest.responseCB = LoadViewListener;

		JSONNode tRequest = JSON.Parse("{}");
		tRequest.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
		tRequest.Add("sportsName", sportsName);

		sportsRequest.jsonData = tRequest.ToString();

		HTTPManager.Instance.PostRequest(sportsRequest);
	}
	
	public override void LoadViewListener (HTTPResponse httpResponse)
	{
		switch (httpResponse.responseStatus) {
		case ResponseStatus.Success:
			if (httpResponse.responseData != null) {
				GarsaVik.SportsLobby.Sport sport = JsonUtility.FromJson<GarsaVik.SportsLobby.Sport>(httpResponse.responseData);
				// A sport with no leagues opens no view; the dialog is still hidden below.
				if (sport != null && sport.leagues.Count > 0) {
					LeagueLoader request = new LeagueLoader ();
					request.loadeUserGame = false;
					request.sportName = sport.SportsName;
					request.jsonData = httpResponse.responseData;
					ViewController.pInstance.LoadView(SylaTixtate.LeagueSelection.LeagueSelect, ViewLoadProperty.ViewSwitchData(request));
				}
			}
			else
			{
				// With no response data, an alert replaces its first action with an OK action
				// carrying "LOGIN" and routes the choice to the network manager's listener.
				AlertDialogInfo alertQFail = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOG_GETTING_GAMESLIST"));
				AlertDialogAction alertQRepeat = new AlertDialogAction(AlertButton.OK, "LOGIN");
				alertQFail.message.Actions[0] = alertQRepeat;
				alertQFail.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
				AlertDialog.Create(alertQFail);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(httpResponse.alertinfo != null)
			{
				AlertDialogInfo alertQFail = httpResponse.alertinfo;
				AlertDialogAction alertQRepeat = new AlertDialogAction(AlertButton.OK, "LOGIN");
				// The server's own alert gets the same OK action and listener as the empty-data
				// case.
				alertQFail.message.Actions[0] = alertQRepeat;
				alertQFail.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
				AlertDialog.Create(alertQFail);
			}
			StatusDialog.Hide();
			break;
		}
		// Runs after every status, so the loader is released and marked processed even when no
		// view was opened.
		StatusDialog.Hide();
		LoadViewRequestHandler.lLoader = null;
		IsLoadViewProcessed = true;
	}
}
