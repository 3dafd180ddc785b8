/*
 * Builds a Google sign-in request for the app's auth service from a third-party auth plugin
 * response. Login stores the response handler and the optional GPS, then reports a failed login
 * straight away with a localized server error. The sign-in request is built in
 * GooglePlusAuthResponseListener, which reads those stored fields. CreateRequest returns a
 * ScriptableObject instance that has already run Init.
 */
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.Notifications;
using HttpRefactoring;
using SimpleJSON;
using GarsaVik.Plugin.Authentication;

public class GoogleLoginRequest : LoginRequest
{
    public static GoogleLoginRequest CreateRequest()
    {
        GoogleLoginRequest request = ScriptableObject.CreateInstance<GoogleLoginRequest>();
        request.Init();
        return request;
    }

    public override void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
    {
        mRequestCallback = responseHandler;
        mGps = gps;
        mRequestCallback.LoginResponse(LoginStatus.Failed, AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERR_HTTP_SERVER_LOGIN")));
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
    override public string Provider { get { return "G+"; } }


    // Login using Gplus
    public void GooglePlusAuthResponseListener(ThirdPartyAuthPluginResponse response)
    {
        // Only a response that carries authentication data and has status code 200 goes on; every
        // other response is handled as a failure.
        if (response != null && response.Authentication != null && response.StatusCode == 200)
        {
            // Unlike the Facebook path, there is no conversion endpoint and no campaign code. The
            // user ID sent is the account email, and the token is the plugin's access token.
            SetRequestMethod("/user/signin", null);
            AddData(HTTPParamKey.ClientIdentity);
            AddData(HTTPRequestData.Udid, HTTPRequestData.AppIdentity, HTTPRequestData.AppVersion, HTTPRequestData.PushNotificationToken);

            AddData(GenerateTransactionData());

            if (mGps != null)
            {
                AddData(HTTPRequestData.GetGpsJson(mGps));
            }

            SetUserID(response.Authentication.Email);
            SetToken(response.Authentication.AccessToken);

            StatusDialog.Show();
            AuthService.Instance.SendAuthRequest(this);
        }
        else
        {
            PickitUtils.Log("Google Login Failed.", Private.Log.LOG_LEVELS.Verbose);
            AlertDialogInfo alertDialog = null;
            // The plugin's own error message is shown when it has one; otherwise the localized
            // cancelled text is used.
            if (response != null && response.Error != null && !string.IsNullOrEmpty(response.Error.Message))
            {
                alertDialog = AlertDialogInfo.GetSimpleAlertDialog(response.Error.Message);
            }
            else
            {
                alertDialog = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOGIN_CANCELLED"));
            }

            mRequestCallback.LoginResponse(LoginStatus.Failed, alertDialog);
        }
    }
}
