/*
 * Loads the slot lobby. LoadView shows the status dialog, marks the load as pending and requests
 * the lobby. On a successful, parsable reply, the listener keeps the response and opens the lobby
 * view with the parsed data, and IsLoadViewProcessed becomes true after any reply.
 */
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Notifications;
using UnityEngine;

public class SlotLobbyLoader : AbstractLoadView
{
    public override void LoadView(params object[] pList)
    {
        StatusDialog.Show();

        IsLoadViewProcessed = false;
        var req = CasinoSlotRequest.CreateSlotLobbyRequest(LoadViewListener);
        req.SendReq();
    }

   
    public override void LoadViewListener(HTTPResponse httpResponse)
    {
        switch (httpResponse.responseStatus)
        {
            case ResponseStatus.Success:

                string data = httpResponse.responseData;
                CasinoSlotRequest.GetSlotLobbyResponse slotLobbyResponse = CasinoSlotRequest.GetSlotLobbyResponse.Parse(httpResponse.responseData);
                if (slotLobbyResponse != null)
                {
                  
                    mResponseData = httpResponse;

                    // The parsed object, not the raw text, is passed as the view switch data.
                    ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView,ViewLoadProperty.ViewSwitchData(slotLobbyResponse));
                        }
                        break;
                
        }

        IsLoadViewProcessed = true;
    }
}
