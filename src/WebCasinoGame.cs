/*
 * Scene manager for a web-hosted casino game. Awake registers this scene with ViewController.
 * UpdateView accepts only the web casino view and keeps the parsed game response when it has an
 * HTML URL; otherwise it redirects to the slot lobby. A "CasinoWallet" server message feeds the
 * rolling chip label. Before a popup, AllowPopupInit captures the web view as a screenshot and
 * puts it into the background image, and OnPopupInit then hides the web view.
 */
using GarsaVik;
using System;
using UnityEngine;
using GarsaVik.Casino.Slot;
using GarsaVik.GamePlay;

public class WebCasinoGame : GarsaVikSceneManager, ILazyLoader {

    #region EDITOR PROPERTIES
    public GameObject _HeaderGO;
    public UILableIncrementEffect _ChipBalanceLabel;
    public UISprite _HeaderSprite;
    public UI2DSprite _BGImg;
    #endregion 

    #region PRIVATE VARIABLES
    SlotGameResponse mCurrGameDetails;

    #endregion

    #region UNITY METHODS
    // Use this for initialization
    void Awake(){
        // Makes this instance the scene manager that ViewController sends view updates and server
        // responses to.
        ViewController.pInstance.GarsaVikSceneManager = this;
    }
    #endregion

    #region OVERRIDED METHODS
    public override UpdateViewStatus UpdateView(ViewID view, object data = null){

        if (view == SylaTixtate.WebCasino.WebCasino){
            if (data != null){
                // If parsing returns null, a previously stored response that has a URL still
                // satisfies the check below.
                SlotGameResponse resp = SlotGameResponse.Parse(data.ToString());
                if (resp != null){
                    JalvabexUtils.Log(resp.HtmlUrl,GAMETRACE.WEBCASINO);
                    mCurrGameDetails = resp;
                }

                if (mCurrGameDetails != null && !string.IsNullOrEmpty(mCurrGameDetails.HtmlUrl)){
           			return UpdateViewStatus.Complete;
                }
            }
            // A missing payload or URL still returns Complete, after first asking ViewController
            // to redirect to the slot lobby.
            ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection,SylaTixtate.SlotLobby.SlotLobbyView);
            return UpdateViewStatus.Complete;
        }

        // Any view other than the web casino view is refused.
        return UpdateViewStatus.Failed;
    }

    protected override void SFSResponseListner(ResponseStatus status,SFSAbstract.SFSResponseType type,string cmd = "Null",object data = null,string errorMsg = "Null"){

        switch (type){
            case SFSAbstract.SFSResponseType.ExtensionResponse:{
                    if (!string.IsNullOrEmpty(cmd)){
                        switch (cmd) {
                            // Only an extension response with the "CasinoWallet" command and
                            // non-null data is handled; every other message is ignored.
                            case "CasinoWallet": {
                                if(data != null){
                                    UpadteChipBalance(new CasinoWallet(data.ToString()));
                                }
                            }break;
                        }
                    }
                }
                break;
        }
    }
    #endregion

    #region PRIVATE METHODS
    void UpadteChipBalance(CasinoWallet walletData){
        if (_ChipBalanceLabel != null){
            // The cast to float drops whole units above 16,777,216 before the label floors the
            // value.
            _ChipBalanceLabel.ChipBalance = (float)walletData.ChipBalance;
        }
    }
    #endregion

    #region BUTTON EVENT HANDLERS

    public override void OnClickBackListener(){
        ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView);
    }

    public void OnClickShowWebView()
    {
        JalvabexUtils.Log("OnClickShowWebView()", GAMETRACE.WEBCASINO);
        WebViewController.Show();
        StatusDialog.Hide();
    }

    public void ShowAlertDiag(){
        GarsaVik.Notifications.AlertDialog.Create(GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog("Alert Created", null));
    }

    public void ShowStatusDiag(){
        StatusDialog.Show();
        // Invoke looks the method up by name, so renaming HideStatusDiag breaks the one-second
        // auto-hide.
        Invoke("HideStatusDiag", 1);
    }

    void HideStatusDiag(){
        StatusDialog.Hide();
    }
    #endregion

    #region WEBVIEW EVENTS

    protected override bool AllowPopupInit()
    {
        JalvabexUtils.Log("Popup Requesting permission \n"+ StackTraceUtility.ExtractStackTrace(),GAMETRACE.WEBCASINO);

        DateTime processStartTime = DateTime.Now;
        DateTime currentStepStartTime = processStartTime;

        //Capture the snapshot: 
        string screenShotPath = WebViewController.CaptureScreenShot();
        // TimeSpan.Milliseconds is only the 0–999 component, so a step taking 1.5 s logs 500 ms.
        JalvabexUtils.Log("~~~~~~~~~~~~~~~~~~: Time Tacken for Screen shot : "+ (DateTime.Now - currentStepStartTime).Milliseconds +" ms",GAMETRACE.WEBCASINO);
        currentStepStartTime = DateTime.Now;
        Sprite currentFrame = JalvabexUtils.ReadImageFromFile(screenShotPath);
        JalvabexUtils.Log("~~~~~~~~~~~~~~~~~~: Time Tacken for Loading image : "+ (DateTime.Now - currentStepStartTime).Milliseconds +" ms",GAMETRACE.WEBCASINO);
        currentStepStartTime = DateTime.Now;
        if (currentFrame != null)
        {
            OnImageLoaded(true, currentFrame);
        }
        JalvabexUtils.Log("~~~~~~~~~~~~~~~~~~: Time Tacken for rendering image : "+ (DateTime.Now - currentStepStartTime).Milliseconds +" ms",GAMETRACE.WEBCASINO);

        var processingTime = DateTime.Now - processStartTime;
        // Logs the Seconds and Milliseconds components, so 2.345 s prints as "2 s: 345".
        JalvabexUtils.Log("~~~~~~~~~~~~~~~~~~: Time Tacken since process started : "+ processingTime.Seconds +" s: "+ processingTime.Milliseconds, GAMETRACE.WEBCASINO);

        currentStepStartTime = default(DateTime);
        processStartTime = default(DateTime);
        // Popup initialisation is always allowed, whether or not the screenshot loaded.
        return true;
    }

    protected override void OnPopupInit()
    {
        //Hide webview to display popup
        WebViewController.Hide(); 
    }
    #endregion

    #region garsaVikDemoReceiver
    //Called during image loaded during preload
    public void OnImageLoaded(bool success, Sprite sprite){
        JalvabexUtils.Log("OnImageLoaded() status : " + success, GAMETRACE.WEBCASINO);
        // A failed load or a missing image target leaves the current background unchanged.
        if (success && _BGImg != null && sprite != null){
            JalvabexUtils.Log("OnImageLoaded() : Setting sprite", GAMETRACE.WEBCASINO);
            _BGImg.sprite2D = sprite;
        }
    }
    #endregion
}
