using UnityEngine;
/// <summary>
/// class that handles all authentications.
/// </summary>
public class SocialLogin : MonoBehaviour
{
	public GameObject _SocialParentGO;
	public GameObject _FaceBookLoginBtn;
	public GameObject _GPlusLoginBtn;
	public GameObject _TwitterLoginBtn;
	public LoginSceneManager _SceneManagerReference;
	public GarsaVik.Auth.Request.AuthRequest mAuthRequestCache;
	
#if (UNITY_ANDROID && !UNITY_EDITOR)
	private static AndroidJavaObject activityContext;
	private static AndroidJavaClass activityClass;
#endif
	
    /// <summary>
    /// Called on start; enables the social login.
    /// </summary>
	void Start()
	{
		EnableSocialLogin();
	}
	
	/// <summary>
    /// Enables the social login.
    /// </summary>
	void EnableSocialLogin()
	{
		_SocialParentGO.SetActive(true);
        if (_TwitterLoginBtn != null)
        {
            _TwitterLoginBtn.SetActive(false);
        }
        if (_GPlusLoginBtn != null)
        {
            _GPlusLoginBtn.SetActive(false);
        }
	}
	
	/// <summary>
    /// listeners when you click on the facebook button.
    /// </summary>
	public void OnClickFacebook()
	{
		if (_SceneManagerReference != null)
		{
			FacebookLoginRequest loginRequest = FacebookLoginRequest.CreateRequest();
            loginRequest.Login(_SceneManagerReference, _SceneManagerReference);
		}
        else
        {
            PickitUtils.Log("/!\\ _SceneManagerReference Missing.", LogID.Debug);
        }
	}

    /// <summary>
    /// function that listens for verify token.
    /// </summary>
    void VerifySocialTokenListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                {
                    PickitUtils.Log("success", LogID.Debug);
                    
                    
                    Constants.isGuestUser = false;

                    // Save Login details
					AutheticationResponse renResp = AutheticationResponse.ToJson(response.responseData);
                    if (renResp != null && renResp.SessionInfo.GarsaVikToken != null && renResp.SessionInfo.GarsaVikToken.Length > 0 && string.IsNullOrEmpty(renResp.SessionInfo.UserAccess.ErrorMsg))
                    {
						PlayerPrefs.SetString("SESID", renResp.SessionInfo.GarsaVikToken);
						PlayerPrefs.SetString("zone", renResp.LobbyConnect.ZoneName);
						PlayerPrefs.SetString("ACC_TYPE", renResp.SessionInfo.AccountType);
						PlayerPrefs.SetString("IP", renResp.LobbyConnect.IP);
						PlayerPrefs.SetInt("PORT", renResp.LobbyConnect.Port);
						if (renResp != null && renResp.SessionInfo.UserAccess.UserAccOrPlayMode != null 
						    && renResp.SessionInfo.UserAccess.UserAccOrPlayMode.Mode != null 
						    && renResp.SessionInfo.UserAccess.UserAccOrPlayMode.Mode.Length > 0)
						{
							// Set User play mode
							PlayerPrefs.SetString("USER_PLAY_MODE", renResp.SessionInfo.UserAccess.UserAccOrPlayMode.Mode);
						}
						if (renResp != null && renResp.SessionInfo.UserAccess.UserAccOrPlayMode != null 
						    && renResp.SessionInfo.UserAccess.UserAccOrPlayMode.Mode != null 
						    && renResp.SessionInfo.UserAccess.UserAccOrPlayMode.Mode.Length > 0)
						{
							// Set User access mode
							PlayerPrefs.SetString("USER_ACCESS_MODE", renResp.SessionInfo.UserAccess.UserAccOrPlayMode.Mode);
						}
						UserProperty.UDID_EXTERNAL = renResp.UserInfo.ExternalUuid;
                        PickitUtils.Log("account type : " + renResp.SessionInfo.AccountType, LogID.Debug);
                        PickitUtils.Log("SFSConnect", LogID.Debug);
                        SFSAbstract.SFSManager.RequestHandler.ConnectSfs(renResp.LobbyConnect.IP, renResp.LobbyConnect.Port, true, true);
                    }
					else if(renResp != null && !string.IsNullOrEmpty(renResp.SessionInfo.UserAccess.ErrorMsg))
					{
						StatusDialog.Hide();
						GarsaVik.Notifications.AlertDialogAction terms = new GarsaVik.Notifications.AlertDialogAction(GarsaVik.Notifications.AlertButton.OK, "LOGIN");
						GarsaVik.Notifications.AlertDialogInfo alert = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertWithActions(renResp.SessionInfo.UserAccess.ErrorMsg, new System.Collections.Generic.List<GarsaVik.Notifications.AlertDialogAction>(){terms}, GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener);
						GarsaVik.Notifications.AlertDialog.Create(alert);
					}
					else
					{
						StatusDialog.Hide();
					}
                    
                } break;
            case ResponseStatus.Fail:
                {
					if (response.alertinfo != null)
					{
						GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
					}
					StatusDialog.Hide();
                } break;
            case ResponseStatus.ServerError:
            {
                    if (response.httpStatusCode >= 404 && mAuthRequestCache != null)
                    {
                        GarsaVik.Notifications.AlertDialogAction retry = new GarsaVik.Notifications.AlertDialogAction(GarsaVik.Notifications.AlertButton.RETRY, "RETRY");
                        GarsaVik.Notifications.AlertDialogAction clear = new GarsaVik.Notifications.AlertDialogAction(GarsaVik.Notifications.AlertButton.CANCEL, "CLEAR");
            
						GarsaVik.Notifications.AlertDialogInfo alert = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERR_HTTP_SERVER_LOGIN"), new System.Collections.Generic.List<GarsaVik.Notifications.AlertDialogAction>(){retry, clear}, SocialRetryActionLisner);
						GarsaVik.Notifications.AlertDialog.Create(alert);

						StatusDialog.Hide();
                        return;
                    }
					
					if (response.alertinfo != null)
					{
						if (response.alertinfo.message.Actions[0].Button == GarsaVik.Notifications.AlertButton.OK)
						{
							response.alertinfo.message.Actions[0].Command = "CLEAR";
							response.alertinfo.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
						}
						GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
					}

                    StatusDialog.Hide();
                } break;
            default:
                {
                    PickitUtils.Log("failed : " + response.httpErrorText, LogID.Debug);
                    StatusDialog.Hide();
                } break;
        }

        mAuthRequestCache = null;
    }

    void SocialRetryActionLisner(GarsaVik.Notifications.AlertDialogInfo alertInfo)
    {
        switch (alertInfo.command)
        {
            case "RETRY":
                if (mAuthRequestCache != null)
                {
                    if (Constants.isGuestUser)
                    {
                        mAuthRequestCache.garsaVikToken = PlayerPrefs.GetString("SESID");
                        GarsaVik.Auth.Request.SendAuthRequest.ConvertGuestUserToRegisteredUser(mAuthRequestCache, VerifySocialTokenListener);
                    }
                    else
                    {
                        GarsaVik.Auth.Request.SendAuthRequest.VerifySocialTokenRequest(mAuthRequestCache, VerifySocialTokenListener);
                    }
                    StatusDialog.Show();
                }
                break;
            default:
                GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener(alertInfo);
                break;
        }

        mAuthRequestCache = null;
    }

	void OnDestroy()
	{
		mAuthRequestCache = null;
	}

}
