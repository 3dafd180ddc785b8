/*
 * Requests the drive history of one user game and routes the reply. RequestDriveHistory shows the
 * status dialog and builds a JSON body from the session token stored under "SESID" and the game
 * id. It posts that body with DriveReqListener as the callback. A successful reply is handed to
 * the stored IBetHistoryLoader, while a failure or server error shows the alert and hides the
 * dialog.
 */
using UnityEngine;

public class BetHistoryLoader : MonoBehaviour {
	
	private IBetHistoryLoader mloader;
	
	public virtual void RequestDriveHistory (string userGameId, IBetHistoryLoader loader)
	{
		// A null loader keeps the one stored by an earlier call, so later requests can omit it.
		if (loader != null) {
			mloader = loader;
		}

		StatusDialog.Show ();

		SimpleJSON.JSONNode tRequest = SimpleJSON.JSONNode.Parse("{}");
		tRequest.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
		tRequest.Add("userGameId",userGameId);
		
		GarsaVik.HTTPService.HTTPRequest DriveListRequest = new GarsaVik.HTTPService.HTTPRequest();
		DriveListRequest.jsonData = tRequest.ToString();
		DriveListRequest.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.GET_GAME_PICK_HISTORY_DRIVE;
		DriveListRequest.requestType = GarsaVik.HTTPService.HTTPRequestType.POST;
		DriveListRequest.responseCB = DriveReqListener;
		
		GarsaVik.HTTPService.HTTPManager.Instance.PostRequest(DriveListRequest);
	}

	public virtual void DriveReqListener (HTTPResponse response)
	{
		switch (response.responseStatus) {
		case ResponseStatus.Success:
			// The status dialog is not hidden on success here; only the failure branch hides it.
			if(mloader!=null)
				mloader.BetHistoryReqListener(response);
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			if(response.alertinfo != null)
				GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
			StatusDialog.Hide();
			break;
		}
	}
}

public interface IBetHistoryLoader{
	void BetHistoryReqListener (HTTPResponse response);
}
