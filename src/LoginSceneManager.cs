/*
 * Runs the login scene. It registers itself with ViewController on Awake, and UpdateView switches
 * which panel is active for the welcome, sign-in, sign-up, forgot-password and age-verification
 * views, returning Failed for any other view. The sign-in form feeds login requests through its
 * ILoginCredentials properties, and guest and sign-in requests pass this component as their
 * response handler, so LoginResponse receives the result. Success starts LoginSuccessAction, which
 * loads game scenes, handles a required terms acceptance in FAN mode and opens the slot lobby;
 * failures show the server alert. mIsUserConversion, set when the sign-up view is loaded with
 * string data, changes the behaviour of back on that view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HttpRefactoring;
using GarsaVik;
using UnityEngine.SceneManagement;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.Logger;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.NetworkServices;

public class LoginSceneManager : GarsaVikSceneManager, ILoginCredentials, ILoginResponseHandler
{
    #region Public Variable Declaration
    public GameObject _WelcomePopup;
    public GameObject _SocialLogin;
    public GameObject _FantasyLogin;
    public GameObject _SignInScreenGO;
    public GameObject _GarsavikSighUpScreen;
    public GameObject _ForgotPassword;
    public GameObject _AgeVerification;
    public GameObject _CommonHeaderGO;
    public GameObject _GuestLogin;

    public SocialLogin _mSocialLogin;

    public UIToggle _SavePwdToggle;
    


    #region Login Buttons
    [Header("Login Buttons")]
    public UIButton _LoginBtn;
    public UIButton _SignUpBtn;
    public UIButton _SignUpBtnSocial;
    public UIButton _GuestLoginBtn;
    #endregion Login Buttons
    #region SignIn Screen Buttons
    [Header("SignInScreen")]
    public UIInputValidator _UserName;
    public UIInputValidator _Password;
    #endregion SignInScreen Buttons

    /// <summary>
    /// Its ClearSignUpFields is called when the sign-up or age verification views are shown.
    /// </summary>
    public GarsaVikSignUp _SignUpScreen;
    public UILabel _BonusInfoText;

    #endregion

    /// <summary>
    /// Taken from string data passed to the GARSAVIKSignup view and null otherwise. "FB" starts a
    /// Facebook login, and any non-empty value makes back on that view start a guest login.
    /// GarsaVikSignUp also reads it for its back button label.
    /// </summary>
    public string mIsUserConversion;



    #region ILoginCredentials Implimentation

    public MonoBehaviour ResponseHandlerInstance {
        get {
            return this;
        }
    }

    /// <summary>
    /// Success starts the post-login coroutine without hiding the busy dialog. Failed and Busy jump
    /// through goto into Duplicate, so all three show the server's alert and hide the busy dialog.
    /// When the alert offers a "GUEST_LOGIN" action, its callback is routed to
    /// ContinueAsGuestListener. The status is logged in every case.
    /// </summary>
    public void LoginResponse(LoginStatus status, AlertDialogInfo aInfo) {

        switch (status) {
            case LoginStatus.Success:
                StartCoroutine(LoginSuccessAction());
                break;

            case LoginStatus.Failed:
                goto case LoginStatus.Busy;
            case LoginStatus.Busy:
                goto case LoginStatus.Duplicate;
            case LoginStatus.Duplicate:
                if (aInfo != null) {

                    // The null and count checks keep the Exists lookup from running on a missing
                    // action list.
                    if (aInfo.message != null && aInfo.message.Actions != null && aInfo.message.Actions.Count > 0) {
                        if (aInfo.message.Actions.Exists(x => x.Command.Equals("GUEST_LOGIN"))) {
                            aInfo.actionCB = ContinueAsGuestListener;
                        }
                    }
                    AlertDialog.Create(aInfo);
                }
                StatusDialog.Hide();
                break;
        }

        PickitUtils.Log("Login Status : " + status.ToString(), Loglevel.Mandatory);

    }



    /// <summary>
    /// Only user name and password come from the sign-in form; every other credential is empty for
    /// this login.
    /// </summary>
    public string Tocken {
        get {
            return string.Empty;
        }
    }

    public string SecretKey {
        get {
            return string.Empty;
        }
    }

    public string UserName {
        get {
            return _UserName.Value;
        }
    }

    public string UserEmail {
        get {
            return string.Empty;
        }
    }

    public string Password {
        get {
            return _Password.Value;
        }
    }

    public string ConfirmPassword {
        get {
            return string.Empty;
        }
    }

    public string CouponId {
        get {
            return string.Empty;
        }
    }

    public string Dob {
        get {
            return string.Empty;
        }
    }

    public string Zip {
        get {
            return string.Empty;
        }
    }
    #endregion

    #region Unity Life Cycle Methods
    /// <summary>
    /// Registers this component with ViewController as its scene manager when the scene object
    /// wakes.
    /// </summary>
    void Awake() {
        ViewController.pInstance.GarsaVikSceneManager = this;
        UserProperty.CurrentLeagueName = "2";
    }

    #endregion

    #region GarsaVikSceneManager impmentation
    /// <summary>
    /// Shows the social login panel, hides the fantasy one, and lets the app keep running in the
    /// background.
    /// </summary>
    public override void StartState(object data) {
        Application.runInBackground = true;
        if (_SocialLogin != null) {
            _SocialLogin.SetActive(true);
        }

        if (_FantasyLogin != null) {
            _FantasyLogin.SetActive(false);
        }
        // "SAVEPWD" greater than 0 means remember-me is on. Only the "GARSAVIK" skin restores the
        // saved user id.
        if (PlayerPrefs.HasKey("SAVEPWD") && PlayerPrefs.GetInt("SAVEPWD") > 0) {

            if (PlayerPrefs.HasKey("PROSKIN") && PlayerPrefs.GetString("PROSKIN").Equals("GARSAVIK")) {
                _UserName.SetValue(UserProperty.UserId);
            }
            // Rewrites the stored flag as 1. OnClickDoRememberPwd stores the inverse of the
            // toggle, so setting the toggle to false below matches remember-on.
            SetDoRememberPwdTogggle(true);

            if (_SavePwdToggle != null) {
                _SavePwdToggle.Set(false);
            }
        }

    }

    /// <summary>
    /// Each branch activates one panel and hides the others, with null checks because every panel
    /// is optional; views not listed here return Failed.
    /// </summary>
    public override UpdateViewStatus UpdateView(ViewID view, object data) {
        if (view == SylaTixtate.Login.WelcomScreen) 
		{
            // The welcome view clears the view controller's state collection, as
            // OnViewSwitchComplete does for SignIn.
            ViewController.pInstance.ClearStateCollection();
            if (_WelcomePopup != null) {
                _WelcomePopup.SetActive(true);
            }
            if (_SignInScreenGO != null) {
                _SignInScreenGO.SetActive(false);
            }
            if (_GarsavikSighUpScreen != null) {
                _GarsavikSighUpScreen.SetActive(false);
            }
            if (_ForgotPassword != null) {
                _ForgotPassword.SetActive(false);
            }
            if (_AgeVerification != null) {
                _AgeVerification.SetActive(false);
            }
            if (_CommonHeaderGO != null) {
                _CommonHeaderGO.SetActive(false);
            }
            // With no bonus text, the label's parent object is hidden instead of showing an empty
            // label.
            if (_BonusInfoText != null && !string.IsNullOrEmpty(UserProperty.SignUpBonusText))
            {
                _BonusInfoText.text = UserProperty.SignUpBonusText;
            } else if (_BonusInfoText != null) {
                _BonusInfoText.transform.parent.gameObject.SetActive(false);
            }


            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.Login.SignIn) {

            ClearSignInFields();
            if (_WelcomePopup != null) {
                _WelcomePopup.SetActive(false);
            }
            if (_SignInScreenGO != null) {
                _SignInScreenGO.SetActive(true);
            }
            if (_CommonHeaderGO != null) {
                _CommonHeaderGO.SetActive(true);
            }
            if (_GarsavikSighUpScreen != null) {
                _GarsavikSighUpScreen.SetActive(false);
            }
            if (_ForgotPassword != null) {
                _ForgotPassword.SetActive(false);
            }
            if (_AgeVerification != null) {
                _AgeVerification.SetActive(false);
            }
            if (_BonusInfoText != null && !string.IsNullOrEmpty(UserProperty.SignUpBonusText)) {
                _BonusInfoText.text = UserProperty.SignUpBonusText;
            } else if (_BonusInfoText != null) {
                _BonusInfoText.transform.parent.gameObject.SetActive(false);
            }


            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.Login.GARSAVIKSignup) {

            // Any non-string data, including null, resets the conversion marker so an earlier
            // value does not carry over.
            if (data != null && data is string)
            {
                mIsUserConversion = data.ToString();
            } else {
                mIsUserConversion = null;
            }

            ClearSignInFields();
            _SignUpScreen.ClearSignUpFields();
            if (_GarsavikSighUpScreen != null) {
                _GarsavikSighUpScreen.SetActive(true);
            }
            if (_CommonHeaderGO != null) {
                _CommonHeaderGO.SetActive(true);
            }
            if (_SignInScreenGO != null) {
                _SignInScreenGO.SetActive(false);
            }
            if (_ForgotPassword != null) {
                _ForgotPassword.SetActive(false);
            }
            if (_AgeVerification != null) {
                _AgeVerification.SetActive(false);
            }
            // The social sign-up button is disabled when this view opens; SetAcceptTOSToggle(true)
            // enables it again.
            if (_SignUpBtnSocial != null) {
                _SignUpBtnSocial.isEnabled = false;
            }

            if (!string.IsNullOrEmpty(mIsUserConversion))
            {
                if (mIsUserConversion.Equals("FB"))
                {
                    _mSocialLogin.OnClickFacebook();
                }
            }

            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.Login.GarsavikForgotPassword) {

            ClearSignInFields();
            if (_WelcomePopup != null) {
                _WelcomePopup.SetActive(false);
            }
            if (_ForgotPassword != null) {
                _ForgotPassword.SetActive(true);
            }
            if (_CommonHeaderGO != null) {
                _CommonHeaderGO.SetActive(true);
            }
            if (_SignInScreenGO != null) {
                _SignInScreenGO.SetActive(false);
            }
            if (_GarsavikSighUpScreen != null) {
                _GarsavikSighUpScreen.SetActive(false);
            }
            if (_AgeVerification != null) {
                _AgeVerification.SetActive(false);
            }

            return UpdateViewStatus.Complete;
        }
        else if (view == SylaTixtate.Login.AgeVerificationForm) {

            ClearSignInFields();
            if (_GarsavikSighUpScreen != null) {
                _SignUpScreen.ClearSignUpFields();
            }
            if (_AgeVerification != null) {
                _AgeVerification.SetActive(true);
            }
            // The header is hidden on the age form, unlike on sign-in, sign-up and
            // forgot-password.
            if (_CommonHeaderGO != null) {
                _CommonHeaderGO.SetActive(false);
            }
            if (_SignInScreenGO != null) {
                _SignInScreenGO.SetActive(false);
            }
            if (_GarsavikSighUpScreen != null) {
                _GarsavikSighUpScreen.SetActive(false);
            }
            if (_ForgotPassword != null) {
                _ForgotPassword.SetActive(false);
            }



            return UpdateViewStatus.Complete;
        }

        return UpdateViewStatus.Failed;
    }

    /// <summary>
    /// Arriving on SignIn clears the state collection once the switch has finished.
    /// </summary>
    public override void OnViewSwitchComplete(ViewID currView, ViewID prevView) {

        if (currView == SylaTixtate.Login.SignIn) {
            ViewController.pInstance.ClearStateCollection();
        }
    }

    /// <summary>
    /// Clears both fields only when both are assigned; if either is missing, neither is cleared.
    /// </summary>
    private void ClearSignInFields() {
        if (_UserName != null && _Password != null) {
            _UserName.Clear();
            _Password.Clear();
        }
    }
    #endregion

    #region Button Events
    /// <summary>
    /// Stores the inverse of the toggle's current value as the remember flag.
    /// </summary>
    public void OnClickDoRememberPwd(UIToggle doRemToggle) {
        SetDoRememberPwdTogggle(!doRemToggle.value);
    }

    /// <summary>
    /// An empty user name or password ignores the click without any message.
    /// </summary>
    public void OnClickSignIn() {
        if (string.IsNullOrEmpty(_UserName.Value) || string.IsNullOrEmpty(_Password.Value)) {
            return;
        }

        GarsavikSignIn();
    }

    public void OnClickSignUp() {
        ViewController.pInstance.LoadView(SylaTixtate.Login.GARSAVIKSignup);
    }

    public void OnClickMailLogin() {
        ViewController.pInstance.LoadView(SylaTixtate.Login.SignIn);
    }

    public void OnClickGuestLogin() {
        GueslLogin();
    }


    public void OnClickForgotPassword() {
        ViewController.pInstance.LoadView(SylaTixtate.Login.GarsavikForgotPassword);
    }

    public void OnClickTOS() {
        WebViewController.Init(gameObject, Localization.Get("TERMS_OF_SERVICE_TITLE"), Constants.TERMS_OF_SERVICES, WebViewController.WebViewType.WebView, false);
    }
    public void OnClickPrivacyPolicy() {
        WebViewController.Init(gameObject, Localization.Get("PRIVACY_POLICY_TITLE"), Constants.PRIVACY_POLICY, WebViewController.WebViewType.WebView, false);
    }
    /// <summary>
    /// Passes the inverse of the toggle's value, so a toggle reading false enables the buttons.
    /// </summary>
    public void OnClickTosToggle(UIToggle tOsToggle) {
        SetAcceptTOSToggle(!tOsToggle.value);
    }

    /// <summary>
    /// Persists remember-me as 1 or -1 under "SAVEPWD"; StartState treats any value above 0 as on.
    /// </summary>
    private void SetDoRememberPwdTogggle(bool doRemember) {
        if (doRemember) {
            PlayerPrefs.SetInt("SAVEPWD", 1);
        } else {
            PlayerPrefs.SetInt("SAVEPWD", -1);
        }
    }


    /// <summary>
    /// Loads the "Pickit_Config" scene only when Constants.ENABLE_CHANGE_INSTANCE is set; otherwise
    /// the call does nothing.
    /// </summary>
    public void ChangeInstance() {
        if (Constants.ENABLE_CHANGE_INSTANCE) {
            SceneManager.LoadScene("Pickit_Config");
        }
    }
    public void ContinueAsGuest() {
        GueslLogin();
    }

    /// <summary>
    /// Shows the busy dialog and sends a guest login with this component as both credential source
    /// and response handler; LoginResponse hides the dialog on failure.
    /// </summary>
    void GueslLogin() {
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);

        LoginRequest request = GuestLoginRequest.CreateRequest();
        request.Login(this, this, null);
    }

    /// <summary>
    /// Works like the guest login but with a GarsaVik request, which reads UserName and Password
    /// from the sign-in fields through this component.
    /// </summary>
    void GarsavikSignIn() {
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);
        LoginRequest garsaVikSignIn = GarsaVikLoginRequest.CreateRequest();
        garsaVikSignIn.Login(this, this, null);
    }

    #region Network Request Callbacks
    void GuestUserLoginListener(HTTPResponse response) {
    }

    void SignInListener(HTTPResponse response) {
    }

    #endregion Network Request Callbacks

    #region Smartfox Request Callbacks

    protected override void SFSResponseListner(ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd, object data, string errorMsg) {
    }
    #endregion Smartfox Request Callbacks

    /// <summary>
    /// Waits for the resource manager to update and load game scenes; without an instance it logs
    /// an error and stops, so the lobby is never loaded. In FAN mode, when terms are required it
    /// hides the busy dialog and opens the terms web view. It then waits while any web view is
    /// active, even when no terms were required, and switches mode if they still are, before the
    /// slot lobby loads.
    /// </summary>
    IEnumerator LoginSuccessAction() {
        if (GarsaVikResourceManager.Instance != null)
        {
            Coroutine<bool> gameLoader = this.StartCoroutine<bool>(GarsaVikResourceManager.Instance.UpdateAndLoadGameScenes_Async());
            yield return gameLoader.mCoroutine;

        }
        else
        {
            Debug.LogError("Error Getting Variant List");
            yield break;
        }

        if (UserProperty.CurUserPlayMode == UserPlayMode.FAN) {
            if (UserProperty.IsTOSRequiered) {
                StatusDialog.Hide();
				WebViewController.Init (gameObject,Localization.Get ("TERMS_OF_SERVICE_TITLE"), Constants.TERMS_OF_SERVICES, WebViewController.WebViewType.TermsOfService, false);
            }
            while (WebViewController.IsActive) {
                yield return null;
            }
            if (UserProperty.IsTOSRequiered) {
        		ModeSwitchManager.Instance.OnClickSwitchMode ();
            }
        }
        ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView);
    }

    #endregion Button Events
    /// <summary>
    /// A conversion sign-up backs out by logging in as guest; on the welcome screen back quits the
    /// app; anywhere else it returns to the previous view.
    /// </summary>
    public override void OnClickBackListener()
    {
        if (!string.IsNullOrEmpty(mIsUserConversion) && ViewController.pInstance.ActiveView==SylaTixtate.Login.GARSAVIKSignup)
        {
            GueslLogin();
            return;
        }
        if (ViewController.pInstance.ActiveView != null && ViewController.pInstance.ActiveView == SylaTixtate.Login.WelcomScreen) {
            PickitUtils.QuitApp();
        } else {
            ViewController.pInstance.LoadPreviousView();
        }
    }

    /// <summary>
    /// True enables the login, guest, sign-up and social sign-up buttons; false disables only
    /// login, guest and social sign-up, leaving _SignUpBtn as it was.
    /// </summary>
    private void SetAcceptTOSToggle(bool doSet) {
        if (doSet) {
            if (_LoginBtn != null) {
                _LoginBtn.isEnabled = true;
            }

            if (_GuestLoginBtn != null) {
                _GuestLoginBtn.isEnabled = true;
            }

            if (_SignUpBtn != null) {
                _SignUpBtn.isEnabled = true;
            }

            if (_SignUpBtnSocial != null) {
                _SignUpBtnSocial.isEnabled = true;
            }
        } else {
            if (_LoginBtn != null) {
                _LoginBtn.isEnabled = false;
            }

            if (_GuestLoginBtn != null) {
                _GuestLoginBtn.isEnabled = false;
            }

            if (_SignUpBtnSocial != null) {
                _SignUpBtnSocial.isEnabled = false;
            }
        }

    }

       
    /// <summary>
    /// Attached by LoginResponse to alerts offering GUEST_LOGIN; any other command chosen in that
    /// dialog does nothing here.
    /// </summary>
    public void ContinueAsGuestListener(AlertDialogInfo alertInfo) {
        if ("GUEST_LOGIN".Equals(alertInfo.command)) {
            GueslLogin();
        }
    }
}
