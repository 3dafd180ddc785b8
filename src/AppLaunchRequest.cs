/*
 * Builds the POST to /app/version that the app sends at launch, at the AUTH priority and with no
 * retries. The request carries client and app identity, the app version and the device id. It also
 * carries any stored tokens, a GPS fix when one is given, and transaction data when there is any.
 * The network is marked as authenticating only when the body is generated, and
 * AuthService.SFSResponse later reads that state to finish a login.
 */
using GarsaVik;
using GarsaVik.NetworkServices;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.Auth;
using HttpRefactoring;

using UnityEngine;

public class AppLaunchRequest : AuthRequest
{
    protected override int RetryAttemptsCount { get { return 0; } }

    public static AppLaunchRequest CreateRequest(GPS gps = null, HTTPResponseDelegate responseCB = null)
    {
        AppLaunchRequest request = ScriptableObject.CreateInstance<AppLaunchRequest>();
        request.Initialize(RequestType.POST, "/app/version", responseCB, null, HttpRequestPriority.AUTH);

        request.AddData(new HTTPParamKey[] { HTTPParamKey.ClientIdentity });
        request.AddData(new HttpRequestParameter[] { HTTPRequestData.AppVersion, HTTPRequestData.Udid, HTTPRequestData.AppIdentity });

        // Each token is added only when AuthService holds a non-empty stored value, so a first
        // launch with no saved session sends neither.
        if (AuthService.IsGarsaVikTockenAvailable)
        {
            request.AddData(new HTTPParamKey[] { HTTPParamKey.GarsaVikTocken });
        }

        if (AuthService.IsAuthTockenAvailable)
        {
            request.AddData(new HTTPParamKey[] { HTTPParamKey.AuthTocken });
        }

        // The GPS fix is sent as JSON and is left out when the caller passes none.
        if (gps != null)
        {
            request.AddData(new HttpRequestParameter[] { HTTPRequestData.GetGpsJson(gps) });
        }

        string transactionId = AuthRequest.GenerateTransactionData();
        // Null or empty transaction data adds nothing to the request.
        if (!string.IsNullOrEmpty(transactionId))
        {
            request.AddData(transactionId);
        }

        return request;
    }

    public override RequestData GeneratePostData(System.Collections.Generic.Dictionary<string, string> headers)
    {
        // Set here, as the body is built, rather than in CreateRequest, so a request that is
        // created but never sent leaves the network state alone.
        GarsaVik.NetworkServices.GarsaVikNetworkManager.NetworkState = NetworkState.AUTHENTICATING;
        return base.GeneratePostData(headers);
    }
}//end of class
