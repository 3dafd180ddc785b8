/*
 * Provides a login request that reports provider code TWT and builds a sign-in call from the
 * result of a third-party Twitter authentication. Login stores the response handler and GPS data,
 * then immediately reports Failed with the server-login alert. SignUp throws
 * NotSupportedException. TwitterAuthResponseListener uses the stored handler and GPS: a 200 status
 * sends the sign-in request through AuthService, and other statuses either do nothing or report a
 * failure to the handler.
 */
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService;
using HttpRefactoring;
using GarsaVik.Plugin.Authentication;
using GarsaVik.Notifications;
using GarsaVik.Asset;

public class TwitterLoginRequest : LoginRequest
{
    private const string mSigupVersion = null;
    private ILoginResponseHandler mRequestCallback;

    private GPS mGps;

    /// <summary>
    /// Instances are ScriptableObjects, so they come from CreateInstance followed by Init rather
    /// than from a constructor.
    /// </summary>
    public static TwitterLoginRequest CreateRequest()
    {
        TwitterLoginRequest request = ScriptableObject.CreateInstance<TwitterLoginRequest>();
        request.Init();
        return request;
    }

    public override void SignUp(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
    {
        throw new System.NotSupportedException("Twitter sign-up is not supported.");
    }

    public override void Login(ILoginCredentials loginCredentials, ILoginResponseHandler responseHandler, GPS gps = null)
    {
        mRequestCallback = responseHandler;
        mGps = gps;

        // The handler and GPS stored above remain available to TwitterAuthResponseListener, even
        // though this call reports failure immediately.
        mRequestCallback.LoginResponse(LoginStatus.Failed, AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERR_HTTP_SERVER_LOGIN"), null));
    }

    public override ILoginResponseHandler RequestCallback
    {
        get { return mRequestCallback; }
    }

    public override string Provider
    {
        get
        {
            return "TWT";
        }
    }

    /// <summary>
    /// A null response is ignored. Status 200 builds a /user/signin request from client identity,
    /// device and app data, transaction data, optional GPS JSON, user id and token with secret,
    /// then sends it. Statuses 201 to 204 do nothing. 800 and every other code report Failed with
    /// the plugin's error message, or the localized cancelled text when there is none.
    /// </summary>
    public void TwitterAuthResponseListener(ThirdPartyAuthPluginResponse response)
    {
        if (response != null)
        {
            switch (response.StatusCode)
            {
                case 200:
                    {
                        // SUCCESS
                        SetRequestMethod("/user/signin", null);
                        AddData(GarsaVik.NetworkServices.HTTPService.HTTPParamKey.ClientIdentity);
                        AddData(GarsaVik.NetworkServices.HTTPService.HTTPRequestData.Udid, GarsaVik.NetworkServices.HTTPService.HTTPRequestData.AppIdentity, GarsaVik.NetworkServices.HTTPService.HTTPRequestData.AppVersion, GarsaVik.NetworkServices.HTTPService.HTTPRequestData.PushNotificationToken);
                        AddData(HttpRefactoring.AuthRequest.GenerateTransactionData());
                        // GPS JSON is added only when Login received a non-null GPS value.
                        if (mGps != null)
                            AddData(GarsaVik.NetworkServices.HTTPService.HTTPRequestData.GetGpsJson(mGps));
                        SetUserID(response.Authentication.UserID);
                        SetTokenWithSecret(response.Authentication.AccessToken, response.Authentication.Secret);
                        StatusDialog.Show();

                        GarsaVik.NetworkServices.HTTPService.Auth.AuthService.Instance.SendAuthRequest(this);
                    }
                    break;
                case 201:
                case 202:
                case 203:
                case 204:
                    break;
                case 800:
                default:
                    {
						PickitUtils.Log("Twitter Login Failed.", LogID.Debug);
                        GarsaVik.Notifications.AlertDialogInfo alertInfo = null;
                        if (response != null && response.Error != null && string.IsNullOrEmpty(response.Error.Message) == false)
                        {
                            alertInfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(response.Error.Message, null);
                        }
                        else
                        {
                            alertInfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOGIN_CANCELLED"), null);
                        }
                        // mRequestCallback is set only by Login, so this path needs Login to have
                        // run on this instance first.
                        mRequestCallback.LoginResponse(LoginStatus.Failed, alertInfo);
                    }
                    break;
            }
        }

    }
}
