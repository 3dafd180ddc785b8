/*
 * Handles a change-password form. OnClickSubmit trims and validates the account field, current
 * password, new password and confirmation, and writes per-field warnings into the labels. Only
 * when every check passes does it show the status dialog and send the change request.
 * ChangePasswordListener opens a confirmation popup with the server message or shows an alert, and
 * always hides the dialog. OnEnable clears all fields and labels each time the panel opens.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.SettingsMenuLinks;
using GarsaVik.Notifications;

public class PasswordManagement : MonoBehaviour {

	[Header("Enable & Disable Btn")]
    public UIButton submitBtnGo;
    public UISprite submitSupportSpriteGO;
  
    public Color btnenableSpritecolor;
    public Color btndisableSpritecolor;

	[Header("InPut Fields")]
    public UIInput emailOrUserName;
    public UIInput currPwd;
    public UIInput newPwd;
    public UIInput confirmPwd;

	[Header("Warning Lables")]
    public UILabel currPwdLabel;
    public UILabel newPwdLabel;
    public UILabel confirmPwdLabel;

    public GameObject confirmationpopupPrefab;
    public GameObject uiRoot;



    private void ChangePasswordListener(HTTPResponse response) {
        switch (response.responseStatus) {
            case ResponseStatus.Success:
                string responseData = response.responseData;
                SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(responseData);

                // The popup is created only when the reply has a msg field; it is parented under
                // uiRoot and gets the message text as its one argument.
                if (node != null && node["msg"] != null) {
                    GameObject tempObj = NGUITools.AddChild(this.uiRoot, confirmationpopupPrefab);
                    tempObj.GetComponent<PasswordChangeConfirmation_Popup>().SetAsset<PasswordManagement>(this, new object[] { node["msg"].Value });
                }

                PlayerPrefs.SetString("IPROPWD", newPwd.value);
                PlayerPrefs.Save();

                break;
            // Fail and ServerError share one path: show the server-supplied alert if there is one.
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {
                    AlertDialog.Create(response.alertinfo);
                }
                break;
        }

        StatusDialog.Hide();
    }

    public void OnClickHelpAndSupport() {
        string emailId = "support@helpdesk.example";
        Application.OpenURL(PickitUtils.FormEmailTemplate(emailId));

        if (newPwdLabel != null) {
            // Both labels take the same warning colour that OnClickSubmit uses for the
            // current-password label.
            newPwdLabel.color = PickitUtils.HexToColor("FD441EFF");
        }


        if (confirmPwdLabel != null) {
            confirmPwdLabel.color = PickitUtils.HexToColor("FD441EFF");
        }
    }

    public void OnClickSubmit() {
        // When the PROSKIN preference holds one specific value, the account field is overwritten
        // with the stored UID before validation, replacing whatever was typed.
        string Proskin = PlayerPrefs.GetString("PROSKIN", string.Empty);
        if (!Proskin.Equals(string.Empty)) {
            if ("GARSAVIK".Equals(Proskin)) {
                emailOrUserName.value = PlayerPrefs.GetString("UID", string.Empty);
            }
        }

        bool validTextFlag = false, userGood = false, emailGood = false, userNameEmpty = false, newPassGood = false, confirmPassGood = false, currPasswordEmpty = false;


        // Only this input is null-checked; the password inputs and labels used below must be
        // assigned.
        if (emailOrUserName == null) {
            return;
        }

        string tempString = string.Empty;

        // The trimmed text is written back to the input, so the request sends exactly the value
        // that was validated.
        emailOrUserName.value = emailOrUserName.value.Trim();
        tempString = emailOrUserName.value;

        if (string.IsNullOrEmpty(tempString)) {
            userNameEmpty = true;
        }

        if (!userNameEmpty) {
            // Both validators run on the same text, so it may pass as a username, an email, both
            // or neither.
            userGood = InputValidator.IsValidUsername(emailOrUserName);
            emailGood = InputValidator.IsValidEmail(emailOrUserName);
        }

        string warningText = string.Empty;
        currPwd.value = currPwd.value.Trim();
        if (string.IsNullOrEmpty(currPwd.value)) {
            currPasswordEmpty = true;
            warningText = Localization.Get("COMMON_LABEL_VALIDATE_CURRENT_PWD");
        }

        if (currPwdLabel != null) {
            if (currPasswordEmpty) {
                currPwdLabel.text = warningText;
                currPwdLabel.color = PickitUtils.HexToColor("FD441EFF");
            } else {
                currPwdLabel.text = string.Empty;
            }
        }


        // Both fields are checked on every submit, whatever the earlier results, so each label is
        // handed to the validator every time.
        newPassGood = UIInputValidator.IsValidPassword(newPwd, newPwdLabel, 6);
        confirmPassGood = UIInputValidator.IsValidPassword(confirmPwd, confirmPwdLabel, 6);
	
		// The mismatch text can appear only when the account is valid, the current password is
		// present and both new fields pass alone. For example, "abc123" against "abc124" sets the
		// mismatch text, while equal values clear it.
		if((userGood || emailGood) && !currPasswordEmpty) {
		   if (newPassGood)
		   {
			   if(confirmPassGood)
			   {
                   if (newPwd.value == confirmPwd.value)
                   {
                       confirmPwdLabel.text = string.Empty;
                        validTextFlag = true;
                   }
                   else
                   {
                       confirmPwdLabel.text = Localization.Get("COMMON_LABEL_VALIDATE_PWD_MISMATCHED");
                   }
			   }
		   }
		}

        if (validTextFlag) {
            StatusDialog.Show(null, null, LabelCasing.None, LabelCasing.None);
            // The account value goes into the username slot, the email slot or both, depending on
            // which validator accepted it; the other slot gets an empty string.
            GarsaVik.SettingsMenuLinks.SettingsRequest.CreatePasswordManagementRequest((userGood) ? emailOrUserName.value : string.Empty, (emailGood) ? emailOrUserName.value : string.Empty, currPwd.value, newPwd.value, ChangePasswordListener).SendReq();
        }
    }

    void OnEnable()
    {
        // Runs on every enable, so values and warnings from an earlier visit are not shown again;
        // every input and label must be assigned.
        emailOrUserName.value = currPwd.value = newPwd.value = confirmPwd.value = "";
        currPwdLabel.text = newPwdLabel.text = confirmPwdLabel.text = "";
    }

}
