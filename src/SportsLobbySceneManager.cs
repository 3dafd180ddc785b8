/*
 * Scene manager for the sports lobby: it builds the list of sport buttons, keeps the hamburger
 * menu in step with the lobby and settings views, and routes a sport tap to league selection.
 * StartState fills the list from data passed in with the view switch, or else fetches it from the
 * server and fills it in the response callback. The hamburger menu is filled from the SFS
 * manager's data when the scene starts and again after an SFS login succeeds. IsLevelProcessed is
 * set once the list is filled or the request fails.
 */
using GarsaVik.SportsLobby;
using GarsaVik.Asset;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using SimpleJSON;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GarsaVik;
using GarsaVik.AssetBundleManagment.ResourceManagment;

public class SportsLobbySceneManager : GarsaVikSceneManager, IAbstractSportsLobbyItem
{

    /// <summary>
    /// Cast to int and stored as each item's clickId; NFL is used for the FOOTBALL sport.
    /// </summary>
    public enum SportClickId
    {
        NFL,
        SOCCER
    }

    public SportsLobbyHambergerMenu _hamburgerMenu;
    public GameObject _uIRootparent = null;
    public GameObject _sportsItemPrefab = null;
    public GameObject _gridParentObj = null;
    public UITable _tableMenu;
    public UILabel _descriptionText;

    private void Awake()
    {
        // Registers this scene as the active scene manager; OnBoardViewController parents its
        // popups to this object.
        ViewController.pInstance.GarsaVikSceneManager = this;

        if (_descriptionText != null)
        {
            _descriptionText.text = Localization.Get("COMMON_SPORTS_LOBBY_DESCRIPTION");
        }
    }

    public override void StartState(object data)
    {
        if (data != null && data is SportsLobbyItems)
        {
            FillSportsList(data as SportsLobbyItems);
        }
        else
        {
            GetSportsList(new HTTPResponseDelegate(GetSportsListner));
        }
        FillLobbyMenuList();
    }

    /// <summary>
    /// The lobby view hides the hamburger menu and the settings view shows it; any other view
    /// reports Failed.
    /// </summary>
    public override UpdateViewStatus UpdateView(ViewID view, object data)
    {

        if(view == SylaTixtate.SportsLobby.SportsLobby)
        {
            _hamburgerMenu.IsVisible = false;
            return UpdateViewStatus.Complete;
        }
        else if(view == SylaTixtate.SportsLobby.Settings)
        {
            _hamburgerMenu.IsVisible = true;
            return UpdateViewStatus.Complete;
        }

        return UpdateViewStatus.Failed;
    }

    public override void OnClickBackListener()
    {
        ViewController.pInstance.LoadPreviousView();
    }

    /// <summary>
    /// Shows the status dialog and posts the session token read from PlayerPrefs key SESID.
    /// GetSportsListner hides the dialog when the reply arrives.
    /// </summary>
    public void GetSportsList(HTTPResponseDelegate responseCB)
    {
        StatusDialog.Show();
        HTTPRequest request = new HTTPRequest();
        request.requestMethod = HTTPRequestMethod.GET_GAMELOBBY_LIST_V2;
        request.responseCB = responseCB;

        JSONNode sendData = JSONNode.Parse("{}");
        sendData.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
        request.jsonData = sendData.ToString();

        HTTPManager.Instance.PostRequest(request, 60, true);
    }

    private void GetSportsListner(HTTPResponse response)
    {
        switch (response.responseStatus)
        {
            case ResponseStatus.Success:
                {
                    if (response.responseData != null)
                    {
                        // The raw response text is kept on UserProperty before parsing, so it is
                        // stored even when it lists no sports.
                        UserProperty.SportsListResponse = response.responseData;

                        SportsLobbyItems responseSportsList = JsonUtility.FromJson<SportsLobbyItems>(response.responseData);
                        // Only a reply with at least one sport fills the list.
                        if (responseSportsList != null && responseSportsList.sports.Count > 0)
                        {
                            FillSportsList(responseSportsList);
                        }
                    }
                    else
                    {
                        var alertText = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOG_GETTING_GAMESLIST"), null);
                        // The alert's first action is replaced with an OK button carrying the
                        // LOGIN command, which GarsaVikNetworkManager.AlertDialogActionListener
                        // handles.
                        var replaceAction = new AlertDialogAction(AlertButton.OK, "LOGIN");
                        alertText.message.Actions[0] = replaceAction;
                        alertText.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                        AlertDialog.Create(alertText);
                    }

                    break;
                }
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                {
                    IsLevelProcessed = true;
                    if (response.alertinfo != null)
                    {
                        var alertText = response.alertinfo;
                        // As with a null reply, the server's own alert gets its first action
                        // swapped for OK with the LOGIN command.
                        var replaceAction = new AlertDialogAction(AlertButton.OK, "LOGIN");
                        alertText.message.Actions[0] = replaceAction;

                        alertText.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                        AlertDialog.Create(alertText);
                    }
                    break;
                }
        }
        StatusDialog.Hide();
    }

    protected override void SFSResponseListner(ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
    {
        if (status == ResponseStatus.Success)
        {
            // After a successful SFS login, the menu is refilled once lobby data is available.
            if (type == SFSAbstract.SFSResponseType.Login)
            {
                if (SFSAbstract.SFSManager.LobbyData != null)
                {
                    FillLobbyMenuList();
                }
            }
        }
    }

    /// <summary>
    /// Toggles between the lobby and settings views and does nothing from any other view;
    /// UpdateView then sets the menu's visibility.
    /// </summary>
    public void OnClickSportLobbyMenu()
    {
        Debug.Log(ViewController.pInstance.ActiveView.ViewName);
        if (ViewController.pInstance.ActiveView == SylaTixtate.SportsLobby.SportsLobby)
        {
            ViewController.pInstance.LoadView(SylaTixtate.SportsLobby.Settings);
        }
        else if (ViewController.pInstance.ActiveView == SylaTixtate.SportsLobby.Settings)
        {
            ViewController.pInstance.LoadView(SylaTixtate.SportsLobby.SportsLobby);
        }
    }

    /// <summary>
    /// Hands the sport name to league selection through a LeagueLoader passed as view switch data.
    /// </summary>
    public void OnSportButtonClick(string sportName, string sportId)
    {
        LeagueLoader leagueLoader = new LeagueLoader();
        leagueLoader.sportName = sportName;
        ViewController.pInstance.LoadView(SylaTixtate.LeagueSelection.LeagueSelect, ViewLoadProperty.ViewSwitchData(leagueLoader));
    }

    private void FillLobbyMenuList()
    {
        // Runs only when LobbyData is a non-empty string, and the menu is built from SettingsData.
        // A failure while filling is logged with its stack trace and, with DEBUG_LOG on, also sent
        // to Logger with the message and active scene name.
        if (SFSAbstract.SFSManager.LobbyData != null && ((string)SFSAbstract.SFSManager.LobbyData).Length > 0)
        {
            try
            {
                _hamburgerMenu.FillUI(((string)SFSAbstract.SFSManager.SettingsData), false);
            }
            catch (Exception ex)
            {
                PickitUtils.Log(ex.StackTrace, LogPrefix.SPORTS);
                if(Constants.DEBUG_LOG)
                {
                    JSONNode dict = JSONNode.Parse("{}");
                    dict.Add("err", ex.Message);
                    dict.Add("scene", SceneManager.GetActiveScene().name);
                    Logger.Error(dict);
                }
            }
        }
    }

    private void FillSportsList(SportsLobbyItems sportsList)
    {
        // Turning sorting off keeps the rows in the order they are added.
        _tableMenu.sorting = UITable.Sorting.None;

        // Only FOOTBALL and SOCCER, matched case-insensitively, get a row. Example: sports
        // [Soccer, Football, Hockey] give two rows, Soccer first with sprite 1, then Football with
        // sprite 0, and Hockey is dropped.
        for (int i = 0; i < sportsList.sports.Count; i++)
        {
            if ("FOOTBALL".Equals(sportsList.sports[i].SportsName.ToUpper()))
            {
                CreateandAddMenuItems(0, sportsList.Sports[i].SportsId, sportsList.Sports[i].SportsName, sportsList.Sports[i].DisplayName, SportClickId.NFL, sportsList.Sports[i].Image);
            }
            else if ("SOCCER".Equals(sportsList.sports[i].SportsName.ToUpper()))
            {
                CreateandAddMenuItems(1, sportsList.Sports[i].SportsId, sportsList.Sports[i].SportsName, sportsList.Sports[i].DisplayName, SportClickId.SOCCER, sportsList.Sports[i].Image);
            }
        }

        _tableMenu.Reposition();

        // Hides the dialog shown by GetSportsList and flags the level processed; this also runs
        // when the data came through StartState without a request.
        StatusDialog.Hide();
        IsLevelProcessed = true;
    }

    private void CreateandAddMenuItems(int spriteID, string sportsId, string sportName,string displayName, SportClickId id, string image)
    {
        if (_sportsItemPrefab != null)
        {            
            var menu = NGUITools.AddChild(_gridParentObj, _sportsItemPrefab);
            SportsLobbyItem sportsLobbyItem = new SportsLobbyItem();
            sportsLobbyItem.sportId = sportsId;
            sportsLobbyItem.sportName = sportName;
            sportsLobbyItem.displayName = displayName;
            sportsLobbyItem.clickId = (int)id;
            sportsLobbyItem.spriteId = spriteID;
            sportsLobbyItem.image = image;
            // Passes this scene manager as the row's IAbstractSportsLobbyItem target along with
            // the item data; nothing is added when no prefab is assigned.
            menu.GetComponent<AssetParser>().SetAsset<IAbstractSportsLobbyItem>(this, sportsLobbyItem);

        }
    }

}
