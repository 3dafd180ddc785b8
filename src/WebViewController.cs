/*
 * Popup that shows a URL in a native web view fitted to a background sprite, or in an external app
 * when the plugin is not available. It runs in plain mode or terms-of-service mode. Only one
 * instance exists at a time, held in the static mInstance: Init creates it from the configured
 * prefab, or reuses it after blanking the page and stopping its coroutines. In terms mode the
 * accept button follows the agreement toggle, accepting sends an auth request, and success closes
 * the popup. Enable and Disable show and hide the native view, and Deinit tears everything down.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.HTTPService;
using System.Collections;
using GarsaVik.Plugin.Webview;
using GarsaVik.Notifications;

public class WebViewController : GarsaVikSceneManager.PopupManager {

	#region Enum
	public enum WebViewType
	{
		WebView,
		TermsOfService
	}
	#endregion
	#region Controls
	public UILabel _HeaderLabel;
    public GameObject _Header;
	public GameObject _AcceptanceFooter;
	public GameObject _CloseFooter;
	public UIButton _AcceptBtn;
	public UIToggle _AgreementCheckBox;
    public UI2DSprite _BGSprite2D;
	public GameObject _LoadingSpinner;
	#endregion

	#region public members
	public string _URLToLoad;

	#endregion

	#region private members
	private static WebViewController mInstance;
	private static SlotPopupConfig mConfig;
	private WebViewType mWebViewType;
	#endregion

	#region Properties
	#region Private Properties

	/// <summary>
	/// Loaded from the common-alerts config on first use and cached in a static. A null result is
	/// not cached, so the load is tried again on the next access.
	/// </summary>
	private static SlotPopupConfig pConfig
	{
		get
		{
			if (mConfig == null)
			{
				mConfig = ApplicationConfig.GetConfig<SlotPopupConfig>(ApplicationConfig.Instance._CommonAlerts);
			}
			return mConfig;
		}
	}
	#endregion

	#region Public Properties
	public static bool IsActive {
		get	{ 
			return mInstance != null;
		}
	}
	#endregion
	#endregion

	#region Public Interface Methods
	#region Init
	/// <summary>
	/// Logs and returns null when the config or its _TOSPopup prefab is missing. Plain mode turns
	/// the header and close footer on. Terms mode shows the acceptance footer and hides the close
	/// footer but leaves the header as it was. Fields are set before InitWebView starts so the
	/// coroutine loads the new URL.
	/// </summary>
	public static WebViewController Init (GameObject UIParent, string title, string url, WebViewType type = WebViewType.WebView, bool ignoreBackAction = false)
	{			
		if (pConfig != null)
		{
			if (pConfig._TOSPopup != null)
			{
				if (mInstance == null)
				{
					mInstance = NGUITools.AddChild (UIParent, pConfig._TOSPopup).GetComponent <WebViewController> () as WebViewController;					
				}
				else
				{
					// When reusing the instance, the current page is blanked and a pending
					// InitWebView is stopped before the new URL is applied.
					WebViewPlugin.LoadUrl("about:blank");
					mInstance.StopAllCoroutines();
				}

				mInstance._URLToLoad = url;
				mInstance._HeaderLabel.text = title;
				mInstance.mWebViewType = type;

				switch (type)
				{
				case WebViewType.WebView:
                    if (mInstance._Header != null)
                    {
                        mInstance._Header.SetActive(true);
                    }
					if (mInstance._CloseFooter != null)
					{
						mInstance._CloseFooter.SetActive(true);
					}
					if (mInstance._AcceptanceFooter != null)
					{
						mInstance._AcceptanceFooter.SetActive(false);
					}
					break;
				case WebViewType.TermsOfService:
					if (mInstance._AcceptanceFooter != null)
					{
						mInstance._AcceptanceFooter.SetActive(true);
					}
					if (mInstance._CloseFooter != null)
					{
						mInstance._CloseFooter.SetActive(false);
					}
					break;
				}

				mInstance.StartCoroutine("InitWebView");
	            // Applies the toggle's current state at once, so the accept button starts enabled
	            // only when the box is already checked.
	            mInstance.OnValueChangeAcceptAgreement();
				mInstance._IgnoreBackAction = ignoreBackAction;

				return mInstance;
			}
		}

		PickitUtils.LogCriticalError("Unable to Load WebView Config Not Set or unavailable");
		return null;
	}

    /// <summary>
    /// Margins are the gaps in screen pixels between the sprite's bounds and each screen edge. For
    /// example, on a 1080x1920 screen with the box spanning x 40 to 1040 and y 200 to 1700, left is
    /// 40, right 40, top 220 and bottom 200, giving a 1000x1500 view. Without the sprite or a
    /// camera, all margins stay 0. Without the plugin, the URL is opened with Application.OpenURL
    /// instead.
    /// </summary>
    private IEnumerator InitWebView()
    {
        if (WebViewPlugin.IsPluginAvailable)
        {
            while (mInstance == null)
            {
                yield return null;
            }

            WebViewPlugin.Init();
            int mLeft = 0;
            int mRight = 0;
            int mTop = 0;
            int mBottom = 0;

            if (_BGSprite2D != null && UICamera.currentCamera != null)
            {
                Bounds Box = NGUIMath.CalculateAbsoluteWidgetBounds(_BGSprite2D.transform);
                Vector3 PointLeftBottom = UICamera.currentCamera.WorldToScreenPoint(Box.min);

                

                mLeft = (int)(PointLeftBottom.x);
                mRight = Screen.width - (int)UICamera.currentCamera.WorldToScreenPoint(Box.max).x;
                mTop = Screen.height - (int)UICamera.currentCamera.WorldToScreenPoint(Box.max).y;
                mBottom = (int)UICamera.currentCamera.WorldToScreenPoint(Box.min).y;

                PickitUtils.Log("Left : " + mLeft + "|| Right : " + mRight + " || Top : " + mTop + " || mBottom : " + mBottom, (int)RomoteLogLevel.release);

                PickitUtils.Log("ViewPort : width: " + (Screen.width - (mLeft + mRight)) + " || Height : " + (Screen.height - (mTop + mBottom)), (int)RomoteLogLevel.release);

            }

            WebViewPlugin.SetMargin(mLeft, mTop, mRight, mBottom);
            WebViewPlugin.LoadUrl(_URLToLoad);
            WebViewPlugin.Show();
        }
        else
        {
            Application.OpenURL(_URLToLoad);
        }

        yield return new WaitForEndOfFrame();
    }

	public static string CaptureScreenShot() 
	{
		return WebViewPlugin.CaptureScreenShot ();
	}
    #endregion

    public static void Show()
    {
        WebViewPlugin.Show();
    }

    public static void Hide()
    {
        WebViewPlugin.Hide();
    }
    #endregion


	/// <summary>
	/// Shows a loading dialog, which the listener hides, and sends an accept request carrying this
	/// device's unique identifier.
	/// </summary>
	public void OnClickAcceptBtn()
	{
		StatusDialog.Show();
		GarsaVik.Auth.Request.AuthRequest req = new GarsaVik.Auth.Request.AuthRequest(true);
		req.udid = SystemInfo.deviceUniqueIdentifier;
		GarsaVik.Auth.Request.SendAuthRequest.AcceptTermsOfService(req, AcceptTermsOfServiceListener);
	}

	/// <summary>
	/// The button is enabled when the checkbox value is true.
	/// </summary>
	public void OnValueChangeAcceptAgreement()
	{
		if (_AcceptBtn != null && _AgreementCheckBox != null)
		{
			_AcceptBtn.isEnabled = _AgreementCheckBox.value;
		}
	}
	#region GarsaVikSceneManager Related

	/// <summary>
	/// Enable and Disable check visibility first, so Show or Hide is only called when the state
	/// actually changes.
	/// </summary>
	protected override void Enable()
	{
		ShowWebView();
	}

	protected override void Disable()
	{
		HideWebView();
	}

	/// <summary>
	/// In terms mode, back asks to Exit or Cancel; only Exit acts, quitting the app through
	/// AlertDialogActionListener. In plain mode, back closes the popup.
	/// </summary>
	public override void OnClickBackListener()
	{
		if (mWebViewType == WebViewType.TermsOfService)
		{
			AlertDialogAction ExitBtn = new AlertDialogAction(AlertButton.EXIT,"EXIT");
			AlertDialogAction CancelBtn = new AlertDialogAction(AlertButton.CANCEL,"CANCEL");
			AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions (Localization.Get ("NFL_ACCEPT_TERMS"), new List<AlertDialogAction>{ExitBtn, CancelBtn}, AlertDialogActionListener);
			AlertDialog.Create(alertInfo);
		}
		else
		{
			Deinit();
		}
	}

	#endregion
	#region Listeners

	/// <summary>
	/// Fail and ServerError show the server alert wired to the exit listener. Every other status,
	/// not only Success, clears the terms-required flag and closes the popup. The loading dialog is
	/// hidden in every case.
	/// </summary>
	private void AcceptTermsOfServiceListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			{
				if (response.alertinfo != null)
				{
					response.alertinfo.actionCB = AlertDialogActionListener;
					AlertDialog.Create(response.alertinfo);
				}
				break;
			}
		case ResponseStatus.Success:
		default:
			{
				PickitUtils.Log("TOS Accept Req Success",(int)RomoteLogLevel.release);
				UserProperty.IsTOSRequiered = false;
				Deinit();
				break;
			}
		}
		StatusDialog.Hide();
	}

	private void AlertDialogActionListener(AlertDialogInfo alertInfo)
	{
		if (alertInfo.command == "EXIT")
		{
			PickitUtils.QuitApp();
		}
	}

	#endregion
	#region private methods

	private void HideWebView ()
	{
		if (WebViewPlugin.IsVisible())
		{
			WebViewPlugin.Hide ();
		}
	}

	private void ShowWebView ()
	{
		if (!WebViewPlugin.IsVisible())
		{
			WebViewPlugin.Show ();
		}
	}

	private  void DeactivateWebView ()
	{
		WebViewPlugin.Hide ();
		WebViewPlugin.LoadUrl("about:blank");
		WebViewPlugin.DeInit(true);
	}

	/// <summary>
	/// Blanks and shuts down the native view, then clears the static instance so IsActive turns
	/// false and the next Init builds a fresh popup. Finally it destroys this object.
	/// </summary>
	private void Deinit ()
	{
		DeactivateWebView ();
		mInstance = null;
		Destroy (this.gameObject);
	}

	#endregion
}
