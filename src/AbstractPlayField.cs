using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using GarsaVik.UI;
using SFSAbstract;
using GarsaVik.Notifications;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Abstract class to be inherited by all types of playfields such as soccer, horization and vertical playfields
/// </summary>
public abstract class AbstractPlayField : MonoBehaviour, IPlayField, IAddPicksListener, IGameScreenHeaderObserver, IRetryPlayField, IPlayFieldBandActionListener
{
  /// <summary>
  /// Nested class.
  /// </summary>
  [System.Serializable]
  public class PlayFieldComponents
  {
    public UITable tableBands;
    public GameObject[] bandPrefabList;
    public GameObject[] submitPicksPrefab;
    public PickCategory pickCategory;
    /// <summary>
    /// Shared across every playfield instance because it is static; any OnDestroy sets it back to
    /// null, so it must be assigned again whenever a playfield is created.
    /// </summary>
    public static UIButton repeatPicksButton;
    public GameObject retryPlayFieldPrefab;
    public GameObject bandAnchorTarget;
    public string variant;
    public static GameObject coreScreenPanel;
    public BandOperations bandOperations;
  }

  /// <summary>
  /// Assigned in the inspector; GetPicks, RepeatPicksRequest and ClearPlayField read it without
  /// checking for null.
  /// </summary>
  public PlayFieldComponents _playFieldComponents;

  //Flag which tells whether the gameobject is active or inactive for use
  private bool mIsFocus;

  public bool PlayFieldFocus
  {
    get
    {
      return mIsFocus;
    }
    set
    {
      mIsFocus = value;
      // Setting focus also activates or deactivates the GameObject, so OnEnable or OnDisable runs
      // and sets mIsFocus again.
      this.gameObject.SetActive(mIsFocus);

      if (mPlayFieldType != null)
      {
        string status = (mIsFocus) ? "active" : "inactive";
        PickitUtils.Log("Play field " + mPlayFieldType + " is " + status, 300);
      }
      else
      {
        PickitUtils.Log("this.gameObject.activeSelf : " + this.gameObject.activeSelf, 300);
      }
    }
  }

  private void OnEnable()
  {
    mIsFocus = true;
    // OnFocus runs on every enable, and its result decides whether the repeat picks button is
    // turned on, so that button follows the derived playfield's rule.
    SetRepeatPicksOnClickListener(OnFocus());
  }

  private void OnDisable()
  {
    mIsFocus = false;
  }

  public bool IsUpdatePlayField
  {
    get
    {
      return mIsUpdatePlayField;
    }
    set
    {
      // OnFocus runs only when the value really changes and the playfield is in focus; setting the
      // same value again does nothing.
      if (value != mIsUpdatePlayField)
      {
        mIsUpdatePlayField = value;
        if (mIsFocus)
        {
          OnFocus();
        }
      }
    }
  }

  //If we get a boolean flag to make the changes in the derived class(playfield) whether to reflect changes to playing or not then OnFocus bool return type can be utilized.
  protected abstract bool OnFocus();

  //Flag which tells whether the playfield should be updated
  private bool mIsUpdatePlayField = true;

  //Array which has references to all the playfield bands created in the scene
  protected Dictionary<string, PlayFieldBandHandler> mPlayFieldBandHandlers = new Dictionary<string, PlayFieldBandHandler>();

  //Band handlers for the next drive
  protected Dictionary<string, PlayFieldBandHandler> mPlayFieldBandHandlersNextDrive = new Dictionary<string, PlayFieldBandHandler>();

  //Key of the current repeat picks entry
  protected string mKeyRepeatPicksInfo;

  //Repeat picks information stored by key
  protected Dictionary<string, RepeatPicksInfo> mRepeatPicksInfo = new Dictionary<string, RepeatPicksInfo>();



  public static IGamePlayInfo GamePlayInfo
  {
    get
    {
      return mGamePlayInfo;
    }
    set
    {
      mGamePlayInfo = value;
    }
  }

  //Reference to the IGamePlayInfo interface that will be used to retrieve and set various required data
  private static IGamePlayInfo mGamePlayInfo;

  //Flag which tells whether a getpicks request is in progress
  private bool mIsGetPicksRequest;

  //Send the request to the back-end for the json that would be used to create the GUI + check for retry flag

  protected virtual void GetPicks(string type = null)
  {
    // Only one getpicks request can be in flight at a time. Further calls are dropped until
    // GetPicksListener clears the flag, and that happens on every response status.
    if (!mIsGetPicksRequest)
    {
      StatusDialog.Show();

      mIsGetPicksRequest = true;
      GamePlayFieldRequest gPlayFieldReqData = new GamePlayFieldRequest(PlayerPrefs.GetString("SESID"));
      gPlayFieldReqData.userGameId = GamePlayInfo.UserGameId;
      if (null != type)
      {
        gPlayFieldReqData.type = type.ToString();
      }

      // The pick category goes to the server as its enum name.
      gPlayFieldReqData.pc = _playFieldComponents.pickCategory.ToString();

      SendPlayFieldRequest.GetPicks(gPlayFieldReqData, GetPicksListener);
    }
  }

  //Flag which tells whether the retry view is shown
  public bool IsRetryEnabled
  {
    get
    {
      return isRetryEnabled;
    }
    set
    {
      isRetryEnabled = value;
    }
  }

  //Play field type, set only once
  public string PlayFieldType
  {
    get
    {
      return mPlayFieldType;
    }
    set
    {
      // Only the first non-empty value is kept; any later assignment is ignored.
      if (null == mPlayFieldType || mPlayFieldType.Length <= 0)
      {
        mPlayFieldType = value;
      }
    }
  }

  //Response to the getpicks request
  protected virtual void GetPicksListener(HTTPResponse response)
  {
    switch (response.responseStatus)
    {
      case ResponseStatus.Success:
        //For handling retry
        if (this.isRetryEnabled)
        {
          this.isRetryEnabled = false;
        }

        //Populating the GUI based on the json
        ParseGetPicksResponse(response.responseData);
        break;

      case ResponseStatus.Fail:
      case ResponseStatus.ServerError:
        if (null != _playFieldComponents.retryPlayFieldPrefab)
        {
          // A new retry view is added on each failed response, so repeated failures stack retry
          // views under this object.
          GameObject retryPlayFieldObj = NGUITools.AddChild(this.gameObject, _playFieldComponents.retryPlayFieldPrefab);

          if (null != retryPlayFieldObj)
          {
            RetryPlayFieldHandler retryPlayFieldHandler = retryPlayFieldObj.GetComponent<RetryPlayFieldHandler>();

            RetryInfo retryInfo = new RetryInfo();
            retryInfo.exitFromGameText = Localization.Get("COMMON_BUTTON_LOBBY");
            retryInfo.retryButtonText = Localization.Get("BUTTON_RETRY");
            retryInfo.retryDesc = Localization.Get("INFO_RETRY_PLAY_FIELD");

            retryPlayFieldHandler.SetAsset<IRetryPlayField>(this, retryInfo);
            this.isRetryEnabled = true;
          }
        }
        break;
    }
    // Any other response status only clears the request flag and hides the status dialog, without
    // showing a retry view or parsing anything.
    mIsGetPicksRequest = false;
    StatusDialog.Hide();
  }


  //Flag which tells whether the retry view is shown
  private bool isRetryEnabled;

  // Variable to store the the item associated with a playfield such as soccergamenet, horvertgamenet and so on
  private string mPlayFieldType;

  //Abstract method which must be overriden by deriving class to parse the getpicks response send by back-end server
  protected abstract void ParseGetPicksResponse(string jsonData);

  public void SetPlayFieldBandHandler(int gpt, string pp, PlayFieldBandHandler pfBandHandler)
  {
    // Dictionary.Add throws if the pp key is already present, so each band must be registered once
    // between calls to ClearPlayField. The gpt argument is not used.
    mPlayFieldBandHandlers.Add(pp, pfBandHandler);
  }


  //Its a method which requests the current odds from the book keeper server
  protected virtual void GetOdds(OddRequest oddReq)
  {
    SendPlayFieldRequest.GetOdds(oddReq, GetOddsListener);
  }

  //Response from the book keeper server
  protected virtual void GetOddsListener(HTTPResponse response)
  {
    switch (response.responseStatus)
    {
      case ResponseStatus.Success:
        ParseOddsResponse(response.responseData);
        break;

      case ResponseStatus.Fail:
      case ResponseStatus.ServerError:
        if (response.alertinfo != null)
        {
          AlertDialog.Create(response.alertinfo);
        }
        break;
    }
    // The status dialog is hidden here, but GetOdds never shows it; it is whatever the caller
    // showed.
    StatusDialog.Hide();
  }

  //Abstract method to be implemented by the deriving class which should parse the response and update the different bands
  protected abstract void ParseOddsResponse(string jsonData);

  //Abstract method to be implemented by the deriving class to handle the pick results
  public abstract bool PickResultHandler(List<Picks1> prList, out List<string> winnerList);

  // Nested class
  protected sealed class RepeatPicksInfo
  {
    public List<int> pidList;
    public double totalPickAmount;
    public List<PicksDetail> pickDetailList;
    public string rpref;
  }

  // Nested class
  protected sealed class PicksDetail
  {
    public string pp;
    public double pa;
    public int pid;
  }

  //Method to set flag to enable or disable repeatpicksbutton handler
  protected void SetRepeatPicksOnClickListener(bool isPickAllowed = false)
  {
    RepeatPicksInfo repeatPicksInfo = null;

    if (null != PlayFieldComponents.repeatPicksButton)
    {
      // The button turns on only if picks are allowed, no repeat bet has been placed in this
      // window, and a non-empty pid list is stored under the current key. TryGetValue throws if
      // mKeyRepeatPicksInfo is null, and the Count check runs before it.
      if (isPickAllowed && !IsPicked && mRepeatPicksInfo.Count > 0 &&
          mRepeatPicksInfo.TryGetValue(mKeyRepeatPicksInfo, out repeatPicksInfo) &&
          null != repeatPicksInfo.pidList && repeatPicksInfo.pidList.Count > 0)
      {
        // NGUI resolves the method by name through reflection, so renaming RepeatPicksRequest
        // breaks the button without any compile error.
        EventDelegate onClick = new EventDelegate(this, "RepeatPicksRequest");
        EventDelegate.Set(PlayFieldComponents.repeatPicksButton.onClick, onClick);
        PlayFieldComponents.repeatPicksButton.isEnabled = true;
      }
      else
      {
        PlayFieldComponents.repeatPicksButton.isEnabled = false;
      }
    }
  }

  //Method to add the repeat picks functionality
  protected virtual void RepeatPicksRequest()
  {
    StatusDialog.Show();
    RepeatPicksInfo repeatPicksInfo = null;
    // If there is no entry for the current key, the status dialog shown above stays open.
    if (mRepeatPicksInfo.TryGetValue(mKeyRepeatPicksInfo, out repeatPicksInfo))
    {
      // The stored total must not exceed the balance. For example, a stored 50 with a balance of
      // 50 is sent, while 50.5 brings up the alert.
      if (repeatPicksInfo.totalPickAmount <= mGameScreenHeaderHandler.ChipsBalance)
      {
        AddPicksRequest repeatPickReq = new AddPicksRequest(PlayerPrefs.GetString("SESID"));
        repeatPickReq.userGameId = GamePlayInfo.UserGameId;
        // Repeat picks are placed on the next drive, not the current one, so NextDriveInfo must be
        // set before this point.
        repeatPickReq.dref = GamePlayInfo.NextDriveInfo.dref;
        repeatPickReq.pc = _playFieldComponents.pickCategory.ToString();
        repeatPickReq.pid = repeatPicksInfo.pidList;
        HTTPResponseDelegate addPicksCB = AddPicksListener;
        SendPlayFieldRequest.RepeatPicks(repeatPickReq, addPicksCB);
      }
      else
      {
        AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("GAMEPLAY_ALERT_MSG_BET_AMOUNT_GREATER")));
        StatusDialog.Hide();
      }
    }
  }

  //Reponse to repeat picks
  public virtual void AddPicksListener(HTTPResponse response)
  {
    switch (response.responseStatus)
    {
      case ResponseStatus.Success:
        // The button is turned off before IsPicked is set, which stops a second repeat bet in the
        // same pick window.
        SetRepeatPicksOnClickListener(false);
        ParseAddPicksResponse(response.responseData);
        IsPicked = true;
        break;

      case ResponseStatus.Fail:
      case ResponseStatus.ServerError:
        if (response.alertinfo != null)
        {
          AlertDialog.Create(response.alertinfo);
        }
        break;
    }
    StatusDialog.Hide();
  }
  public abstract void ParseAddPicksResponse(string jsonData);

  //Flag which tells whether user has made a bet using repeat picks or not
  private bool mIsPicked;

  //Reference to the game screen header handler
  protected IGameScreenHeaderHandler mGameScreenHeaderHandler;

  //Method which will be called separately to clear the playfield during initialization, for clean up on error etc
  public void ClearPlayField()
  {
    if (mPlayFieldBandHandlers.Count > 0)
    {
      // Destroying the band objects and clearing the dictionary together keeps them in step, so
      // SetPlayFieldBandHandler can register the same keys again.
      NGUITools.DestroyChildren(_playFieldComponents.tableBands.transform);
      mPlayFieldBandHandlers.Clear();
    }
  }

  //Method which will be called to clear the picks on the playfield
  public void ClearPicks()
  {
    if (mPlayFieldBandHandlers.Count > 0)
    {
      Dictionary<string, PlayFieldBandHandler>.KeyCollection keyColl = mPlayFieldBandHandlers.Keys;
      PlayFieldBandHandler pfBandHandler = null;
      foreach (string key in keyColl)
      {
        if (mPlayFieldBandHandlers.TryGetValue(key, out pfBandHandler))
        {
          pfBandHandler.Reset();
        }
      }
    }
  }

  //To clear the repeat picks
  public void ClearRepeatPicks()
  {
    mRepeatPicksInfo.Clear();
    // This puts back an empty entry for the current key, so later lookups still find it but the
    // button stays off.
    InitRepeatPicks();
  }

  //Method to set the initial data
  protected void InitRepeatPicks()
  {
    if (null != mKeyRepeatPicksInfo && mKeyRepeatPicksInfo.Length > 0)
    {
      // Only adds an entry when the key is missing, so an existing entry for this key is never
      // overwritten.
      if (mRepeatPicksInfo.Count == 0 || !mRepeatPicksInfo.ContainsKey(mKeyRepeatPicksInfo))
      {
        RepeatPicksInfo repeatPicksInfo = new RepeatPicksInfo();
        repeatPicksInfo.pidList = new List<int>();
        mRepeatPicksInfo.Add(mKeyRepeatPicksInfo, repeatPicksInfo);
      }
    }
  }


  //To check for the current state whether it was clicked or not
  protected bool IsPicked
  {
    get
    {
      return mIsPicked;
    }
    set
    {
      mIsPicked = value;
    }
  }

  //Called when the game header info changes
  public void GameHeaderInfoUpdated(GameHeaderInfoType type)
  {
    switch (type)
    {
      case GameHeaderInfoType.CHIPS_BAL:
        break;

      case GameHeaderInfoType.PICKS_LEFT:
        break;

      case GameHeaderInfoType.PICK_TIME_EXPIRED:
        // When the pick window closes, IsPicked is reset so the next window allows a repeat bet
        // again. PickClosed runs even without focus, while PickOpened below runs only with focus.
        IsPicked = false;
        if (mIsFocus)
        {
          SetRepeatPicksOnClickListener(false);
        }
        PickClosed();
        break;

      case GameHeaderInfoType.PICK_TIME_OPEN:
        if (mIsFocus)
        {
          PickOpened();
        }
        break;
    }
  }

  //Used by GameHeader
  public void SetGameScreenHandler(IGameScreenHeaderHandler gameScreenHeaderHandler)
  {
    mGameScreenHeaderHandler = gameScreenHeaderHandler;
  }
  //Called before the first frame
  private void Start()
  {

  }

  //Called for every frame
  private void Update()
  {

  }

  //Called on destroy of this object
  private void OnDestroy()
  {
    if (null != mGameScreenHeaderHandler)
    {
      mGameScreenHeaderHandler.DeRegisterObserver(this);
      mGameScreenHeaderHandler = null;
    }

    if (null != mRepeatPicksInfo)
    {
      mRepeatPicksInfo.Clear();
    }

    if (null != mGamePlayInfo)
    {
      mGamePlayInfo = null;
    }
    // These are static, so destroying any one playfield clears them for all playfields.
    PlayFieldComponents.repeatPicksButton = null;
    PlayFieldComponents.coreScreenPanel = null;
  }


  //Methods called when the pick has been opened or closed
  public abstract void PickOpened();
  public abstract void PickClosed();

  //To force retry of a particular playfield until the data is retrieved successfully from the back-end
  public void Retry()
  {
    StatusDialog.Show(Localization.Get("TITLE_LOADING"),Localization.Get(string.Empty));
    SFSData sfsData = new SFSData()
    {
      UserGameId = GamePlayInfo.UserGameId,
      ServerIp = SFSManager.pInstance.mCurrServerIp,
      ServerPort = SFSManager.pInstance.mCurrServerPort
    };

    // The status dialog is hidden only if the join request fails right away. Otherwise it stays
    // open for whatever handles the join result.
    if (!SFSManager.RequestHandler.GameJoin(sfsData))
    {
      StatusDialog.Hide();
    }
  }

  //To exit from the game
  public void ExitFromGame()
  {
    ViewController.pInstance.LoadView(SylaTixtate.GameLobby);
  }
  //To check for clicked object/band within the playfield
  public abstract void OnClickPlayFieldRing(string pp);
}
