/*
 * Drives the sign-up form. It checks that email, user name and both passwords are filled in,
 * verifies an entered coupon code with the server first, compares the password pair, and then
 * starts a sign-up request that reads the form through its ILoginCredentials properties. When a
 * coupon is present, ValidateCoupon sends the check and CidVerificationListener continues into
 * OnClickSignUp once the server accepts it. The request is handed _LoginManager, whose
 * LoginResponse deals with the outcome. The date of birth from the age form is kept in mDob and
 * re-enters the same flow through OnSignUpBtnClick.
 */
using UnityEngine;
using System;
using HttpRefactoring;
using GarsaVik.Auth.Request;
using GarsaVik.NetworkServices;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.NetworkServices.HTTPService.HttpRefactoring;
using GarsaVik.Notifications;

public class GarsaVikSignUp : MonoBehaviour, ILoginCredentials {

    #region Public Variable Declarations
    public LoginSceneManager _LoginManager;

    public UIInputValidator _Email;
    public UIInputValidator _UserName;
    public UIInputValidator _Password;
    public UIInputValidator _ConfirmPassword;
    public UIInputValidator _Couponcode;
    public UIDOBValidator _DOBField;
    public UIToggle _tOsToggle;
    public UILabel _BackButton;
    public UILabel _DOBDesctiptionTxt;		//Coupon DOB Title
    public UILabel _DOBConfirmationTxt;		//Coupon DOB Description
    public UIButton _ApplyCouponBtn;
    public UIButton _OnClickSignUpBtn;
    public UILabel _BonusText;
    public UILabel _ValidateTerms;
    #endregion

    #region Private Variable Declarations
    private bool mDoRequireAfeVerification;
    /// <summary>
    /// Set from a successful coupon verification; its DateOfBirth becomes the DOB field's minimum
    /// age requirement.
    /// </summary>
    private CidverificationResponse mCouponResponse;
    private LoginRequest mSignUpRequest;
    /// <summary>
    /// Records the coupon text as it was when the server accepted it.
    /// </summary>
    private string couponCodeValue;
    #endregion

    #region Private Proprties
    /// <summary>
    /// The date of birth the player submitted on the age check; empty until then.
    /// </summary>
    public string mDob = string.Empty;
    #endregion

    #region ILoginCredentials Implimentation

    /// <summary>
    /// Sign-up sends no token or secret key, so both come back empty, as does Zip further down.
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
            return _Email.Value;
        }
    }

    public string Password {
        get {
            return _Password.Value;
        }
    }

    public string ConfirmPassword {
        get {
            return _ConfirmPassword.Value;
        }
    }

    /// <summary>
    /// The coupon field is optional in the scene; without it the request gets an empty coupon id
    /// rather than failing on a null reference.
    /// </summary>
    public string CouponId {
        get {
            if (_Couponcode != null)  {
                return _Couponcode.Value;
            }
            return string.Empty;
        }
    }

    public string Dob {
        get {
            return mDob;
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
    /// Start runs once, so the back button label reflects _LoginManager.mIsUserConversion as it was
    /// on first activation, and the value "GUST" relabels it as continue-as-guest. _LoginManager
    /// must be assigned whenever _BackButton is.
    /// </summary>
    void Start() {

        if (_BonusText != null) {
            _BonusText.text = UserProperty.SignUpBonusText;
        }

        if (_BackButton != null && _LoginManager.mIsUserConversion == "GUST") {
            _BackButton.text = Localization.Get("CONTINUE_AS_GUEST_BTN");
        }
    }
    #endregion

    #region Button Events
    /// <summary>
    /// Entry point of the sign-up button. If any of the four required fields is empty, nothing
    /// happens and no error is shown here. A non-empty coupon sends verification first instead of
    /// signing up.
    /// </summary>
    public void OnSignUpBtnClick() {
        if (string.IsNullOrEmpty(_Email.Value)
            || string.IsNullOrEmpty(_UserName.Value)
            || string.IsNullOrEmpty(_Password.Value)
            || string.IsNullOrEmpty(_ConfirmPassword.Value)) {
            return;
        }
        if (_Couponcode != null && !string.IsNullOrEmpty(_Couponcode.Value)) {
            ValidateCoupon();
            // Return so sign-up is not sent twice; CidVerificationListener calls OnClickSignUp itself
            // on success.
            return;
        }
        OnClickSignUp();
    }

    /// <summary>
    /// Repeats the required-field check because CidVerificationListener calls this directly. On a
    /// mismatch, for example "abc1" against "abc2", the confirm field shows the localized mismatch
    /// error and the busy dialog, which ValidateCoupon may have opened, is hidden.
    /// </summary>
    public void OnClickSignUp() {
        if (string.IsNullOrEmpty(_Email.Value)
            || string.IsNullOrEmpty(_UserName.Value)
            || string.IsNullOrEmpty(_Password.Value)
            || string.IsNullOrEmpty(_ConfirmPassword.Value)) {
            return;
        }
        if (_Password.Value.Equals(_ConfirmPassword.Value)) {
            SignUp();
        } else {
            _ConfirmPassword.SerCustomError(Localization.Get("COMMON_LABEL_VALIDATE_PWD_MISMATCHED"));
            StatusDialog.Hide();
        }
    }


    /// <summary>
    /// Apply-coupon button: verifies the code on its own, and success still continues into
    /// OnClickSignUp through CidVerificationListener.
    /// </summary>
    public void OnClickValidateCoupon() {
        if (string.IsNullOrEmpty(_Couponcode.Value)) {
            return;
        }

        ValidateCoupon();
    }
    /// <summary>
    /// Stores the age form's date of birth for the Dob property before re-running the sign-up flow,
    /// so a request built afterwards carries it.
    /// </summary>
    public void OnClickAgeVerificationSubmit() {
        if (string.IsNullOrEmpty(_DOBField.Value)) {
            return;
        }

        mDob = _DOBField.Value;
        OnSignUpBtnClick();
    }

    /// <summary>
    /// SetAcceptTOSToggle receives the inverse of the toggle's current value, so a toggle reading
    /// false enables the sign-up button.
    /// </summary>
    public void OnClickTosToggle(UIToggle tOsToggle) {
        SetAcceptTOSToggle(!tOsToggle.value);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Asks the location manager for data; GpsListner ignores the GPS argument and simply starts
    /// SignUp when the callback arrives.
    /// </summary>
    private void CheckForLoactionAndSignUp() {
        GarsaVik.LocationService.LocationManager.Instance.GetLocationData(new GarsaVik.LocationService.LocationManager.GPSListner(GpsListner));
    }

    void GpsListner(GPS gpsData) {
        SignUp();
    }

    /// <summary>
    /// Shows the busy dialog, then builds a fresh request and passes this component as the
    /// credential source and _LoginManager, which implements ILoginResponseHandler, for the result.
    /// mSignUpRequest keeps a reference to the latest request.
    /// </summary>
    void SignUp() {
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);

        mSignUpRequest = GarsaVikLoginRequest.CreateRequest();
        mSignUpRequest.SignUp(this, _LoginManager, null);
    }
    /// <summary>
    /// Sends the coupon text with CidVerificationListener as callback; the busy dialog opened here
    /// is hidden by that listener or by the sign-up path it starts.
    /// </summary>
    private void ValidateCoupon() {
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);
        HTTPRequest req = CommonAuthRequest.CreateCIDVerificationRequest(_Couponcode.Value, CidVerificationListener);
        req.SendReq();
    }

    /// <summary>
    /// Success moves to the age verification form; Fail falls through to ServerError, which raises
    /// the server's alert with the network manager's action handler. Every path ends by hiding the
    /// busy dialog.
    /// </summary>
    void VerifyUsernameEmailListener(HTTPResponse response) {
        switch (response.responseStatus) {
            case ResponseStatus.Success:
                ViewController.pInstance.LoadView(SylaTixtate.Login.AgeVerificationForm);
                break;
            case ResponseStatus.Fail:
                goto case ResponseStatus.ServerError;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {
                    response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                    AlertDialog.Create(response.alertinfo);
                }
                StatusDialog.Hide();
                break;
        }

        StatusDialog.Hide();
    }


    private void CidVerificationListener(HTTPResponse response) {
        switch (response.responseStatus) {

            // Success returns early without hiding the busy dialog, because SignUp has shown it
            // again for the sign-up request, or OnClickSignUp has hidden it on a password mismatch.
            case ResponseStatus.Success:
                // A null parse result skips the form changes and the sign-up, leaving only the
                // optional alert.
                mCouponResponse = CidverificationResponse.JSONToCidVerification(response.responseData);

                if (mCouponResponse != null) {
                    // Locks the accepted coupon: the apply button and the input stay disabled
                    // until ClearSignUpFields re-enables them.
                    couponCodeValue = _Couponcode.Value;
                    _ApplyCouponBtn.isEnabled = false;
                    _Couponcode._InputField.enabled = false;
                    if (mCouponResponse.DateOfBirthDescription != null) {
                        _DOBDesctiptionTxt.text = mCouponResponse.DateOfBirthDescription;
                    }

                    if (mCouponResponse.ConfirmationText != null) {
                        _DOBConfirmationTxt.text = mCouponResponse.ConfirmationText;
                    }
                    if (_DOBField != null) {
                        _DOBField.MinYearsForApproval = mCouponResponse.DateOfBirth;
                    }

                    OnClickSignUp();
                }
                if (response.alertinfo != null) {
                    AlertDialog.Create(response.alertinfo);
                }
                return;
            case ResponseStatus.Fail:
                goto case ResponseStatus.ServerError;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {
                    // Only alert code "1002" is also shown inline on the coupon field; every alert
                    // is still raised as a dialog.
                    if (_Couponcode != null && response.alertinfo.message.Code.Equals("1002"))  {
                        _Couponcode.SerCustomError(response.alertinfo.message.Value);
                    }
                    AlertDialog.Create(response.alertinfo);
                }
                break;
            // Statuses other than Success, Fail and ServerError only show an alert if the response
            // carried one.
            default:
                if (response.alertinfo != null) {
                    AlertDialog.Create(response.alertinfo);
                }
                break;
        }

        StatusDialog.Hide();
    }

    void SignUpListener(HTTPResponse response) {
    }

    /// <summary>
    /// True enables the sign-up button and clears the terms warning; false disables it and shows
    /// the localized accept-terms message.
    /// </summary>
    private void SetAcceptTOSToggle(bool doSet) {
        if (doSet) {
            _OnClickSignUpBtn.isEnabled = true;
            _ValidateTerms.text = string.Empty;
        } else {
            _OnClickSignUpBtn.isEnabled = false;
            _ValidateTerms.text = Localization.Get("SYRITRA_PICKIT_AGE_VERFICATION_ACCEPT_TERMS");
        }
    }

    /// <summary>
    /// Resets the form for a fresh visit, as LoginSceneManager does when showing sign-up. It clears
    /// every input, turns the terms toggle back on, and re-enables the coupon controls that a
    /// successful verification disabled. The coupon and DOB fields are optional and null-checked.
    /// </summary>
    public void ClearSignUpFields()
    {
        _Email.Clear();
        _UserName.Clear();
        _Password.Clear();
        _tOsToggle.value = true;
        _ConfirmPassword.Clear();
        if (_Couponcode != null)
        {
            _Couponcode.Clear();
        }
        if (_DOBField!=null) {
            _DOBField.Clear();
        }
        if (_ApplyCouponBtn!=null) {
            _ApplyCouponBtn.isEnabled = true;
        }
        if (_Couponcode!=null) {
            _Couponcode._InputField.enabled = true;
        }
    }
    #endregion
}
