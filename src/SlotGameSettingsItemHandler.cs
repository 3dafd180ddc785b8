/*
 * Configures one settings menu row from MenuItemResponse data and handles its taps. SetAsset scans
 * the data list and, by item ID ("support", "sound", "pushnotif", "logout"), sets the title and
 * icon and wires the button or toggle to a handler through NGUI EventDelegates. Sound and
 * push-notification taps send a settings request and then flip the toggle; the reply listener
 * flips _Toggle once more for every status. A successful sound reply also stores the sound flag
 * and updates the audio pause. The logout row asks for confirmation and logs out on CONTINUE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.SettingsMenuLinks;
using GarsaVik.Notifications;
using UnityEngine;

/* handles per menu item which is inside SettingsMenuPage holder */
public class SlotGameSettingsItemHandler : AssetParser
{
    public UI2DSprite _Icon;
    public UILabel _Title;
    public UIToggle _Toggle;
    public UIButton _Button; // holds callback for menu button ( response from HTTP refer MenuItemResponse object)

    /// <summary>
    /// Indexed by position: entry 0 is the support icon and entry 2 the logout icon, so the list
    /// needs at least three entries before a logout row is set.
    /// </summary>
    public List< Sprite > iconSprites;

    /* parses Data from handler object */
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        // Runs only when the first data entry is non-null. Each MenuItemResponse in the list
        // reconfigures the same row, so the last one decides the title and button info, while
        // EventDelegate.Add appends click handlers instead of replacing them.
        if(dataList != null && dataList[ 0 ] != null)
        { 
            for (int i = 0; i < dataList.Length; i++)
            {
                object data = dataList[i];

                if (data != null && data is MenuItemResponse)
                {
                    MenuItemResponse res = data as MenuItemResponse;

                    if ("support".Equals(res.ID))
                    {
                        _Title.text = res.DisplayName;
                        _Icon.sprite2D = iconSprites[0];
                        EventDelegate onClickCustomerSupport = new EventDelegate(this, "OnClickCustomerSupport");
                        EventDelegate.Add(_Button.onClick, onClickCustomerSupport);
                    }
                    if ("sound".Equals(res.ID))
                    {
                        if (_Toggle != null)
                        {
                            // The toggle shows the inverse of res.Value, so a Value of true leaves
                            // it unchecked.
                            _Toggle.value = !res.Value;
                        }

                        EventDelegate sound = new EventDelegate(this, "SetSound");
                        // The delegate's single parameter is bound to _Toggle, so SetSound
                        // receives this row's toggle when the child button is clicked.
                        sound.parameters[0].value = _Toggle;
                        EventDelegate.Add(_Toggle.gameObject.GetComponentInChildren<UIButton>().onClick, sound);
                        _Title.text = res.DisplayName;
                    }
                    if ("pushnotif".Equals(res.ID))
                    {
                        if (_Toggle != null)
                        {
                            _Toggle.value = !res.Value;
                        }


                        EventDelegate pusnNotif = new EventDelegate(this, "SetPushNotification");
                        pusnNotif.parameters[0].value = _Toggle;
                        EventDelegate.Add(_Toggle.gameObject.GetComponentInChildren<UIButton>().onClick, pusnNotif);
                        _Title.text = res.DisplayName;

                    }
                    if ("logout".Equals(res.ID))
                    {
                        EventDelegate OnClickLogOut = new EventDelegate(this, "OnClickLogOut");
                        EventDelegate.Add(_Button.onClick, OnClickLogOut);
                    _Title.text = res.DisplayName;
                        _Icon.sprite2D = iconSprites[2];
                    
                    }
                    if (res.ID != null)
                    {
                        // Every item with an ID, of any kind, also stores that ID on the button.
                        _Button.SetButtonInfo(res.ID.ToString());
                    }
                }
            }
        }

    }

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
    }
    public override void Reset()
    {
    }
    public override void DeInit()
    {
    }


    void OnClickCustomerSupport()
    {
        // Builds a mail link for the support address and opens it through the platform URL
        // handler.
        string templateEmail = JalvabexUtils.FormEmailTemplate("support@slotsupport.example");
        Application.OpenURL(templateEmail);
    }

    void OnClickLogOut()
    {
        AlertDialogAction continueAction = new AlertDialogAction(AlertButton.CONTINUE, "CONTINUE");
        AlertDialogAction cancelAction = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");

        AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("LOGOUT_THE_APP"), new List<AlertDialogAction>() {continueAction, cancelAction},  AlertDialogActionListener_AppQuit);
        alertInfo.message.Title = Localization.Get("COMMON_LABEL_LOGOUT");
        AlertDialog.Create(alertInfo);
    }

    void AlertDialogActionListener_AppQuit(AlertDialogInfo alertInfo)
    {
        if (alertInfo.command == "CONTINUE")
        {
            StatusDialog.Show();
            GarsaVik.NetworkServices.HTTPService.Auth.AuthService.LogoutApp();
        }
    }

    /// <summary>
    /// StartCoroutine with a string looks the method up by name, so the string must match
    /// PlaysoundSettingsToggle exactly.
    /// </summary>
    public void SoundSetting()
    {
        StartCoroutine("PlaysoundSettingsToggle");
    }

    /// <summary>
    /// When audio was playing, "ISSOUND" is stored as "false"; when it was paused, it is stored as
    /// "true". In both cases the pause flag then follows _Toggle.value.
    /// </summary>
    IEnumerator PlaysoundSettingsToggle()
    {
        if (AudioListener.pause == false )
        {
          
            AudioListener.pause = _Toggle.value;
            PlayerPrefs.SetString("ISSOUND","false");

          
        }
        else if (AudioListener.pause == true)
        {
            AudioListener.pause = _Toggle.value;
            PlayerPrefs.SetString("ISSOUND", "true");
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Toggle captured by the last SetSound or SetPushNotification call.
    /// </summary>
    UIToggle mToggle;

    public void SetPushNotification(UIToggle toggle)
    {
        StatusDialog.Show();
        mToggle = toggle;
        SettingsRequest.SettingReqParameter parms;
        parms.type = SettingsRequest.RequestParameterType.PushNotification;
        // The value sent is the inverse of _Toggle before this method flips it, so a toggle at
        // true sends "false".
        parms.value = !_Toggle.value ? "true" : "false"; 
        var req = SettingsRequest.CreateSetUserSettingsRequest(parms, PushNotificationListener);
        req.SendReq();
        // Flipped right after sending. PushNotificationListener flips _Toggle again for every
        // reply status; since mToggle is _Toggle here, the two flips bring it back to its value
        // from before the request.
        mToggle.value = !mToggle.value;
    }


    private void PushNotificationListener(HTTPResponse response)
    {

        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                
                _Toggle.value = !_Toggle.value;

                break;
            case ResponseStatus.Fail:
                _Toggle.value = !_Toggle.value;
                break;
            case ResponseStatus.ServerError:   
                
                _Toggle.value = !_Toggle.value;
                if (response.alertinfo != null)
                {
                    // Only the server-error path shows the reply's alert, and only when one is
                    // present.
                    AlertDialog.Create(response.alertinfo);
                }
                break;
            default:
                _Toggle.value = !_Toggle.value;
                break;
        }

        StatusDialog.Hide();
    

}

    public void SetSound(UIToggle toggle)
    {
        StatusDialog.Show();
        mToggle = toggle;
        SettingsRequest.SettingReqParameter parms;
        parms.type = SettingsRequest.RequestParameterType.Sound;
        parms.value = !_Toggle.value ? "true" : "false";
        var req = SettingsRequest.CreateSetUserSettingsRequest(parms, SoundListener);
        req.SendReq();
        // Same pattern as SetPushNotification: SoundListener flips _Toggle once more for every
        // reply status.
        mToggle.value = !mToggle.value;
    }

    private void SoundListener(HTTPResponse response)
    {

        switch (response.responseStatus)
        {
            case ResponseStatus.Success:

                _Toggle.value = !_Toggle.value;

                // The flag is stored from the toggle after its second flip, and SoundSetting then
                // sets the audio pause from the same value.
                UserProperty.IsSoundEnable = _Toggle.value;
               SoundSetting();

                break;
            case ResponseStatus.Fail:
                _Toggle.value = !_Toggle.value;
                break;
            case ResponseStatus.ServerError:

                _Toggle.value = !_Toggle.value;
                if (response.alertinfo != null)
                {
                    AlertDialog.Create(response.alertinfo);
                }
                break;
            default:
                _Toggle.value = !_Toggle.value;
                break;
        }

        // Hidden for every status, matching the Show in SetSound.
        StatusDialog.Hide();


    }

  
}
