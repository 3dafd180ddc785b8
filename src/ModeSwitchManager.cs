/*
 * Handles switching the user between social and fantasy play modes through a singleton that is
 * created lazily and kept across scene loads. In the button path, OnClickSwitchToFantasy shows a
 * status dialog and asks for a location. A GPS fix leads to OnClickSwitchMode, which offers a
 * download link in an alert. DoSwitchMode sends a change-play-mode request; on success
 * ChangePlayModeListener stores the session token and starts SwitchToGameList, which may show the
 * terms of service before loading the scene picked by _CurrentScene. The SwitchMode coroutine
 * sends the request separately and waits until SwitchModeListner clears mIsProcessing or a timeout
 * passes.
 */
using UnityEngine;
using GarsaVik;
using GarsaVik.NetworkServices;
using GarsaVik.Auth.Request;
using GarsaVik.Notifications;
using System.Collections;
using System.Collections.Generic;
using GarsaVik.NetworkServices.HTTPService.Auth;

public class ModeSwitchManager : MonoBehaviour
{
    /// <summary>
    /// Set by OnClickSwitchMode. SOC becomes FAN and FAN becomes SOC. Any other mode keeps the
    /// value from an earlier call.
    /// </summary>
    string mode = string.Empty;
    #region INSpectorConditions

    public UIButton	    												 _FantasyBtn                 = null;
	/// <summary>
	/// Set in the inspector. It decides which view SetRedirectFantasyScenes loads after a
	/// successful switch to FAN.
	/// </summary>
	public 	FanBtnListOfScene 											 _CurrentScene				= 	FanBtnListOfScene.Lobby;//intialize scene at export time

    #endregion

    #region globalproperties

    /// <summary>
    /// SwitchMode sets this true while its request is pending. SwitchModeListner and OnDestroy
    /// clear it, which ends the wait loop.
    /// </summary>
    public      bool                                                     mIsProcessing               = false;
    /// <summary>
    /// Invoked first in SwitchToGameList, before the mode is checked or any redirect happens.
    /// </summary>
    public ReciverCallBackOnSucess                                       _CallBackOnSucess           = null; 
    #endregion
    #region SingletonImp

    
    private static ModeSwitchManager                                    													pInstance;
	public enum FanBtnListOfScene 
	{
		Lobby,GameSelect,ActiveGames
	}
    
    #endregion

    #region SetGetFunctions
	
	private void Awake()
	{
        // The fantasy button starts hidden, and SetRedirectFantasyScenes hides it again after
        // navigation.
        SetActiveFantasyBtn(false);
	}
	
	#region sceneSpecificCalls
	/// <summary>
	/// Hides the status dialog, loads the view for _CurrentScene, hides the button, then shows at
	/// most one alert. A non-empty server message on the response wins. Otherwise RMG shows
	/// nothing, and FAN or SOC shows its localized notice.
	/// </summary>
	private void SetRedirectFantasyScenes(AuthResponse authRes)
	{
					
		StatusDialog.Hide();
		switch(_CurrentScene)
		{
			case FanBtnListOfScene.Lobby:
			ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);

            
			break;
			case FanBtnListOfScene.GameSelect:
			ViewController.pInstance.LoadViewWithRequest.LoadGameSelect("PLAYBYPLAY");
			break;
			case FanBtnListOfScene.ActiveGames:
			ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY");
			break;
		}
        SetActiveFantasyBtn(false);
		
		// For example, a response carrying a UserAccOrPlayMode message shows that text even when
		// the mode is FAN.
		if(authRes != null && authRes.UserAccOrPlayMode != null && !string.IsNullOrEmpty(authRes.UserAccOrPlayMode.Message))
		{
			AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(authRes.UserAccOrPlayMode.Message));
		}
		else
		{
			if(UserProperty.CurUserPlayMode == UserPlayMode.RMG)
			{
				return;
			}
			else if(UserProperty.CurUserPlayMode == UserPlayMode.FAN)
			{
				AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("YOUR_IN_FANTASY_MODE_ALERT")));
			}
			else if(UserProperty.CurUserPlayMode == UserPlayMode.SOC)
			{
				AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("PLAYMODE_SOCIAL_DESC")));
			}
		}
	}
    private void SetActiveFantasyBtn(bool pState)
    {
        if(_FantasyBtn != null)
        {
            _FantasyBtn.gameObject.SetActive(pState);
        }
    }
	#endregion

    #region singletonProperties
    public delegate void ReciverCallBackOnSucess();
   public static ModeSwitchManager Instance
   {
	   get 
	   {
		   if(pInstance == null)
		   {
			   // Only the first access creates the object. Awake never assigns pInstance, so a
			   // manager placed in a scene is not the one this property returns.
			   pInstance = new GameObject("ModeSwitchManager").AddComponent(typeof(ModeSwitchManager)) as ModeSwitchManager;
			   DontDestroyOnLoad(pInstance.gameObject);
		   }
		   return pInstance;
	   }
   }
    #endregion
	

	#region CustomerFunctions
    #region NewButtons

    public void OnClickSwitchToFantasy()
    {
        StatusDialog.Show();
        // The location result arrives later in GpsListner, and the status dialog stays up until
        // then.
        GarsaVik.LocationService.LocationManager.Instance.GetLocationData(GpsListner);
    }
    private void GpsListner(GPS gpsData)
    {
        // A null GPS result means no location was obtained, so the dialog is hidden and no switch
        // is offered.
        if (gpsData != null)
        {
            OnClickSwitchMode();
        }
        else
        {
            StatusDialog.Hide();
        }
    }

	public void OnClickSwitchMode()
	{
        // These two checks run one after the other, but the first does not change CurUserPlayMode,
        // so at most one of them assigns.
        if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
        {
            mode = UserPlayMode.FAN.ToString();
        }
        if (UserProperty.CurUserPlayMode == UserPlayMode.FAN)
        {
            mode = UserPlayMode.SOC.ToString();
        }
        List<AlertDialogAction> actions = new List<AlertDialogAction>();
        // The CONTINUE action carries a URL command and the download link as its value. Both
        // actions are handled by GarsaVikNetworkManager.AlertDialogActionListener, not by this
        // class.
        AlertDialogAction OkAction = new AlertDialogAction() { Button = AlertButton.CONTINUE, 
            Command = "URL", Values = new List<string>(){"https://downloads.example/android/fantasyapp.apk"} };
        actions.Add(OkAction);
        AlertDialogAction CancelAction = new AlertDialogAction() { Button = AlertButton.CANCEL, Command = string.Empty };
        actions.Add(CancelAction);
        var aInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("GETFANTASY_APPSTORE"), actions, GarsaVikNetworkManager.AlertDialogActionListener);
        AlertDialog.Create(aInfo);
        
	}


    /// <summary>
    /// Without responseCB the answer goes to the manager's own listener.
    /// </summary>
    public static void DoSwitchMode(HTTPResponseDelegate responseCB = null)
    {
        StatusDialog.Show();
        // Starts empty, so a play mode that is neither SOC nor FAN sends the request with an empty
        // mode string.
        string mode = string.Empty;
        if (UserProperty.CurUserPlayMode == UserPlayMode.SOC)
        {
            mode = UserPlayMode.FAN.ToString();
        }
        if (UserProperty.CurUserPlayMode == UserPlayMode.FAN)
        {
            mode = UserPlayMode.SOC.ToString();
        }

        // With no callback, the response goes to ChangePlayModeListener on Instance, and this
        // access can create the singleton.
        if (responseCB == null)
        {
            SendAuthRequest.ChangePlayMode(mode, Instance.ChangePlayModeListener);
        }
        else
        {
            SendAuthRequest.ChangePlayMode(mode, responseCB);
        }
    }

    /// <summary>
    /// Only the command "CONTINUE" acts. It shows the status dialog, calls
    /// LobbyManager.OnClickRegisteredUser and then logs out. Any other command does nothing.
    /// </summary>
    void AlertDialogActionListener_SwitchMode(AlertDialogInfo alertInfo)
    {
        if (alertInfo.command == "CONTINUE")
        {
            StatusDialog.Show();
            LobbyManager.OnClickRegisteredUser();
            AuthService.LogoutApp(false);
        }
    }
    IEnumerator SwitchToGameList(AuthResponse authRes)
    {
        UserPlayMode prevUpm = UserProperty.CurUserPlayMode;
        if (_CallBackOnSucess != null)
        {
            _CallBackOnSucess();
        }
        // Only the FAN mode continues to the redirect. For any other mode the status dialog is
        // simply hidden.
        if (UserProperty.CurUserPlayMode == UserPlayMode.FAN)
        {
            if (UserProperty.IsTOSRequiered)
            {
                WebViewController.Init(this.gameObject, Localization.Get("TERMS_OF_SERVICE_TITLE"), Constants.TERMS_OF_SERVICES
                    , WebViewController.WebViewType.TermsOfService, false);
            }

            // Waits one frame at a time while the web view is open. If the terms are still
            // required after it closes, the download alert is shown again instead of the redirect.
            while (WebViewController.IsActive)
            {
                yield return null;
            }
            if (UserProperty.IsTOSRequiered)
            {
                OnClickSwitchMode();
                yield break;
            }
            SetRedirectFantasyScenes(authRes);
        }
        else
        {
            StatusDialog.Hide();
        }
    }

    private void ChangePlayModeListener(HTTPResponse response)
    {
        switch(response.responseStatus)
        {
            case ResponseStatus.Success :
                AutheticationResponse responseData = AutheticationResponse.ToJson(response.responseData);
                // Success needs a non-empty GarsaVik token and no UserAccess error message. The
                // token is then saved under "SESID" before the scene switch starts.
                if(responseData != null && responseData.SessionInfo.GarsaVikToken != null && responseData.SessionInfo.GarsaVikToken.Length > 0
                && string.IsNullOrEmpty(responseData.SessionInfo.UserAccess.ErrorMsg))
                {
                    PlayerPrefs.SetString("SESID",responseData.SessionInfo.GarsaVikToken);
                    PlayerPrefs.Save();
                    // The coroutine is started by its name with responseData as its one argument,
                    // so renaming SwitchToGameList would stop this call from starting it.
                    StartCoroutine("SwitchToGameList", responseData);
                }
                else if(responseData != null && !string.IsNullOrEmpty(responseData.SessionInfo.UserAccess.ErrorMsg))
                {
                    // An access error is shown with a single OK button whose command is "LOGIN".
                    AlertDialogAction OkAction = new AlertDialogAction(){Button = AlertButton.OK, Command = "LOGIN"};
                    AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertWithActions(responseData.SessionInfo.UserAccess.ErrorMsg, new List<AlertDialogAction>(){OkAction}, GarsaVikNetworkManager.AlertDialogActionListener);
                    AlertDialog.Create(aInfo);
                }
                break;
            case ResponseStatus.Fail :
            case ResponseStatus.ServerError :
                if(response.alertinfo != null)
                AlertDialog.Create(response.alertinfo);
                break;
        }
        // Runs for every status, including success. The status dialog is therefore hidden while
        // SwitchToGameList may still be waiting on the terms web view.
        StatusDialog.Hide();
    }
   
   public IEnumerator SwitchMode(string mode)
   {
        
        // If either stored coordinate is missing, an alert asks for location and the current mode
        // is yielded. Execution then goes on to the download alert.
        if (!PlayerPrefs.HasKey("LATITUDE") || !PlayerPrefs.HasKey("LONGITUDE"))
        {
            AlertDialogInfo alertInf = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("PLEASE_TURN_ON_LOCATION"));
            AlertDialog.Create(alertInf);
            yield return UserProperty.CurUserPlayMode;
        }
        List<AlertDialogAction> actions = new List<AlertDialogAction>();
        AlertDialogAction OkAction = new AlertDialogAction()
        {
            Button = AlertButton.CONTINUE,
            Command = "URL",
            Values = new List<string>(){"https://downloads.example/android/fantasyapp.apk"}
        };
        actions.Add(OkAction);
        AlertDialogAction CancelAction = new AlertDialogAction() { Button = AlertButton.CANCEL, Command = string.Empty };
        actions.Add(CancelAction);
        var aInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("GETFANTASY_APPSTORE"), actions, GarsaVikNetworkManager.AlertDialogActionListener);
        AlertDialog.Create(aInfo);


       // Hands the current mode to the caller's iteration. The request below is sent only when the
       // coroutine is advanced again.
       yield return UserProperty.CurUserPlayMode; 

       mIsProcessing = true;
        SendAuthRequest.ChangePlayMode(mode, SwitchModeListner);
        
        // The wait ends when SwitchModeListner clears mIsProcessing or when TimeOut reports that
        // DEEPLINK_PROCESS_TIMEOUT has passed, whichever comes first.
        TimeOut timeout = new TimeOut(Constants.DEEPLINK_PROCESS_TIMEOUT);
        while (mIsProcessing && !timeout.mIsTimeExceeded)
        {
			
            yield return null;
        }

       // The last yielded value is the play mode as it stands after the request or the timeout.
       yield return UserProperty.CurUserPlayMode; 


   }

   /// <summary>
   /// On Fail or ServerError, the dialog is hidden and the alert shown only when alertinfo is
   /// present. The pending flag is cleared after every status.
   /// </summary>
   public void SwitchModeListner(HTTPResponse response)
   {
       switch (response.responseStatus)
       {
           case ResponseStatus.Success:
               AutheticationResponse responseData = AutheticationResponse.ToJson(response.responseData);
               break;
           case ResponseStatus.Fail :
           case ResponseStatus.ServerError :
		           if(response.alertinfo != null)
                   {
                       StatusDialog.Hide(); 
                       AlertDialog.Create(response.alertinfo);
                   }
		
		           break;
       }
       mIsProcessing = false;
   }
   void OnDestroy()
   {
	   // Clearing the flag lets any wait loop in SwitchMode stop at its next check.
	   mIsProcessing = false;
   }
	
	#endregion
	#endregion
	#endregion
}
