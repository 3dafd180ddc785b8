/*
 * Simulates a football game for demo and onboarding play on the client, with no server: it answers
 * game-info, join, picks, leaders and results requests from bundled resource files, patched with
 * timestamps, localized labels and random pick values. A timed loop of pick windows and drives is
 * kept in shared DateTime fields and counters. GameJoin seeds these fields, and each GetEvent call
 * then checks them in order: open a window, close it, resolve picks, close the drive. GetEvent
 * builds the matching event JSON and returns how long to wait before the next call. When the demo
 * window limit is reached, the final results replace the event and ResetGame returns everything to
 * onboarding values.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using GarsaVik.GamePlay;
using GarsaVik.GameData;
using SimpleJSON;

public class FootballDemoGamePlay : AbstractDemoGamePlay
{
    /// <summary>
    /// Used when onboarding has not been played, and always after ResetGame. Equality with
    /// DRIVE_DURATION is how ClosePickWindow, GetEvent and GetWaitPeriod detect onboarding mode.
    /// </summary>
    const int ONBOARDING_DRIVE_DURATION = 86400; //In seconds
    /// <summary>
    /// Seconds between consecutive pick-window openings. PICK_WINDOW_DURATION is derived from it as
    /// 40 percent, so 30 gives 12.
    /// </summary>
    int DRIVE_DURATION = 30; //In seconds

    /// <summary>
    /// dss/des and ndss/ndes advance by DRIVE_DURATION each time a window opens. GetEvent copies
    /// the ndss/ndes pair into dss/des, then moves it forward one drive.
    /// </summary>
    int dss;
    int des;
    int ndss;
    int ndes;
    int currdss; //to hold current drive closing timer which will be used in instant result
    int playerName = 1;
    /// <summary>
    /// Seconds a pick window stays open after it opens; 40 * DRIVE_DURATION / 100 in integer math.
    /// </summary>
    int PICK_WINDOW_DURATION;
    /// <summary>
    /// Incremented per window opened in demo play; GetEvent ends the game when it equals
    /// MAX_PICK_WINDOW.
    /// </summary>
    int pickWindowCount;
    /// <summary>
    /// Numbers the live drive entries added to the bet history; each new window pre-increments it,
    /// so the first drive is 1.
    /// </summary>
    int driveCount;
    /// <summary>
    /// Set when a pick window closes. GetEvent emits the drive-closed event once this time passes,
    /// then resets it to MinValue.
    /// </summary>
    DateTime driveCloseTime = DateTime.MinValue;

    /// <summary>
    /// MinValue means no window is scheduled, and the open branch of GetEvent stays idle. GameJoin
    /// sets the first value, and each opening schedules the next one DRIVE_DURATION later.
    /// </summary>
    DateTime pickWindowOpenTime = DateTime.MinValue;
    DateTime pickWindowCloseTime = DateTime.MinValue;
    /// <summary>
    /// Set when a window closes: equal to the close time in onboarding, five seconds later
    /// otherwise. MinValue disables the resolve branch.
    /// </summary>
    DateTime pickResolvedTime = DateTime.MinValue;

    //For getting values
    string pos;
    int ats;
    int hts;
    string currentDrivePref = string.Empty;
    /// <summary>
    /// Returned by every GetEvent call. If no branch fires, it keeps whatever the last branch set.
    /// </summary>
    float waitForNextEventInSecs = 1;

    /// <summary>
    /// Window openings allowed in demo play before results are returned. Two in onboarding mode,
    /// three otherwise.
    /// </summary>
    int MAX_PICK_WINDOW = 3;

    public class GameEvents
    {
        /// <summary>
        /// Also the resource file name that GetEvent reads under "Demo/common/" as the event
        /// template.
        /// </summary>
        public const string DRIVE_OPEN = "driveopen";
    }

    public FootballDemoGamePlay(IDemoGameInfo demoGameInfo)
        : base(demoGameInfo.SelectGame.ToString(), demoGameInfo)
    {
        // A first-time player gets the onboarding timings: 86400-second drives, so a 34560-second
        // pick window, and only two windows. Otherwise the normal 30-second timing stays and
        // onboarding is skipped for the current sport.
        if (!OnBoardViewController.IsOnBoardPlayed())
        {
            MAX_PICK_WINDOW = 2;
            DRIVE_DURATION = ONBOARDING_DRIVE_DURATION;
        }
        else if (UserProperty.CurrentSportName != null)
        {
            OnBoardViewController.SkipOnBoard(UserProperty.CurrentSportName);
        }

        // des starts at one drive length. GameJoin derives ndss/ndes from it, so the first window
        // reports a clock based on this value.
        des = DRIVE_DURATION;

        //40 percent of drive duration
        PICK_WINDOW_DURATION = (40 * DRIVE_DURATION / 100);

        //TD
        pickItemsList.Add("QTDTE1", new PickInfo { pt = "TD" });
        // Keyed by the position code GetPicks reads from each pick's ppos. A matched entry
        // receives a random pv value. The pt codes set here are the ones GetPickTypeDescription
        // switches on.
        pickItemsList.Add("QTDAP", new PickInfo { pt = "TD" });
        pickItemsList.Add("QTDQB1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QTDRB1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QTDRB2", new PickInfo { pt = "TD" });
        pickItemsList.Add("QTDWR1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QTDWR2", new PickInfo { pt = "TD" });
        pickItemsList.Add("QTDWR3", new PickInfo { pt = "TD" });

        //TO
        pickItemsList.Add("QTO1QB1", new PickInfo { pt = "INT" });
        pickItemsList.Add("QTO2QB1", new PickInfo { pt = "FUM" });
        pickItemsList.Add("QTORB1", new PickInfo { pt = "FUM" });
        pickItemsList.Add("QTORB2", new PickInfo { pt = "FUM" });
        pickItemsList.Add("QTO3QB1", new PickInfo { pt = "TO" });
        pickItemsList.Add("QTOAP", new PickInfo { pt = "TO" });

        //PUNT_FG
        pickItemsList.Add("QPP1", new PickInfo { pt = "PNT" });
        pickItemsList.Add("QFG1K1", new PickInfo { pt = "FG" });
        pickItemsList.Add("QFG3K1", new PickInfo { pt = "FGA" });

        pickItemsList.Add("QFG2K1", new PickInfo { pt = "NFG" });

        //PASS
        pickItemsList.Add("QP1QB1", new PickInfo { pt = "PASA" });
        pickItemsList.Add("QPSAP", new PickInfo { pt = "PASA" });
        pickItemsList.Add("QPS1QB1", new PickInfo { pt = "PASA" });

        pickItemsList.Add("QP2QB1", new PickInfo { pt = "PASC" });
        pickItemsList.Add("QPS2QB1", new PickInfo { pt = "PASC" });


        //RUN
        pickItemsList.Add("QP3QB1", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QP4QB1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP5QB1", new PickInfo { pt = "INT" });
        pickItemsList.Add("QP6QB1", new PickInfo { pt = "SAC" });

        pickItemsList.Add("QP1RB1", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QRNAP", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QRN1RB1", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QRN1RB2", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QRN1QB1", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QRN2QB1", new PickInfo { pt = "RUN" });

        //WR_TE
        pickItemsList.Add("QP2RB1", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QPS1WR1", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QPS1WR2", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QPS1TE1", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QPS1RB1", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QPS1RB2", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP3RB1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP1RB2", new PickInfo { pt = "RUN" });
        pickItemsList.Add("QP2RB2", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP3RB2", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP1WR1", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP2WR1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP1WR2", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP2WR2", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP1WR3", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP2WR3", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP1TE1", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP2TE1", new PickInfo { pt = "TD" });
        pickItemsList.Add("QP1TE2", new PickInfo { pt = "CAT" });
        pickItemsList.Add("QP2TE2", new PickInfo { pt = "TD" });

        // GetEvent does nothing while this array is null or empty, so it must hold at least one
        // entry.
        eventsArr = new string[] { GameEvents.DRIVE_OPEN };
    }

    #region Public Methods

    /// <summary>
    /// No league-to-team mapping in this demo; every league yields an empty string.
    /// </summary>
    public override string GetTeamByLeague(string leagueName)
    {
        string ret = string.Empty;
        return ret;
    }

    /// <summary>
    /// Only a non-empty parsed file with a utcStartDate key is rewritten, so that the start time is
    /// the current moment. Otherwise the raw file text is returned unchanged.
    /// </summary>
    public override string GameInfo(string jsonData)
    {
        string retJson = PickitUtils.ReadFile(RESOURCE_PATH + gameInfo);
        var node = JSON.Parse(retJson);
        if (node != null && node.Count > 0)
        {
            // SimpleJSON returns a placeholder node for missing keys, so this check and its
            // siblings guard against writing new keys into the template.
            if (node["utcStartDate"] != null)
            {
                node["utcStartDate"].Value = PickitUtils.ConvertLocalTimeToUTC(DateTime.UtcNow).ToString();
                retJson = node.ToString();
            }
        }
        return retJson;
    }

    // As DemoGameHandler serves them: results from the common game result, the recap from the
    // picks data, and no demo data for the user-games history.
    public override string GameResultFantasy(string jsonData) { return GameResult(jsonData); }
    public override string GameResultRealMoney(string jsonData) { return GameResult(jsonData); }
    public override string PlayRecap(string jsonData) { return GetPicks(jsonData); }
    public override string GetUserGamesHistorySocial(string jsonData) { return string.Empty; }
    public override string GetUserGamesHistoryFantasy(string jsonData) { return string.Empty; }
    public override string GetUserGamesHistoryRealMoney(string jsonData) { return string.Empty; }

    /// <summary>
    /// Builds the join response from the bundled join file. It overwrites the wallet, user and
    /// start-time fields and, when the template carries a next-drive timer, schedules the first
    /// pick window. Call it before GetEvent: only this path sets pickWindowOpenTime from MinValue
    /// to a real time.
    /// </summary>
    public override string GameJoin()
    {
        string retJson = PickitUtils.ReadFile(RESOURCE_PATH + gameJoin);
        GameJoinResponse gameJoinResp = GameJoinResponse.parse(retJson);
        // Both teams are captured only when present. GetPicks, GetPlayers, SetTeamScore and
        // GetGameResults read them afterwards.
        if (gameJoinResp.eventInfo.awayTeam != null && gameJoinResp.eventInfo.homeTeam != null)
        {
            awayTeam = gameJoinResp.eventInfo.awayTeam;
            homeTeam = gameJoinResp.eventInfo.homeTeam;
        }

        JSONNode node = JSON.Parse(retJson);

        //Wallet
        string sbalance = mDemoGameInfo.ChipsBal.ToString();
        // Balance and user game id come from the demo info, not the file.
        node["chipsbal"].Value = sbalance;
        node["userGameId"].Value = mDemoGameInfo.UserGameId;

        // Demo play forces acc to "0". GetEvent likewise only sends acc outside demo play.
        if (Constants.IsDemoGamePlay)
        {
            node["acc"].Value = "0";
        }

        DateTime dtNow = DateTime.UtcNow;
        // Start time is eleven seconds ahead of now.
        long utcNextEventTime = PickitUtils.ConvertLocalTimeToUTC(dtNow.AddSeconds(11));
        node["utcStartDate"].Value = utcNextEventTime.ToString();


        //Notif

        if (node["rg"] != null)
        {
            // Only the rg.ndi.timer path schedules windows. Without it, pickWindowOpenTime stays
            // MinValue and GetEvent never opens a window.
            var rg = node["rg"];
            if (rg["ndi"] != null)
            {
                var nexdrivInfo = rg["ndi"];
                if (nexdrivInfo["timer"] != null)
                {
                    // The dur node reports the current dss/des, which is 0 and one drive length on
                    // a fresh game.
                    var drivInfo = nexdrivInfo["dur"];
                    if (drivInfo != null)
                    {
                        drivInfo["dss"].Value = dss.ToString(); ;
                        drivInfo["des"].Value = des.ToString();
                    }
                    // The node and the field carry the same dref, so the first window's picks
                    // resolve under the ref the client got.
                    dref = GeneratePref();
                    if (nexdrivInfo["dref"] != null)
                    {
                        nexdrivInfo["dref"].Value = dref;
                    }
                    // The first window closes after PICK_WINDOW_DURATION, and the next one opens
                    // one DRIVE_DURATION from now. With 30-second drives that is 12 and 30
                    // seconds.
                    pickWindowCloseTime = DateTime.Now.AddSeconds(PICK_WINDOW_DURATION);
                    pickWindowOpenTime = DateTime.Now.AddSeconds(DRIVE_DURATION);
                    // Pre-advances the next range one drive past des. With des 30 this gives ndss
                    // 30 and ndes 60, and the first opening in GetEvent copies them into dss/des.
                    ndss = des;
                    ndes = des + DRIVE_DURATION;
                    waitForNextEventInSecs = GetWaitPeriod();
                }
            }
        }

        //Tabs
        if (node["tabs"] != null)
        {
            // Tabs are matched by their type against the PickCategory names T and P, and renamed
            // with localized titles.
            var items = node["tabs"].AsArray;
            if (items != null && items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    if (item["type"].Value == PickCategory.T.ToString())
                    {
                        item["name"].Value = Localization.Get("FOOTBALL_TAB_DRIVE_OUTCOME");
                    }
                    else if (item["type"].Value == PickCategory.P.ToString())
                    {
                        item["name"].Value = Localization.Get("FOOTBALL_TAB_PLAYER_PICKS");
                    }
                }
            }
        }

        retJson = node.ToString();
        return retJson;
    }

    /// <summary>
    /// Only the QP category produces data. Any other category returns an empty string, and a pc
    /// value that is not a PickCategory name makes Enum.Parse throw.
    /// </summary>
    public override string GetPicks(string jsonData)
    {
        string retJson = string.Empty;
        GamePlayFieldRequest gplayReq = GamePlayFieldRequest.Parse(jsonData);
        // Type "T" selects the team picks file; any other value, including null, selects the
        // player file.
        PickCategory pickCategory = (PickCategory)Enum.Parse(typeof(PickCategory), gplayReq.pc);
        switch (pickCategory)
        {
            case PickCategory.QP:
                if (gplayReq.type == "T")
                {
                    retJson = PickitUtils.ReadFile(RESOURCE_PATH + "quickpicks_team");
                }
                else
                {
                    retJson = PickitUtils.ReadFile(RESOURCE_PATH + "quickpicks_player");
                }

                //Parsing Model
                var gPlayFieldModel = GamePlayFieldResponse.Parse(retJson);
                // The request type is written into the model, serialized with JsonUtility, then
                // reparsed with SimpleJSON so bands and picks can be edited by key.
                gPlayFieldModel.type = gplayReq.type;
                retJson = JsonUtility.ToJson(gPlayFieldModel);
                //Parsing SimpleJson
                var simpleNode = JSON.Parse(retJson);
                // One Random serves the whole response, so each pick in this call draws its own
                // value.
                var bands = simpleNode["bands"].AsArray;
                System.Random rnd = new System.Random();
                for (int j = 0; j < bands.Count; j++)
                {
                    var band = bands[j];
                    // pos is the team abbreviation set when a window opens. It is empty before the
                    // first opening and after ResetGame.
                    if (pos != null)
                    {
                        band["tn"].Value = pos;
                    }
                    else
                    {
                        band["tn"].Value = string.Empty;
                    }

                    // Band ids B1 to B6 get localized names and info texts. Any other id keeps its
                    // file values.
                    var btype = band["id"].Value;
                    switch (btype)
                    {
                        case "B1":
                            band["name"].Value = Localization.Get("FOOTBALL_TD");
                            band["bInfo"].Value = Localization.Get("FOOTBALL_BAND_TD_INFO");
                            break;
                        case "B2":
                            band["name"].Value = Localization.Get("FOOTBALL_TO");
                            band["bInfo"].Value = Localization.Get("FOOTBALL_BAND_TO_INFO");
                            break;
                        case "B3":
                            band["name"].Value = Localization.Get("FOOTBALL_PUNT_FG");
                            band["bInfo"].Value = Localization.Get("FOOTBALL_BAND_PUNT_FG_INFO");
                            break;
                        case "B4":
                            band["name"].Value = Localization.Get("FOOTBALL_RUN");
                            band["bInfo"].Value = Localization.Get("FOOTBALL_BAND_QB_INFO");
                            break;
                        case "B5":
                            band["name"].Value = Localization.Get("FOOTBALL_PASS");
                            band["bInfo"].Value = Localization.Get("FOOTBALL_BAND_RB_INFO");
                            break;
                        case "B6":
                            band["name"].Value = Localization.Get("FOOTBALL_WR_TE");
                            band["bInfo"].Value = Localization.Get("FOOTBALL_BAND_WR_TE_INFO");
                            break;
                    }


                    var pickInfos = band["pickInfo"].AsArray;
                    if (pickInfos != null && pickInfos.Count > 0)
                    {
                        for (int l = 0; l < pickInfos.Count; l++)
                        {
                            var pick = pickInfos[l];
                            // The label comes from the pick's own pt code in the file, not from
                            // pickItemsList.
                            pick["e2"].Value = GetPickTypeDescription(pick["pt"].Value);
                            // With no current pos, an existing tj2 is blanked. Otherwise one fixed
                            // image is used when pos equals the away team's ta, and a second one
                            // for every other case.
                            if (pick["ap"]["tj2"] != null && pos == null)
                            {
                                pick["ap"]["tj2"].Value = string.Empty;
                            }
                            else if (awayTeam.ta.Equals(pos))
                            {
                                pick["ap"]["tj2"].Value = "NFL/ARI_A.png";
                            }
                            else
                            {
                                pick["ap"]["tj2"].Value = "NFL/CAR_H.png";
                            }

                            //Value & Percentage
                            PickInfo pickInfo = null;
                            // A match mutates the shared PickInfo in pickItemsList, so the values
                            // persist there until the next GetPicks call overwrites them.
                            if (pickItemsList.TryGetValue(pick["ppos"].Value, out pickInfo))
                            {
                                // Next's upper bound is exclusive, so pvn runs from 3 to 99. A
                                // draw of 42 makes pv "42X".
                                pickInfo.pvn = rnd.Next(3, 100);
                                pickInfo.pvd = 1.0;
                                pickInfo.pv = pickInfo.pvn + "X";
                                pick["pv"].Value = pickInfo.pv;
                            }

                        }
                    }



                }
                retJson = simpleNode.ToString();
                break;
        }



        return retJson;
    }


    /// <summary>
    /// Lets onboarding end a pick window early. A future close time is pulled to now so GetEvent's
    /// close branch can fire on its next call instead of after 34560 seconds. Outside onboarding,
    /// and when the window has already closed, nothing changes.
    /// </summary>
    public override void ClosePickWindow()
    {
        if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
        {
            if (pickWindowCloseTime.CompareTo(DateTime.Now) > 0)
            {
                pickWindowCloseTime = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// Always returns to onboarding timing and a two-window limit, whether or not onboarding was
    /// played. All schedule times go back to MinValue, so GetEvent stays idle until GameJoin
    /// schedules again. playerName is not reset.
    /// </summary>
    public override void ResetGame()
    {
        pos = null;
        driveCount = 0;
        pickWindowCount = 0; //For demo gameplay
        DRIVE_DURATION = ONBOARDING_DRIVE_DURATION;

        PICK_WINDOW_DURATION = (40 * DRIVE_DURATION / 100);
        MAX_PICK_WINDOW = 2;

        hts = 0;
        ats = 0;
        ndss = 0;
        ndes = 0;

        dss = 0;
        des = DRIVE_DURATION;
        driveCloseTime = DateTime.MinValue;

        pickWindowOpenTime = DateTime.MinValue; ;
        pickWindowCloseTime = DateTime.MinValue;
        pickResolvedTime = DateTime.MinValue;
        ResetDemoGamePlay();
    }

    /// <summary>
    /// The odds type is always "M", and the items come from GetOddItem for the given position.
    /// </summary>
    public override OddsInfo GetOddsInfoByPosition(string pickPosition)
    {
        OddsInfo oddsInfo = new OddsInfo();
        Odds odd = new Odds();
        oddsInfo.odds = odd;
        odd.ot = "M";
        odd.OddItems = new List<PickItem>();
        odd.OddItems = GetOddItem(pickPosition);

        return oddsInfo;
    }


    /// <summary>
    /// Unknown codes, including null, give an empty string.
    /// </summary>
    public override string GetPickTypeDescription(string pt)
    {
        string description = string.Empty;
        switch (pt)
        {
            case "TD":
                description = Localization.Get("FOOTBALL_TD");
                break;
            case "CAT":
                description = Localization.Get("GAMEPLAY_LABEL_CATCH");
                break;
            case "FG":
                description = Localization.Get("FOOTBALL_FG");
                break;
            case "FGA":
                description = Localization.Get("FOOTBALL_FGA");
                break;
            case "FUM":
                description = Localization.Get("GAMEPLAY_LABEL_FUMBLE");
                break;
            case "INT":
                description = Localization.Get("GAMEPLAY_LABEL_INTERCEPTION");
                break;
            case "NFG":
                description = Localization.Get("FOOTBALL_NFG");
                break;
            case "PASA":
                description = Localization.Get("GAMEPLAY_LABEL_ATTEMPTED");
                break;
            case "PASC":
                description = Localization.Get("GAMEPLAY_LABEL_COMPLETED");
                break;
            case "PNT":
                description = Localization.Get("FOOTBALL_PUNT");
                break;
            case "RUN":
                description = Localization.Get("GAMEPLAY_LABEL_RUN");
                break;
            case "SAC":
                description = Localization.Get("GAMEPLAY_LABEL_SACK");
                break;
            case "TO":
                description = Localization.Get("FOOTBALL_TO");
                break;
        }

        return description;

    }

    /// <summary>
    /// Returns one entry for a recognized home or away position code, and null for every other
    /// code.
    /// </summary>
    public override List<PlayersDet> GetPlayers(string pickPosition)
    {
        List<PlayersDet> players = null;

        // The home codes P1-P3, 3 and 4 get a label, the running playerName number and an icon.
        // Codes 1, 2, 5 and 6 carry only the upper-cased team abbreviation.
        if (pickPosition == "QHP1" || pickPosition == "QHP2" || pickPosition == "QHP3" || pickPosition == "QH3" || pickPosition == "QH4" || pickPosition == "QH1" || pickPosition == "QH2" || pickPosition == "QH5" || pickPosition == "QH6")
        {
            players = new List<PlayersDet>();

            PlayersDet playerHome = new PlayersDet();
            if (pickPosition != "QH5" && pickPosition != "QH6" && pickPosition != "QH1" && pickPosition != "QH2")
            {
                playerHome.pn = "PLAYERHOME";
                playerHome.pd = playerName.ToString();
                playerHome.tj2 = "http://icons.iconarchive.com/icons/custom-icon-design/flatastic-4/96/User-blue-icon.png";
                // playerName grows on every labelled call and is shared by home and away, so
                // numbers keep rising across calls and games.
                playerName++;
            }
            playerHome.Ta = homeTeam.TeamAbbr.ToUpper();

            players.Add(playerHome);
        }

        // Mirrors the home case for away codes. The code sets are disjoint, so at most one list is
        // built.
        if (pickPosition == "QAP1" || pickPosition == "QAP2" || pickPosition == "QAP3" || pickPosition == "QA3" || pickPosition == "QA4" || pickPosition == "QA1" || pickPosition == "QA2" || pickPosition == "QA5" || pickPosition == "QA6")
        {
            players = new List<PlayersDet>();

            PlayersDet playerAway = new PlayersDet();
            if (pickPosition != "QA5" && pickPosition != "QA6" && pickPosition != "QA1" && pickPosition != "QA2")
            {
                playerAway.pn = "PLAYERAWAY";
                playerAway.pd = playerName.ToString();
                playerAway.tj2 = "http://icons.iconarchive.com/icons/custom-icon-design/flatastic-4/128/User-red-icon.png";
                playerName++;
            }
            playerAway.Ta = awayTeam.TeamAbbr.ToUpper();
            players.Add(playerAway);
        }

        return players;
    }

    /// <summary>
    /// Reads the shared demo menu and relabels only the first item. If the file parses to an empty
    /// node, the raw text is returned.
    /// </summary>
    public override string GetInGameMenu()
    {
        string retJson = string.Empty;
        retJson = PickitUtils.ReadFile("Demo/common/in_game_menu_demo");
        if (retJson != null)
        {
            var node = JSON.Parse(retJson);
            if (node.Count > 0)
            {
                var items = node["menu"].AsArray;
                if (items != null && items.Count > 0)
                {
                    items[0]["name"].Value = Localization.Get("GAMELOBBY_PLAY_NOW");
                }
                retJson = node.ToString();
            }
        }

        return retJson;
    }

    /// <summary>
    /// Builds a fake three-row board only when UserScore is positive. Otherwise no ranks are set.
    /// </summary>
    public override string GetLeaders()
    {
        GameLeaderBoardResponse leaderBoards = new GameLeaderBoardResponse();
        leaderBoards.cs = "$";
        leaderBoards.userGameId = mDemoGameInfo.UserGameId;

        if (UserScore > 0)
        {
            leaderBoards.mlindex = 1;
            leaderBoards.ranks = new List<GameLeaders>();
            for (int i = 0; i <= 2; i++)
            {
                GameLeaders leader = new GameLeaders();
                leader = new GameLeaders();
                leader.imgurl = "None.png";
                leader.name = mDemoGameInfo.UserName + (i + 1);
                if (i == 0)
                {
                    leader.score = UserScore.ToString();
                    leader.rank = "1";
                    leader.pays = prizeAmount.ToString();
                    leader.currentuser = true;
                }
                if (i == 1)
                {
                    // Other rows show a fiftieth of the user's score; a score of 500 gives 10 for
                    // ranks 2 and 3.
                    leader.score = Math.Floor((UserScore / 50)).ToString();
                    leader.rank = "2";
                    leader.pays = "0";
                }
                if (i == 2)
                {
                    leader.score = Math.Floor((UserScore / 50)).ToString();
                    leader.rank = "3";
                    leader.pays = "0";
                }
                leaderBoards.ranks.Add(leader);
            }
        }

        string jsonData = JsonUtility.ToJson(leaderBoards);
        return jsonData;
    }

    /// <summary>
    /// Advances the demo timeline by at most one step per call. The checks run in fixed order: a
    /// due window opening first, then a due window close, then due pick resolution, then a due
    /// drive close. jsonData stays null when nothing is due.
    /// </summary>
    public override float GetEvent(out string jsonData)
    {
        jsonData = null;
        if (eventsArr != null && eventsArr.Length > 0)
        {
            GamePlayEvent gpEvent = null;

            // Fires when an opening has been scheduled and its time has passed. Both times are
            // rescheduled before anything else, so the next call does not fire this branch again.
            if (!((DateTime.MinValue == pickWindowOpenTime) || DateTime.Now.CompareTo(pickWindowOpenTime) < 0))
            {

                pickWindowCloseTime = DateTime.Now.AddSeconds(PICK_WINDOW_DURATION);
                pickWindowOpenTime = DateTime.Now.AddSeconds(DRIVE_DURATION);


                jsonData = PickitUtils.ReadFile("Demo/common/" + GameEvents.DRIVE_OPEN);
                gpEvent = GamePlayEvent.Parse(jsonData);

                // A fresh dref per window. The close branch captures it as currentDrivePref, so
                // resolved picks keep this ref even after the next window opens.
                dref = GeneratePref();
                gpEvent.dref = dref;

                gpEvent.score = UserScore;
                if (!Constants.IsDemoGamePlay)
                {
                    gpEvent.acc = AddChipCount;
                }

                waitForNextEventInSecs = GetWaitPeriod();
                if (Constants.IsDemoGamePlay)
                {
                    // In demo play, the window that brings this count to MAX_PICK_WINDOW is
                    // replaced at the end by the game results.
                    pickWindowCount++;
                }

                if (gpEvent.eventInfo == null)
                {
                    gpEvent.eventInfo = new PlayEvent();
                    // Possession alternates: away when pos is null or is not away, otherwise home.
                    // pos then records the choice for GetPicks and SetTeamScore.
                    if (pos == null || pos != awayTeam.ta)
                    {
                        gpEvent.eventInfo.pos = awayTeam.ta;
                    }
                    else
                    {
                        gpEvent.eventInfo.pos = homeTeam.ta;
                    }
                    pos = gpEvent.eventInfo.pos;

                    if (gpEvent.eventInfo.AwayTeam == null)
                    {
                        gpEvent.eventInfo.AwayTeam = new Team();
                    }

                    gpEvent.eventInfo.AwayTeam.score = ats;

                    if (gpEvent.eventInfo.homeTeam == null)
                    {
                        gpEvent.eventInfo.homeTeam = new Team();
                    }
                    gpEvent.eventInfo.homeTeam.score = hts;
                }

                // ndes is 0 only when GameJoin did not seed the range. In that case the current
                // dss/des become the next range. Otherwise the pre-advanced next range becomes the
                // current one.
                if (ndes == 0)
                {
                    ndss = dss;
                    ndes = des;
                }
                else
                {
                    dss = ndss;
                    des = ndes;
                }
                // The clock shown is ndss minus the pick window, split into minutes and seconds:
                // ndss 30 with a 12-second window gives 0 minutes 18 seconds. currdss keeps ndss
                // for the resolve event.
                if (ndss > 0)
                {
                    gpEvent.eventInfo.gtm = (ndss - PICK_WINDOW_DURATION) / 60;
                    gpEvent.eventInfo.gts = (ndss - PICK_WINDOW_DURATION) % 60;
                    currdss = ndss;
                }

                gpEvent.notif.timer = PICK_WINDOW_DURATION;

                if (gpEvent.notif.drvdur == null)
                {
                    gpEvent.notif.drvdur = new DrivePicksDuration();
                }

                gpEvent.notif.drvdur.pi = PICK_WINDOW_DURATION;

                // Moves the next range one drive ahead: ndss 30 and ndes 60 become 60 and 90.
                ndss = ndes;
                ndes += DRIVE_DURATION;
                //Add live drive

                BetHistoryDriveData liveDrive = new BetHistoryDriveData();
                // Each opened window adds one drive entry to the bet history, tagged with its dref
                // and numbered by driveCount.
                liveDrive = new BetHistoryDriveData();
                liveDrive.drid = dref;
                liveDrive.dn = Localization.Get("PICK_HISTORY_DRIVE") + " " + (++driveCount);
                if (mBetHistoryDriveList.DriveList == null)
                {
                    mBetHistoryDriveList.drives = new List<BetHistoryDriveData>();
                }
                // DriveList and drives are separate members of the history type; the list is
                // created under drives when DriveList is null.
                mBetHistoryDriveList.DriveList.Add(liveDrive);

                PickitUtils.Log("Current pick window is opened @ " + DateTime.Now.ToString(), 300);
                PickitUtils.Log("Next pick window will be open @ " + pickWindowOpenTime.ToString(), 300);
            }
            else if (pickWindowCloseTime != DateTime.MinValue && DateTime.Compare(DateTime.Now, pickWindowCloseTime) >= 0)
            {
                PickitUtils.Log("Current pick window is closed @ " + DateTime.Now.ToString(), 300);

                // Runs once per window: pickWindowCloseTime is cleared below, so this branch fires
                // only once per close.
                currentDrivePref = dref;

                // Picks collected for this window move to currentPicksList for resolution.
                // lastPicks is replaced only when there were picks, so an empty window keeps the
                // earlier lastPicks.
                if (nextPicksList != null && nextPicksList.Count > 0)
                {
                    lastPicks = nextPicksList;
                }
                currentPicksList = nextPicksList;
                nextPicksList = null;

                // The drive runs one full DRIVE_DURATION from the close.
                driveCloseTime = DateTime.Now.AddSeconds(DRIVE_DURATION);

                jsonData = PickitUtils.ReadFile("Demo/common/" + GameEvents.DRIVE_OPEN);
                gpEvent = JsonUtility.FromJson<GamePlayEvent>(jsonData);
                /*
                QS: message type as broadcast;
                QS: eventinfo should be null / NOT provided (since this event is not sent to client in normal flow, but just for demo
                * use
                (key = "DRVPKSTP").This event should be treated as DRIVE_PICKS_STOP by the client.)
                 * */

                gpEvent.type = "broadcast";
                gpEvent.eventInfo = null;
                gpEvent.notif.key = "DRVPKSTP";
                // Onboarding resolves at once and polls again after one second. Normal play
                // resolves five seconds after the close.
                if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
                {
                    pickResolvedTime = pickWindowCloseTime;
                    waitForNextEventInSecs = 1;
                }
                else
                {
                    pickResolvedTime = pickWindowCloseTime.AddSeconds(5);
                    waitForNextEventInSecs = GetWaitPeriod();
                }
                pickWindowCloseTime = DateTime.MinValue;

                PickitUtils.Log("Drive is open", 300);
                PickitUtils.Log("Drive will be closed @ " + driveCloseTime.ToString(), 300);
            }
            else
            {
                // Resolution fires once, when its time has passed. With picks, they are scored,
                // attached with the closed window's dref and given a game clock from currdss.
                if (pickResolvedTime != DateTime.MinValue && DateTime.Now.CompareTo(pickResolvedTime) >= 0)
                {
                    if (currentPicksList != null && currentPicksList.Count > 0)
                    {
                        PickitUtils.Log("Resolving picks @ " + DateTime.Now.ToString(), 300);

                        gpEvent = new GamePlayEvent();

                        // SetTeamScore also adds points to the running team totals, so every
                        // resolution, with or without picks, changes the score.
                        SetPickScore(currentPicksList);
                        gpEvent.pr = currentPicksList;

                        gpEvent.dref = currentDrivePref;

                        gpEvent.score = UserScore;

                        SetTeamScore(gpEvent);

                        if (currdss > 0)
                        {
                            gpEvent.eventInfo.gtm = (currdss - PICK_WINDOW_DURATION) / 60;
                            gpEvent.eventInfo.gts = (currdss - PICK_WINDOW_DURATION) % 60;
                        }

                        // In onboarding, the next opening is pulled to at most three seconds away,
                        // because the scheduled one is a day off. This happens only when there
                        // were picks to resolve.
                        if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
                        {
                            if (pickWindowOpenTime.CompareTo(DateTime.Now.AddSeconds(3)) > 0)
                            {
                                pickWindowOpenTime = DateTime.Now.AddSeconds(3);
                            }
                        }
                    }
                    else
                    {
                        // With no picks, the event still carries updated team scores.
                        gpEvent = new GamePlayEvent();
                        SetTeamScore(gpEvent);
                        PickitUtils.Log("User has not made any picks to resolve @ " + DateTime.Now.ToString(), 300);
                    }

                    // Clearing the time makes resolution a once-per-close step.
                    pickResolvedTime = DateTime.MinValue;
                    waitForNextEventInSecs = GetWaitPeriod();
                }
                else if (driveCloseTime != DateTime.MinValue)
                {
                    if (DateTime.Now.CompareTo(driveCloseTime) >= 0)
                    {
                        gpEvent = new GamePlayEvent();
                        //For Live Drive time
                        if (dss > 0)
                        {
                            // The game clock is the current dss split into minutes and seconds. It
                            // is omitted while dss is 0.
                            gpEvent.eventInfo = new PlayEvent();
                            gpEvent.eventInfo.gtm = dss / 60;
                            gpEvent.eventInfo.gts = dss % 60;
                        }

                        waitForNextEventInSecs = GetWaitPeriod();

                        PickitUtils.Log("Drive is closed @ " + driveCloseTime.ToString(), 300);
                        driveCloseTime = DateTime.MinValue;
                    }
                }
            }

            // Every emitted event with event info gets an empty type and a fixed match info
            // string.
            if (gpEvent != null)
            {
                if (gpEvent.eventInfo != null)
                {
                    gpEvent.type = string.Empty;
                    gpEvent.eventInfo.matchInfo = "Q1 - [EFAB29FF]1st & 20";
                }

                // Once the demo limit is reached, the results JSON replaces the event and the game
                // resets. The window count is cleared, and the handler's start-game flag is turned
                // off.
                if (Constants.IsDemoGamePlay && pickWindowCount == MAX_PICK_WINDOW)
                {
                    pickWindowCount = 0;
                    DemoGameHandler.Instance.IsStartGameEvent = false;
                    jsonData = GetGameResults();
                    ResetGame();
                }
                else
                {
                    // Every other event carries the current user game id and chip balance.
                    gpEvent.userGameId = mDemoGameInfo.UserGameId;
                    gpEvent.chipsbal = mDemoGameInfo.ChipsBal;
                    jsonData = JsonUtility.ToJson(gpEvent);
                    // The key rename is a plain text replace, so every occurrence of "eventInfo"
                    // in the serialized text becomes "event".
                    if (jsonData.Contains("eventInfo"))
                    {
                        jsonData = jsonData.Replace("eventInfo", "event");
                    }
                }
            }
        }
        // The delay comes from whichever branch last set it; ResetGame does not change it.
        return waitForNextEventInSecs;
    }
    #endregion

    #region PrivateMethods

    /// <summary>
    /// Adds points to the running team totals. When the away team has possession, the away score
    /// rises by 7 and its abbreviation is set. Otherwise the home score rises by 3. New Team
    /// objects replace any in the event, so only the scoring side carries ta.
    /// </summary>
    private void SetTeamScore(GamePlayEvent gpEvent)
    {
        if (gpEvent != null)
        {
            if (gpEvent.eventInfo == null)
            {
                gpEvent.eventInfo = new PlayEvent();
            }

            gpEvent.eventInfo.awayTeam = new Team();
            gpEvent.eventInfo.homeTeam = new Team();

            // A null pos counts as home possession, so a home score of 0 becomes 3.
            if (pos != null && pos == awayTeam.ta)
            {
                ats += 7;
                gpEvent.eventInfo.awayTeam.ta = awayTeam.ta;
            }
            else
            {
                hts += 3;
                gpEvent.eventInfo.homeTeam.ta = homeTeam.ta;
            }

            gpEvent.eventInfo.awayTeam.score = ats;
            gpEvent.eventInfo.homeTeam.score = hts;
        }
    }

    /// <summary>
    /// Builds the final results JSON by hand: user fields, three result rows with the user first,
    /// and both teams' abbreviations and colors.
    /// </summary>
    private string GetGameResults()
    {
        JSONNode node = JSON.Parse("{}");
        node.Add("userGameId", mDemoGameInfo.UserGameId);
        node.Add("username", mDemoGameInfo.UserName);
        node.Add("disname", mDemoGameInfo.UserName);
        node.Add("chipsbal", mDemoGameInfo.ChipsBal.ToString());
        node.Add("ps", mDemoGameInfo.ChipsBal.ToString());
        node.Add("score", UserScore.ToString());
        node.Add("cs", "$");
        if (UserScore > 0)
        {
            node.Add("mlindex", "1");
        }

        // gdate is eleven seconds from now, in milliseconds since the Unix epoch.
        TimeSpan t = DateTime.UtcNow.AddSeconds(11) - new DateTime(1970, 1, 1);
        long utcNextEventTime = (long)t.Ticks / TimeSpan.TicksPerMillisecond;
        node.Add("gdate", utcNextEventTime.ToString());

        JSONNode gr = JSON.Parse("[]");
        // Only the user's row can win. With a positive score it gets rank 1, the maximum prize and
        // the win message. Otherwise it gets no rank and the loss message. The other rows get rank
        // 0 and a fiftieth of the score.
        for (int i = 0; i < 3; i++)
        {
            JSONNode gr2 = JSON.Parse("{}");
            gr2.Add("disname", mDemoGameInfo.UserName + (i + 1));
            gr2.Add("imgurl2", "None.png");
            gr2.Add("percent", "100");
            if (i == 0)
            {
                gr2.Add("score", UserScore.ToString());
                gr2.Add("me", "true");

                if (UserScore > 0)
                {
                    node.Add("msg", Localization.Get("GAMERESULT_MSG_WON"));

                    gr2.Add("rank", "1");
                    gr2.Add("chips", mDemoGameInfo.MaxPrizeAmount.ToString());
                    node.Add("st", "  ");
                }
                else
                {
                    node.Add("msg", Localization.Get("GAMERESULT_MSG_LOST"));
                }
            }
            else
            {
                gr2.Add("rank", "0");
                gr2.Add("score", Math.Floor(UserScore / 50).ToString());
                gr2.Add("me", "false");
                gr2.Add("chips", "0");
            }
            gr.Add(gr2);
        }
        node.Add("gr", gr);

        // Team nodes use the abbreviation and the background color from the teams captured in
        // GameJoin.
        JSONNode gEventNodeHome = JSON.Parse("{}");
        gEventNodeHome.Add("tn", homeTeam.ta);
        gEventNodeHome.Add("tc", homeTeam.tbgc);

        JSONNode gEventNodeAway = JSON.Parse("{}");
        gEventNodeAway.Add("tn", awayTeam.ta);
        gEventNodeAway.Add("tc", awayTeam.tbgc);

        node.Add("ateam", gEventNodeAway);
        node.Add("hteam", gEventNodeHome);

        return node.ToString();
    }

    /// <summary>
    /// Delay before the next GetEvent call: half of the part of a drive after the pick window,
    /// capped by the time left until the drive closes. Onboarding always uses 5 seconds.
    /// </summary>
    private float GetWaitPeriod()
    {
        // Integer division happens before conversion: with 30 and 12, (30 - 12) / 2 gives 9.
        float halfDuration = (DRIVE_DURATION - PICK_WINDOW_DURATION) / 2;
        float toDrivClose = 0;
        // A passed or unset driveCloseTime (MinValue) counts as 3 seconds, so with no drive
        // running the 9 becomes 3.
        int compare = DateTime.Now.CompareTo(driveCloseTime);
        if (compare >= 0)
        {
            toDrivClose = 3;
        }
        else
        {
            toDrivClose = Convert.ToSingle(driveCloseTime.Subtract(DateTime.Now).TotalSeconds);
        }

        // A drive closing in 4.2 seconds lowers 9 to 4.2, so the next call lands near the drive
        // close.
        if (halfDuration > toDrivClose)
        {
            halfDuration = toDrivClose;
        }

        if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
        {
            halfDuration = 5;
        }

        return halfDuration;
    }

    #endregion
}
