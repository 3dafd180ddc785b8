/*
 * Runs a timed soccer demo match. GameJoin and GetEvent read JSON templates from resources, patch
 * in localized text, team scores, a generated dref and drive timings, and return the JSON text to
 * the caller. GetEvent is polled repeatedly and moves each drive through stages: open a pick
 * window, close it, resolve the picks, close the drive. Its DateTime fields use DateTime.MinValue
 * to mean "not scheduled". GameJoin seeds the first window's times and the ndss/ndes pair, which
 * GetEvent then moves forward by DRIVE_DURATION on each drive. In demo mode the match ends after
 * MAX_PICK_WINDOW opened windows, when GetEvent returns a result payload and calls ResetGame.
 */
using System;
using System.Collections.Generic;
using GarsaVik.GamePlay;
using SimpleJSON;
using UnityEngine;

public class SoccerDemoGamePlay : AbstractDemoGamePlay
{
    /// <summary>
    /// Drive length used instead of DRIVE_DURATION while onboarding has not been played; several
    /// methods compare DRIVE_DURATION to it to detect an onboarding run.
    /// </summary>
    const int ONBOARDING_DRIVE_DURATION = 5399;
    /// <summary>
    /// Seconds between pick-window openings, and the amount ndss/ndes move forward each drive;
    /// ResetGame restores 30.
    /// </summary>
    int DRIVE_DURATION = 30;

    /// <summary>
    /// Start and end values for the current drive, sent as dss/des in the join payload and used for
    /// the game clock; des starts at DRIVE_DURATION.
    /// </summary>
    int dss = 0;
    int des = 0;

    /// <summary>
    /// Values for the next drive; GetEvent copies them into dss/des when a window opens and then
    /// moves them forward by DRIVE_DURATION. ndes == 0 means GameJoin has not seeded them.
    /// </summary>
    int ndss = 0;
    int ndes = 0;

    /// <summary>
    /// ndss captured at the last window opening, so the resolve event can show the same game clock
    /// as that opening.
    /// </summary>
    int currdss = 0;

    /// <summary>
    /// 40% of DRIVE_DURATION with integer division: 30 gives 12, and 5399 gives 2159.
    /// </summary>
    int PICK_WINDOW_DURATION;
    /// <summary>
    /// Running counter written into placeholder player entries; each GetPlayers call that fills a
    /// player adds one.
    /// </summary>
    int playerName = 1;

    /// <summary>
    /// Opened windows in demo mode; when it reaches MAX_PICK_WINDOW, GetEvent ends the match.
    /// </summary>
    int pickWindowCount = 0;
    int driveCount = 0;

    /// <summary>
    /// Goal counter that SetGoal raises on every window opening; SetTeamScore turns it into the
    /// away and home scores.
    /// </summary>
    int goal = 0;

    /// <summary>
    /// Scheduled times for the GetEvent stages; DateTime.MinValue marks a stage that is not
    /// pending.
    /// </summary>
    DateTime driveCloseTime = DateTime.MinValue;
    DateTime pickWindowOpenTime = DateTime.MinValue;
    DateTime pickWindowCloseTime = DateTime.MinValue;
    DateTime pickResolvedTime = DateTime.MinValue;

    /// <summary>
    /// dref of the window that last closed, kept so the resolve event reports the window the picks
    /// belong to.
    /// </summary>
    string currentDrivePref = string.Empty;

    /// <summary>
    /// Seconds GetEvent returns as the delay before the next poll; it keeps its last value when a
    /// poll produces no event.
    /// </summary>
    float waitForNextEventInSecs = 1;

    /// <summary>
    /// Number of opened windows after which a demo match ends: 3 normally, 2 while onboarding.
    /// </summary>
    int MAX_PICK_WINDOW = 3;

    public SoccerDemoGamePlay(IDemoGameInfo demoGameInfo) : base(demoGameInfo.SelectGame.ToString(), demoGameInfo)
    {
        // Without a completed onboarding, the first match uses the long drive and two windows; des
        // and PICK_WINDOW_DURATION below are derived after this choice.
        if (!OnBoardViewController.IsOnBoardPlayed())
        {            
            MAX_PICK_WINDOW = 2;
            DRIVE_DURATION = ONBOARDING_DRIVE_DURATION;
        }

        des = DRIVE_DURATION;
        PICK_WINDOW_DURATION = ((40 * DRIVE_DURATION) / 100);
        // The only event name; GetEvent does nothing unless this array is non-empty.
        eventsArr = new string[] { GameEvents.DRIVE_OPEN };
    }

    /// <summary>
    /// Always returns an empty team, whatever the league.
    /// </summary>
    public override string GetTeamByLeague(string leagueName)
    {
        string team = string.Empty;
        return team;
    }


    /// <summary>
    /// Loads the game-info template and replaces gameStartMsg and driveDurationMsg with localized
    /// text. Each key is replaced only if it exists; unparsable text is returned as read.
    /// </summary>
    public override string GameInfo(string jsonData)
    {
        string gameInfoText = PickitUtils.ReadFile(RESOURCE_PATH + gameInfo);

        JSONNode json = JSONNode.Parse(gameInfoText);
        if (json != null)
        {
            if (json["gameStartMsg"] != null)
            {
                json["gameStartMsg"].Value = Localization.Get("SOCCER_DEMO_GAMESTART_MSG");
            }
            if (json["driveDurationMsg"] != null)
            {
                json["driveDurationMsg"].Value = Localization.Get("SOCCER_DEMO_DRIVE_DURATION_MSG");
            }

            gameInfoText = json.ToString();
        }
        return gameInfoText;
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
    /// Builds the join payload from the resource template and schedules the first pick window.
    /// After it runs, the window closes in PICK_WINDOW_DURATION seconds, the next opening comes
    /// after DRIVE_DURATION seconds, and ndss/ndes point one drive ahead of des.
    /// </summary>
    public override string GameJoin()
    {
        string getGameJoin = PickitUtils.ReadFile(RESOURCE_PATH + gameJoin);

        // Overriding the Teams based on the game
        GameJoinResponse joinResponse = GameJoinResponse.parse(getGameJoin);
        // Teams are taken from the template only when both are present, so a partial template
        // leaves the existing homeTeam and awayTeam in place.
        if (joinResponse.eventInfo.awayTeam != null && joinResponse.eventInfo.homeTeam != null)
        {
            awayTeam = joinResponse.eventInfo.awayTeam;
            homeTeam = joinResponse.eventInfo.homeTeam;
        }

        JSONNode gameJoinData = JSONNode.Parse(getGameJoin);
        string chipsBal = mDemoGameInfo.ChipsBal.ToString();
        // Chip balance and user game id come from the demo game info, not from the template.
        gameJoinData["chipsbal"].Value = chipsBal;
        gameJoinData["userGameId"].Value = mDemoGameInfo.UserGameId;

        if (Constants.IsDemoGamePlay)
        {
            gameJoinData["acc"].Value = "0";
        }

        DateTime cTime = DateTime.UtcNow;
        // The start time is set 11 seconds ahead of now.
        long millis = PickitUtils.ConvertLocalTimeToUTC(cTime.AddSeconds(11));

        gameJoinData["utcStartDate"].Value = millis.ToString();

        if (gameJoinData["rg"] != null)
        {
            var rg = gameJoinData["rg"];
            if (rg["ndi"] != null)
            {
                var ndi = rg["ndi"];
                // Timing fields are written only when the template has rg.ndi.timer; without it no
                // window is scheduled here, and GetEvent's first poll opens one at once because
                // pickWindowOpenTime is still MinValue.
                if (ndi["timer"] != null)
                {
                    var dur = ndi["dur"];
                    if (dur != null)
                    {
                        dur["dss"].Value = dss.ToString();
                        dur["des"].Value = des.ToString();
                    }

                    // The join payload and the field carry the same dref.
                    dref = GeneratePref();
                    if (ndi["dref"] != null)
                    {
                        ndi["dref"].Value = dref;
                    }

                    // Initialize the opening and the closing time
                    pickWindowCloseTime = DateTime.Now.AddSeconds(PICK_WINDOW_DURATION);
                    pickWindowOpenTime = DateTime.Now.AddSeconds(DRIVE_DURATION);

                    // With des = 30 this gives ndss = 30 and ndes = 60, so the first drive
                    // GetEvent opens reports 30..60.
                    ndss = des;
                    ndes = des + DRIVE_DURATION;

                    // driveCloseTime is still MinValue here, so outside onboarding this gives
                    // min((30-12)/2, 3) = 3 seconds.
                    waitForNextEventInSecs = GetWaitPeriod();
                }
            }
        }

        getGameJoin = gameJoinData.ToString();

        return getGameJoin;
    }

    /// <summary>
    /// Returns the picks field for a request. Only the QP category is built; other categories
    /// return an empty string.
    /// </summary>
    public override string GetPicks(string jsonData)
    {
        string getPicks = string.Empty;
        GarsaVik.GamePlay.GamePlayFieldRequest gpFReq = GarsaVik.GamePlay.GamePlayFieldRequest.Parse(jsonData);

        // Enum.Parse throws if pc does not name a PickCategory member.
        switch ((PickCategory)System.Enum.Parse(typeof(PickCategory), gpFReq.pc))
        {
            case PickCategory.QP:
                // NDP and CDP requests use the quickpicks_ndp template; every other type uses the
                // quickPicks resource.
                if (gpFReq.type == UserGamePickType.NDP.ToString() || gpFReq.type == UserGamePickType.CDP.ToString())
                {
                    getPicks = PickitUtils.ReadFile(RESOURCE_PATH + "quickpicks_ndp");
                }
                else
                {
                    getPicks = PickitUtils.ReadFile(RESOURCE_PATH + quickPicks);
                }

                GamePlayFieldResponse fieldRs = GamePlayFieldResponse.Parse(getPicks);
                fieldRs.type = gpFReq.type;
                // The response type is set to the request's type, then the response is serialized
                // again so SimpleJSON can edit bands and picks.
                getPicks = JsonUtility.ToJson(fieldRs);

                JSONNode json = JSONNode.Parse(getPicks);
                
                JSONArray bands = json["bands"].AsArray;
                // Band ids B1, B2 and B3 get localized names and info; other ids keep the template
                // text but still get their pick descriptions localized.
                for (int fieldStart = 0; fieldStart < bands.Count; fieldStart++)
                {
                    JSONNode band = bands[fieldStart];

                     string bandId = band["id"].Value;
                    switch (bandId)
                    {
                        case "B1":
                            {
                                band["name"].Value = Localization.Get("COMMON_BAND_GOAL");
                                band["bInfo"].Value = Localization.Get("SOCCER_BAND_GOAL_INFO");
                                break;
                            }
                        case "B2":
                            {
                                band["name"].Value = Localization.Get("COMMON_BAND_TEAM_PICKS");
                                band["bInfo"].Value = Localization.Get("SOCCER_BAND_TEAM_PICKS_INFO");
                                break;
                            }
                        case "B3":
                            {
                                band["name"].Value = Localization.Get("COMMON_BAND_PLAYER_PICKS");
                                band["bInfo"].Value = Localization.Get("SOCCER_BAND_PLAYER_PICKS_INFO");
                                break;
                            }
                    }

                    JSONArray pickInfo = band["pickInfo"].AsArray;

                    if (pickInfo != null && pickInfo.Count > 0)
                    {
                        for (int pickInfoStart = 0; pickInfoStart < pickInfo.Count; pickInfoStart++)
                        {
                            JSONNode info = pickInfo[pickInfoStart];
                            JSONArray picks = info["pi"].AsArray;

                            if (picks != null && picks.Count > 0)
                            {
                                for (int pickStart = 0; pickStart < picks.Count; pickStart++)
                                {
                                    JSONNode pick = picks[pickStart];

                                    // A description is replaced only when the pick has both desc
                                    // and pt; an unknown pt code gives an empty description.
                                    if (pick["desc"] != null && pick["pt"] != null)
                                    {
                                        string desc = GetPickTypeDescription(pick["pt"].Value);
                                        pick["desc"].Value = desc;
                                    }
                                }
                            }
                        }
                    }
                }
                getPicks = json.ToString();
                break;
        }
        return getPicks;
    }

    /// <summary>
    /// Moves the window close time to now, so the next GetEvent poll takes the close stage. It does
    /// nothing during onboarding or when no close is pending, since MinValue or a past time is not
    /// later than now.
    /// </summary>
    public override void ClosePickWindow()
    {
        if (OnBoardViewController.IsOnBoardPlayed() && this.pickWindowCloseTime.CompareTo(DateTime.Now) > 0)
        {
            this.pickWindowCloseTime = DateTime.Now;
        }
    }

    /// <summary>
    /// Restores the non-onboarding settings whatever the onboarding state, clears the goal, drive
    /// and timing state, then runs the base reset. pickWindowCount is cleared by GetEvent before it
    /// calls this.
    /// </summary>
    public override void ResetGame()
    {   
        driveCount = 0;
        DRIVE_DURATION = 30;
        PICK_WINDOW_DURATION = ((40 * DRIVE_DURATION) / 100);
        MAX_PICK_WINDOW = 3;
        goal = 0;
        ndss = 0;
        ndes = 0;
        dss = 0;
        pid = 0;
        des = DRIVE_DURATION;
        driveCloseTime = DateTime.MinValue;
        pickWindowOpenTime = DateTime.MinValue;
        pickWindowCloseTime = DateTime.MinValue;
        pickResolvedTime = DateTime.MinValue;
        
        ResetDemoGamePlay();
    }

    /// <summary>
    /// Wraps GetOddItem's items for the position in an OddsInfo whose odds type is "M".
    /// </summary>
    public override OddsInfo GetOddsInfoByPosition(string pickPosition)
    {
        OddsInfo info = new OddsInfo();

        Odds odds = new Odds();
        info.odds = odds;
        odds.ot = "M";
        odds.OddItems = new List<PickItem>();
        odds.OddItems = GetOddItem(pickPosition);

        return info;
    }

    /// <summary>
    /// Maps a pick type code to its localized label; unknown codes give an empty string.
    /// </summary>
    public override string GetPickTypeDescription(string pt)
    {
        string desc = string.Empty;
        switch (pt)
        {
            case "GOAL":
                {
                    desc = Localization.Get("COMMON_BAND_GOAL");
                    break;
                }
            case "NOGOL":
                {
                    desc = Localization.Get("COMMON_NO_GOAL");
                    break;
                }
            case "AST":
                {
                    desc = Localization.Get("SOCCER_ASSIST");
                    break;
                }
            case "SHOT":
                {
                    desc = Localization.Get("SOCCER_SHOTON_TARGET");
                    break;
                }
            case "CARD":
                {
                    desc = Localization.Get("SOCCER_PENALTY_CARD");
                    break;
                }
            case "OFF":
                {
                    desc = Localization.Get("SOCCER_OFFSIDE");
                    break;
                }
            case "CORN":
                {
                    desc = Localization.Get("SOCCER_CORNER_KICK");
                    break;
                }
            case "SHOTOFF":
                {
                    desc = Localization.Get("SOCCER_SHOTOFF_TARGET");
                    break;
                }
            case "SAVE":
                {
                    desc = Localization.Get("SOCCER_SAVE");
                    break;
                }
            default:
                break;
        }

        return desc;
    }

    /// <summary>
    /// Returns one entry for the team that owns the position. Home positions start with QH and away
    /// positions with QA; any other position returns null.
    /// </summary>
    public override List<PlayersDet> GetPlayers(string pickPosition)
    {
        List<PlayersDet> ppers = null;
        switch (pickPosition)
        {
            case "QHP1":
            case "QHP2":
            case "QHP3":
            case "QH3":
            case "QH4":
            case "QH1":
            case "QH2":
            case "QH5":
            case "QH6":
                ppers = new List<PlayersDet>();
                PlayersDet homePick = new PlayersDet();

                // Positions 1, 2, 5 and 6 carry only the team abbreviation; the P positions and 3
                // and 4 also get a placeholder player numbered from playerName.
                if (pickPosition != "QH5" &&
                    pickPosition != "QH6" &&
                    pickPosition != "QH1" &&
                    pickPosition != "QH2")
                {
                    homePick.pn = "PLAYERHOME";
                    homePick.pd = playerName.ToString();
                    homePick.tj2 = "http://icons.iconarchive.com/icons/custom-icon-design/flatastic-4/96/User-blue-icon.png";
                    // Two player-position calls in a row therefore get pd "1" and then "2".
                    playerName++;
                }

                homePick.Ta = homeTeam.TeamAbbr.ToUpper();
                ppers.Add(homePick);
                break;
            case "QAP1":
            case "QAP2":
            case "QAP3":
            case "QA3":
            case "QA4":
            case "QA1":
            case "QA2":
            case "QA5":
            case "QA6":
                ppers = new List<PlayersDet>();
                PlayersDet awayPick = new PlayersDet();

                if (pickPosition != "QA5" &&
                    pickPosition != "QA6" &&
                    pickPosition != "QA1" &&
                    pickPosition != "QA2")
                {
                    awayPick.pn = "PLAYERAWAY";
                    awayPick.pd = playerName.ToString();
                    awayPick.tj2 = "http://icons.iconarchive.com/icons/custom-icon-design/flatastic-4/128/User-red-icon.png";
                    playerName++;
                }

                awayPick.Ta = awayTeam.TeamAbbr.ToUpper();
                ppers.Add(awayPick);
                break;
        }
        return ppers;
    }

    /// <summary>
    /// Reads the in-game menu and renames its first entry with the localized play-now text; an
    /// empty parsed object or a missing menu array leaves the text as read.
    /// </summary>
    public override string GetInGameMenu()
    {
        string inGameMenu = string.Empty;

        inGameMenu = PickitUtils.ReadFile(RESOURCE_PATH + inGameDemoMenuRes);
        if (inGameMenu != null)
        {
            JSONNode json = JSONNode.Parse(inGameMenu);
            if (json.Count > 0)
            {
                JSONArray jsonArray = json["menu"].AsArray;
                if (jsonArray != null && jsonArray.Count > 0)
                {
                    jsonArray[0]["name"].Value = Localization.Get("GAMELOBBY_PLAY_NOW");
                }

                inGameMenu = json.ToString();
            }
        }

        return inGameMenu;
    }

    /// <summary>
    /// Builds the demo leaderboard with "€" as currency. Ranks are filled only when the user
    /// scored: the user is rank 1 with prizeAmount, and two generated entries follow.
    /// </summary>
    public override string GetLeaders()
    {
        GameLeaderBoardResponse resp = new GameLeaderBoardResponse();
        resp.cs = "€";
        resp.userGameId = mDemoGameInfo.UserGameId;

        if (this.UserScore > 0)
        {
            resp.mlindex = 2;
            resp.ranks = new List<GameLeaders>();

            for (int i = 0; i <= 2; i++)
            {


                GameLeaders ldr = new GameLeaders();
                ldr = new GameLeaders();
                ldr.imgurl = "None.png";
                ldr.name = mDemoGameInfo.UserName + (i + 1);

                if (i == 0)
                {
                    ldr.score = this.UserScore.ToString();
                    ldr.rank = "1";
                    ldr.pays = prizeAmount.ToString();
                    ldr.currentuser = true;
                }
                if (i == 1)
                {
                    // The other rows are derived from the user's score: 500 gives 10 for rank 2
                    // and 5 for rank 3 (500 / 99 floored).
                    ldr.score = (Math.Floor(this.UserScore / 50)).ToString();
                    ldr.rank = "2";
                    ldr.pays = "0";
                }
                if (i == 2)
                {
                    ldr.score = (Math.Floor(this.UserScore / 99)).ToString();
                    ldr.rank = "3";
                    ldr.pays = "0";
                }

                resp.ranks.Add(ldr);
            }
        }
        string json = JsonUtility.ToJson(resp);

        return json;
    }

    /// <summary>
    /// Advances the match by one stage and returns the delay before the next poll; jsonData stays
    /// null when nothing is due. The stages are checked in order: open, then close, then resolve or
    /// drive close. A due opening therefore wins over any pending close.
    /// </summary>
    public override float GetEvent(out string jsonData)
    {
        jsonData = null;

        if (eventsArr != null && eventsArr.Length > 0)
        {
            GamePlayEvent gpEvent = null;
            // Opening stage: runs on the first poll when nothing is scheduled, or once the open
            // time is reached. It reschedules the close for PICK_WINDOW_DURATION seconds and the
            // next opening for DRIVE_DURATION seconds from now.
            if (DateTime.MinValue == pickWindowOpenTime || DateTime.Now.CompareTo(pickWindowOpenTime) >= 0)
            {
                // Updating the time for opening and closing
                pickWindowCloseTime = DateTime.Now.AddSeconds(PICK_WINDOW_DURATION);
                pickWindowOpenTime = DateTime.Now.AddSeconds(DRIVE_DURATION);

                jsonData = PickitUtils.ReadFile("Demo/common/" + GameEvents.DRIVE_OPEN);
                gpEvent = GamePlayEvent.Parse(jsonData);

                // Each window gets a fresh dref, which is also stored on the drive history entry
                // below.
                dref = GeneratePref();
                gpEvent.dref = dref;
                gpEvent.score = this.UserScore;

                if (!Constants.IsDemoGamePlay)
                {
                    gpEvent.acc = this.AddChipCount;
                }
                waitForNextEventInSecs = GetWaitPeriod();

                // Only demo play counts windows toward the end of the match.
                if (Constants.IsDemoGamePlay)
                {
                    SetTeamScore(gpEvent);
                    pickWindowCount++;
                }
                else
                {
                    gpEvent.eventInfo = new PlayEvent();
                }
                
                // SetGoal shows the score before raising goal, so the first opening shows 0 and
                // later openings lag one behind the counter.
                SetGoal(gpEvent);

                // If GameJoin did not seed ndss/ndes, the current dss/des (0 and DRIVE_DURATION at
                // first) become the next drive; otherwise the seeded next drive becomes current.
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

                if (ndss > 0)
                {
                    // Game clock shown at the opening: with ndss = 30 and PICK_WINDOW_DURATION =
                    // 12 it is 0 minutes 18 seconds.
                    gpEvent.eventInfo.gtm = ((ndss - PICK_WINDOW_DURATION) / 60);
                    gpEvent.eventInfo.gts = ((ndss - PICK_WINDOW_DURATION) % 60);
                    currdss = ndss;
                }
                
                gpEvent.notif.timer = PICK_WINDOW_DURATION;
                if (gpEvent.notif.drvdur == null)
                {
                    gpEvent.notif.drvdur = new DrivePicksDuration();
                }

                gpEvent.notif.drvdur.dss = ndss;
                gpEvent.notif.drvdur.des = ndes;
                gpEvent.notif.drvdur.pi = PICK_WINDOW_DURATION;
                
                // Moves the pair one drive forward; 30..60 becomes 60..90. The history entry below
                // records these advanced values.
                ndss = ndes;
                ndes = ndes + DRIVE_DURATION;

                BetHistoryDriveData driveData;
                driveData= new BetHistoryDriveData();
                driveData.drid = dref;
                // The drive number uses the pre-increment, so the first entry is drive 1.
                driveData.dn = Localization.Get("PICK_HISTORY_DRIVE") + " " + ++driveCount;
                driveData.dss = ndss;
                driveData.des = ndes;
                
                if (mBetHistoryDriveList.DriveList == null)
                {
                    mBetHistoryDriveList.drives = new List<BetHistoryDriveData>();
                }
                mBetHistoryDriveList.DriveList.Add(driveData);
                PickitUtils.Log("Current pick window is opened @ " + DateTime.Now.ToString(), 300);
                PickitUtils.Log("Next pick window will be open @ " + pickWindowOpenTime.ToString(), 300);
            }
            else if (pickWindowCloseTime != DateTime.MinValue
                && DateTime.Compare(DateTime.Now, pickWindowCloseTime) >= 0)
            {   
                PickitUtils.Log("Current pick window is closed @ " + DateTime.Now.ToString(), 300);
                currentDrivePref = dref;

                // Pending picks move into currentPicksList for resolution. lastPicks is replaced
                // only when there were picks, so an empty window keeps the previous lastPicks.
                if (nextPicksList != null && nextPicksList.Count > 0)
                {
                    lastPicks = nextPicksList;
                }
                currentPicksList = nextPicksList;
                nextPicksList = null;

                // The drive-close stage is scheduled one DRIVE_DURATION after the window closes.
                driveCloseTime = DateTime.Now.AddSeconds(DRIVE_DURATION);
                jsonData = PickitUtils.ReadFile("Demo/common/" + GameEvents.DRIVE_OPEN);
                gpEvent = JsonUtility.FromJson<GamePlayEvent>(jsonData);
                // The close notice is a broadcast with the DRVPKSTP key and, unless dss is
                // positive, no event data.
                gpEvent.type = "broadcast";
                gpEvent.eventInfo = null;
                gpEvent.notif.key = "DRVPKSTP";

                // Assigning more time for demo gameplay to beat the system during OnBoarding.
                if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
                {
                    // During onboarding picks resolve as soon as the window closes, with a 1
                    // second poll; otherwise they resolve 5 seconds after the close.
                    pickResolvedTime = pickWindowCloseTime;
                    waitForNextEventInSecs = 1;
                }
                else
                {
                    pickResolvedTime = pickWindowCloseTime.AddSeconds(5);
                    waitForNextEventInSecs = GetWaitPeriod();
                }
                // Clearing the close time makes this stage fire once per window until the next
                // opening sets it again.
                pickWindowCloseTime = DateTime.MinValue;
                PickitUtils.Log("Drive is open", 300);
                PickitUtils.Log("Drive will be closed @ " + driveCloseTime.ToString(), 300);

                if (dss > 0)
                {
                    gpEvent.eventInfo = new PlayEvent();
                    gpEvent.eventInfo.gtm = (dss / 60);
                    gpEvent.eventInfo.gts = (dss % 60);

                    SetTeamScore(gpEvent);
                }

            }
            else if (pickResolvedTime != DateTime.MinValue)
            {
                // Resolve stage: once the resolve time passes it runs once, whether or not there
                // were picks, and then the time is cleared.
                if (DateTime.Now.CompareTo(pickResolvedTime) >= 0)
                {
                    if (currentPicksList != null && currentPicksList.Count > 0)
                    {
                        PickitUtils.Log("Resolving picks @ " + DateTime.Now.ToString(), 300);
                        gpEvent = new GamePlayEvent();
                        
                        SetPickScore(currentPicksList);

                        gpEvent.pr = currentPicksList;
                        // Uses the dref saved at close, not the current one.
                        gpEvent.dref = currentDrivePref;
                        gpEvent.score = this.UserScore;
                        SetTeamScore(gpEvent);

                        // Shows the same game clock that the matching window opening showed.
                        if (currdss > 0)
                        {
                            gpEvent.eventInfo.gtm = ((currdss - PICK_WINDOW_DURATION) / 60);
                            gpEvent.eventInfo.gts = ((currdss - PICK_WINDOW_DURATION) % 60);
                        }
                        if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
                        {
                            // During onboarding the next opening is pulled in to at most 8 seconds
                            // from now, so the long onboarding drive does not stall after picks
                            // resolve.
                            if (pickWindowOpenTime.CompareTo(DateTime.Now.AddSeconds(8d)) > 0)
                            {
                                pickWindowOpenTime = DateTime.Now.AddSeconds(8d);
                            }
                        }

                    }
                    else
                    {
                        PickitUtils.Log("User has not made any picks to resolve @ " + DateTime.Now.ToString(), 300);
                    }
                    waitForNextEventInSecs = GetWaitPeriod();
                    pickResolvedTime = DateTime.MinValue;
                }
                else if (driveCloseTime != DateTime.MinValue)
                {
                    // While a resolve is pending, the drive-close check is repeated here because
                    // the else-if chain would otherwise skip the branch below.
                    if (DateTime.Now.CompareTo(driveCloseTime) >= 0)
                    {
                        gpEvent = new GamePlayEvent();
                        SetTeamScore(gpEvent);
                        if (dss > 0)
                        {
                            gpEvent.eventInfo.gtm = (dss / 60);
                            gpEvent.eventInfo.gts = (dss % 60);
                        }

                        waitForNextEventInSecs = GetWaitPeriod();
                        PickitUtils.Log("Drive is closed @ " + driveCloseTime.ToString(), 300);
                        driveCloseTime = DateTime.MinValue;
                    }
                }
            }
            else if (driveCloseTime != DateTime.MinValue)
            {
                // Drive-close stage: sends the current score and game clock once, then clears the
                // schedule.
                if (DateTime.Now.CompareTo(driveCloseTime) >= 0)
                {
                    gpEvent = new GamePlayEvent();
                    SetTeamScore(gpEvent);
                    if (dss > 0)
                    {
                        gpEvent.eventInfo.gtm = (dss / 60);
                        gpEvent.eventInfo.gts = (dss % 60);
                    }

                    waitForNextEventInSecs = GetWaitPeriod();
                    PickitUtils.Log("Drive is closed @ " + driveCloseTime.ToString(), 300);
                    driveCloseTime = DateTime.MinValue;
                }
            }

            if (gpEvent != null)
            {
                // Any event carrying event data is sent with an empty type, which replaces the
                // broadcast type set at close when dss added data.
                if (gpEvent.eventInfo != null)
                {
                    gpEvent.type = string.Empty;
                }

                // The opening that brings the count to MAX_PICK_WINDOW is replaced by the match
                // result, and the match state is reset for the next game.
                if (Constants.IsDemoGamePlay && pickWindowCount == MAX_PICK_WINDOW)
                {
                    pickWindowCount = 0;
                    DemoGameHandler.Instance.IsStartGameEvent = false;
                    jsonData = GetGameResults();

                    ResetGame();
                }
                else
                {
                    gpEvent.userGameId = mDemoGameInfo.UserGameId;
                    gpEvent.chipsbal = mDemoGameInfo.ChipsBal;

                    jsonData = JsonUtility.ToJson(gpEvent);
                    // String replacement renames the serialized eventInfo key to event; every
                    // occurrence of that text in the JSON is changed.
                    if (jsonData.Contains("eventInfo"))
                    {
                        jsonData = jsonData.Replace("eventInfo", "event");
                    }
                }
            }
        }
        return waitForNextEventInSecs;
    }

    /// <summary>
    /// Writes the current goal count into the event's team scores, then raises it for the next
    /// opening.
    /// </summary>
    private void SetGoal(GamePlayEvent gpEvent)
    {
        SetTeamScore(gpEvent);
        goal++;
    }

    /// <summary>
    /// Creates event data if missing and sets fresh team objects. Away gets goal and home gets goal
    /// - 1 when goal is positive, so goal 3 shows away 3, home 2; with goal 0 the home score is
    /// left unset.
    /// </summary>
    private void SetTeamScore(GamePlayEvent gpEvent)
    {
        if (gpEvent != null)
        {
            if (gpEvent.eventInfo == null)
            {
                gpEvent.eventInfo = new PlayEvent();
            }
            gpEvent.eventInfo.awayTeam = new GarsaVik.GameData.Team();
            gpEvent.eventInfo.awayTeam.score = goal;
            gpEvent.eventInfo.homeTeam = new GarsaVik.GameData.Team();
            if (goal > 0)
            {
                gpEvent.eventInfo.homeTeam.score = gpEvent.eventInfo.awayTeam.score - 1;
            }
        }
    }

    /// <summary>
    /// Builds the end-of-match payload: the user's totals, a two-entry results list with the user
    /// first, a won or lost message, and both teams' names and colours.
    /// </summary>
    private string GetGameResults()
    {
        JSONNode json = JSONNode.Parse("{}");

        json.Add("userGameId", mDemoGameInfo.UserGameId);
        json.Add("username", mDemoGameInfo.UserName);
        json.Add("disname", mDemoGameInfo.UserName);
        json.Add("chipsbal", mDemoGameInfo.ChipsBal.ToString());
        json.Add("ps", mDemoGameInfo.ChipsBal.ToString());
        json.Add("score", this.UserScore.ToString());
        json.Add("cs", "€");
        if (this.UserScore > 0)
        {
            json.Add("mlindex", "1");
        }
        // gdate is milliseconds since the Unix epoch for UTC now plus 11 seconds.
        TimeSpan t = DateTime.UtcNow.AddSeconds(11d).Subtract(new DateTime(1970, 1, 1));
        long millis = t.Ticks / TimeSpan.TicksPerMillisecond;
        json.Add("gdate", millis.ToString());

        JSONNode gr = JSONNode.Parse("[]");

        // The first entry is the current user; the second is a generated entry with zero rank,
        // score and chips.
        for (int i = 0; i < 2; i++)
        {
            JSONNode user = JSONNode.Parse("{}");
            user.Add("disname", mDemoGameInfo.UserName + (i + 1));
            user.Add("imgurl2", "None.png");
            user.Add("percent", "100");
            if (i == 0)
            {
                user.Add("score", this.UserScore.ToString());
                user.Add("me", "true");
                // Rank, chips and st are added only for a positive score; a losing user entry has
                // neither rank nor chips.
                if (this.UserScore > 0)
                {
                    json.Add("msg", Localization.Get("GAMERESULT_MSG_WON"));
                    user.Add("rank", "1");
                    user.Add("chips", mDemoGameInfo.MaxPrizeAmount.ToString());

                    json.Add("st", "  ");
                }
                else
                {
                    json.Add("msg", Localization.Get("GAMERESULT_MSG_LOST"));
                }
            }

            else
            {
                user.Add("rank", "0");
                user.Add("score", "0");
                user.Add("me", "false");
                user.Add("chips", "0");
            }
            
            gr.Add(user);
        }

        json.Add("gr", gr);

        JSONNode homeTeamNode = JSONNode.Parse("{}");
        homeTeamNode.Add("tn", homeTeam.teamName);
        homeTeamNode.Add("tc", homeTeam.tbgc);

        JSONNode awayTeamNode = JSONNode.Parse("{}");
        awayTeamNode.Add("tn", awayTeam.teamName);
        awayTeamNode.Add("tc", awayTeam.tbgc);
        json.Add("ateam", awayTeamNode);
        json.Add("hteam", homeTeamNode);

        string getResult = json.ToString();

        return getResult;
    }

    /// <summary>
    /// Computes the next poll delay: half the time between window close and the next opening,
    /// capped by the time left until drive close, and fixed at 5 seconds during onboarding.
    /// </summary>
    private float GetWaitPeriod()
    {
        // Integer division before conversion: (30 - 12) / 2 = 9.
        float interval = ((this.DRIVE_DURATION - this.PICK_WINDOW_DURATION) / 2);
        float secs = 0;
        // An unscheduled drive close (MinValue) or one already passed counts as 3 seconds;
        // otherwise the remaining time is used, so 4.5 seconds left gives 4.5 instead of 9.
        int flag = DateTime.Now.CompareTo(driveCloseTime);
        if (flag >= 0)
        {
            secs = 3;
        }
        else
        {
            secs = Convert.ToSingle(driveCloseTime.Subtract(System.DateTime.Now).TotalSeconds);
        }

        if (interval > secs)
        {
            interval = secs;
        }

        if (DRIVE_DURATION == ONBOARDING_DRIVE_DURATION)
        {
            interval = 5;
        }
        
        return interval;
    }

    /// <summary>
    /// League code constants; each value equals its member name.
    /// </summary>
    public sealed class LeagueName
    {
        public const string SERA = "SERA";
        public const string SERB = "SERB";
        public const string COPITA = "COPITA";
        public const string LEACUP = "LEACUP";
        public const string ENGCHP = "ENGCHP";
        public const string FACUP = "FACUP";
        public const string EPL = "EPL";
        public const string LEGONE = "LEGONE";
        public const string LEGTWO = "LEGTWO";

        public const string UEFAEU = "UEFAEU";
        public const string UEFA = "UEFA";

        public const string COPRAY = "COPRAY";
        public const string PRIM = "PRIM";

        public const string SEGU = "SEGU";
        public const string INTF = "INTF";
        public const string EUROQ = "EUROQ";
        public const string EURO = "EURO";

        public const string DFB = "DFB";
        public const string BUND = "BUND";

        public const string SWE = "SWE";

        public const string COPLIG = "COPLIG";
        public const string COPFRA = "COPFRA";
        public const string LIGUE1 = "LIGUE1";
        public const string GRC = "GRC";
        public const string BEL = "BEL";
        public const string SCT = "SCT";
        public const string AUT = "AUT";
        public const string IRL = "IRL";
        public const string NLD = "NLD";
        public const string UKR = "UKR";
        public const string POL = "POL";
        public const string DNK = "DNK";
        public const string RUS = "RUS";
        public const string CHE = "CHE";
        public const string TUR = "TUR";
    }

    /// <summary>
    /// Event names; driveopen is both the only entry in eventsArr and the template file name read
    /// from Demo/common/.
    /// </summary>
    public class GameEvents
    {
        public const string DRIVE_OPEN = "driveopen";
    }
}
