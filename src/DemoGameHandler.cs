/*
 * Stands in for the game server during demo play by answering request calls and pushing timed
 * "BetResolution" events from a per-sport AbstractDemoGamePlay object. Setting SelectGame creates
 * that object. GameJoin stores its join data in SFSManager.GamePlayData, and
 * AddTestSFSEventListener registers one callback and starts the StartGameEvents coroutine that
 * feeds it. Both GetResponse overloads route a request to that object or to static
 * AbstractDemoGamePlay helpers, and return an empty string when no case matches. SelectGame has to
 * be set before joining, starting events or any non-static route, because mSylaTixResponse is
 * dereferenced without a null check everywhere except GameJoin and DeInit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GarsaVik.HTTPService;
using GarsaVik.UI;
using SFSAbstract;
using SimpleJSON;
using UnityEngine;


/// <summary>
/// User and balance data for the demo gameplay classes; DemoGameHandler implements it and hands
/// itself to the FootballDemoGamePlay and SoccerDemoGamePlay constructors.
/// </summary>
public interface IDemoGameInfo
{
	string UserGameId {get; }
	string UserName {get; }
	/// <summary>
	/// Settable so gameplay code can debit or credit the simulated balance; the handler starts it
	/// at 800000.00.
	/// </summary>
	double ChipsBal {get; set;}
	double MaxPrizeAmount { get; set; }
	SylaTixDemo SelectGame { get; }
}

public class DemoGameHandler : MonoBehaviour, IDemoGameInfo
{
    /// <summary>
    /// The listener shape used to deliver simulated SmartFox-style events; unset optional arguments
    /// default to the string "Null" rather than null.
    /// </summary>
    public delegate void SFSEventDelegate(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null");
    /// <summary>
    /// Stays null until SelectGame is set to Football or Soccer. Selecting NBA or None does not
    /// replace it, so it keeps whatever object was created before.
    /// </summary>
    private AbstractDemoGamePlay mSylaTixResponse;
    public enum GameSimulateType
    {
        DEMO,
        LIVE,
        TEST,
        MOCK
    }
	private SylaTixDemo currentGarsaVikGame = SylaTixDemo.None;
	private string userGameId = "demogameplay";
	/// <summary>
	/// Seconds to wait before the next DEMO or MOCK event. After each event it is replaced by the
	/// delay GetEvent returns, it is set to 0 when events are stopped, and it goes back to 1.0 when
	/// the loop exits through its own condition.
	/// </summary>
	[SerializeField] private float waitTimeInSecsToTriggerNextEvent = 1.0f;
    private SFSEventDelegate sfsListenerCB;
    private bool isStartGameEvent;
    private GameSimulateType eventType = GameSimulateType.DEMO;
    private DateTime LastEventReceivedTime;

   
    /// <summary>
    /// Default demo balance, user name and prize cap; they persist for the handler's lifetime and
    /// come back only when a new handler is created after DestroyDemoHandler.
    /// </summary>
    private double chipsBalance = 800000.00;
    private string userName = "DEMO USER";
    private double maxPrizeAmount = 50000.00;

    #region Singleton

    private static DemoGameHandler instance = null;
    private static readonly System.Object sync = new System.Object();

    /// <summary>
    /// Lazily creates a GameObject named "DemoGame" carrying this component. DontDestroyOnLoad
    /// keeps it, with its balance and event loop, across scene loads.
    /// </summary>
    public static DemoGameHandler Instance
    {
        get
        {
            if (instance == null)
            {
                lock (sync)
                {
                    instance = new GameObject("DemoGame").AddComponent(typeof (DemoGameHandler)) as DemoGameHandler;
                    DontDestroyOnLoad(instance.gameObject);
                }

            }
            return instance;
        }
    }

    #endregion

    /// <summary>
    /// Full teardown: DeInit stops activity, then the GameObject is destroyed and instance is
    /// cleared, so the next Instance access builds a fresh handler with default values.
    /// </summary>
    public static void DestroyDemoHandler()
    {
        if (instance != null)
        {
            DeInit();
            NGUITools.Destroy(instance.gameObject);
            instance = null;
        }
    }

    /// <summary>
    /// Stops activity but keeps the object alive. StopAllCoroutines ends the event loop, the
    /// gameplay object is reset, the listener is dropped and the shared SFSManager.GamePlayData is
    /// cleared.
    /// </summary>
    public static void DeInit()
    {
        if (instance != null)
        { 
            instance.StopAllCoroutines();
            if (instance.mSylaTixResponse != null)
            {
                instance.mSylaTixResponse.ResetGame();
            }

            instance.sfsListenerCB = null;
            SFSManager.GamePlayData = null;
            PickitUtils.Log("*** demo game exit properly");

          }
	}

	public SylaTixDemo SelectGame
	{
		set
		{
			// Assigning the game that is already selected does nothing, so the existing gameplay
			// object and its state are kept.
			if (currentGarsaVikGame != value)
			{
				currentGarsaVikGame = value;
				switch (currentGarsaVikGame)
				{
					case SylaTixDemo.Football:
						mSylaTixResponse = new FootballDemoGamePlay(this);
						if (Constants.IsDemoGamePlay)
						{
							// When Constants.IsDemoGamePlay is set, the first event comes 17
							// seconds after the loop starts; otherwise the current delay is kept.
							waitTimeInSecsToTriggerNextEvent = 17.0f;
						}
						break;
					case SylaTixDemo.Soccer:
						mSylaTixResponse = new SoccerDemoGamePlay(this);
						if (Constants.IsDemoGamePlay)
						{
							waitTimeInSecsToTriggerNextEvent = 17.0f;
						}
						break;
					case SylaTixDemo.NBA:
						break;
				}
			}
		}
		get { return currentGarsaVikGame; }
	}

	/// <summary>
	/// Logs instead of joining when no gameplay object exists, leaving SFSManager.GamePlayData
	/// unchanged.
	/// </summary>
	public void GameJoin()
	{
		if (mSylaTixResponse != null)
		{
			SFSManager.GamePlayData = mSylaTixResponse.GameJoin();
		}
		else
		{
			PickitUtils.Log ("Game is not selected");
		}
		
	}
	

    /// <summary>
    /// Only one listener is held, so a second call replaces the first. Setting IsStartGameEvent to
    /// true restarts the event loop.
    /// </summary>
    public void AddTestSFSEventListener(SFSEventDelegate cb)
    {
        sfsListenerCB = cb;
        IsStartGameEvent = true;
    }

    public bool IsStartGameEvent
    {
        set
        {
            isStartGameEvent = value;
            if (isStartGameEvent)
            {
                // Started by its string name so that StopCoroutine("StartGameEvents") in the false
                // branch can stop it. The string form of StopCoroutine only stops coroutines
                // started by name. Any loop already running is stopped first so only one runs.
                StopCoroutine("StartGameEvents");
                StartCoroutine("StartGameEvents");
            }
            else
            {
                
                // Zeroing the delay means a later restart in DEMO mode fires its first event after
                // WaitForSeconds(0), i.e. on the next frame, unless SelectGame sets a new delay
                // first.
                waitTimeInSecsToTriggerNextEvent = 0;
                StopCoroutine("StartGameEvents");
            }
        }
        get
        {
            return isStartGameEvent;
        }
    }

    /// <summary>
    /// Each mode follows its own pattern. DEMO waits, then asks GetEvent for a JSON payload and the
    /// next delay, and notifies the listener only when the payload is non-null. MOCK does the same
    /// but always notifies, null payloads included. TEST sends a payload read from a local file
    /// every 30 seconds.
    /// </summary>
    private IEnumerator StartGameEvents()
    {
        // Every mode except DEMO gets a 2-second pause before its first event.
        if (eventType != GameSimulateType.DEMO)
        {
            yield return new WaitForSeconds(2);
        }

        // Re-reads the property at each pass, so clearing isStartGameEvent ends the loop at its
        // next check.
        while (IsStartGameEvent)
        {
            string jsonData = null;
            switch (eventType)
            {
                case GameSimulateType.DEMO:
                    
                    yield return new WaitForSeconds(waitTimeInSecsToTriggerNextEvent);
                    // The delay comes from the gameplay object: if GetEvent returns 5, the next
                    // event follows 5 seconds after this one.
                    waitTimeInSecsToTriggerNextEvent = mSylaTixResponse.GetEvent(out jsonData);
                    if (jsonData != null)
                    sfsListenerCB(ResponseStatus.Success, SFSResponseType.ExtensionResponse, "BetResolution", jsonData);
                    break;
                case GameSimulateType.MOCK:
                    yield return new WaitForSeconds(waitTimeInSecsToTriggerNextEvent);
                    waitTimeInSecsToTriggerNextEvent = mSylaTixResponse.GetEvent(out jsonData);
                    sfsListenerCB(ResponseStatus.Success, SFSResponseType.ExtensionResponse, "BetResolution", jsonData);
                    break;
                case GameSimulateType.LIVE:
                    break;
                case GameSimulateType.TEST:

                    jsonData = PickitUtils.ReadFile("localtestscripts/gameevent_cnd");

                    JSONNode parsedData = JSONNode.Parse(jsonData);
                    // Stamps this handler's game id into the file payload so the event matches the
                    // demo user game.
                    parsedData["userGameId"].Value = userGameId;
                    jsonData = parsedData.ToString();
                    sfsListenerCB(ResponseStatus.Success, SFSResponseType.ExtensionResponse, "BetResolution", jsonData);
                    yield return new WaitForSeconds(30);
                    break;
            }
        }

        waitTimeInSecsToTriggerNextEvent = 1.0f;
    }

    /// <summary>
    /// Routes slot requests by path string; "/slots/getgame" and "/slots/spin" are the only paths
    /// handled, and any other path returns an empty string.
    /// </summary>
    public string GetResponse(string requestMethod, string jsonData)
    {
        string response = string.Empty;
        switch (requestMethod)
        {
            case "/slots/getgame":
                response = mSylaTixResponse.GetSlotGameData(jsonData);
                break;
            case "/slots/spin":
                response = mSylaTixResponse.GetSpinData(jsonData);
                break;
        }

        return response;
    }

    /// <summary>
    /// Routes enum-identified requests. The cases grouped above the first plain break return an
    /// empty string on purpose. The cases calling static AbstractDemoGamePlay helpers work without
    /// a selected game, while all other handled cases need mSylaTixResponse.
    /// </summary>
    public string GetResponse(HTTPRequestMethod requestMethod, string jsonData)
    {
        string response = string.Empty;
        switch (requestMethod)
        {
            case HTTPRequestMethod.GET_PICKS:
                response = mSylaTixResponse.GetPicks(jsonData);
                break;
            case HTTPRequestMethod.GET_GAME_INFO_V2:
                response = mSylaTixResponse.GameInfo(jsonData);
                break;
            case HTTPRequestMethod.GET_ODDS:
                response = mSylaTixResponse.GetOdds(jsonData);
                break;
            case HTTPRequestMethod.ADD_PICKS:
                response = mSylaTixResponse.AddPicks(jsonData);
                break;
            case HTTPRequestMethod.REPEAT_PICKS:
                response = mSylaTixResponse.RepeatPicks(jsonData);
                break;
            case HTTPRequestMethod.GET_GAME_INFO:
            case HTTPRequestMethod.GAME_HISTORY_USER_GAMES_SOCIAL:
            case HTTPRequestMethod.GAME_HISTORY_USER_GAMES_SOCIAL_V2:
            case HTTPRequestMethod.GAME_HISTORY_SIDEBET_FEATURED_GAMES_SOCIAL:
            case HTTPRequestMethod.GAME_HISTORY_RESOLVED_SIDEBETS:
            case HTTPRequestMethod.GET_FANTASY_ACTIVE_GAMES:
            case HTTPRequestMethod.GET_FANTASY_GAME_SELECT_LIST:
            case HTTPRequestMethod.GET_FANTASY_GAME_SELECT_LIST_V2:
            case HTTPRequestMethod.GET_FANTASY_SEARCH_USER_GAME:
            case HTTPRequestMethod.GET_FANTASY_SEARCH_USER_GAME_V2:
            case HTTPRequestMethod.SELF_EXCLUDE:
            case HTTPRequestMethod.GET_PAYMENT_GATEWAY:
            case HTTPRequestMethod.GUEST_EMAIL_ID:
            case HTTPRequestMethod.GET_WITHDRAW_GAME:
            case HTTPRequestMethod.GET_VARIANTS:
            case HTTPRequestMethod.GET_SPOT_LIGHT_PICKS:
            case HTTPRequestMethod.ADD_SPOT_LIGHT_PICKS:
            case HTTPRequestMethod.GET_BONUS_PICKS_HISTORY:
            case HTTPRequestMethod.GET_OPPONENTS_SCORE:
            case HTTPRequestMethod.GET_UPDATE_PUSHNOTIFICATION_TOKEN:
            case HTTPRequestMethod.GET_ACTIVE_PICKS:
            case HTTPRequestMethod.GET_TEAM_LIST:
            case HTTPRequestMethod.GET_GAME_SELECT_LIST_FM:
            case HTTPRequestMethod.SEARCH_USER_GAME_FM:
            case HTTPRequestMethod.SOCIAL_ACTIVE_GAMES_V2:

                break;
            case HTTPRequestMethod.GET_GAME_PICK_HISTORY:
                response = mSylaTixResponse.PickHistory(jsonData);
                break;
            case HTTPRequestMethod.GAME_HISTORY_GAME_RESULT:
                response = mSylaTixResponse.GameResult(jsonData);
                break;
            case HTTPRequestMethod.GET_LEADERS:
                response = mSylaTixResponse.GetLeaders();
                break;
            case HTTPRequestMethod.SOCIAL_GAME_LIST:
            case HTTPRequestMethod.SOCIAL_GAME_LIST_V2:
                PickitUtils.Log("Demo SOCIAL_GAME_LIST called");
                response = mSylaTixResponse.GetFeatureGameList(jsonData);
                break;
            case HTTPRequestMethod.SOCIAL_GAME_SEARCH:
            case HTTPRequestMethod.SOCIAL_GAME_SEARCH_V2:
                response = mSylaTixResponse.GetUserGameSearchList(jsonData);

                break;
            case HTTPRequestMethod.SOCIAL_ACTIVE_GAMES:
                response = mSylaTixResponse.GetActiveGames(jsonData);
                break;
            case HTTPRequestMethod.GET_INGAME_MENU:
                response = mSylaTixResponse.GetInGameMenu();
                break;
            case HTTPRequestMethod.GAME_PAYOUT:
                response = mSylaTixResponse.GetPayouts(jsonData);
                break;
            // The play recap is answered with the same GetPicks data as GET_PICKS.
            case HTTPRequestMethod.GET_GAME_PLAY_RECAP:
                response = mSylaTixResponse.GetPicks(jsonData);
                break;
            case HTTPRequestMethod.GAME_HISTORY_AVALIBLE_GAMES:
                response = mSylaTixResponse.GetPastTournamentsList(jsonData);
                break;
            case HTTPRequestMethod.GET_GAMELOBBY_LIST_V2:
                response = AbstractDemoGamePlay.GetSportsLobbyList(jsonData);
                break;
            case HTTPRequestMethod.GET_LEAGUE:
                response = mSylaTixResponse.GetLeagueList(jsonData);
                break;
            case HTTPRequestMethod.GET_SFS_LOBBY_DATA:
                response = AbstractDemoGamePlay.GetSfsData(jsonData);
                break;
            case HTTPRequestMethod.SELECT_SPROT_MULTILOBBY:
                response = AbstractDemoGamePlay.GetSelectSportResponse(jsonData);
                break;

            case HTTPRequestMethod.GET_SETTINGS_MENU_LINKS:
                response = AbstractDemoGamePlay.GetSettingsMenuLink(jsonData);
                break;
            case HTTPRequestMethod.GET_SPOT_LIGHT_PICKS_V2:
                response = mSylaTixResponse.GetSpotLightPicks(jsonData);
                break;
            case HTTPRequestMethod.GET_BONUS_PICKS_HISTORY_V2:
                response = mSylaTixResponse.GetBnonusPicksHistory(jsonData);
                break;
            case HTTPRequestMethod.ADD_SPOT_LIGHT_PICKS_V2:
                response = mSylaTixResponse.GetAddPicks(jsonData);
                break;
            case HTTPRequestMethod.GET_BONUS_PICKS_HISTORY_TOURNAMENTLIST:
                response = mSylaTixResponse.GetBnonusPicksHistoryTournaments(jsonData);
                break;
            case HTTPRequestMethod.SET_USER_PROFILE:
                response = mSylaTixResponse.GetSetUserProfileData(jsonData);
                break;
            case HTTPRequestMethod.GUEST_LOGIN:
                response = AbstractDemoGamePlay.GetGuestLogin (jsonData);
                break;
            case HTTPRequestMethod.GET_USER_PROFILE:
                response = mSylaTixResponse.GetUserProfile(jsonData);
                break;
            case HTTPRequestMethod.GET_GAME_PICK_HISTORY_DRIVE:
                response = mSylaTixResponse.GetPickHistoryDriveList(jsonData);
                break;
            // Both pick-history versions share one PickHistory response.
            case HTTPRequestMethod.GET_GAME_PICK_HISTORY_V2:
                response = mSylaTixResponse.PickHistory(jsonData);
                break;
            case HTTPRequestMethod.GAME_HISTORY_FEATURED_GAMES:
                response = mSylaTixResponse.GetPickHistoryFeatureGameList(jsonData);
                break;
            case HTTPRequestMethod.GET_PLAYER_LIST:
                response = mSylaTixResponse.GetProjectedPlayers(jsonData);
                break;
            // Returns the same slot data as the "/slots/getgame" path in the string overload.
            case HTTPRequestMethod.GET_SLOT_PLAY_FIELD:
                response = mSylaTixResponse.GetSlotGameData(jsonData);
                break;
        }
        return response;
    }

    /// <summary>
    /// Always "demogameplay"; the TEST event payload is stamped with the same value.
    /// </summary>
    public string UserGameId
    {
        get { return userGameId; }
    }

    public string UserName
    {
        get { return userName; }
    }

    public double ChipsBal
    {
        get { return chipsBalance; }
        // Stored as given with no range check, so a caller can set a negative balance.
        set
        {
            chipsBalance = value;
        }
    }

    public double MaxPrizeAmount
    {
        get { return maxPrizeAmount; }
        set
        {
            maxPrizeAmount = value;
        }
    }
}
