/*
 * Runs a gifting popup with two tabs. The playing-friends tab lists either received gifts to
 * collect or friends to send gifts to. The suggested-friends tab lists friends from the server, or
 * shows an email form. Each network listener parses its response into a cached
 * PlayingFriendGifting. SetPlayingFriend or SetSuggestedFriends then picks a list by its content,
 * sets CurrentGiftKey, and passes a page range to one of two PaginationHandlers through the Fill
 * methods. CurrentGiftKey is shared state that paging, search and reset all read to choose a cache
 * and a table. Search filters those caches after a 0.2 second debounce.
 */
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.NetworkServices.HTTPService.Auth;
using GarsaVik.Notifications;
using Facebook.Unity;
using GarsaVik.Pagination;
using System.Collections.Generic;
using UnityEngine;

public class GiftHandler : PopupHandler,IOnClickSendGift
{
    #region variables
    [SerializeField]
    private UIButton PlayFrndsBtn;
    [SerializeField]
    private UIButton SuggestfrndsBtn;
    [SerializeField]
    private GameObject PlayFrndsBtnOff;
    [SerializeField]
    private GameObject SuggestfrndsBtnOff;
    [SerializeField]
    private UITable CollectGiftTable;
    [SerializeField]
    private UITable FriendListTable;
    [SerializeField]
    private UIScrollView FriendListScroll;
    [SerializeField]
    private UIScrollView CollectGiftScroll;
    [SerializeField]
    private GameObject CollectGiftWindow;
    [SerializeField]
    private GameObject FriendListWindow;
    [SerializeField]
    private GameObject SuggestFriendEmailWindow;
    [SerializeField]
    private GameObject CollectGiftPrefab;
    [SerializeField]
    private GameObject FriendListPrefab;    
    [SerializeField]
    private PaginationHandler _paginationCollectGift;
    [SerializeField]
    private PaginationHandler _paginationGiftInvite;
    [SerializeField]
    private UILabel TotalCollectGift;
    [SerializeField]
    private UIToggle GiftSendBackToggle;
    [SerializeField]
    private UIInput SearchInput;
    [SerializeField]
    private UILabel SuggestEmailList;
    [SerializeField]
    private UIInput SuggestEmailListInputs;
    [SerializeField]
    private UILabel SuggestEmailListWarning;
    [SerializeField]
    private UILabel NoFriendText;
    /// <summary>
    /// Page size. Every first-page request built here uses 1..TotalCollectGiftPage, so the default
    /// gives rows 1 to 15.
    /// </summary>
    public int TotalCollectGiftPage = 15;
    /// <summary>
    /// Tells paging, search and the empty-search reset which cache and which table are live. Tab
    /// clicks reset it to none, and the Set methods assign it from the data they are given.
    /// </summary>
    public GiftingKeys CurrentGiftKey = GiftingKeys.none;
    /// <summary>
    /// Cache of the last playing-friends response. It holds both the received gifts and the playing
    /// friends, and is reused for paging, filtering and collect-all.
    /// </summary>
    PlayingFriendGifting PlayFriendGift;
    /// <summary>
    /// Cache of the last suggested-friends response. It is read by paging, search and the
    /// empty-search reset.
    /// </summary>
    PlayingFriendGifting SuggestFriendInvite;
    /// <summary>
    /// True while a non-empty search is shown. Paging then reads the filtered lists below instead
    /// of the caches.
    /// </summary>
    private bool IsSearchActive;
    /// <summary>
    /// The row whose send button was clicked. SendGiftListener disables it when the server accepts
    /// the gift.
    /// </summary>
    private FriendsInviteSendGiftItem GiftClickedItem;
    private float TotalCollectGiftValue;
    /// <summary>
    /// Filtered friends, for the PlayingFriends and SuggestedFriends keys, kept so later pages of a
    /// search come from the same result.
    /// </summary>
    List<FriendsGifting> SearchFriendList;
    /// <summary>
    /// Filtered received gifts for the CollectGift key.
    /// </summary>
    List<FriendsGifting> SearchRedeemFriendList;
    private GiftManager mGiftManager;
    /// <summary>
    /// Friend id of the gift request in flight. SendGiftListener uses it to mark the cached friend,
    /// then clears it.
    /// </summary>
    private string SelectedGiftID;
    /// <summary>
    /// Flipped on each back press. Only every second press closes the popup.
    /// </summary>
    private bool IsEnteredTween = false;
    #endregion variables

    /// <summary>
    /// Starts with the playing-friends tab shown as the selected one.
    /// </summary>
    private void Start()
    {
        SetToggleButton(true);
    }

    public void SetGiftManager(GiftManager tGiftManager)
    {
        mGiftManager = tGiftManager;
    }

    /// <summary>
    /// The selected tab's button is disabled and its off-state object shown, while the other tab
    /// stays clickable. For true: PlayFrndsBtn disabled and PlayFrndsBtnOff active, SuggestfrndsBtn
    /// enabled and SuggestfrndsBtnOff hidden.
    /// </summary>
    private void SetToggleButton(bool IsPlayfriendEnable)
    {
        PlayFrndsBtn.isEnabled = !IsPlayfriendEnable;
        PlayFrndsBtnOff.SetActive(IsPlayfriendEnable);
        SuggestfrndsBtn.isEnabled = IsPlayfriendEnable;
        SuggestfrndsBtnOff.SetActive(!IsPlayfriendEnable);
    }

    /// <summary>
    /// The collect-gift and friend-list windows are mutually exclusive. True shows collect-gift and
    /// hides the friend list.
    /// </summary>
    private void SetToggleWindow(bool IsCollectGiftEnable)
    {
        CollectGiftWindow.SetActive(IsCollectGiftEnable);
        FriendListWindow.SetActive(!IsCollectGiftEnable);
    }

    /// <summary>
    /// Does nothing when no email window is assigned. While the email window is open, the search
    /// input's button is disabled. CurrentGiftKey is set only when opening, never cleared when
    /// closing; tab handlers clear it themselves.
    /// </summary>
    private void SetSuggestEmailWindow(bool EmailWindow)
    {
        if(SuggestFriendEmailWindow!=null)
        {
            if (SearchInput.gameObject.GetComponent<UIButton>())
            {
                SearchInput.gameObject.GetComponent<UIButton>().isEnabled = !EmailWindow;
            }

            if(EmailWindow)
            {
                CurrentGiftKey = GiftingKeys.SuggestedFriendsEmail;
            }
            
            SuggestFriendEmailWindow.SetActive(EmailWindow);
        }
    }

    private void DisableWindow()
    {
        CollectGiftWindow.SetActive(false);
        FriendListWindow.SetActive(false);
    }

    private void SetNoFriendText(string txt)
    {
        if(NoFriendText!=null)
        {
            NoFriendText.text = txt;
        }
    }

    /// <summary>
    /// Back presses alternate. The first sets IsEnteredTween to true and returns, the second sets
    /// it back to false and destroys the popup, the third is ignored again, and so on.
    /// </summary>
    public override void OnClickBackListener()
    {        
        IsEnteredTween = !IsEnteredTween;
        if(!IsEnteredTween)
        {
            OnClickClose();
        }
    }

    /// <summary>
    /// Sums GiftValue over received gifts whose DisableBtn is false, the same filter
    /// OnClickCollectAllGift uses. For example, values 100, 50 (disabled) and 25 show 125. Without
    /// received gifts the label shows 0.
    /// </summary>
    public void SetTotalGiftCollectValue(PlayingFriendGifting tPlayFriendGift)
    {
        TotalCollectGiftValue = 0;
        if (tPlayFriendGift.RecivedFriendGift != null && tPlayFriendGift.RecivedFriendGift.Count > 0)
        {
            foreach (FriendsGifting tFriendsGifting in tPlayFriendGift.RecivedFriendGift)
            {
                if (!tFriendsGifting.DisableBtn)
                {
                    TotalCollectGiftValue += tFriendsGifting.GiftValue;
                }
            }
        }
        TotalCollectGift.text = TotalCollectGiftValue.ToString();
    }

    #region PlayingFriend and Recived Gift Functionalities

    /// <summary>
    /// Received gifts take precedence over playing friends. If both lists are present, only the
    /// collect view is shown. The cache is filled here only when empty; the listener overwrites it
    /// directly. The given page's From/To are copied into the response's own PageData, and
    /// TotalItems is set to the full list length.
    /// </summary>
    public void SetPlayingFriend(PlayingFriendGifting pPlayFriendGift, PageData data = null)
    {
        SetNoFriendText(string.Empty);
        if (PlayFriendGift == null)
        {
            PlayFriendGift = pPlayFriendGift;
        }
        if (pPlayFriendGift.RecivedFriendGift != null && pPlayFriendGift.RecivedFriendGift.Count > 0)
        {
            CurrentGiftKey = GiftingKeys.CollectGift;
            pPlayFriendGift.PageData.FromIndex = data.FromIndex;
            pPlayFriendGift.PageData.ToIndex = data.ToIndex;
            pPlayFriendGift.PageData.TotalItems = pPlayFriendGift.RecivedFriendGift.Count;
            FillRedeemGifteList(pPlayFriendGift.RecivedFriendGift, pPlayFriendGift.PageData, CurrentGiftKey, CollectGiftScroll);
        }
        else if (pPlayFriendGift.PlayingFriends != null && pPlayFriendGift.PlayingFriends.Count > 0)
        {
            CurrentGiftKey = GiftingKeys.PlayingFriends;
            pPlayFriendGift.PageData.FromIndex = data.FromIndex;
            pPlayFriendGift.PageData.ToIndex = data.ToIndex;
            pPlayFriendGift.PageData.TotalItems = pPlayFriendGift.PlayingFriends.Count;
            FillGiftSendInviteList(pPlayFriendGift.PlayingFriends, pPlayFriendGift.PageData, CurrentGiftKey, FriendListScroll);
        }
        else
        {
            // Neither list has entries, so both windows are hidden and the server message, if any,
            // is shown in NoFriendText.
            DisableWindow();
            if (pPlayFriendGift.Message != null && !string.IsNullOrEmpty(pPlayFriendGift.Message.message.Value))
            {
                SetNoFriendText(pPlayFriendGift.Message.message.Value);
            }
            JalvabexUtils.Log("Error : Gift Response there is no playing friend and gift collect details", 300);
        }
    }

    /// <summary>
    /// Same flow as SetPlayingFriend, but with a single list. An empty suggested list hides both
    /// windows and surfaces the server message.
    /// </summary>
    public void SetSuggestedFriends(PlayingFriendGifting pFriendData, PageData data)
    {
        SetNoFriendText(string.Empty);
        if (pFriendData.SuggestedFriendGift != null && pFriendData.SuggestedFriendGift.Count > 0)
        {
            CurrentGiftKey = GiftingKeys.SuggestedFriends;
            pFriendData.PageData.FromIndex = data.FromIndex;
            pFriendData.PageData.ToIndex = data.ToIndex;
            pFriendData.PageData.TotalItems = pFriendData.SuggestedFriendGift.Count;
            FillGiftSendInviteList(pFriendData.SuggestedFriendGift, pFriendData.PageData, CurrentGiftKey, FriendListScroll);
        }
        else
        {
            DisableWindow();
            if (pFriendData.Message != null && !string.IsNullOrEmpty(pFriendData.Message.message.Value))
            {
                SetNoFriendText(pFriendData.Message.message.Value);
            }
            JalvabexUtils.Log("Error : Gift Response there is no Suggest friend", 300);
        }
    }

    /// <summary>
    /// Shows the friend-list window and initialises the invite paginator on first use, otherwise
    /// updates its page data. It then writes rows for the 1-based inclusive range
    /// FromIndex..ToIndex.
    /// </summary>
    private void FillGiftSendInviteList(List<FriendsGifting> pFriendList, PageData pPagedata, GiftingKeys Keys , UIScrollView pScrollView)
    {
        SetToggleWindow(false);
        if (!_paginationGiftInvite.IsIniated)
            _paginationGiftInvite.Init(this, pPagedata);
        else
            _paginationGiftInvite.UpdatePageData(pPagedata);

        // Row indexes are 1-based while list indexes are 0-based, hence i starts at FromIndex-1.
        // For example, FromIndex 16, ToIndex 30 on a 20-item list visits i 15..29, and only i
        // 15..19 exist, filling rows 16..20.
        int rowIdx = pPagedata.FromIndex;
        if (pFriendList != null && pFriendList.Count > 0)
        {
            for (int i = pPagedata.FromIndex - 1; i < pPagedata.ToIndex; i++)
            {
                if (i < pFriendList.Count)
                {
                    bool even = ((rowIdx % 2) == 0);
                    // Each row receives the key, the friend, this handler as its click target, and
                    // whether its 1-based row number is even. The column argument is always -1.
                    _paginationGiftInvite.SetDataAt(rowIdx, -1, new object[] { Keys, pFriendList[i], this, even });
                    rowIdx++;
                }
            }
        }

        _paginationGiftInvite.SetBusy(false);
        _paginationGiftInvite.RefreshTable();        

        if (pScrollView != null)
        {
            // The scroll position is reset only for the first page, so loading later pages keeps
            // the current scroll.
            if (pPagedata.FromIndex == 1)
            {
                pScrollView.ResetPosition();
            }
        }
        StatusDialog.Hide();
    }
    /// <summary>
    /// Counterpart of FillGiftSendInviteList for received gifts. It shows the collect window and
    /// drives the collect paginator with the same 1-based range logic. Its rows get the key, the
    /// gift entry and this handler.
    /// </summary>
    private void FillRedeemGifteList(List<FriendsGifting> pFriendList, PageData pPagedata, GiftingKeys Keys, UIScrollView pScrollView )
    {
        SetToggleWindow(true);
        if (!_paginationCollectGift.IsIniated)
            _paginationCollectGift.Init(this, pPagedata);
        else
            _paginationCollectGift.UpdatePageData(pPagedata);

        int rowIdx = pPagedata.FromIndex;
        if (pFriendList != null && pFriendList.Count > 0)
        {
            for (int i = pPagedata.FromIndex - 1; i < pPagedata.ToIndex; i++)
            {
                if (i < pFriendList.Count)
                {                    
                    bool even = ((rowIdx % 2) == 0);
                    _paginationCollectGift.SetDataAt(rowIdx, -1, new object[] { Keys, pFriendList[i], this});
                    rowIdx++;
                }
            }
        }

        _paginationCollectGift.SetBusy(false);
        _paginationCollectGift.RefreshTable();
        
        if (pScrollView != null)
        {            
                if (pPagedata.FromIndex == 1)
                {
                    pScrollView.ResetPosition();
                }            
        }
        StatusDialog.Hide();
    }

    #endregion PlayingFriend and Recived Gift Functionalities

    #region PlayingFriend and Recived Gift Search Functionalities
    /// <summary>
    /// Renders the page described by data. Without a search it re-runs the Set method for the
    /// cached response matching CurrentGiftKey. With a search it pages through the filtered list
    /// instead, so paging never resets the filter.
    /// </summary>
    public virtual void RequestSuggestFriendsItems(PageData data)
    {
        if (!IsSearchActive)
        {
            if (CurrentGiftKey == GiftingKeys.CollectGift || CurrentGiftKey == GiftingKeys.PlayingFriends)
            {
                SetPlayingFriend(PlayFriendGift,data);
            }
            else if (CurrentGiftKey == GiftingKeys.SuggestedFriends)
            {
                SetSuggestedFriends(SuggestFriendInvite,data);
            }
        }
        else
        {            
            if (CurrentGiftKey == GiftingKeys.CollectGift)
            {
                FillRedeemGifteList(SearchRedeemFriendList, data, CurrentGiftKey, CollectGiftScroll);
            }
            else if (CurrentGiftKey == GiftingKeys.PlayingFriends || CurrentGiftKey== GiftingKeys.SuggestedFriends)
            {
                FillGiftSendInviteList(SearchFriendList, data, CurrentGiftKey, FriendListScroll);
            }
        }

    }

    /// <summary>
    /// Empty input ends the search. If a search was active, the full list is rebuilt 0.2 s later,
    /// and the search state is cleared at once. Non-empty input empties both paginators right away
    /// and schedules filtering. Any pending call is cancelled first, so typing quickly filters only
    /// once, 0.2 s after the last change.
    /// </summary>
    public void OnSearchValueChanged()
    {
        string Textvalue = SearchInput.value;

        if (string.IsNullOrEmpty(Textvalue))
        {
            if (IsSearchActive)
            {
                // Invoke and CancelInvoke find methods by these string names, so renaming
                // ResetOnSearchEmpty or SetSearchIterm silently breaks the debounce.
                if (IsInvoking("ResetOnSearchEmpty"))
                    CancelInvoke("ResetOnSearchEmpty");
                Invoke("ResetOnSearchEmpty", 0.2f);
            }
            IsSearchActive = false;
            CleanFriendListTable();            
        }
        else
        {
            _paginationGiftInvite.DeInit();
            _paginationGiftInvite.RefreshTable();
            _paginationCollectGift.DeInit();
            _paginationCollectGift.RefreshTable();
            IsSearchActive = true;
            if (IsInvoking("SetSearchIterm"))
                CancelInvoke("SetSearchIterm");
            Invoke("SetSearchIterm", 0.2f);
        }        
    }

    /// <summary>
    /// Reads the input again when the delayed call fires, so it filters on the latest text. It
    /// stores the filtered copy for later paging and shows its first page.
    /// </summary>
    void SetSearchIterm()
    {
        string Textvalue = SearchInput.value;

        if (CurrentGiftKey == GiftingKeys.CollectGift)
        {
            SearchRedeemFriendList = FilterString(PlayFriendGift.RecivedFriendGift, Textvalue);
            PageData data = new PageData();
            data.FromIndex = 1;
            data.ToIndex = TotalCollectGiftPage;
            data.TotalItems = SearchRedeemFriendList.Count;
            FillRedeemGifteList(SearchRedeemFriendList, data, CurrentGiftKey, CollectGiftScroll);
        }
        else if (CurrentGiftKey == GiftingKeys.PlayingFriends)
        {
            SearchFriendList = FilterString(PlayFriendGift.PlayingFriends, Textvalue);
            PageData data = new PageData();
            data.FromIndex = 1;
            data.ToIndex = TotalCollectGiftPage;
            data.TotalItems = SearchFriendList.Count;
            FillGiftSendInviteList(SearchFriendList, data, CurrentGiftKey, FriendListScroll);
        }
        else if (CurrentGiftKey == GiftingKeys.SuggestedFriends)
        {
            SearchFriendList = FilterString(SuggestFriendInvite.SuggestedFriendGift, Textvalue);
            PageData data = new PageData();
            data.FromIndex = 1;
            data.ToIndex = TotalCollectGiftPage;
            data.TotalItems = SearchFriendList.Count;
            FillGiftSendInviteList(SearchFriendList, data, CurrentGiftKey, FriendListScroll);
        }
    }

    /// <summary>
    /// A friend matches only if the lower-cased name contains the text and both start with the same
    /// character. For example, "an" matches "Anna" but not "Joan", though "Joan" contains "an".
    /// Empty text or empty names never match, and null input lists give an empty result.
    /// </summary>
    List<FriendsGifting> FilterString(List<FriendsGifting> pFriendList,string Textvalue)
    {
        List<FriendsGifting> FilterName = new List<FriendsGifting>();
        if (pFriendList != null && pFriendList.Count > 0)
        {
            foreach (FriendsGifting tFriend in pFriendList)
            {
                if (tFriend.Name.ToLower().Contains(Textvalue.ToLower()) && tFriend.Name.Length > 0 && Textvalue.Length > 0 && tFriend.Name.ToLower()[0] == Textvalue.ToLower()[0])
                {
                    FilterName.Add(tFriend);
                }
            }
        }
        return FilterName;
    }

    /// <summary>
    /// Restores the unfiltered first page for the active key. Other keys, such as none or
    /// SuggestedFriendsEmail, do nothing.
    /// </summary>
    void ResetOnSearchEmpty()
    {
        if (CurrentGiftKey == GiftingKeys.CollectGift || CurrentGiftKey == GiftingKeys.PlayingFriends)
        {
            PageData data = new PageData();
            data.FromIndex = 1;
            data.ToIndex = TotalCollectGiftPage;
            SetPlayingFriend(PlayFriendGift, data);
        }
        else if (CurrentGiftKey == GiftingKeys.SuggestedFriends)
        {
            PageData data = new PageData();
            data.FromIndex = 1;
            data.ToIndex = TotalCollectGiftPage;
            SetSuggestedFriends(SuggestFriendInvite, data);
        }
    }

    /// <summary>
    /// Resets search state and input text and empties only the invite paginator. The method below
    /// does the same for the collect paginator.
    /// </summary>
    void CleanFriendListTable()
    {
        IsSearchActive = false;
        SearchInput.value = string.Empty;
        SetNoFriendText(string.Empty);
        _paginationGiftInvite.DeInit();
    }

    void CleanCollectGiftFriendTable()
    {
        IsSearchActive = false;
        SearchInput.value = string.Empty;
        SetNoFriendText(string.Empty);
        _paginationCollectGift.DeInit();
    }
    #endregion PlayingFriend and Recived Gift Search Functionalities

    #region OnClickListener
    /// <summary>
    /// Clears the key and both tables before requesting, so nothing from the previous tab or search
    /// survives while the request is pending. The collect window is shown first; SetPlayingFriend
    /// switches windows if the response holds only friends.
    /// </summary>
    public void OnClickPlayingFriends()
    {
        CurrentGiftKey = GiftingKeys.none;
        CleanFriendListTable();
        CleanCollectGiftFriendTable();
        SetToggleButton(true);
        SetToggleWindow(true);
        SetSuggestEmailWindow(false);
        RequestPlayingFriends();
    }

    public void OnClickSuggestedFriends()
    {
        CurrentGiftKey = GiftingKeys.none;
        CleanFriendListTable();
        CleanCollectGiftFriendTable();
        SetToggleButton(false);
        SetToggleWindow(false);
        SetSuggestEmailWindow(false);
        // When the auth provider equals "EVS", the email form replaces the server-suggested list
        // and no request is sent. Other providers fetch suggested friends from the server.
        if (AuthService.Provider.Equals("EVS"))
        {
            SetNoFriendText(string.Empty);
            DisableWindow();
            SetSuggestEmailWindow(true);            
        }
        else
        {
            RequestSuggestedFriendsSocial();
        }
    }

    public void OnClickSuggestedFriendsEmail()
    {
        RequestSuggestedFriendsEmail();
    }

    private void OnClickClose()
    {
        Destroy(this.gameObject);

    }

    #region SendGift and send Invite ClickListiner
    /// <summary>
    /// Playing friends get a gift through the server. Suggested friends get a Facebook app request
    /// addressed to this single id. Any other key does nothing beyond remembering the clicked row.
    /// </summary>
    public void OnClickedSendGiftOrInvite(GiftingKeys giftKey, string id, FriendsInviteSendGiftItem itemComponent)
    {
        JalvabexUtils.Log("FB request ID : " + id, 300);
        GiftClickedItem = itemComponent;
        if (giftKey == GiftingKeys.PlayingFriends)
        {
            RequestSendGift(id);
        }
        else if (giftKey == GiftingKeys.SuggestedFriends)
        {
            string body = "Try it Out!";
            List<string> Toids = new List<string> { id };
            // The result callback only logs the raw result. No row state changes after a Facebook
            // invite.
            FB.AppRequest(body, Toids, null, null, null, null, null, delegate (IAppRequestResult result) {
                JalvabexUtils.Log("Facebook App invite sucess id's : " + result.RawResult, 300);
            });
        }
    }

    public void OnClickFBInviteAll()
    {
        string body = "Try it Out!";
        // The same invite as above, but with no recipient list.
        FB.AppRequest(body, null, null, null, null, null, null, delegate (IAppRequestResult result) {
            JalvabexUtils.Log("Facebook App invite All sucess id's : " + result.RawResult, 300);
        });
    }

    /// <summary>
    /// Sends every received gift whose DisableBtn is false in one redeem request. The resend flag
    /// is the negation of GiftSendBackToggle's value. Gifts with DisableBtn set are left out,
    /// matching the total shown by SetTotalGiftCollectValue.
    /// </summary>
    public void OnClickCollectAllGift()
    {
        List<FriendsGifting> pFriendsGiftingList = new List<FriendsGifting>();
        if (PlayFriendGift.RecivedFriendGift != null && PlayFriendGift.RecivedFriendGift.Count > 0)
        {
            foreach (FriendsGifting tFriendsGifting in PlayFriendGift.RecivedFriendGift)
            {
                if (!tFriendsGifting.DisableBtn)
                {
                    pFriendsGiftingList.Add(tFriendsGifting);
                }
            }
            RequestRedeemGift(pFriendsGiftingList, !GiftSendBackToggle.value);
        }
        else
        {
            JalvabexUtils.Log("Error : Gift Response there is no Collect gift details", 300);
        }
    }
    #endregion SendGift and sendInvite ClickListiner

    #region SuggestEmailListener
    List<string> ValidateEmail(string email)
    {
        List<string> EmailIdList = new List<string>();
        if (!string.IsNullOrEmpty(email))
        {
            string[] emailSplit = email.Split(',');
            string InValidEmail = string.Empty;
            bool IsvalidEmail = true;
            for (int i = 0; i < emailSplit.Length; i++)
            {
                string eachEmail = emailSplit[i].Trim();
                if (!string.IsNullOrEmpty(eachEmail))
                {
                    if (!InputValidator.IsValidEmail(eachEmail))
                    {
                        IsvalidEmail = false;
                        if (!string.IsNullOrEmpty(InValidEmail))
                        {
                            InValidEmail += ", ";
                        }
                        InValidEmail += eachEmail;
                    }
                    else
                    {
                        EmailIdList.Add(eachEmail);
                    }
                }
            }

            if (!IsvalidEmail)
            {
                EmailIdList = null;
                if (SuggestEmailListWarning != null)
                {
                    SuggestEmailListWarning.text = Localization.Get("GIFTING_EMAIL_VALIDATE_EMAIL") + " : " + InValidEmail;
                    SuggestEmailListWarning.gameObject.SetActive(true);
                }
            }
            else
            {
                if (SuggestEmailListWarning != null)
                {
                    SuggestEmailListWarning.gameObject.SetActive(false);
                }
            }
        }

        return EmailIdList;
    }
    #endregion SuggestEmailListener

    #endregion OnClickListener

    #region Request_NetworkListener

    #region RequestPlayingFriend

    public void RequestPlayingFriends()
    {
        StatusDialog.Show();
        GiftingRequest.CreateGiftPlayingFriendRequest(PlayingFriendListener).SendReq();
    }

    /// <summary>
    /// On success, it replaces the cache, renders rows 1..TotalCollectGiftPage and recomputes the
    /// collect total. A null parse leaves the previous cache and view untouched. Every branch ends
    /// by hiding the status dialog shown by RequestPlayingFriends.
    /// </summary>
    public void PlayingFriendListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                if (response.responseData != null)
                {
                    PlayingFriendGifting tPlayFriendGift = PlayingFriendGifting.Parse(response.responseData);
                    if (tPlayFriendGift != null)
                    {
                        PlayFriendGift = tPlayFriendGift;
                        PageData data = new PageData();
                        data.FromIndex = 1;
                        data.ToIndex = TotalCollectGiftPage;
                        SetPlayingFriend(PlayFriendGift, data);
                        SetTotalGiftCollectValue(PlayFriendGift);
                    }
                }
                break;
            case ResponseStatus.Fail:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            default:
                JalvabexUtils.Log("default : " + response.responseData.ToString(), 300);
                break;
        }
        StatusDialog.Hide();
    }
    #endregion RequestPlayingFriend

    #region RequestSuggestFriend

    public void RequestSuggestedFriendsSocial()
    {
        StatusDialog.Show();
        GiftingRequest.CreateSuggestedFriendsRequest(SuggestedFriendListener).SendReq();
    }

    /// <summary>
    /// On success, it replaces the suggested-friends cache and renders its first page. Failure and
    /// server-error responses only show their alert.
    /// </summary>
    public void SuggestedFriendListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                if (response.responseData != null)
                {
                    PlayingFriendGifting tSuggestFriends = PlayingFriendGifting.Parse(response.responseData);
                    if (tSuggestFriends != null)
                    {
                        SuggestFriendInvite = tSuggestFriends;
                        PageData data = new PageData();
                        data.FromIndex = 1;
                        data.ToIndex = TotalCollectGiftPage;
                        SetSuggestedFriends(SuggestFriendInvite, data);
                    }
                }
                break;
            case ResponseStatus.Fail:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            default:
                JalvabexUtils.Log("default : " + response.responseData.ToString(), 300);
                break;
        }
        StatusDialog.Hide();
    }

    /// <summary>
    /// The status dialog is shown before validation, so every path that sends nothing must hide it
    /// again. Reads the address list from the SuggestEmailList label, not from the input field. A
    /// null or empty validated list sends nothing.
    /// </summary>
    public void RequestSuggestedFriendsEmail()
    {
        StatusDialog.Show();
        List<string> tEmailList = null;
        if(SuggestEmailList!=null)
        {
            tEmailList = ValidateEmail(SuggestEmailList.text);
        }
        if(tEmailList!=null && tEmailList.Count>0)
        {            
            GiftingRequest.CreateEmailSuggestedFriendsRequest(SuggestedFriendEmailListener, tEmailList,0).SendReq();
        }
        else
        {
            StatusDialog.Hide();
        }        
    }

    /// <summary>
    /// On success, it clears the email input and the warning and puts the localised example text
    /// back into the list label. It then shows the server's message if the parsed response carries
    /// one. Failures show the response's alert when present.
    /// </summary>
    public void SuggestedFriendEmailListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                if (SuggestEmailListInputs != null)
                {
                    SuggestEmailListInputs.text = string.Empty;
                }
                if (SuggestEmailList != null)
                {
                    SuggestEmailList.text = Localization.Get("GIFTING_EMAIL_SUGGEST_FRIENDS_EXAMPLE");
                }
                if (SuggestEmailListWarning != null)
                {
                    SuggestEmailListWarning.text = string.Empty;
                }
                if (response.responseData != null)
                {
                    PlayingFriendGifting tSendFriendinvite = PlayingFriendGifting.Parse(response.responseData);
                    if (tSendFriendinvite != null && tSendFriendinvite.Message != null && !string.IsNullOrEmpty(tSendFriendinvite.Message.message.Value))
                    {
                        AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(tSendFriendinvite.Message.message.Value));
                    }
                }
                break;
            case ResponseStatus.Fail:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            default:
                JalvabexUtils.Log("default : " + response.responseData.ToString(), 300);
                break;
        }
        StatusDialog.Hide();
    }
    #endregion RequestSuggestFriend

    #region RequestRedeemGift
    public void RequestRedeemGift(List<FriendsGifting> GiftIds, bool IsResendGift)
    {
        StatusDialog.Show();
        GiftingRequest.CreateRedeemGiftRequest(RedeemGiftListener, GiftIds, IsResendGift).SendReq();
    }

    /// <summary>
    /// Updates the chip balance only if it is non-empty and SetGiftManager has supplied a manager.
    /// On success, OnClickPlayingFriends resets the tabs and fetches a fresh playing-friends list,
    /// so collected gifts are reloaded from the server rather than edited locally.
    /// </summary>
    public void RedeemGiftListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                if (response.responseData != null)
                {
                    RedeemGifting tRedeemGift = RedeemGifting.Parse(response.responseData);
                    if(!string.IsNullOrEmpty(tRedeemGift.Chips.Balance) && mGiftManager!=null)
                    {
                        mGiftManager.SetChips(tRedeemGift.Chips.Balance);
                    }
                }
                OnClickPlayingFriends();
                break;
            case ResponseStatus.Fail:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            default:
                JalvabexUtils.Log("default : " + response.responseData.ToString(), 300);
                break;
        }
        StatusDialog.Hide();
    }
    #endregion RequestRedeemGift

    #region RequestSendGift
    /// <summary>
    /// Remembers the friend id so the listener can find that friend in the cache after the response
    /// arrives.
    /// </summary>
    public void RequestSendGift(string GiftId)
    {
        StatusDialog.Show();
        SelectedGiftID = GiftId;
        GiftingRequest.CreateSendGiftRequest(SendGiftListener, GiftId).SendReq();
    }

    /// <summary>
    /// A message code of "0" counts as success. The clicked row's button is disabled, and the
    /// cached friend's DisableBtn is set so later re-renders of that page keep it disabled. Any
    /// other code shows the server message when there is one.
    /// </summary>
    public void SendGiftListener(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                PlayingFriendGifting tSendFriendinvite = PlayingFriendGifting.Parse(response.responseData);
                if (tSendFriendinvite.Message != null)
                {
                    if ( GiftClickedItem!=null && tSendFriendinvite.Message.message.Code.Equals("0"))
                    {
                        GiftClickedItem.SetGiftButtonDisable();
                        try
                        {
                            // Find returns null if the id is not among the cached playing friends.
                            // The resulting exception is caught and only logged, so the row button
                            // stays disabled even then.
                            PlayFriendGift.PlayingFriends.Find(x => x.Id == SelectedGiftID).DisableBtn = true;                            
                        }
                        catch
                        {
                            JalvabexUtils.Log("Selected Gift ID not present loaded playing friends", 300);
                        }
                    }
                    else if (!string.IsNullOrEmpty(tSendFriendinvite.Message.message.Value))
                    {
                        AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(tSendFriendinvite.Message.message.Value));
                    }
                }
                break;
            case ResponseStatus.Fail:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            case ResponseStatus.ServerError:
                if (response.alertinfo != null)
                    AlertDialog.Create(response.alertinfo);
                break;
            default:
                JalvabexUtils.Log("default : " + response.responseData.ToString(), 300);
                break;
        }
        // Cleared on every outcome, so a later response cannot match a stale id.
        SelectedGiftID = string.Empty;
        StatusDialog.Hide();
    }
    #endregion RequestSendGift

    #endregion Request_NetworkListener

}
