/*
 * Shows onboarding popups and remembers, per sport, which ones the player has already seen. The
 * record lives in PlayerPrefs under one key as a JSON object keyed by sport name, each entry
 * holding a skip flag and a list of seen popup ids. ShowOnBoard either shows a popup
 * unconditionally or first consults and updates that record, so a popup appears at most once per
 * sport unless forced, and never after skip is set. Show clears the previous popup before adding a
 * new one under the active scene manager, so one popup at a time is tracked.
 */
using GarsaVik;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On Board View Controller
/// </summary>
public class OnBoardViewController
{
    private const string ON_BOARD_DETAILS = "obd";
    /// <summary>
    /// The popup currently on screen, or null; shared by Show and ClearOnBoardView.
    /// </summary>
    static GameObject onBoardPrefabInstance = null;

    static OnBoardViewController()
    {

    }

    /// <summary>
    /// With isShowOnBoardingAlways the stored record is neither read nor written; a duration of -1
    /// means the popup is not removed on a timer.
    /// </summary>
    public static void ShowOnBoard(OnBoardViewId id, int duration = -1, bool isShowOnBoardingAlways = false)
    {
        if (!isShowOnBoardingAlways)
        {
            ParseAndShowOnBoard(id, duration);
        }
        else
        {
            Show(id, duration);
        }
    }

    /// <summary>
    /// Example: for current sport S with nothing stored and id SelectMatch, the record becomes S →
    /// {skip: "False", ids: [SelectMatch's number]} and the popup is shown. A second call with the
    /// same id returns early and shows nothing.
    /// </summary>
    private static void ParseAndShowOnBoard(OnBoardViewId id, int duration = -1)
    {

        string obDetails = PlayerPrefs.GetString(ON_BOARD_DETAILS, string.Empty);
        JSONNode onBoardJsonNode = JSONNode.Parse(obDetails);
        OnBoardView obView = null;

        if (onBoardJsonNode != null && onBoardJsonNode.Count > 0)
        {
            JSONNode sportsNode = onBoardJsonNode[UserProperty.CurrentSportName];
            if (sportsNode != null && sportsNode.Count > 0)
            {
                obView = OnBoardView.Parse(sportsNode.ToString());
                if (obView.skip || obView.ids.Contains((int)id))
                {
                    return;
                }
            }
        }
        else
        {
            // A record that parses to nothing or to an empty object is replaced by an empty
            // object, so the sport's entry can be added below.
            onBoardJsonNode = JSONNode.Parse("{}");
        }

        // Reached when the sport has no entry yet or the record was empty.
        if (obView == null)
        {
            obView = new OnBoardView();
            obView.ids = new List<int>();
        }

        // Adds the id at most once, so the list holds no duplicates.
        if (obView.ids.Count == 0 || (obView.ids.Count > 0 && !obView.ids.Contains((int)id)))
        {
            obView.ids.Add((int)id);
        }

        onBoardJsonNode.Add(UserProperty.CurrentSportName, obView.ToJson());
        // Saved before the popup is loaded, so the popup counts as seen even if its resource
        // cannot be loaded.
        PlayerPrefs.SetString(ON_BOARD_DETAILS, onBoardJsonNode.ToString());
        PlayerPrefs.Save();

        Show(id, duration);
    }

    private static void Show(OnBoardViewId id, int duration = -1)
    {
        string resourceName = null;

        switch (id)
        {
            case OnBoardViewId.SelectMatch:
            {
                    resourceName = "Onboarding_SelectMatch_PopUp";
                    break;
                }
            case OnBoardViewId.SelectTournament:
                {
                    resourceName = "Onboarding_SelectTournament_PopUp";
                    break;
                }
            case OnBoardViewId.GameTimer:
                {
                    resourceName = "Onboarding_GameTimer_PopUp";
                    break;
                }
            case OnBoardViewId.CollapseBand:
                {
                    resourceName = "Onboarding_BettingBand_Chevron_PopUp";
                    break;
                }
            case OnBoardViewId.ExpandBand:
                {
                    resourceName = "Onboarding_BettingBand_BettingRing_PopUp";
                    break;
                }
            case OnBoardViewId.SubmitPicksPopupPreset:
                {
                    resourceName = "Onboarding_SubBet_SelectPreset_PopUp";
                    break;
                }
            case OnBoardViewId.SubmitPicksPopup:
                {
                    resourceName = "Onboarding_SubBet_FinalizeBet_PopUp";
                    break;
                }
            case OnBoardViewId.PickResolution:
                {
                    resourceName = "Onboarding_GameResult_Score_PopUp";
                    break;
                }
            case OnBoardViewId.GameResult:
                {
                    resourceName = "Onboarding_GameResult_End_PopUp";
                    break;
                }
            case OnBoardViewId.BonusPicksPopup:
                {
                    resourceName = "Onboarding_BonusPicks_PopUp";
                    break;
                }
        }

        // Runs before the resource check, so an unmapped id still removes any popup already on
        // screen.
        ClearOnBoardView();

        if (resourceName == null)
        {
            PickitUtils.Log("No resource found for OnboardId: " + (int)id, LogPrefix.SPORTS);
        }
        else
        {
            var res = GarsaVikResourceManager.Load(resourceName) as GameObject;

            if (res != null)
            {
                // Parented to the scene manager registered with ViewController, such as
                // SportsLobbySceneManager in its Awake.
                onBoardPrefabInstance = NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, res);
                OnBoardHandler handler = onBoardPrefabInstance.GetComponent<OnBoardHandler>();
                handler.ShowDuration(duration);
            }
        }
    }

    /// <summary>
    /// clears the on-board view if it is already shown
    /// </summary>
    public static void ClearOnBoardView()
    {
        if (onBoardPrefabInstance != null)
        {
            NGUITools.Destroy(onBoardPrefabInstance);
            onBoardPrefabInstance = null;
        }
    }

    /// <summary>
    /// Sets skip to true in the current sport's stored entry. It changes nothing when no record or
    /// no entry for that sport exists yet. The argument only has to be non-blank; the entry changed
    /// is the one for UserProperty.CurrentSportName.
    /// </summary>
    public static void SkipOnBoard(string sportsName)
    {
        if (sportsName != null && sportsName.Trim().Length > 0)
        {
            string obDetails = PlayerPrefs.GetString(ON_BOARD_DETAILS, string.Empty);
            if (obDetails.Length > 0)
            {
                JSONNode onBoardJsonNode = JSONNode.Parse(obDetails);
                if (onBoardJsonNode != null && onBoardJsonNode.Count > 0 && onBoardJsonNode[UserProperty.CurrentSportName] != null)
                {
                    onBoardJsonNode[UserProperty.CurrentSportName]["skip"].Value = "true";
                    PlayerPrefs.SetString(ON_BOARD_DETAILS, onBoardJsonNode.ToString());
                    PlayerPrefs.Save();
                }
            }
        }
    }

    /// <summary>
    /// True as soon as the current sport has a stored entry, which ParseAndShowOnBoard writes the
    /// first time it shows a popup; popups shown with isShowOnBoardingAlways write no entry.
    /// </summary>
    public static bool IsOnBoardPlayed()
    {
        bool played = false;
        string obDetails = PlayerPrefs.GetString(ON_BOARD_DETAILS);

        if (obDetails != null && obDetails.Trim().Length > 0)
        {
            JSONNode onBoardJsonNode = JSONNode.Parse(obDetails);
            if (onBoardJsonNode != null && onBoardJsonNode.Count > 0 && onBoardJsonNode[UserProperty.CurrentSportName] != null)
            {
                played = true;
            }
        }

        return played;
    }


    public static void DestroyOnBoardView()
    {

    }

    private class OnBoardView
    {
        public bool skip;
        public List<int> ids;

        /// <summary>
        /// Returns null for an empty object. The ids list stays null when the array is missing or
        /// empty, and skip is read with AsBool.
        /// </summary>
        public static OnBoardView Parse(string jsonStr)
        {
            OnBoardView view = null;
            JSONNode dict = JSONNode.Parse(jsonStr);
            if (dict != null && dict.Count > 0)
            {
                view = new OnBoardView();
                view.skip = dict["skip"].AsBool;

                JSONArray idsArray = dict["ids"].AsArray;
                if (idsArray != null && idsArray.Count > 0)
                {
                    view.ids = new List<int>();
                    for (int i = 0; i < idsArray.Count; i++)
                    {
                        view.ids.Add(idsArray[i].AsInt);
                    }
                }
            }
            return view;
        }

        /// <summary>
        /// Writes skip as its bool.ToString text and each id as a string; Parse reads them back
        /// with AsBool and AsInt.
        /// </summary>
        public JSONNode ToJson()
        {
            JSONNode dict = JSONNode.Parse("{}");
            dict.Add("skip", skip.ToString());

            JSONNode idsArray = JSONNode.Parse("[]");
            for (int i = 0; i < ids.Count; i++)
            {
                idsArray.Add(ids[i].ToString());
            }
            dict.Add("ids", idsArray);

            return dict;
        }
    }
}
