/*
 * Loads the first page of active games before a view is shown. LoadView takes a type string and an
 * optional bool from its arguments and posts the search. LoadViewListener keeps the reply in
 * mResponseData and hands it to the subclass's success or failure hook, and IsLoadViewProcessed
 * marks when that has happened.
 */
using GarsaVik.Notifications;
using GarsaVik.GamePlay;
using GarsaVik.GameDataFM;
using GarsaVik.HTTPService;
using UnityEngine;

public abstract class AbstractActiveGamesLoader : AbstractLoadView
{
    protected string type = string.Empty;
    protected bool mDoLoadGameSelect = false;

    public override void LoadView(params object[] pList)
    {
        IsLoadViewProcessed = false;
        // With no arguments no request is sent, so IsLoadViewProcessed stays false.
        if (pList != null && pList.Length > 0)
        {
            // The first argument must be a string (or null), or the cast throws.
            type = (string)pList[0];

            // The second argument is read only when it is a bool; otherwise mDoLoadGameSelect
            // keeps its value.
            if (pList.Length > 1 && pList[1] is bool)
            {
                mDoLoadGameSelect = (bool)pList[1];
            }
            GameSelectSearchRequest GameSelectSearchRequest = new GameSelectSearchRequest();
            GameSelectSearchRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
            GameSelectSearchRequest.fromIndex = 0;
            // A fixed first page, 0 to 10, independent of any pagination handler.
            GameSelectSearchRequest.toIndex = 10;
            GameSelectSearchRequest.gpt = Constants.GameModeType;
            HTTPRequest httpRequest = new HTTPRequest();
            httpRequest.jsonData = GameSelectSearchRequest.ToJSON;
            httpRequest.requestMethod = HTTPRequestMethod.SOCIAL_ACTIVE_GAMES_V2;
            httpRequest.requestType = HTTPRequestType.POST;
            httpRequest.responseCB = LoadViewListener;

            HTTPManager.Instance.PostRequest(httpRequest, 50);
        }
    }

    public override void LoadViewListener(HTTPResponse httpResponse)
    {
        switch (httpResponse.responseStatus)
        {
            case ResponseStatus.Success:
                mResponseData = httpResponse;

                OnLoadViewSuccess(mResponseData);

                break;
            case ResponseStatus.Fail:
                OnLoadViewFailed(httpResponse);
                break;
            case ResponseStatus.ServerError:
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError, httpResponse);
                break;
        }
        // Set after every reply, whichever branch ran.
        IsLoadViewProcessed = true;
    }

    public abstract void OnLoadViewSuccess(HTTPResponse response);

    public abstract void OnLoadViewFailed(HTTPResponse response);
}
