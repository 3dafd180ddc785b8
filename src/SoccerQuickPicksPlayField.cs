/*
 * Drives the soccer quick-picks play field. On focus it fetches picks for the current or next
 * drive, builds one band per returned entry, requests odds when a ring is tapped and opens the
 * submit-picks popup. It then applies add-pick and pick-result responses to the matching bands and
 * to the header counters. Bands are found in mPlayFieldBandHandlers by a key that contains the
 * pick's pp. PickClosed moves the next drive into the current-drive slot, which changes what the
 * next OnFocus requests, and repeat-pick totals are kept per pick category in mRepeatPicksInfo.
 */
using GarsaVik;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using GarsaVik.AddPicks;
using GarsaVik.Notifications;
using GarsaVik.Pagination;

public class SoccerQuickPicksPlayField : AbstractPlayField
{
    /// <summary>
    /// Base URL from the last get-picks response; it is passed on to the submit-picks popup and
    /// stays null until a get-picks response has been parsed.
    /// </summary>
    private string url;
    public static PlayFieldBandHandler bandHandlerInstance = null;

    public SoccerQuickPicksPlayField()
    {
    }

    override protected bool OnFocus()
    {

        // Fetches only while the field is marked for update, which ParseGetPicksResponse clears. A
        // pending next drive wins over a current one: NDP when NextDriveInfo is set, CDP when only
        // CurrentDriveInfo is set, and the default request when neither is set.
        if (IsUpdatePlayField && GamePlayInfo != null)
        {
            // The pick category becomes the key under which ParseAddPicksResponse stores
            // repeat-pick data.
            mKeyRepeatPicksInfo = _playFieldComponents.pickCategory.ToString();
            if (GamePlayInfo.CurrentDriveInfo == null && GamePlayInfo.NextDriveInfo == null)
            {
                GetPicks();
            }

            else if (GamePlayInfo.NextDriveInfo != null )
            {
                GetPicks(UserGamePickType.NDP.ToString());
            }

            else if (GamePlayInfo.CurrentDriveInfo != null && GamePlayInfo.NextDriveInfo == null)
            {
                GetPicks(UserGamePickType.CDP.ToString());
            }
        }

        // Reports whether drive picks are allowed, and false when there is no header handler.
        var _status = false;
        if (mGameScreenHeaderHandler != null) {
            _status = mGameScreenHeaderHandler.IsDrivePicksAllowed;
        }
        return _status;
    }

    override protected void ParseGetPicksResponse(string jsonData)
    {
        GamePlayFieldResponse gameplayFieldResponse = UnityEngine.JsonUtility.FromJson<GamePlayFieldResponse>(jsonData);

        if (gameplayFieldResponse != null)
        {
            // Clearing IsUpdatePlayField stops OnFocus from fetching again. pickType stays -1
            // unless the type is NDP, where it becomes 2, and any value other than 2 makes each
            // band show closed below.
            IsUpdatePlayField = false;
            //QUICK_PICKS
            int pickType = -1;
            ClearPlayField();
            // A null type loads the plain quick-picks view; a type other than NDP loads no view
            // here, and neither does an NDP type with no chips left.
            if (gameplayFieldResponse.type != null)
            {
                if (UserGamePickType.NDP.ToString() == gameplayFieldResponse.type)
                {
                    //NEXT_DRIVE 
                    pickType = 2;
                    //Check if chips balance available to place drive picks
                    if (mGameScreenHeaderHandler.ChipsBalance > 0)
                    {
                        //Start Next Drive timer only if next drive picks not allowed
                        if (!mGameScreenHeaderHandler.IsDrivePicksAllowed) {
                            var countDownEvent = new GameEventCountDown(GamePlayInfo.NextDriveInfo.timer, null);
                            // The status text gets the pick window, from dss to des, only when a
                            // duration is present.
                            if (GamePlayInfo.NextDriveInfo.dur != null)
                                countDownEvent.statusMsg = Localization.Get("PICK_WINDOW") + " [b][" + PickitUtils.FormatSecondsToMinutes(GamePlayInfo.NextDriveInfo.dur.dss) + " - " + PickitUtils.FormatSecondsToMinutes(GamePlayInfo.NextDriveInfo.dur.des) + "][/b]";
                            countDownEvent.eventRecvTimeInMilliSec = GamePlayInfo.NextDriveInfo.eventRecvTime;
                            countDownEvent.pickType = UserGamePickType.NDP;
                            mGameScreenHeaderHandler.StartPickTimer(countDownEvent);
                        }
                        //Disable Repeat picks if next drive picks are active.
                        SetRepeatPicksOnClickListener(mGameScreenHeaderHandler.IsDrivePicksAllowed);

                        //Load the GameView with slot details and bands.
                        ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.SoccerGame.QuickPicksNextDrive);
                        if (Constants.IsDemoGamePlay)
                        {
                            OnBoardViewController.ShowOnBoard(OnBoardViewId.CollapseBand);
                        }
                    }
                }

            }
            else
            {
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, SylaTixtate.SoccerGame.QuickPicks);
            }

            // Both colors share one default; index 0 takes the away team's tbgc and index 1 the
            // home team's, each only when it is set.
            string[] teamColors = { "2D2D2DFF", "2D2D2DFF" };
            if (GamePlayInfo.AwayTeamInfo != null && !string.IsNullOrEmpty(GamePlayInfo.AwayTeamInfo.tbgc))
                teamColors[0] = GamePlayInfo.AwayTeamInfo.tbgc;
            if (GamePlayInfo.HomeTeamInfo != null && !string.IsNullOrEmpty(GamePlayInfo.HomeTeamInfo.tbgc))
                teamColors[1] = GamePlayInfo.HomeTeamInfo.tbgc;
            if (_playFieldComponents.bandOperations != null)
            {
                _playFieldComponents.bandOperations.Reset();
            }
            // Only variant "B" creates a band object. Each band gets the shared pick type, the
            // colors, this field as listener, the scene manager's object, the base URL and the
            // band operations.
            for (int i = 0; i < gameplayFieldResponse.bands.Count; i++)
            {
                PlayFieldBand playFieldBand = gameplayFieldResponse.bands[i];
                GameObject go = null;
                if (_playFieldComponents.variant == "B")
                {
                    go = NGUITools.AddChild(_playFieldComponents.tableBands.gameObject, _playFieldComponents.bandPrefabList[0]); //quick_picksmobile_B_onlyBand_UIprefab
                    // A positive oid names the object, and the table is switched to alphabetic
                    // sorting so it orders bands by that name.
                    if (playFieldBand.oid > 0)
                    {
                        if (_playFieldComponents.tableBands.sorting == UITable.Sorting.None)
                        {
                            _playFieldComponents.tableBands.sorting = UITable.Sorting.Alphabetic;
                        }

                        go.name = playFieldBand.oid.ToString();
                    }
                }
                PlayFieldBandHandler bandhandler = go.GetComponent<PlayFieldBandHandler>();

                url = gameplayFieldResponse.bUrl;

                bandhandler.SetAsset<IPlayFieldBandActionListener>(this, pickType, teamColors, playFieldBand, ViewController.pInstance.GarsaVikSceneManager.gameObject, gameplayFieldResponse.bUrl, _playFieldComponents.bandOperations);

                // disabling pick on band(i.e. making it show Not Available) when nextdrive and currentdrive are available and sent a info message
                if (pickType != 2)
                {
                    bandhandler.PickClosed();
                }
            }
            // Lays out the table after all bands are added so the new children are placed.
            _playFieldComponents.tableBands.Reposition();
            //To reset the scroll each time the user taps the quick picks tab.
            _playFieldComponents.tableBands.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    /// <summary>
    /// Ties the band and ring widgets' left and right edges to bandAnchorTarget so they stretch
    /// with it, and clears the top and bottom targets so height and vertical place are not
    /// anchored.
    /// </summary>
    void SetAnchor(GameObject anchorGO)
    {
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.leftAnchor.target = _playFieldComponents.bandAnchorTarget.transform;
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.rightAnchor.target = _playFieldComponents.bandAnchorTarget.transform;
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.bottomAnchor.target = null;
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.topAnchor.target = null;

        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.leftAnchor.target = _playFieldComponents.bandAnchorTarget.transform.transform;
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.rightAnchor.target = _playFieldComponents.bandAnchorTarget.transform.transform;
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.bottomAnchor.target = null;
        anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.topAnchor.target = null;
    }


    /// <summary>
    /// With no chips, shows an alert and makes no request; in RMG or FAN mode the message leaves
    /// out adding chips and the pick timer is stopped.
    /// </summary>
    public override void OnClickPlayFieldRing(string pp)
    {
        //check chip balance
        if (mGameScreenHeaderHandler.ChipsBalance <= 0)
        {
            string lsMessage = Localization.Get("GAMEPLAY_ALERT_NO_GAME_BALANCE");
            if (UserProperty.CurUserPlayMode == UserPlayMode.RMG || UserProperty.CurUserPlayMode == UserPlayMode.FAN)
            {
                lsMessage = Localization.Get("GAMEPLAY_ALERT_NO_GAME_BALANCE_NO_ADD_CHIPS");
                mGameScreenHeaderHandler.StopPickTimer(true);
            }
            var infoPopup = AlertDialogInfo.GetSimpleAlertDialog(lsMessage);
            AlertDialog.Create(infoPopup);
            return;
        }

        //Show loading animation
        StatusDialog.Show();

        //Make odds service call
        OddRequest request = new OddRequest(UnityEngine.PlayerPrefs.GetString("SESID"));
        // The request carries the session id stored in PlayerPrefs under SESID, the user game id,
        // the pick category and the tapped ring's pp.
        request.userGameId = GamePlayInfo.UserGameId;
        request.pc = _playFieldComponents.pickCategory.ToString();
        request.pp = pp;
        GetOdds(request);
    }

    override protected void ParseOddsResponse(string jsonData)
    {
        OddsInfo oddsInfo = UnityEngine.JsonUtility.FromJson<OddsInfo>(jsonData);
        // The band is looked up by the first odd item's pp, matched as a substring of the handler
        // key; none matching leaves it null.
        if (oddsInfo != null && oddsInfo.odds != null && oddsInfo.odds.OddItems.Count > 0)
        {
            PlayFieldBandHandler targetBandHandler = null;
            if (mPlayFieldBandHandlers.Count > 0)
            {
                targetBandHandler = mPlayFieldBandHandlers.Where(x => x.Key.Contains(oddsInfo.odds.OddItems[0].pp)).FirstOrDefault().Value;
            }
            // Nothing opens when no band matches. Otherwise the popup gets the band's info, the
            // odds with the game's SIV list added, and the url saved by ParseGetPicksResponse. It
            // is registered with the header handler before the popup view loads.
            if (targetBandHandler != null)
            {
                //Add siv info
                oddsInfo.siv = GamePlayInfo.SivList;
                //Show Add Picks Screen
                GameObject go = NGUITools.AddChild(gameObject, _playFieldComponents.submitPicksPrefab[0]);
                SubmitPicksPopup submitPicksPopup = go.GetComponent<SubmitPicksPopup>();
                mGameScreenHeaderHandler.RegisterObserver(submitPicksPopup);
                submitPicksPopup.SetAsset<IAddPicksListener>(this, targetBandHandler.PlayFieldBandInfo, oddsInfo, url);
                ViewController.pInstance.LoadView(SylaTixtate.SoccerGame.QuickPicksSubmitPicksPopup);
            }
        }
    }

    public override void ParseAddPicksResponse(string jsonData)
    {
        // Marks that a pick was placed and turns repeat picks off; the header then takes the chips
        // balance, picks left and rebuy count from the response.
        IsPicked = true;
        //Disable Repeat picks if next drive picks are active.
        SetRepeatPicksOnClickListener(false);
        AddPicksResponse addPicksResponse = UnityEngine.JsonUtility.FromJson<AddPicksResponse>(jsonData);
        mGameScreenHeaderHandler.ChipsBalance = addPicksResponse.chipsbal;
        mGameScreenHeaderHandler.PicksLeft = addPicksResponse.pl;
        mGameScreenHeaderHandler.RebuyCount = addPicksResponse.acc;
        if (addPicksResponse.pr != null && addPicksResponse.pr.Count > 0)
        {
            RepeatPicksInfo rptPicksInfo = null;
            bool isRepeatPick = false;
            // Repeat-pick data is looked up under the category key set in OnFocus; when none is
            // stored, isRepeatPick stays false and nothing is added up below.
            if (mRepeatPicksInfo.Count > 0 && (mRepeatPicksInfo.ContainsKey(mKeyRepeatPicksInfo)))
            {
                isRepeatPick = mRepeatPicksInfo.TryGetValue(mKeyRepeatPicksInfo, out rptPicksInfo);
            }
            // A new drive reference starts the totals over: stored rpref "d1" and response dref
            // "d2" reset the amount to 0 and empty pidList before this response's picks are added.
            if (rptPicksInfo != null && (rptPicksInfo.rpref == null || rptPicksInfo.rpref != addPicksResponse.dref))
            {
                rptPicksInfo.rpref = addPicksResponse.dref;
                rptPicksInfo.totalPickAmount = 0;
                rptPicksInfo.pidList.Clear();
            }

            //Update bands.
            for (int i = 0; i < addPicksResponse.pr.Count; i++)
            {
                Picks1 picks = addPicksResponse.pr[i];
                // Only the first pick item of each result is used to find the band and to set its
                // amount.
                PickItem item = picks.pi[0];
                PlayFieldBandHandler targetBandHandler = null;
                targetBandHandler = mPlayFieldBandHandlers.Where(x => x.Key.Contains(item.pp)).FirstOrDefault().Value;
                if (targetBandHandler != null)
                {
                    targetBandHandler.SetPickAmount(item.pp, picks.tpa);
                }
                //store data for repeat picks
                if (isRepeatPick)
                {
                    // Each result adds its pid and tpa, e.g. two results with tpa 10 and 5 add 15
                    // to totalPickAmount.
                    rptPicksInfo.pidList.Add(picks.pid);
                    rptPicksInfo.totalPickAmount += picks.tpa;
                }
            }
        }

        //On board added picks test
        if (Constants.IsDemoGamePlay)
        {
            OnBoardViewController.ShowOnBoard(OnBoardViewId.PickResolution);
        }
    }

    public override void PickOpened()
    {
    }

    public override void PickClosed()
    {
        PickitUtils.Log("pick closed",300);
        // The header shows the closing next drive's window before that drive becomes the current
        // one; with NextDriveInfo now null, a later OnFocus requests CDP picks.
        if (GamePlayInfo.NextDriveInfo != null)
        {
            var data = Localization.Get("COMMON_CURRENT_DRIVE") + " [" + PickitUtils.FormatSecondsToMinutes(GamePlayInfo.NextDriveInfo.dur.dss) + " - " + PickitUtils.FormatSecondsToMinutes(GamePlayInfo.NextDriveInfo.dur.des) + "]";
            mGameScreenHeaderHandler.ShowGameHeaderNotification(GameHeaderNotificationType.DRIVE, data);
        }
        GamePlayInfo.CurrentDriveInfo = GamePlayInfo.NextDriveInfo;
        GamePlayInfo.NextDriveInfo = null;

        PlayFieldBandHandler bandHandler = null;
        // Every band is closed and made active, and then the current-drive view loads.
        foreach (string key in mPlayFieldBandHandlers.Keys)
        {
            if (mPlayFieldBandHandlers.TryGetValue(key, out bandHandler))
            {
                bandHandler.PickClosed();
                bandHandler.gameObject.SetActive(true);
            }
        }

        ViewController.pInstance.LoadView(SylaTixtate.SoccerGame.QuickPicksCurrentDrive);
    }

    public override bool PickResultHandler(List<Picks1> prList, out List<string> winnerList)
    {
        // winnerList stays null unless a winning pick is found while drive picks are allowed.
        bool isAnyPickWon = false;
        winnerList = null;
        if (prList != null && prList.Count > 0)
        {
            Dictionary<string, PlayFieldBandHandler> mPPAndScoreList = new Dictionary<string, PlayFieldBandHandler>();
            for (int i = 0; i < prList.Count; i++)
            {
                Picks1 picks = prList[i];
                PickItem item = picks.pi[0];
                //When pick is status changed in band, we update the pick result directlty otherwise we are storing the pick result and score and showing them all at once in mActivatedBand.FlipBandToBack();
                if (!mGameScreenHeaderHandler.IsDrivePicksAllowed)
                {
                    // Drive picks closed: an open band shows each result at once, while for other
                    // bands the score is added to PickScore and the band is listed once per pp, so
                    // all results show together after the loop.
                    PlayFieldBandHandler targetBandHandler = null;
                    targetBandHandler = mPlayFieldBandHandlers.Where(x => x.Key.Contains(item.pp)).FirstOrDefault().Value;
                    if (targetBandHandler != null && targetBandHandler.IsBandOpened)
                    {
                        targetBandHandler.ShowPickResult(item.pp, item.ps);
                    }
                    else
                    {
                        targetBandHandler.PickScore += item.ps;
                        if (!mPPAndScoreList.ContainsKey(item.pp))
                        {
                            mPPAndScoreList.Add(item.pp, targetBandHandler);
                        }
                    }
                }
                else
                {
                    // Drive picks allowed: bands are left alone, and each pick with a positive
                    // score adds its desc to winnerList.
                    if (item.ps > 0)
                    {
                        if (winnerList == null)
                        {
                            winnerList = new List<string>();
                        }
                        winnerList.Add(item.desc);
                    }
                }

                // Any positive score in the list makes the result true, whichever branch ran.
                if (!isAnyPickWon)
                {
                    if (item.ps > 0)
                    {
                        isAnyPickWon = true;
                    }
                }
            }

            //Show pick result and score
            if (((mPPAndScoreList.Count > 0)))
            {
                // Example: a closed band that gets ps 5 and then 3 for pp "A" gains 8 in PickScore
                // and shows ShowPickResult("A", PickScore) once, with the score it had before plus
                // 8.
                Dictionary<string, PlayFieldBandHandler>.KeyCollection keyColl = mPPAndScoreList.Keys;
                foreach (string key in keyColl)
                {
                    PlayFieldBandHandler targetBandHandler = null;
                    if (mPPAndScoreList.TryGetValue(key, out targetBandHandler))
                    {
                        targetBandHandler.ShowPickResult(key, targetBandHandler.PickScore);
                    }
                }
            }
        }
        return isAnyPickWon;
    }

    /// <summary>
    /// Sets up repeat-pick data once, before Unity's first Update on this object.
    /// </summary>
    void Start()
    {
        //Initialize repeat picks information
        InitRepeatPicks();
    }

    void Update()
    {

    }


}
