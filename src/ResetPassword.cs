/*
 * Sends a forgot-password request for the entered email or user name and shows the server's reply
 * as an alert, with a busy dialog up while it waits.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.NetworkServices;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Notifications;

public class ResetPassword : MonoBehaviour {

    #region Public Variable Declarations
    public UIInputValidator _EmailOrUserNameField;
    #endregion

    #region Button Events
    public void OnClickRecoverAccount() {
        if (string.IsNullOrEmpty(_EmailOrUserNameField.Value)) {
            return;
        }
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);
        HTTPRequest req = GarsaVikLoginRequest.CreateForgotPasswordRequest(_EmailOrUserNameField.Value, new HTTPResponseDelegate(ForgotPasswordListener));
        req.SendReq();
    }
    #endregion

    #region Server Request Callbacks
    /// <summary>
    /// Success builds its alert from the response with the network manager's action handler; Fail
    /// falls through to ServerError. The busy dialog is hidden whatever the status.
    /// </summary>
    void ForgotPasswordListener(HTTPResponse response) {

        switch (response.responseStatus) {
            case ResponseStatus.Success:
                AlertDialogInfo info = AlertDialogInfo.GetAlertDialogInfo(response, GarsaVikNetworkManager.AlertDialogActionListener);
                if (info != null) {
                    AlertDialog.Create(info);
                }
                break;
            case ResponseStatus.Fail:
                goto case ResponseStatus.ServerError;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {

                    AlertDialog.Create(response.alertinfo);
                }

                break;
        }
        StatusDialog.Hide();
    }
    #endregion

    #region Build-In Methods
    /// <summary>
    /// Clears the field each time the panel is enabled so an earlier entry does not reappear.
    /// </summary>
    void OnEnable() {
        _EmailOrUserNameField.Clear();
    }
    #endregion
}
