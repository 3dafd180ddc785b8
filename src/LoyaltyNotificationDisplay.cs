/*
 * Shows loyalty notifications, carried as leveling data, as a prefab popup with a cheer sound.
 * After display, it broadcasts the notification through the manager whether or not a popup
 * appeared. When an action is clicked, the stored notification is broadcast again and then reused
 * under the ChipBalance key with the balance string. A LOAD_VIEW action for "GAME" opens the web
 * casino game.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Notifications;
using SimpleJSON;
using Facebook.Unity;


public class LoyaltyNotificationDisplay : AbstractNotificationDisplay
{
    private Notification.LevelingData LvlNotif;
    private Notification mNotification;

    public LoyaltyNotificationDisplay() : base()
    {

    }

    public override void DisplayNotification(NotificationManager target, Notification notification, params object[] data)
    {
        if (target != null && (target is NotificationManager) && notification != null)
        {
            this.target = target;
            // Stored so the click handler can rebroadcast and then reuse this same object.
            mNotification = notification;
            LvlNotif = notification.DataObject as Notification.LevelingData;
            if (LvlNotif != null && !string.IsNullOrEmpty(LvlNotif.ViewType))
            {
                GameObject notifPrefab = GetNotificationPrefab(notification.Key, LvlNotif.ViewType);
                if (notifPrefab != null)
                {
                    // The sound is set before CreatePopUp, so the popup is built with it already
                    // present.
                    notification.Sound = "cheer-fireworks";
                    CreatePopUp(notifPrefab, notification);
                }

                else
                {
                    PickitUtils.Log("No Prefab Refered for " + notification.Key + " Type : " + LvlNotif.ViewType, 300);
                    failcase();
                }
            }
            // Runs even when the payload is null, the view type is empty or no prefab was found.
            target.BroadCastNotification(notification);
        }
        else
        {
            PickitUtils.Log("ViewType specified in the response", 300);
        }
    }

    public override bool OnStartActionClickOnNotification(Notification.Action notifAction)
    {
        bool viewed = false;
        // Order matters: the broadcast under the original key happens first. The object is then
        // changed to the ChipBalance key, so it no longer holds its original key or payload
        // afterwards.
        target.BroadCastNotification(mNotification);

        mNotification.BroadCastKey = BroadcastKeys.ChipBalance;

        // For example, a balance of "5000" is sent as the data of a second, ChipBalance-keyed
        // broadcast; an empty balance skips that broadcast.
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

                    // A game is opened only for vid "GAME" with both a game id and a provider. The
                    // method returns false in every case.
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
