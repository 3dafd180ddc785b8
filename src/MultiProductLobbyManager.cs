/*
 * Drives the multi-sport lobby scene. On start it posts the saved session token to fetch the
 * league list, builds one menu row per supported league, and hides the busy dialog once the rows
 * are laid out. Each row gets this manager as its click handler, so a tap comes back to
 * OnLeagueButtonClick, which remembers the league name and posts the league id. A successful
 * selection stores the returned token under the same SESID key that the list request reads, then
 * loads the game lobby view. Side-menu methods toggle the menu tween, open settings or profile,
 * and set whether audio is paused.
 */
using GarsaVik;
using UnityEngine;
using System.Collections;
using GarsaVik.Asset;
using GarsaVik.Notifications;

/// <summary>
/// Carries one league's data from the list response to its menu row; iconSpriteId indexes both the
/// icon-name and background arrays on the row.
/// </summary>
public class MPLobbyMenuItem
{
	public int leagueId;
	public string sportName;
	public string leagueName;
	public string leagueDescription;
	public int iconSpriteId;
}

public class MultiProductLobbyManager : GarsaVik.GarsaVikSceneManager ,IAbstractUIMultiProductLobbyMenuItem{
    [Header("Side Menu Items")]
    public GameObject mainMenuTweenposition;
	public GameObject uIRootparent;
	public GameObject sportItemPrefab;
	public GameObject gridParentObj;
	public UITable tableMenu;
	string sportsLeagueName;
	string leagueName;
	
	/// <summary>
	/// Registers this manager as the view controller's current scene manager as soon as the object
	/// is created.
	/// </summary>
	void Awake ()
	{
		ViewController.pInstance.GarsaVikSceneManager = this;
	}
	
	public override void StartState (object data)
	{
		// The incoming data is ignored, and entering the state always starts a fresh list request
		// whose reply goes to GetSportsListner.
		GetSportsList(GetSportsListner);
	}
	
	public override UpdateViewStatus UpdateView (ViewID view, object data)
	{
		return UpdateViewStatus.Complete;
	}
	
	public override void OnClickBackListener ()
	{
		ViewController.pInstance.LoadPreviousView();
	}
	
	void FillSportsList(System.Collections.Generic.List<GarsaVik.MultiProductLobby.MultiProductGameItems> sportsList)
	{
		
		// Sorting None keeps children in the order they are added, so Reposition lays the rows out
		// in list order.
		tableMenu.sorting = UITable.Sorting.None;
		
		// Only "NFL" and "ITA" entries become rows, with sprite ids 0 and 1; other names are
		// skipped but still use up their index. For example, [XYZ, NFL] gives NFL order 1, so no
		// row plays its chevron tweens, while [ITA, NFL] plays them on the ITA row.
		for (int i = 0; i < sportsList.Count; i++) {
			switch (sportsList[i].LeagueName) {
			case "NFL" : CreateandAddMenuItems(i, 0, sportsList[i].LeagueId,sportsList[i].Desc,sportsList[i].LeagueName);break;
			case "ITA" : CreateandAddMenuItems(i, 1, sportsList[i].LeagueId,sportsList[i].Desc,sportsList[i].LeagueName);break;
			}
		}
		tableMenu.Reposition();
		StatusDialog.Hide();
		
	}
	
	/// <summary>
	/// Instantiates the prefab under the grid and hands it this manager plus the league data, so
	/// the prefab needs both AssetParser and MultiProductMenuItem components. int.Parse throws on a
	/// non-numeric league id.
	/// </summary>
	void CreateandAddMenuItems(int order, int spriteID, string leagueId,  string leaugeDesc, string leagueName){
		if(sportItemPrefab != null){
			GameObject sportItem = NGUITools.AddChild(gridParentObj, sportItemPrefab);
			MPLobbyMenuItem menuitem = new MPLobbyMenuItem();
			menuitem.leagueId = int.Parse(leagueId);
			menuitem.leagueDescription = leaugeDesc;
			menuitem.leagueName = leagueName;
			menuitem.iconSpriteId = spriteID;
			sportItem.GetComponent<AssetParser>().SetAsset<IAbstractUIMultiProductLobbyMenuItem>(this,menuitem);
			// Only the entry at list index 0 gets its chevron tweens played forward.
			if(order==0){
				UIPlayTween[] tweens = sportItem.GetComponent<MultiProductMenuItem>().sportMenuItem.chevronItem.GetComponents<UIPlayTween>();
				foreach(UIPlayTween tween in tweens)
					tween.Play(true);
				
			}
		}
		
	}
	
	/// <summary>
	/// Shows the busy dialog and then posts the stored SESID token; FillSportsList or a failure
	/// branch in the listener hides the dialog.
	/// </summary>
	public void GetSportsList(HTTPResponseDelegate responseCB){
		
		GarsaVik.HTTPService.HTTPRequest request = new GarsaVik.HTTPService.HTTPRequest();
		request.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.GET_GAMELOBBY_LIST;
		request.responseCB = responseCB;
		
		StatusDialog.Show();
		
		
		SimpleJSON.JSONNode data = SimpleJSON.JSON.Parse("{}");
		data.Add("garsaVikToken", PlayerPrefs.GetString("SESID"));
		request.jsonData = data.ToString();
		
		GarsaVik.HTTPService.HTTPManager.Instance.PostRequest(request,60,true);//this HTTP Request will Override previous Http Request if Any
	}
	/// <summary>
	/// On success, a null or empty list raises an alert whose first action becomes an OK button
	/// carrying "LOGIN". Fail and ServerError do the same with the server-supplied alert when there
	/// is one. IsLevelProcessed ends true on every path.
	/// </summary>
	private void GetSportsListner(HTTPResponse response)
	{
		switch (response.responseStatus) {
		case ResponseStatus.Success:
			System.Collections.Generic.List<GarsaVik.MultiProductLobby.MultiProductGameItems>temp = GarsaVik.MultiProductLobby.MultiProductGameItems.JSONToMultiProductGameItems(response.responseData);
			if(temp != null && temp.Count > 0){
				FillSportsList(temp);
			}else{
				AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOG_GETTING_GAMESLIST"),null);
				AlertDialogAction response1 = new AlertDialogAction(GarsaVik.Notifications.AlertButton.OK,"LOGIN");
				info.message.Actions[0] = response1;
				info.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
				GarsaVik.Notifications.AlertDialog.Create(info);
			}
			break;
		case ResponseStatus.Fail:
			IsLevelProcessed = true;
			if(response.alertinfo!=null){
				AlertDialogInfo info  = response.alertinfo;
				AlertDialogAction response1 = new AlertDialogAction(GarsaVik.Notifications.AlertButton.OK,"LOGIN");
				info.message.Actions[0] = response1;
				info.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
				GarsaVik.Notifications.AlertDialog.Create(info);
			}
			StatusDialog.Hide();
			break;
		case ResponseStatus.ServerError:
			IsLevelProcessed = true;
			if(response.alertinfo!=null){
				AlertDialogInfo info  = response.alertinfo;
				AlertDialogAction response1 = new AlertDialogAction(GarsaVik.Notifications.AlertButton.OK,"LOGIN");
				info.message.Actions[0] = response1;
				info.actionCB = GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener;
				GarsaVik.Notifications.AlertDialog.Create(info);
			}
			StatusDialog.Hide();
			break;
			
		}
		IsLevelProcessed = true;
	}
	
	
	/// <summary>
	/// Static, so it needs no instance. It sends the league id as a string under sportsId and
	/// leaves the busy dialog showing until the listener hides it.
	/// </summary>
	public static void SendSportsId( int id, HTTPResponseDelegate responseCB){
		StatusDialog.Show();
		SimpleJSON.JSONNode data = SimpleJSON.JSON.Parse("{}");
		data.Add("sportsId", id.ToString());
		GarsaVik.HTTPService.HTTPRequest request = new GarsaVik.HTTPService.HTTPRequest();
		request.requestMethod = GarsaVik.HTTPService.HTTPRequestMethod.SELECT_SPROT_MULTILOBBY;
		request.requestType = GarsaVik.HTTPService.HTTPRequestType.POST;
		request.responseCB = responseCB;
		request.jsonData = data.ToString();
		GarsaVik.HTTPService.HTTPManager.Instance.PostRequest(request,60,true);
	}
	
	/// <summary>
	/// Success returns early because GotoGameLobby or the error branch hides the dialog itself;
	/// Fail and ServerError fall through to the final Hide.
	/// </summary>
	private void SportsIdListener(HTTPResponse response)
	{
		
		switch (response.responseStatus) {
		case ResponseStatus.Success:
			PickitUtils.Log("success",300);
			GarsaVik.MultiProductLobby.SelectSports  temp = GarsaVik.MultiProductLobby.SelectSports.JSONToSSResponse(response.responseData);
			// A non-empty token replaces the stored SESID, so later list requests send the new
			// token. leagueName is the field that OnLeagueButtonClick set before the request went
			// out.
			if(temp != null && (temp.IProtoken != null && temp.IProtoken.Length>0)){
				PlayerPrefs.SetString("SESID", temp.IProtoken);
				GotoGameLobby(leagueName);
			}else{
				StatusDialog.Hide();
				AlertDialogInfo info = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOG_SELECTING_SPORT"),null);
				info.type = "notification";
				GarsaVik.Notifications.AlertDialog.Create(info);
			}
			return;
		case ResponseStatus.Fail:
			if(response.alertinfo!=null){
				GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
			}
			break;
		case ResponseStatus.ServerError:
			if(response.alertinfo!=null){
				GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
			}
			break;
		}
		StatusDialog.Hide();
	}

	
	/// <summary>
	/// Both supported names load the same lobby view; any other name only hides the dialog.
	/// </summary>
	public void GotoGameLobby(string leagueName){
		
		StatusDialog.Hide();
		switch (leagueName) {
		case "NFL": ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);;break;
		case "ITA": ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);break;
		}
	}
	
    public void OnClickMainMenu()
    {
        Debug.Log(ViewController.pInstance.ActiveView.ViewName);
    }

	/// <summary>
	/// isEnable false plays the tween forward and true plays it in reverse; nothing happens when
	/// the object is unset.
	/// </summary>
	public void MainMenuTween(bool isEnable)
	{
        if (mainMenuTweenposition != null)
        {
            if (!isEnable)
                mainMenuTweenposition.GetComponent<TweenPosition>().PlayForward();
            else
                mainMenuTweenposition.GetComponent<TweenPosition>().PlayReverse();
        }
	}

    public void SettingsClick()
    {
        ViewController.pInstance.LoadView(SylaTixtate.Settings.Settings);
    }

    public void ProfileClick()
    {
        ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
    }

    public void HowtoPlayClick()
    {
        StartCoroutine("playVideo");
    }

    IEnumerator playVideo()
    {
        string howtoPlayURL = string.Empty;

		if (UserProperty.CurUserPlayMode == 0)
        {
			howtoPlayURL = Constants.FILE_MOVIE_HOW_TO_PLAY_SOC;
        }

        // After a half-second wait, audio is paused unless the stored ISSOUND value is exactly
        // "true".
        yield return new UnityEngine.WaitForSeconds(0.5f);

        string sound = PlayerPrefs.GetString("ISSOUND");

        int Sound;
        if (sound.Equals("true"))
        {
            Sound = 0;
        }
        else
        {
            Sound = 1;
        }

        AudioListener.pause = (Sound == 1);
    }

	/// <summary>
	/// Stores the name first because SportsIdListener reads this field when the reply arrives;
	/// names other than "NFL" and "ITA" send nothing.
	/// </summary>
	public void OnLeagueButtonClick(int leagueId, string leagueName)
	{
		this.leagueName = leagueName;
		switch (leagueName) {
		case "NFL": SendSportsId(leagueId,new HTTPResponseDelegate(SportsIdListener));break;
		case "ITA": SendSportsId(leagueId,new HTTPResponseDelegate(SportsIdListener));break;
		}
	}
}
