/*
 * Loads a slot game view. LoadView takes a game id and a provider from its arguments, shows the
 * status dialog and requests the game, and LoadViewListener picks the next view from the reply. A
 * reply with an HtmlUrl opens the web casino view; otherwise GameId "1", "3" and "4" each open
 * their own slot scene after setting its view data, and any other id is reported as invalid data.
 * IsLoadViewProcessed is false while the request is pending and true after any reply.
 */
using GarsaVik.Notifications;
using GarsaVik.Casino.Slot;
using UnityEngine;



public class SlotGameLoader : AbstractLoadView
{
    string gmid = string.Empty;
    string pvdr = string.Empty;

    public override void LoadView(params object[] pList)
    {

        // pList must hold at least two entries; a non-string entry is skipped, so the id from the
        // previous call is kept.
        if(pList[ 0 ] != null && pList[ 0 ] is string)
        {
            gmid = pList[ 0 ].ToString();
        }

        if (pList[1] != null && pList[1] is string)
        {
            pvdr = pList[1].ToString();
        }

        StatusDialog.Show();

        IsLoadViewProcessed = false;
        var req = CasinoSlotRequest.CreateSlotGameRequest(gmid, pvdr, LoadViewListener);
        req.SendReq();
    }

   
    public override void LoadViewListener(HTTPResponse httpResponse)
    {
        switch (httpResponse.responseStatus)
        {
            case ResponseStatus.Success:

                string data = httpResponse.responseData;
                SlotGameResponse response = SlotGameResponse.Parse(httpResponse.responseData);
                // Kept on every successful status, even when parsing below yields null.
                mResponseData = httpResponse;
                if (response != null)
                {

                    StatusDialog.Hide();

                    // HtmlUrl takes priority over GameId, so a reply with both goes to the web
                    // casino view with the full reply text.
                    if(!string.IsNullOrEmpty( response.HtmlUrl ))
                    {
                        ViewController.pInstance.LoadView(SylaTixtate.WebCasino.WebCasino, ViewLoadProperty.ViewSwitchData(httpResponse.responseData), ViewLoadProperty.ViewLoadHandler(this));
                    }
                    else if(response.GameId == "1")
                    {
                        SylaTixtate.SlotMachine.SetViewData(response.GameId);
                        ViewController.pInstance.LoadView(SylaTixtate.SlotMachine.SlotScene, ViewLoadProperty.ViewSwitchData(httpResponse.responseData), ViewLoadProperty.ViewLoadHandler(this));

                    }else if(response.GameId == "3")
                    {
                        SylaTixtate.SlotMachine3x1.SetViewData(response.GameId);
                        ViewController.pInstance.LoadView(SylaTixtate.SlotMachine3x1.SlotScene3x1, ViewLoadProperty.ViewSwitchData(httpResponse.responseData), ViewLoadProperty.ViewLoadHandler(this));
                    }
                    else if (response.GameId == "4")
                    {
                        SylaTixtate.SlotMachine3x3.SetViewData(response.GameId);
                        ViewController.pInstance.LoadView(SylaTixtate.SlotMachine3x3.SlotScene3x3, ViewLoadProperty.ViewSwitchData(httpResponse.responseData), ViewLoadProperty.ViewLoadHandler(this));
                    }
                    else
                    {
                        // A parsed reply with an unrecognised GameId is reported through the same
                        // invalid-data path as an unparsable reply.
                        ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData, AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERR_HTTP_SERVER_INTERNAL")));
                    }
                }
                else
                {
                    ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData,AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERR_HTTP_SERVER_INTERNAL")));
                }
                break;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:

                StatusDialog.Hide();
                // Fail and ServerError share one path that hides the dialog and passes the whole
                // response to the error handler.
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError, httpResponse);
               
                break;
        }

        IsLoadViewProcessed = true;
    }
}
