/*
 * Fills a maintenance popup from an AlertDialogInfo. When its button is pressed, it sends the
 * chosen command to the network manager and closes itself. SetData sets the description and the OK
 * label and takes the command from the message's first action. ActionCallbackListener reads that
 * command back, so the two share the static command field.
 */
using System;
using GarsaVik.Asset;
using UnityEngine;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;

public class AppMaintenancePopupHandler : AssetParser
{
    [Serializable]
    public class AppMaintenancePopup
    {
        public AppIcon icon;
        public ButtonLabel btnClose;
        public ButtonLabel btnOk;
        public UILabel labDescription;
    }

    public AppMaintenancePopup assetReference;

    #region Private
    private MonoBehaviour target;
    /// <summary>
    /// Static, so it is shared by every popup instance and keeps its value after a popup is
    /// destroyed; a message with no actions leaves the previous command in place.
    /// </summary>
    private static string command;
    #endregion Private

    #region Init & Reset
    private void Awake()
    {
    }

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        AlertDialogInfo dInfo = null;
        if (obj1 != null)
        {
            dInfo = (AlertDialogInfo)obj1;
        }

        if (dInfo != null && dInfo.message != null)
        {
            if (!string.IsNullOrEmpty(dInfo.message.Value))
            {
                assetReference.labDescription.text = dInfo.message.Value;
            }
            else
            {
                // An empty message text falls back to the localized maintenance notice.
                assetReference.labDescription.text = Localization.Get("COMMON_LABEL_SERVER_MAINTENANCE");
            }

            string lName = string.Empty;
            // Only the first action counts; an empty button name leaves lName empty, so the OK
            // label falls back to the localized default.
            if (dInfo.message.Actions != null && dInfo.message.Actions.Count > 0)
            {
                AlertDialogAction action = dInfo.message.Actions[0];
                lName = !string.IsNullOrEmpty(action.Button) ? action.Button : string.Empty;
                command = action.Command;
            }

            assetReference.btnOk.Label.text = !string.IsNullOrEmpty(lName) ? lName : Localization.Get("ALERT_BUTTON_OK");
        }
    }

    public override void Reset()
    {
        assetReference.icon.Icon1.gameObject.SetActive(false);
        assetReference.icon.Icon2.gameObject.SetActive(false);
        assetReference.labDescription.text = string.Empty;
        assetReference.btnOk.Label.text = string.Empty;

    }

    public override void DeInit()
    {
    }
    #endregion Init & Reset

    #region Callbacks
    public void ActionCallbackListener()
    {
        if (string.IsNullOrEmpty(command))
        {
            command = "LOGIN";
        }

        AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog("Exit", null);
        aInfo.command = command;
        GarsaVikNetworkManager.AlertDialogActionListener(aInfo);

        Destroy(gameObject);
    }
    #endregion Callbacks
}
