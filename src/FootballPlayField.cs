using System.Collections.Generic;
using System.Linq; 
using GarsaVik;
using GarsaVik.AddPicks;
using GarsaVik.GamePlay; 
using UnityEngine;


public class FootballPlayField : AbstractPlayField
{
	private string url;
	
	public FootballPlayField() {
		
	}
	
	protected override bool OnFocus() {
		if(IsUpdatePlayField && GamePlayInfo != null)
			GetPicks(PlayFieldType);
		bool isFocused = false;
		if(mGameScreenHeaderHandler != null)
			isFocused = mGameScreenHeaderHandler.IsDrivePicksAllowed;
		return isFocused;
	}

	protected override void ParseGetPicksResponse(string jsonData) {
		GamePlayFieldResponse playFieldData = GamePlayFieldResponse.Parse(jsonData);
		if (playFieldData != null && _playFieldComponents != null &&_playFieldComponents.tableBands != null) {
			IsUpdatePlayField = false;
			int startPPCount = -1;
			ClearPlayField();
			if(GamePlayInfo.NextDriveInfo != null && mGameScreenHeaderHandler.ChipsBalance>0 && !mGameScreenHeaderHandler.IsDrivePicksAllowed){
				GameEventCountDown gameEventCountDown = new GameEventCountDown(GamePlayInfo.NextDriveInfo.timer, null);
				gameEventCountDown.statusMsg = Localization.Get("PICK_WINDOW");
				gameEventCountDown.eventRecvTimeInMilliSec = GamePlayInfo.NextDriveInfo.eventRecvTime;
				gameEventCountDown.pickType = UserGamePickType.DP;
				mGameScreenHeaderHandler.StartPickTimer (gameEventCountDown);
				if(Constants.IsDemoGamePlay)
					OnBoardViewController.ShowOnBoard(OnBoardViewId.CollapseBand);
			}
			string[] teamColors = new string[]{"2D2D2DFF","2D2D2DFF"};
			if(GamePlayInfo.AwayTeamInfo != null && !string.IsNullOrEmpty(GamePlayInfo.AwayTeamInfo.tbgc)){
				teamColors[0] = GamePlayInfo.AwayTeamInfo.tbgc;
			}
			if(GamePlayInfo.HomeTeamInfo != null && !string.IsNullOrEmpty(GamePlayInfo.HomeTeamInfo.tbgc)){
				teamColors[1] = GamePlayInfo.HomeTeamInfo.tbgc;
			}
			if(_playFieldComponents.bandOperations != null)
				_playFieldComponents.bandOperations.Reset();
			for (int i=0; i<playFieldData.bands.Count; i++) {
				PlayFieldBand playFieldBandInfo = playFieldData.bands[i];
				GameObject playFieldBand = null;
				if(_playFieldComponents.variant == "B"){
					playFieldBand = NGUITools.AddChild(_playFieldComponents.tableBands.gameObject, _playFieldComponents.bandPrefabList[0]);
					if(playFieldBandInfo.oid > 0){
						if(_playFieldComponents.tableBands.sorting == UITable.Sorting.None)
							_playFieldComponents.tableBands.sorting = UITable.Sorting.Alphabetic;
						playFieldBand.name = playFieldBandInfo.oid.ToString();
					}
				}
				PlayFieldBandHandler playFieldBandHandler = playFieldBand.GetComponent<PlayFieldBandHandler>();
				url = playFieldData.bUrl;
				playFieldBandHandler.SetAsset<IPlayFieldBandActionListener>(this, startPPCount, teamColors, playFieldBandInfo,ViewController.pInstance.GarsaVikSceneManager.gameObject, playFieldData.bUrl, _playFieldComponents.bandOperations);
				if(!mGameScreenHeaderHandler.IsDrivePicksAllowed)
					playFieldBandHandler.PickClosed(); 
			} 
			_playFieldComponents.tableBands.Reposition();
			_playFieldComponents.tableBands.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		}  
	}
	
	private void SetAnchor(GameObject anchorGO){
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.leftAnchor.target = this._playFieldComponents.bandAnchorTarget.transform;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.rightAnchor.target = this._playFieldComponents.bandAnchorTarget.transform;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.bottomAnchor.target = null;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.bandAnchor.topAnchor.target = null;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.leftAnchor.target = this._playFieldComponents.bandAnchorTarget.transform.transform;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.rightAnchor.target = this._playFieldComponents.bandAnchorTarget.transform.transform;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.bottomAnchor.target = null;
		anchorGO.GetComponent<PlayFieldBandHandler>()._bandComponents.ringAnchor.topAnchor.target = null;
	}

	public override void OnClickPlayFieldRing (string pp) {
		if(mGameScreenHeaderHandler.ChipsBalance<=0){
			string balMsg = Localization.Get("GAMEPLAY_ALERT_NO_GAME_BALANCE");
			if(UserProperty.CurUserPlayMode == UserPlayMode.RMG || UserProperty.CurUserPlayMode == UserPlayMode.FAN){
				balMsg = Localization.Get("GAMEPLAY_ALERT_NO_GAME_BALANCE_NO_ADD_CHIPS");
				mGameScreenHeaderHandler.StopPickTimer(true);
			}
			GarsaVik.Notifications.AlertDialogInfo alertInfo = GarsaVik.Notifications.AlertDialogInfo.GetSimpleAlertDialog(balMsg);
			GarsaVik.Notifications.AlertDialog.Create(alertInfo);
			return;
		}
#if UNITY_IOS
		StatusDialog.Show(null, null);
#endif
		OddRequest oddRequest = new OddRequest(PlayerPrefs.GetString("SESID"));
		oddRequest.userGameId = GamePlayInfo.UserGameId;
		oddRequest.pc = _playFieldComponents.pickCategory.ToString();
		oddRequest.pp = pp;
		GetOdds(oddRequest);

	}
	
	protected override void ParseOddsResponse (string jsonData) {
		OddsInfo oddsInfo = UnityEngine.JsonUtility.FromJson<OddsInfo>(jsonData);
		if (oddsInfo != null && oddsInfo.odds!=null && oddsInfo.odds.OddItems.Count>0) {
			string pp =  oddsInfo.odds.OddItems[0].pp;
			PlayFieldBandHandler playFieldBandHandler = null;
			if(mPlayFieldBandHandlers.Count>0){
				playFieldBandHandler = mPlayFieldBandHandlers.Where(x => x.Key.Contains(pp)).FirstOrDefault().Value;
			}
			if(playFieldBandHandler != null){
				oddsInfo.siv= GamePlayInfo.SivList;
				GameObject submitPickPopupInstance =  NGUITools.AddChild(PlayFieldComponents.coreScreenPanel, _playFieldComponents.submitPicksPrefab[0]);
				SubmitPicksPopup addPicks = submitPickPopupInstance.GetComponent<SubmitPicksPopup>();
				mGameScreenHeaderHandler.RegisterObserver(addPicks);
				addPicks.SetAsset<IAddPicksListener>(this, playFieldBandHandler.PlayFieldBandInfo, oddsInfo, url);
			}
		}
	}
	
	public override void ParseAddPicksResponse (string jsonData) {
		AddPicksResponse addPicksResponse = UnityEngine.JsonUtility.FromJson<AddPicksResponse>(jsonData);
		mGameScreenHeaderHandler.ChipsBalance = addPicksResponse.chipsbal;
		mGameScreenHeaderHandler.PicksLeft = addPicksResponse.pl;
		mGameScreenHeaderHandler.RebuyCount = addPicksResponse.acc;
		if(addPicksResponse.pr != null && addPicksResponse.pr.Count>0){
			for(int i=0;i<addPicksResponse.pr.Count;i++){
				Picks1 picks1 = addPicksResponse.pr[i];
				PickItem pickItem = picks1.pi[0];
				PlayFieldBandHandler playFieldBandHandler = null;
				playFieldBandHandler = mPlayFieldBandHandlers.Where(x => x.Key.Contains(pickItem.pp)).FirstOrDefault().Value;
				if(playFieldBandHandler!=null){
					playFieldBandHandler.SetPickAmount(pickItem.pp, picks1.tpa);
				}
			}
		} 
		if(Constants.IsDemoGamePlay)
			OnBoardViewController.ShowOnBoard(OnBoardViewId.PickResolution);
	}
	
	public override bool PickResultHandler(List<Picks1> prList, out List<string> winnerList) {
		bool isWin = false;
		winnerList = null;
		if(prList!=null && prList.Count>0){
			Dictionary<string,PlayFieldBandHandler> dictPfBands = new Dictionary<string,PlayFieldBandHandler>();
			for(int i=0;i<prList.Count;i++){
				Picks1 picks1 = prList[i];
				PickItem pickItem = picks1.pi[0];
				if(!mGameScreenHeaderHandler.IsDrivePicksAllowed){
					PlayFieldBandHandler playFieldBandHandler = null;
					KeyValuePair<string, PlayFieldBandHandler> kvPair = mPlayFieldBandHandlers.Where(x => x.Key.Contains(pickItem.pp)).FirstOrDefault();
					if(!kvPair.Equals(default(KeyValuePair<string, PlayFieldBandHandler>))){
						playFieldBandHandler = kvPair.Value;
					}
					if(playFieldBandHandler!=null){
						if(playFieldBandHandler.IsBandOpened){
							playFieldBandHandler.ShowPickResult(pickItem.pp, pickItem.ps);
						}else{
							playFieldBandHandler.PickScore+=pickItem.ps;
							if(!dictPfBands.ContainsKey(pickItem.pp))
								dictPfBands.Add(pickItem.pp, playFieldBandHandler);
						}
					}else if(pickItem.ps > 0){
						if(winnerList == null)
							winnerList = new List<string>();
						winnerList.Add(pickItem.desc);
					}
					if(!isWin && pickItem.ps>0){
						isWin = true;
					}
				} 
				if(dictPfBands.Count>0){
					Dictionary<string,PlayFieldBandHandler>.KeyCollection keyColl = dictPfBands.Keys;
					foreach(string ppm in keyColl){
						PlayFieldBandHandler pfBandHandler = null;
						if(dictPfBands.TryGetValue(ppm, out pfBandHandler)){
							pfBandHandler.ShowPickResult(ppm, pfBandHandler.PickScore);
						}
					}
				}
			}
		}
		return isWin;
	} 
	
	public override void PickOpened () {
 	}
	
	public override void PickClosed () {
		if(GamePlayInfo.NextDriveInfo != null){
			mGameScreenHeaderHandler.ShowGameHeaderNotification(GameHeaderNotificationType.DRIVE,Localization.Get("NFL_GAME_PLAY_HEADER_HINT_DRIVE_PICKS_PROGRESS"), string.Empty);
		}
		GamePlayInfo.NextDriveInfo = null;
		PlayFieldBandHandler playFieldBandHandler = null;
		Dictionary<string,PlayFieldBandHandler>.KeyCollection keyCollections = mPlayFieldBandHandlers.Keys; 
		foreach(string pp in keyCollections){
			if(mPlayFieldBandHandlers.TryGetValue(pp, out playFieldBandHandler)){
				playFieldBandHandler.PickClosed();
				playFieldBandHandler.gameObject.SetActive (true);
			}
		}
	}
	
	void Start () {
		InitRepeatPicks();
	}

	void Update () {
	}
}
