/*
 * Requests the game-lobby list and chooses which view to open from the reply. LoadView reads an
 * optional bool flag, shows the status dialog and posts a GET_GAMELOBBY_LIST_V2 request carrying
 * the stored session token. LoadViewListener receives the reply. With exactly one sport and no
 * force flag, it opens league selection through a LeagueLoader; with more sports, or when forced,
 * it opens the sports lobby with the parsed items. Every branch of the listener ends by clearing
 * LoadViewRequestHandler.slLoader and setting IsLoadViewProcessed.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using GarsaVik.HTTPService;

public class SportsLobbyLoader : AbstractLoadView {
	/// <summary>
	/// When true, the sports lobby is shown even if only one sport exists. It keeps its last value
	/// across calls that pass no bool.
	/// </summary>
	private bool forceToSportsLobby;
	public SportsLobbyLoader() {}

	public override void LoadView(params object[] pList) {
		// LoadView needs at least one argument, because indexing pList[0] throws on an empty
		// array.
		if (pList [0] != null && pList [0] is bool) {
			forceToSportsLobby = (bool)pList [0];
		}
		StatusDialog.Show ();

		HTTPRequest httpRequest = new HTTPRequest ();
		httpRequest.requestMethod = HTTPRequestMethod.GET_GAMELOBBY_LIST_V2;
		httpRequest.responseCB =  new HTTPResponseDelegate(LoadViewListener);
		SimpleJSON.JSONNode jsonRootNode = SimpleJSON.JSONNode.Parse ("{}");
		jsonRootNode.Add ("garsaVikToken", PlayerPrefs.GetString ("SESID"));
		httpRequest.jsonData = jsonRootNode.ToString ();
		HTTPManager.Instance.PostRequest (httpRequest, 60, true);
	}

	public override void LoadViewListener (HTTPResponse httpResponse) {
		switch (httpResponse.responseStatus) {
		case ResponseStatus.Success:
			if (httpResponse.responseData != null) {
				// The raw response is cached before parsing, even when it turns out to contain no
				// sports.
				UserProperty.SportsListResponse = httpResponse.responseData;
				GarsaVik.SportsLobby.SportsLobbyItems sportsLobbyItems = JsonUtility.FromJson<GarsaVik.SportsLobby.SportsLobbyItems> (httpResponse.responseData);
				if (sportsLobbyItems != null && sportsLobbyItems.sports.Count > 0) {
					// Example: one sport with one league opens league selection with loadeUserGame
					// true and that league's ID. One sport with three leagues passes only the
					// sport name, with loadeUserGame false.
					if (sportsLobbyItems.sports.Count == 1 && !forceToSportsLobby) {
						if (sportsLobbyItems.Sports [0].LeagueList.Count == 1) {
							LeagueLoader loader = new LeagueLoader ();
							loader.loadeUserGame = true;
							loader.leagueId = sportsLobbyItems.Sports[0].LeagueList[0].LeagueId;
							loader.sportName = sportsLobbyItems.Sports [0].SportsName;
							ViewController.pInstance.LoadView (SylaTixtate.LeagueSelection.LeagueSelect, ViewLoadProperty.ViewSwitchData (loader));
							LoadViewRequestHandler.slLoader = null;
							IsLoadViewProcessed = true;
							// This early return skips the StatusDialog.Hide call at the end. The
							// lobby branch below returns the same way.
							return;
						} else {
							// This branch does not return, so it falls through to the common
							// cleanup, which also hides the status dialog.
							LeagueLoader loader = new LeagueLoader ();
							loader.loadeUserGame = false;
							loader.sportName = sportsLobbyItems.Sports [0].SportsName;
							ViewController.pInstance.LoadView (SylaTixtate.LeagueSelection.LeagueSelect, ViewLoadProperty.ViewSwitchData (loader));
						}

					} else {
						ViewController.pInstance.LoadView (SylaTixtate.SportsLobby.SportsLobby, ViewLoadProperty.ViewSwitchData (sportsLobbyItems));
						LoadViewRequestHandler.slLoader = null;
						IsLoadViewProcessed = true;
						return;
					}
				}
			} else {
				// A success with no data shows an error alert. Its first action is replaced by an
				// OK button tagged "LOGIN", which is handled by
				// GarsaVikNetworkManager.AlertDialogActionListener.
				AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertDialog (Localization.Get ("ERROR_LOG_GETTING_GAMESLIST"));
				AlertDialogAction alertAction = new AlertDialogAction (AlertButton.OK, "LOGIN");
				info.message.Actions [0] = alertAction;
				info.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
				AlertDialog.Create (info);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			// An alert is shown only when the server supplied one. Its first action is
			// overwritten, so the alert must already have at least one action.
			if (httpResponse.alertinfo != null) {
				AlertDialogInfo info = httpResponse.alertinfo;
				AlertDialogAction alertAction = new AlertDialogAction (AlertButton.OK, "LOGIN");
				info.message.Actions [0] = alertAction;
				info.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
				AlertDialog.Create (info);
			}
			StatusDialog.Hide ();
			break;
		}
		// Shared cleanup for every path that did not return early, including unlisted statuses and
		// an empty sports list.
		StatusDialog.Hide ();
		LoadViewRequestHandler.slLoader = null;
		IsLoadViewProcessed = true;
	}
}
