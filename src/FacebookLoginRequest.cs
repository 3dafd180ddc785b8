/*
 * Signs a user in through Facebook and forwards the resulting token to the app's auth service.
 * Login stores the response handler and the optional GPS, then asks the Facebook SDK for read
 * permissions. The SDK calls AuthenticationResultHandler, which builds either a sign-in or a
 * guest-conversion request, adds device, transaction and location data plus the Facebook user ID
 * and token, and sends it. A failure at either step reaches the stored handler as a localized
 * alert.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;

using Facebook.Unity;

using GarsaVik.Notifications;
using HttpRefactoring;
using SimpleJSON;
using GarsaVik.Plugin.Authentication;

public class FacebookLoginRequest : LoginRequest
{
    public static FacebookLoginRequest CreateRequest()
    {
        FacebookLoginRequest request = ScriptableObject.CreateInstance<FacebookLoginRequest>();
        request.Init();
        return request;
    }

    public override void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
    {
        mRequestCallback = responseHandler;
        mGps = gps;

        // Without an initialized SDK no login is attempted, and the handler receives a failure at
        // once.
        if (FB.IsInitialized)
        {
            List<string> permissions = new List<string>();
            permissions.Add("public_profile");
            permissions.Add("email");
            permissions.Add("user_friends");

            FB.LogInWithReadPermissions(permissions, AuthenticationResultHandler);
        }
        else
        {
            mRequestCallback.LoginResponse(LoginStatus.Failed, AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERR_HTTP_SERVER_LOGIN")));
        }
    }
    private const string mSigupVersion = null;
    private ILoginResponseHandler mRequestCallback;
    private GPS mGps;

    override public ILoginResponseHandler RequestCallback
    {
        get
        {
            return mRequestCallback;
        }
    }

    override public string Provider { get { return "FB"; } }


    public static bool ConvertUser()
    {
        // The notification state is reset before the session check, so it changes whether or not a
        // conversion starts.
        NotificationManager.State = NotificationState.FREE;
        // Conversion runs only for an active session whose provider equals GUST: the user is
        // converted, the session cleared and the signup view opened with FB as its switch data.
        if (AuthService.IsSessionActive && !string.IsNullOrEmpty(AuthService.Provider) && AuthService.Provider.Equals("GUST"))
        {
            AuthService.ConvertUser();
            AuthService.ClearSession(false, false);
            ViewController.pInstance.LoadView(SylaTixtate.Login.GARSAVIKSignup, ViewLoadProperty.ViewSwitchData("FB"));
            return true;
        }
        else
        {
            Debug.LogError(AuthService.IsSessionActive);
            Debug.LogError(AuthService.Provider);
            return false;
        }
    }

    private void AuthenticationResultHandler(IResult result)
    {
        // Success is judged by FB.IsLoggedIn rather than by the result object, so a cancelled
        // login and an error both take the failure branch.
        if (FB.IsLoggedIn)
        {
            // A pending conversion goes to the convert endpoint and also sends the language;
            // otherwise the plain sign-in endpoint is used.
            if (AuthService.IsProcessingUserConversion)
            {
                SetRequestMethod("/user/convert/guest/to/register", null);
                AddData(HTTPParamKey.Language);
            }
            else
            {
                SetRequestMethod("/user/signin", null);
            }
            AddData(HTTPRequestData.Udid,
                HTTPRequestData.AppIdentity,
                HTTPRequestData.AppVersion,
                HTTPRequestData.PushNotificationToken,
                    HTTPRequestData.CampaignCode
                );
            AddData(HTTPParamKey.ClientIdentity);
            AddData(GenerateTransactionData());

            if (mGps != null)
            {
                AddData(HTTPRequestData.GetGpsJson(mGps));
            }
            // The user ID and token string come from the SDK's current access token, which the
            // successful login has set.
            SetUserID(AccessToken.CurrentAccessToken.UserId);
            SetToken(AccessToken.CurrentAccessToken.TokenString);

            StatusDialog.Show();
            AuthService.Instance.SendAuthRequest(this);
        }
        else
        {
            PickitUtils.Log("Facebook Login Failed.", Private.Log.LOG_LEVELS.Verbose);
            AlertDialogInfo alertDialog = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOGIN_CANCELLED"));
            mRequestCallback.LoginResponse(LoginStatus.Failed, alertDialog);
        }
    }
}
