/*
 * Fills one or more team-header slots from whatever game objects are passed to SetAsset: matchup,
 * start time, week, scores, admission id and entry fee. SetAsset checks each non-null entry
 * against several types in turn. A list fills every slot from the matching list index. A single
 * event fills the slot at the entry's own position in dataList, and result, spotlight-band and
 * spotlight-pick data fill slot 0 only. An IFeatureGame entry is stored as handler and the last
 * GameData.GameEvent seen as ge, and OnBtnClick needs both to report the selected event, while
 * Reset clears the slots for reuse.
 */
using System;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.GameDataFM;
using GarsaVik.GamePlay;
using UnityEngine;
using GameData = GarsaVik.GameData;

public class TeamHeaderItem : AssetParser
{
    /// <summary>
    /// Header slots, each with home and away team widgets, date and time fields and optional AdmID
    /// and EntryFee labels; the array length sets how many list entries SetAsset reads.
    /// </summary>
    public TeamHeaderData[] _TeamList;

    /// <summary>
    /// When true, the two score headings get abbreviation and score text; when false, SetAsset
    /// never writes them.
    /// </summary>
    public bool IsTeamNameWithScore = false;
    public UILabel _HomeTeamHeadingWithScore;
    public UILabel _AwayTeamHeadingWithScore;
    public ButtonLabel _ButtonLabel;
    public UILabel weekLabel;

    /// <summary>
    /// Set from an IFeatureGame entry in dataList and used only by OnBtnClick.
    /// </summary>
    private IFeatureGame handler;
    /// <summary>
    /// Last GameData.GameEvent processed, from a list or a single entry; OnBtnClick passes on its
    /// event id.
    /// </summary>
    private GameData.GameEvent ge;
    /// <summary>
    /// Last fantasy event processed; its own EventId goes to the button, while the display fields
    /// come from its first inner game.
    /// </summary>
    private GameEventFM geFantasy;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{

	}

    /// <summary>
    /// Uses separate if checks rather than else-if, so an entry matching more than one type runs
    /// every matching branch; a null dataList does nothing.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
	{
        if (dataList != null)
        {
            for (int i = 0; i < dataList.Length; i++)
            {
                object tmp = null;
                if (dataList[i] == null)
                {
                    continue;
                }
                tmp = dataList[i];

                // Slot j is filled from list[j], so the list needs at least _TeamList.Length
                // entries or indexing throws ArgumentOutOfRangeException; any extra entries are
                // ignored.
                if (tmp is List<GameData.GameEvent>)
                {
                    List<GameData.GameEvent> list = tmp as List<GameData.GameEvent>;

                    for (int j = 0; j < _TeamList.Length; j++)
                    {
                        ge = list[j];

                        long timestamp = -1;
                        // TryParse sets timestamp to 0 when UTCStartDate is missing or not an
                        // integer, so the -1 start value never reaches the conversion.
                        long.TryParse(ge.UTCStartDate, out timestamp);

                        // weekLabel and the button are shared by all slots. With three slots, they
                        // end up showing the week and event id of list[2].
                        if (weekLabel != null) weekLabel.text = Localization.Get("TEAM_HEADER_LABEL_WEEK") + " " + ge.Week;
                        FillTeamHeaderData(_TeamList[j], ge.HomeTeam, ge.AwayTeam, PickitUtils.ConvertUTCToLocalTime(timestamp));

                        if (_ButtonLabel != null && _ButtonLabel.Button != null)
                        {
                            _ButtonLabel.Button.SetButtonInfo(ge.EventId);
                        }

                        // A score heading is written only when both the score and the abbreviation
                        // are non-empty; otherwise it keeps its earlier text.
                        if (IsTeamNameWithScore && (_HomeTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(ge.Htscore)) && (!string.IsNullOrEmpty(ge.HomeTeam.TeamAbbr)))
                            _HomeTeamHeadingWithScore.text = ge.HomeTeam.TeamAbbr + " - " + ge.Htscore;

                        if (IsTeamNameWithScore && (_AwayTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(ge.Atscore)) && (!string.IsNullOrEmpty(ge.AwayTeam.TeamAbbr)))
                            _AwayTeamHeadingWithScore.text = ge.AwayTeam.TeamAbbr + " - " + ge.Atscore;

                        // AdmID gets its localized caption plus Trid, and is filled only when the
                        // user game has a Trid.
                        if (_TeamList[j].AdmID != null && (!string.IsNullOrEmpty(ge._UserGame.Trid)))
                            _TeamList[j].AdmID.text = Localization.Get("COMMON_ADM_ID") + ge._UserGame.Trid;

                        // Fee text is the caption, then the currency Cs, then EntryFee shortened
                        // by ConvertLargeNumberToMetrics.
                        if (_TeamList[j].EntryFee != null)
                            _TeamList[j].EntryFee.text = Localization.Get("COMMON_ENTRY_FEE") + ge._UserGame.Cs + ge._UserGame.EntryFee.ConvertLargeNumberToMetrics();
                    }
                }


                if (tmp is List<GameEventFM>)
                {
                    List<GameEventFM> list = tmp as List<GameEventFM>;

                    for (int j = 0; j < _TeamList.Length; j++)
                    {
                        geFantasy = list[j];
                        // Only the first game in GameEventList is shown; an empty GameEventList
                        // throws here.
                        GameData.GameEvent game = geFantasy.GameEventList[0];

                        long timestamp = -1;
                        long.TryParse(game.UTCStartDate, out timestamp);

                        if (weekLabel != null) weekLabel.text = Localization.Get("TEAM_HEADER_LABEL_WEEK") + " " + game.Week;
                        FillTeamHeaderData(_TeamList[j], game.HomeTeam, game.AwayTeam, PickitUtils.ConvertUTCToLocalTime(timestamp));

                        if (_ButtonLabel != null && _ButtonLabel.Button != null)
                        {
                            // The button gets the outer fantasy event's id, not the inner game's.
                            _ButtonLabel.Button.SetButtonInfo(geFantasy.EventId);
                        }

                        if (IsTeamNameWithScore && (_HomeTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(game.Htscore)) && (!string.IsNullOrEmpty(game.HomeTeam.TeamAbbr)))
                            _HomeTeamHeadingWithScore.text = game.HomeTeam.TeamAbbr + " - " + game.Htscore;

                        if (IsTeamNameWithScore && (_AwayTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(game.Atscore)) && (!string.IsNullOrEmpty(game.AwayTeam.TeamAbbr)))
                            _AwayTeamHeadingWithScore.text = game.AwayTeam.TeamAbbr + " - " + game.Atscore;

                        if (_TeamList[j].AdmID != null && (!string.IsNullOrEmpty(game._UserGame.Trid)))
                            _TeamList[j].AdmID.text = Localization.Get("COMMON_ADM_ID") + game._UserGame.Trid;

                        if (_TeamList[j].EntryFee != null)
                            _TeamList[j].EntryFee.text = Localization.Get("COMMON_ENTRY_FEE") + game._UserGame.Cs + game._UserGame.EntryFee.ConvertLargeNumberToMetrics();
                    }
                }

                // The slot index is the entry's own position i in dataList. For dataList {
                // handler, event }, the event fills _TeamList[1], so _TeamList must be longer than
                // that index.
                if (tmp is GameData.GameEvent)
                {
                    ge = tmp as GameData.GameEvent;

                    long timestamp = -1;
                    long.TryParse(ge.UTCStartDate, out timestamp);

                    if (weekLabel != null) weekLabel.text = Localization.Get("TEAM_HEADER_LABEL_WEEK") + " " + ge.Week;
                    FillTeamHeaderData(_TeamList[i], ge.HomeTeam, ge.AwayTeam, PickitUtils.ConvertUTCToLocalTime(timestamp));

                    if (_ButtonLabel != null && _ButtonLabel.Button != null)
                    {
                        _ButtonLabel.Button.SetButtonInfo(ge.EventId);
                    }

                    // Unlike the list branches, these checks also require HomeTeam and AwayTeam to
                    // be non-null before reading the abbreviation.
                    if (IsTeamNameWithScore && (_HomeTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(ge.Htscore)) && (ge.HomeTeam != null) && (!string.IsNullOrEmpty(ge.HomeTeam.TeamAbbr)))
                        _HomeTeamHeadingWithScore.text = ge.HomeTeam.TeamAbbr + " - " + ge.Htscore;

                    if (IsTeamNameWithScore && (_AwayTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(ge.Atscore)) && (ge.AwayTeam != null) && (!string.IsNullOrEmpty(ge.AwayTeam.TeamAbbr)))
                        _AwayTeamHeadingWithScore.text = ge.AwayTeam.TeamAbbr + " - " + ge.Atscore;

                    if (_TeamList[i].AdmID != null && (!string.IsNullOrEmpty(ge._UserGame.Trid)))
                        _TeamList[i].AdmID.text = Localization.Get("COMMON_ADM_ID") + ge._UserGame.Trid;

                    if (_TeamList[i].EntryFee != null)
                        _TeamList[i].EntryFee.text = Localization.Get("COMMON_ENTRY_FEE") + ge._UserGame.Cs + ge._UserGame.EntryFee.ConvertLargeNumberToMetrics();
                }

                // Uses the same slot rule as the single-event branch, with display data taken from
                // the first inner game.
                if (tmp is GameEventFM)
                {
                    geFantasy = tmp as GameEventFM;

                    long timestamp = -1;

                    GameData.GameEvent game = geFantasy.GameEventList[0];

                    long.TryParse(game.UTCStartDate, out timestamp);

                    if (weekLabel != null)
                        weekLabel.text = Localization.Get("TEAM_HEADER_LABEL_WEEK") + " " + game.Week;
                    FillTeamHeaderData(_TeamList[i], game.HomeTeam, game.AwayTeam, PickitUtils.ConvertUTCToLocalTime(timestamp));

                    if (_ButtonLabel != null && _ButtonLabel.Button != null)
                    {
                        _ButtonLabel.Button.SetButtonInfo(geFantasy.EventId);
                    }

                    if (IsTeamNameWithScore && (_HomeTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(game.Htscore)) && (!string.IsNullOrEmpty(game.HomeTeam.TeamAbbr)))
                        _HomeTeamHeadingWithScore.text = game.HomeTeam.TeamAbbr + " - " + game.Htscore;

                    if (IsTeamNameWithScore && (_AwayTeamHeadingWithScore != null) && (!string.IsNullOrEmpty(game.Atscore)) && (!string.IsNullOrEmpty(game.AwayTeam.TeamAbbr)))
                        _AwayTeamHeadingWithScore.text = game.AwayTeam.TeamAbbr + " - " + game.Atscore;

                    if (_TeamList[i].AdmID != null && (!string.IsNullOrEmpty(game._UserGame.Trid)))
                        _TeamList[i].AdmID.text = Localization.Get("COMMON_ADM_ID") + game._UserGame.Trid;

                    if (_TeamList[i].EntryFee != null)
                        _TeamList[i].EntryFee.text = Localization.Get("COMMON_ENTRY_FEE") + game._UserGame.Cs + game._UserGame.EntryFee.ConvertLargeNumberToMetrics();
                }


                // Result data always goes to slot 0. It shows full team names with scores and
                // colours the backgrounds from the team colour codes, and EntryFee is shown as-is
                // without ConvertLargeNumberToMetrics.
                if (tmp is GameResultDetails)
                {
                    long timestamp = -1;

                    GameResultDetails grd = tmp as GameResultDetails;
                    long.TryParse(grd.Date, out timestamp);

                    _TeamList[0].HomeTeam.MainHeadingWithFullName.text = grd.HomeTeamData.TeamName + " - " +grd.HTScore;
                    _TeamList[0].AwayTeam.MainHeadingWithFullName.text = grd.AwayTeamData.TeamName + " - " +grd.ATscore;
                    _TeamList[0].HomeTeam.BgSprite.color = PickitUtils.HexToColor(grd.HomeTeamData.TeamJessycode);
                    _TeamList[0].AwayTeam.BgSprite.color = PickitUtils.HexToColor(grd.AwayTeamData.TeamJessycode);
                    _TeamList[0].EntryFee.text = Localization.Get("COMMON_ENTRY_FEE") + grd.Cs + grd.EntryFee;

                    // The date field and the time field both receive the same converted local
                    // time.
                    FillDateTime(_TeamList[0].GameBeginDate, timestamp.ConvertUTCToLocalTime());
                    FillDateTime(_TeamList[0].GameBeginTime, timestamp.ConvertUTCToLocalTime());
                }

                if (tmp is IFeatureGame)
                {
                    // Only stored here; SetAsset itself never calls it.
                    handler = tmp as IFeatureGame;
                }

                if (tmp is SpotLightBand)
                {
                    SpotLightBand sb = tmp as SpotLightBand;

                    long timestamp = -1;
                    long.TryParse(sb.UTCStartDate, out timestamp);
                    // An empty start date uses the overload without a time, rather than passing
                    // the 0 that TryParse produces for it.
                    if (string.IsNullOrEmpty(sb.UTCStartDate))
                    {
                        FillTeamHeaderData(_TeamList[0], sb.HomeTeam, sb.AwayTeam);
                    }
                    else
                    {
                        FillTeamHeaderData(_TeamList[0], sb.HomeTeam, sb.AwayTeam, PickitUtils.ConvertUTCToLocalTime(timestamp));
                    }
                }

                if (tmp is SpotLightPicks)
                {
                    SpotLightPicks dailyPicks = tmp as SpotLightPicks;

                    long timestamp = -1;
                    long.TryParse(dailyPicks.UTCStartDate, out timestamp);

                    // Spotlight picks have no empty-date check, so an unparseable start date is
                    // converted from 0.
                    FillTeamHeaderData(_TeamList[0], dailyPicks.HomeTeam, dailyPicks.AwayTeam, PickitUtils.ConvertUTCToLocalTime(timestamp));
                }
            }

        }

    }

    public override void DeInit()
    {

    }

    /// <summary>
    /// Clears every slot for reuse: headings, date, time, AdmID and EntryFee are emptied and both
    /// backgrounds are set to one fixed colour, with each widget null-checked first. weekLabel, the
    /// score headings and the full-name headings keep their text.
    /// </summary>
    public override void Reset()
    {
        foreach (TeamHeaderData ti in _TeamList)
        {
            if (ti.HomeTeam.MainHeading != null)
            {
                ti.HomeTeam.MainHeading.text = string.Empty;
            }
            if (ti.HomeTeam.BgSprite != null)
            {
                ti.HomeTeam.BgSprite.color = PickitUtils.HexToColor("292929FF");
            }
            if (ti.AwayTeam.MainHeading != null)
            {
                ti.AwayTeam.MainHeading.text = string.Empty;
            }
            if (ti.AwayTeam.BgSprite != null)
            {
                ti.AwayTeam.BgSprite.color = PickitUtils.HexToColor("292929FF");
            }
            if (ti.GameBeginDate.DateTime != null)
            {
                ti.GameBeginDate.DateTime.text = string.Empty;
            }
            if (ti.GameBeginTime.DateTime != null)
            {
                ti.GameBeginTime.DateTime.text = string.Empty;
            }
            if (ti.AdmID != null)
            {
                ti.AdmID.text = string.Empty;
            }
            if (ti.EntryFee != null)
            {
                ti.EntryFee.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Reports ge's event id to handler. Nothing happens until SetAsset has supplied both an
    /// IFeatureGame and a GameData.GameEvent, and a GameEventFM alone does not set ge.
    /// </summary>
    public void OnBtnClick()
    {
        if (handler != null && ge != null)
        {
            handler.OnFeatureGameSelect(ge.EventId);
        }
    }
}
