/*
 * Fills an achievement popup from a notification and wires its buttons. The first content entry
 * supplies the heading, message and image, and its actions decide what the image and close buttons
 * do. Closing removes the active notification through NotificationManager and then runs the close
 * action, if one was attached.
 */
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using SimpleJSON;
using System;
using UnityEngine;

public class AchivementsPopupHandler : AssetParser
{
    public AchivementsPopup achivementPopup;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        // Runs only when obj1's exact runtime type is Notification, so a subclass fails this
        // check, and when obj2, the popup GameObject, is present; otherwise nothing changes.
        if (obj1 != null && obj1.GetType() == typeof(Notification))
        {
            if (obj2 != null)
            {
                Notification notification = (Notification)obj1;
                GameObject popupWindow = (GameObject)obj2;

                achivementPopup.Heading.text = notification.Data.Content[0].Head;
                achivementPopup.SubHeading.text = notification.Data.Content[0].Message;
                // The image URL is the media base URL joined directly to the first image name,
                // with no separator added.
                string imageURL = notification.Data.MediaURL + notification.Data.Content[0].Images[0];
                achivementPopup.ImageLazyLoader.SetData(this, imageURL);

                // The close delegate is built before the action loop so that a CLOSE action can be
                // stored in it; parameters[0] and [1] map by position to OnClickClose's go and act
                // arguments.
                EventDelegate onClickCloseActionDelegate = new EventDelegate(this, "OnClickClose");

                if (notification.Data.Content[0].Actions != null && notification.Data.Content[0].Actions.Count > 0)
                {
                    foreach (Notification.Action action in notification.Data.Content[0].Actions)
                    {
                        if (action != null)
                        {
                            switch (action.Type)
                            {
                                // An empty type is handled like IMG; each such action attaches
                                // another OnClickImage handler carrying that action to the image
                                // button.
                                case "":
                                case "IMG":
                                    if (achivementPopup.ImageButton != null)
                                    {
                                        EventDelegate onClickImageActionDelegate = new EventDelegate(this, "OnClickImage");
                                        onClickImageActionDelegate.parameters[0].value = action;
                                        onClickImageActionDelegate.AttachTo(achivementPopup.ImageButton.onClick);
                                    }
                                    break;
                                case "CLOSE":
                                    // If several CLOSE actions arrive, the last one stays in the
                                    // delegate.
                                    onClickCloseActionDelegate.parameters[1].value = action;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                }

                onClickCloseActionDelegate.parameters[0].value = popupWindow;
                onClickCloseActionDelegate.AttachTo(achivementPopup.CloseButton.onClick);
            }
        }
    }

    public override void DeInit()
    {
    }

    public override void Reset()
    {
    }

    public void OnClickClose(GameObject go, Notification.Action act = null)
    {
        PickitUtils.Log("Called");
        NotificationManager.Instance.RemoveActiveNotification();
        if (act != null)
        {
            act.StartAction();
        }
    }

    public void OnClickImage(Notification.Action act)
    {
        PickitUtils.Log("Called");
        if (act != null)
        {
            act.StartAction();
        }
    }
}
