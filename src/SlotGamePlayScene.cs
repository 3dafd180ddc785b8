using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.Casino.Slot;

// SCENE SCRIPT FOR SLOT GAME VIEW
//This scene is loading whenever user is trying to play slot game either from Slot lobby or from Casino Lobby;
//This Scene is hosting WebView;
//Webview load the desire slot detail provided by game response
//SCENE NAME : SlotGamePlayScene
public class SlotGamePlayScene : GarsaVik.GarsaVikSceneManager
{
		public AbstractGameController mGameController;
		public WebViewComponent _WebViewComponent;

		private void Awake ()
		{
			// Registers this scene as the active scene manager before any UpdateView call comes
			// in.
			ViewController.pInstance.GarsaVikSceneManager = this;
		}

		public override UpdateViewStatus UpdateView (ViewID view, object data = null)
		{
				// Only slot and web-casino views with data are handled; every other view returns
				// Failed.
				if (view == SylaTixtate.SlotMachine.SlotScene || view == SylaTixtate.SlotMachine3x1.SlotScene3x1 || view == SylaTixtate.SlotMachine3x3.SlotScene3x3 || view == SylaTixtate.WebCasino.WebCasino) {
						//This will help to pass game data provided
						if (data != null) {
								var slotResponse = SlotGameResponse.Parse (data as string);  //Parse the game response and show in web view
								if ((slotResponse != null) && !string.IsNullOrEmpty (slotResponse.HtmlUrl)) {
										_WebViewComponent.LoadURL (slotResponse.HtmlUrl);
								} else {
										AlertDialog.Create (AlertDialogInfo.GetSimpleAlertDialog (Localization.Get ("ERROR_SFS_UNABLE_TO_JOIN_GAME"), null));
										JalvabexUtils.Log ("********** NO URL FOUND **********", 300);
								}
								// The controller is loaded even when no URL was found and the
								// error alert was shown.
								mGameController.LoadGame (data); //To Load a GameController.
								// InComplete keeps the view pending until OnWebViewLoaded reports
								// that loading finished; a game without a URL has no page to wait for.
								return (slotResponse != null && !string.IsNullOrEmpty (slotResponse.HtmlUrl)) ? UpdateViewStatus.InComplete : UpdateViewStatus.Complete;
						}
				}
				return UpdateViewStatus.Failed;// return Failed if the game details not provided
		}

		public override void OnClickBackListener ()
		{
			ViewController.pInstance.LoadPreviousView ();
		}

    public void OnWebViewLoaded ()
    {
        LodViewCompleted();
    }

    protected override bool AllowPopupInit()
    {
        return true;
    }

    protected override void OnPopupInit()
    {
        if (_WebViewComponent != null)
        {
            _WebViewComponent.OnPopupInit();
        }
    }

    protected override void OnPopupClose()
    {
    }

    protected override void OnAllPopupClosed()
    {
        if (_WebViewComponent != null)
        {
            _WebViewComponent.OnAllPopupClosed();
        }
    }

    protected virtual void SFSResponseListner (ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
		{
				//SFS Response
		}

}
