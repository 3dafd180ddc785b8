/*
 * Shows the leagues of one sport as menu items and sends the chosen league to the server.
 * StartState takes a LeagueLoader and either posts a stored league id at once, or builds the menu
 * from the loader's own JSON or from the cached sports list filtered by sport name. Each item is
 * made from a prefab and given this object as its IAbstractLeagueMenuItem, so a click comes back
 * through OnLeagueButtonClick to SendLeagueId. SportsIdListener stores the returned token, sport
 * and league, then a coroutine loads the game scenes. After that it either shows a demo
 * confirmation following signup or opens the active games view.
 */
using UnityEngine;
using System.Collections;
using System;
using GarsaVik.HTTPService;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.MultiProductLobby;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.SportsLobby;
using SimpleJSON;

public class LeagueSelectSceneManger : GarsaVikSceneManager,IAbstractLeagueMenuItem {

	public GameObject _uIRootparent;
	public GameObject _leagueItemPrefab,_gridParentObj;
	public UITable _tableMenu;
	public UILabel _descriptionText;
	private string currentSportName = string.Empty;
	public GameObject _demoConfirmPrefab;
	void Awake()
	{
			// Registers this object as the active scene manager, and GotoGameLobby later uses its
			// gameObject as the parent of the demo confirmation.
			ViewController.pInstance.GarsaVikSceneManager = this;
			if(_descriptionText != null)
				_descriptionText.text = Localization.Get("COMMON_LEAGUE_DESCRIPTION");
	}

		
	public override void StartState(System.Object data)
	{
		// Null data redirects to the sports lobby, while data that is not a LeagueLoader falls
		// through and nothing is shown.
		if(data == null)
			ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection,SylaTixtate.SportsLobby.SportsLobby);
		else if(data!=null && data is LeagueLoader)
		{
			LeagueLoader loader = data as LeagueLoader;
			currentSportName = loader.sportName;
			// When loadeUserGame is set, the list is skipped and the league id is posted straight
			// away.
			if(loader.loadeUserGame)
				SendLeagueId(loader.leagueId,SportsIdListener);
			else
			{
				// jsonData holds a single Sport; without it, the full cached sports list is
				// searched for currentSportName instead.
				if(!string.IsNullOrEmpty(loader.jsonData))
					GetLeagueListner(loader.jsonData);
				else
					GetLeagueListnerSportList(UserProperty.SportsListResponse);
			}

		}

	}
		
	public override UpdateViewStatus UpdateView(ViewID view, System.Object data)
	{
		return UpdateViewStatus.Complete;
	}

	public override void OnClickBackListener()
	{
		// When arriving from login or the splash screen there is no useful view to return to, so
		// back opens the sports lobby.
		if(ViewController.pInstance.PrevoiusView.Scene.Equals(SylaTixtate.Login)
			|| ViewController.pInstance.PrevoiusView.Scene.Equals(SylaTixtate.SplashScreen))
			ViewController.pInstance.LoadViewWithRequest.LoadSportsLobby(true);
		else
			ViewController.pInstance.LoadPreviousView();
	}

	#region Intranet to Pick-it-manager

	void GetLeagueListnerSportList(string jSonData)
	{
		var data = JsonUtility.FromJson<SportsLobbyItems>(jSonData);
		if(data != null && data.sports.Count>0)
		{
			for(int i =0;i<data.sports.Count;i++)
			{
				// The match ignores case, so "soccer" matches "SOCCER", and every matching entry
				// adds its leagues to the table.
				if(data.sports[i].SportsName.ToUpper() == currentSportName.ToUpper())
				FillLeagueList(data.sports[i].leagues);
			}
		}
		// Set even when no sport matched or the list was empty.
		IsLevelProcessed = true;

	}

	

	void GetLeagueListner(string jSonData)
	{
		Sport	sportObj = JsonUtility.FromJson<Sport>(jSonData);
		// An empty LeagueList leaves the table empty and adds no items.
		if(sportObj != null && sportObj.LeagueList.Count > 0)
		{
			FillLeagueList(sportObj.LeagueList);
		}
		IsLevelProcessed = true;

	}
	#endregion

	#region  PMS REQUEST

	//Send the selected league id to the server
	public static void SendLeagueId(string leagueid,HTTPResponseDelegate responseCB)
	{
		StatusDialog.Show();
		// The body is a JSON object with the session string stored under "SESID" and the league
		// id; the caller's callback handles the reply.
		JSONNode NLeagueNode = JSONNode.Parse("{}");
		NLeagueNode.Add("garsaVikToken",PlayerPrefs.GetString("SESID"));
		NLeagueNode.Add("leagueId",leagueid);

		HTTPRequest request = new HTTPRequest();
		request.requestMethod = HTTPRequestMethod.SELECT_SPROT_MULTILOBBY;
		request.requestType =HTTPRequestType.POST;
		request.responseCB =responseCB;
		request.jsonData = NLeagueNode.ToString();

		HTTPManager.Instance.PostRequest(request,60,true);
	}

	//select sport response Parsing and decision
	void SportsIdListener(HTTPResponse response)
	{
		switch (response.responseStatus)
		{
			case ResponseStatus.Success:
				PickitUtils.Log("success",300);

				SelectSports resp = SelectSports.JSONToSSResponse(response.responseData);

				// A Success status alone is not enough, because the reply must also carry a
				// non-empty IProtoken.
				if(resp != null && resp.IProtoken != null && resp.IProtoken.Length > 0)
				{
					UserProperty.CurrentSportName = resp.Sports;
					UserProperty.CurrentLeagueName = resp.League;
					// The new token replaces the stored session string, so later requests send it.
					PlayerPrefs.SetString("SESID",resp.IProtoken);

					// The status dialog stays up while the game scenes load.
					StartCoroutine(GotoGameLobby(resp.Sports));
				}
				else
				{
					StatusDialog.Hide();
					AlertDialogInfo dialogInfo = AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_LOG_SELECTING_SPORT"),null);
					dialogInfo.type = "notification";
					AlertDialog.Create(dialogInfo);
				}
				// Returning here skips the shared Hide below; the failure branch has already
				// hidden the dialog itself.
				return;
			case ResponseStatus.Fail:
				if(response.alertinfo!=null)
					AlertDialog.Create(response.alertinfo);
				break;
			case ResponseStatus.ServerError:
				if(response.alertinfo!=null)
					AlertDialog.Create(response.alertinfo);
				break;
		}
		StatusDialog.Hide();

	}
	#endregion


	#region UI Action
	public void OnClickSportLobbyMenu()
	{
		Debug.Log(ViewController.pInstance.ActiveView.ViewName);
		// Toggles between the league list and settings; from any other view, nothing happens.
		if(ViewController.pInstance.ActiveView == SylaTixtate.LeagueSelection.LeagueSelect)
			ViewController.pInstance.LoadView(SylaTixtate.LeagueSelection.Settings);
		else if (ViewController.pInstance.ActiveView == SylaTixtate.LeagueSelection.Settings)
			ViewController.pInstance.LoadView(SylaTixtate.LeagueSelection.LeagueSelect);
	}

	#endregion

	IEnumerator GotoGameLobby(string sportName)
	{
		//Enable Pic It Game manger before going to the game
		if(GarsaVikResourceManager.Instance != null){
			// Waits until the resource manager has updated and loaded the game scenes, and the
			// wait is skipped when there is no instance.
			Coroutine<bool> gameLoader = this.StartCoroutine<bool>(GarsaVikResourceManager.Instance.UpdateAndLoadGameScenes_Async());
			yield return gameLoader.mCoroutine;
		}
		
		// The signup flag is consumed once, so only the first entry after signup shows the demo
		// prompt instead of the active games.
		if(UserProperty.IsSignup)
		{
			UserProperty.IsSignup = false;
			NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject,_demoConfirmPrefab);
			StatusDialog.Hide();
			yield break;
		}
			
		ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY", true);
	}


	#region IAbstractLeagueMenuItem Implementation

	public void OnLeagueButtonClick(string leagueName,string leagueId)
	{
		SendLeagueId(leagueId,SportsIdListener);
	}

	#endregion

	#region LeagueLobby
	private void FillLeagueList(List<LeagueItem> leagues)
	{
		//set the table to not automatically sort itself on a reposition.
		_tableMenu.sorting = UITable.Sorting.None;
		for(int i=0;i<leagues.Count;i++)
		{
			CreateandAddMenuItems(leagues[i].LeagueId,leagues[i].LeagueName,leagues[i].Description,leagues[i].Image);
		}	
			// Lays out the table once, after all items have been added.
			_tableMenu.Reposition();
		StatusDialog.Hide();
	}
	
		
	void CreateandAddMenuItems(string leagueId,string leagueName,string leagueDesc,string image)
	{
		// Without a prefab, the league is skipped silently.
		if (_leagueItemPrefab != null) 
		{
			GameObject leagueItem = NGUITools.AddChild(_gridParentObj, _leagueItemPrefab);
			LeagueMenuItem menudata = new LeagueMenuItem ();
			menudata.leagueId = leagueId;
			menudata.leagueName = leagueName;
			menudata.leagueDescription = leagueDesc;
			menudata.image = image;
			// Passes this object as the click handler along with the league data for the item to
			// display.
			leagueItem.GetComponent<AssetParser>().SetAsset<IAbstractLeagueMenuItem>(this,menudata);
		}
	}

	#endregion
}
