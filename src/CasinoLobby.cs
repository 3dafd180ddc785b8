/*
 * Drives the slot lobby screen: when the view controller asks it to update the lobby view, it
 * shows the daily bonus, sends a lobby request and shows or hides the guest-login object.
 * LoadViewListener then fills the chip balance, level label, user name, level slider and game
 * tables from the reply. FillSlotGames clears both game tables and rebuilds them, giving featured
 * games an item in both tables. slotURL is shared state that the listener sets before
 * FillSlotGames builds image addresses from it, so that order matters. Button handlers start chip
 * purchase, open settings, confirm logout and convert a guest account.
 */
using System;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.Casino.Slot;
using GarsaVik.Notifications;
using UnityEngine;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.Payment;

public class CasinoLobby : GarsaVikSceneManager
{
    /// <summary>
    /// Inspector-set table of local icons keyed by GameId; FillSlotGames uses the first entry whose
    /// GameId equals a game's id instead of loading that game's image from the server address.
    /// </summary>
    public List<LobbyDetails> _LobbyDetails = new List<LobbyDetails>();

    [Serializable]
    public class LobbyDetails
    {
        public string GameId;
         public Sprite LobbyIcon;
    }

    public UILableIncrementEffect _ChipBal;

    public UILabel _LblUserName;

    public UILabel _UserCurrentLvl;

    public UITable slotGameTable;

    public GameObject slotGameItem;

    public LevelSlider _LevelSlider;

    public GameObject _GuestLogin;

    public UITable _FeatureGameTable;

    public GameObject _FeatureGameItem;

    /// <summary>
    /// Image base address from the last lobby reply; each game's SlotImage is appended to it, so it
    /// must be set before FillSlotGames builds items.
    /// </summary>
    private string slotURL;

    void Awake()
    {
        // Registers this lobby with the view controller as its scene manager so that UpdateView
        // calls reach it.
        ViewController.pInstance.GarsaVikSceneManager = this;

    }

    public override void StartState(object data)
    {

    }

    /// <summary>
    /// Callback for the lobby request sent in UpdateView. Only Success is handled, but
    /// LodViewCompleted runs for every status, including failure or an unparsable reply, so the
    /// view load always finishes.
    /// </summary>
    public void LoadViewListener(HTTPResponse httpResponse)
    {
        switch (httpResponse.responseStatus)
        {
            case ResponseStatus.Success:


                string data = httpResponse.responseData;
                CasinoSlotRequest.GetSlotLobbyResponse lobbyResponse =  CasinoSlotRequest.GetSlotLobbyResponse.Parse(httpResponse.responseData);
                if (lobbyResponse != null)
                {

                    SylaTixtate.SlotLobby.SetViewData(lobbyResponse);
                    // Stored before FillSlotGames below, which builds image addresses from it.
                    slotURL = lobbyResponse.ImgUrl;
                    _ChipBal.ChipBalance = (float)lobbyResponse.ChipBalance;

                    UserProperty.UserLevel = lobbyResponse.SlotUserInfo;
                    if (_UserCurrentLvl != null)
                    {
                        _UserCurrentLvl.text = lobbyResponse.SlotUserInfo.Level;
                    }


                    if (_LblUserName != null)
                    {
                        _LblUserName.text = JalvabexUtils.WrapText(UserProperty.UserDisplayName,12);
                    }
                    if (lobbyResponse != null && lobbyResponse.SltGames.Count > 0)
                    {

                        FillSlotGames(lobbyResponse.SltGames);
                    }

                    if (_LevelSlider != null && lobbyResponse.SlotUserInfo.LevelPercent != null)
                    {
                        // LevelPercent is parsed with the invariant culture, so a reply value of
                        // "42.5" reads as 42.5 even on devices whose locale uses a comma as the
                        // decimal separator.
                        _LevelSlider.SetLevelSlider(float.Parse(lobbyResponse.SlotUserInfo.LevelPercent, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                break;
        }

        LodViewCompleted();
    }

    /// <summary>
    /// Handles only the slot lobby view id and returns InComplete, because the data arrives later
    /// through LoadViewListener; any other view gets Failed.
    /// </summary>
    public override UpdateViewStatus UpdateView(ViewID view, object data)
    {

        if (view == SylaTixtate.SlotLobby.SlotLobbyView)
        {
            //Display Daily Bonus Here
            GarsaVik.BonusRewardService.BonusRewardManager.Instance.ShowDailyBonus();
            var req = CasinoSlotRequest.CreateSlotLobbyRequest(new HTTPResponseDelegate(LoadViewListener));
            req.SendReq();


            // Provider "GUST" marks a guest session and shows the guest-login object; any other
            // provider hides it.
            if (GarsaVik.NetworkServices.HTTPService.Auth.AuthService.Provider.Equals("GUST"))
            {
                _GuestLogin.SetActive(true);
            }
            else
            {
                if (_GuestLogin != null)
                {
                    _GuestLogin.SetActive(false);
                }


            }
             return UpdateViewStatus.InComplete;
        }

        return UpdateViewStatus.Failed;
    }

    /// <summary>
    /// Old children are destroyed before new ones are added, so repeated lobby replies do not stack
    /// items. A game flagged IsFeatured gets an item in the feature table and also a regular item
    /// in the slot table.
    /// </summary>
    private void FillSlotGames(List<CasinoSlotRequest.SlotGames> slotGames)
    {
        var items = slotGameTable.GetChildList();
        if (items != null && items.Count>0)
        {
            foreach ( Transform child in items ) NGUITools.Destroy(child.gameObject);
            // The status dialog is hidden here only when old items existed, that is, on a refill.
            StatusDialog.Hide();
        }
        var featureItems = _FeatureGameTable != null ? _FeatureGameTable.GetChildList() : null;
        if (featureItems != null) foreach (Transform child in featureItems) NGUITools.Destroy(child.gameObject);
        for (int i = 0; i < slotGames.Count; i++)
        {
            if (slotGames[i].IsFeatured)
            {
                GameObject feturedButton = NGUITools.AddChild(_FeatureGameTable.gameObject, _FeatureGameItem);
                feturedButton.GetComponentInChildren<GarsaVik.Asset.AssetParser>().SetAsset(this, slotGames[i], slotURL + slotGames[i].SlotImage);
                _FeatureGameTable.Reposition();
            }



            GameObject newButton = NGUITools.AddChild(slotGameTable.gameObject, slotGameItem);
           
            // For a game with GameId "5", a _LobbyDetails entry with GameId "5" supplies its
            // Sprite. Without such an entry, the item loads slotURL plus SlotImage joined with no
            // separator, so base "img/" and image "a.png" give "img/a.png".
            LobbyDetails iconInstance = _LobbyDetails.Find(x => x.GameId.Equals(slotGames[i].GameId));
            if (iconInstance == null)
            {
                newButton.GetComponentInChildren<GarsaVik.Asset.AssetParser>().SetAsset(this, slotGames[i], slotURL + slotGames[i].SlotImage);
            }
            else
            {
                newButton.GetComponentInChildren<GarsaVik.Asset.AssetParser>().SetAsset(this, slotGames[i], iconInstance.LobbyIcon);

            }


        }

        slotGameTable.Reposition();
        // Set only after both tables are filled and the slot table is repositioned.
        IsLevelProcessed = true;
    }

    private void FillSlotLobbyHeader()
    {



    }


    public void OnclickBuyChips()
    {
        InAppPurchase.Instance.Init(TransactionType.BUY_CHIP);
    }

    public void OnSettingsBtnClick()
    {
        ViewController.pInstance.LoadView(SylaTixtate.Settings);
    }

    public void Logout()
    {
        AlertDialogAction continueAction = new AlertDialogAction(AlertButton.CONTINUE, "CONTINUE");
        AlertDialogAction cancelAction = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");

        // The listener receives the pressed action, and only the CONTINUE command goes on to log
        // out.
        AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("LOGOUT_THE_APP"), new List<AlertDialogAction>() { continueAction, cancelAction }, AlertDialogActionListener_AppQuit);
        alertInfo.message.Title = Localization.Get("COMMON_LABEL_LOGOUT");
        AlertDialog.Create(alertInfo);
    }

    void AlertDialogActionListener_AppQuit(AlertDialogInfo alertInfo)
    {
        if (alertInfo.command == "CONTINUE")
        {
            StatusDialog.Show();
            // The status dialog shown above stays up while logout runs; nothing in this class
            // hides it.
            GarsaVik.NetworkServices.HTTPService.Auth.AuthService.LogoutApp();
        }
    }

    public void ConvertToGarsaVikUser()
    {
        // When ConvertUser returns false, nothing is shown and only a log line naming the current
        // provider is written.
        if (GarsaVikLoginRequest.ConvertUser())
        {
            StatusDialog.Show();
        }
        else
        {
            JalvabexUtils.Log("Only Guest users can be converted || Logged in as : " + AuthService.Provider);
        }
    }

}
