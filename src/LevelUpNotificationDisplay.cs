/*
 * Handles level-up style notifications. It shows a prefab popup with a cheer sound, logs an
 * achieved-level app event to the Facebook SDK for the "LVL" and "UNLOCK" keys, and rebroadcasts
 * "LVLXP" notifications through the manager. When a popup action is clicked, the stored
 * notification is broadcast and then reused under the ChipBalance key. A LOAD_VIEW action for
 * "GAME" opens the web casino game. DisplayNotification sets mNotification and LvlNotif, and the
 * click handler reads them.
 */
using GarsaVik;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using Facebook.Unity;


public class LevelUpNotificationDisplay : AbstractNotificationDisplay
{
    private Notification.LevelingData LvlNotif;
    private Notification mNotification;

    public LevelUpNotificationDisplay() : base()
    {

    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        // Stored before the target check so the click handler can rebroadcast this notification
        // later.
        mNotification = notification;
        if (target != null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            if (notification.DataObject != null)
            {
                // Only replaced when DataObject is non-null; a null DataObject leaves the payload
                // of an earlier notification in place.
                LvlNotif = notification.DataObject as Notification.LevelingData;
            }

            if (LvlNotif != null && !string.IsNullOrEmpty(LvlNotif.ViewType))
            {
                GameObject notifPrefab = GetNotificationPrefab(notification.Key, LvlNotif.ViewType);
                if (notifPrefab != null)
                {
                    // The sound is set on the notification before CreatePopUp, so the popup is
                    // built with it already present.
                    notification.Sound = "cheer-fireworks";
                    CreatePopUp(notifPrefab, notification);
                }

                else
                {
                    PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + LvlNotif.ViewType, 300);
                    failcase();
                }


                // The event is logged only when the SDK is initialized and a level string is
                // present. The level is parsed as the event's value, so "12" logs 12.
                if ("LVL" == notification.Key || "UNLOCK" == notification.Key)
                {
                    if (FB.IsInitialized)
                    {
                        Dictionary<string, object> facebookParameters = new Dictionary<string, object>();
                        if (LvlNotif.LevelUpContent != null && !string.IsNullOrEmpty(LvlNotif.LevelUpContent.Level))
                        {
                            facebookParameters[Facebook.Unity.AppEventParameterName.Level] = LvlNotif.LevelUpContent.Level;
                            FB.LogAppEvent(
                            Facebook.Unity.AppEventName.AchievedLevel, float.Parse(LvlNotif.LevelUpContent.Level), facebookParameters);
                        }
                    }
                }
            }
            // "LVLXP" notifications are passed on to the manager's broadcast only when they carry
            // level-up content.
            if (notification.Key.Equals("LVLXP") && LvlNotif.LevelUpContent != null)
            {
                target.BroadCastNotification(notification);
            }
        }
        else
        {
            PickitUtils.Log("No Target Attached", 300);
        }
    }

    public override bool OnStartActionClickOnNotification(Notification.Action notifAction)
    {
        bool viewed = false;
        // Order matters: the notification is broadcast first under its own key. The same object is
        // then changed to the ChipBalance key with the balance string as data and broadcast again,
        // so it no longer holds its original key or payload afterwards.
        target.BroadCastNotification(mNotification);

        mNotification.BroadCastKey = BroadcastKeys.ChipBalance;

        if (LvlNotif.LevelUpContent != null && !string.IsNullOrEmpty(LvlNotif.LevelUpContent.ChipBalance))
        {
            mNotification.DataObject = LvlNotif.LevelUpContent.ChipBalance;
            target.BroadCastNotification(mNotification);
        }

        switch (notifAction.Command)
        {
            case "LOAD_VIEW":
                if (notifAction.Content != null)
                {
                    JSONNode actionContent = notifAction.Content as JSONNode;
                    string vid = actionContent["vid"].Value;
                    string prid = actionContent["prid"].Value;
                    string gameid = actionContent["gameId"].Value;
                    string gameProvider = actionContent["provider"].Value;
                    string gameMode = actionContent["gameMode"].Value;

                    // A game is opened only for vid "GAME" with both a game id and a provider; the
                    // view data is set before the view loads. The method returns false in every
                    // case.
                    if (vid != null && vid.Length > 0 && vid.Equals("GAME")
                        && !string.IsNullOrEmpty(gameid) && !string.IsNullOrEmpty(gameProvider))
                    {
                        SylaTixtate.WebCasino.SetViewData(new object[] { gameid, gameProvider });
                        ViewController.pInstance.LoadView(SylaTixtate.WebCasino.WebCasino, ViewLoadProperty.ViewRequestData(new object[] { gameid, gameProvider }));
                    }
                }
                break;

            default:
                break;
        }
        return viewed;
    }
}
