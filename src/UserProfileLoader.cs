/*
 * Loads the user profile screen. LoadView shows a status dialog and sends the get-profile request
 * with LoadViewListener as its callback, and a successful response goes to ViewController to open
 * the UserProfile view with the response as switch data.
 */
using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.UI;
using GarsaVik.UserProfileInfo;
using GarsaVik.HTTPService;

public class UserProfileLoader:AbstractLoadView
{
	
	#region OVERRIDED_METHODS
	
	public override void LoadView (params object[] pList)
	{
		StatusDialog.Show();
		UserProfileRequestHandler.CreateGetUserProfileRequest(LoadViewListener).SendReq();
	}
	
	public override void LoadViewListener (HTTPResponse httpResponse)
	{
		// Every branch clears mResponseData and sets IsLoadViewProcessed. Only the non-success
		// branches hide the status dialog here, and Fail and ServerError also show the response's
		// alert when one is present.
		switch(httpResponse.responseStatus)
		{
		case ResponseStatus.Success:

			{
				ViewController.pInstance.LoadView(SylaTixtate.UserProfile.UserProfile,  ViewLoadProperty.ViewSwitchData(httpResponse), ViewLoadProperty.ViewLoadHandler(this)); 
				mResponseData = null;
				IsLoadViewProcessed = true;
			}
			break;
		case ResponseStatus.Fail:
			if (httpResponse.alertinfo != null)
				AlertDialog.Create(httpResponse.alertinfo);

			mResponseData = null;
			IsLoadViewProcessed = true;
			StatusDialog.Hide();
			break;
			
		case ResponseStatus.ServerError:
			if (httpResponse.alertinfo != null)
				AlertDialog.Create(httpResponse.alertinfo);
			mResponseData = null;
			IsLoadViewProcessed = true;
			StatusDialog.Hide();
			break;
			
		default:
			JalvabexUtils.Log("default : "+httpResponse.responseData.ToString(), Log.EVERYTHING);
			mResponseData = null;
			IsLoadViewProcessed = true;
			StatusDialog.Hide();
			break;
		}
	}
	
	#endregion OVERRIDED_METHODS
}
