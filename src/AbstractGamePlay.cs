/*
 * Base class for a game-play scene that keeps one play-field object per play-field type and routes
 * server responses to subclasses. Play fields are created from a prefab under a parent object the
 * first time a type is selected, cached by type string, and registered with the header handler;
 * only the selected one has focus. On a successful re-login it sends a game join for the stored
 * user game id, unless demo play is on. For the GameJoin, BetResolution and UserGameInfo commands
 * it drops responses for other games and passes the rest to the abstract handlers. Subclasses must
 * set gamePlayInfo first, or every successful response is ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.GamePlay;
using GarsaVik.HTTPService;

public abstract class AbstractGamePlay : GarsaVikSceneManager , IAbstractPlayFieldType
{
	
	
	/// <summary>
	/// Each play field created in PlayFieldTypeSelected is registered as an observer of this header
	/// handler.
	/// </summary>
	public AbstractGameScreenHeaderHandler _gameScreenHeaderHandler;
	
	public  GameObject  _coreScreenPanelGo;
	
	/// <summary>
	/// Holds the inspector-assigned component that builds the type list; FillPlayFieldTypeList
	/// passes this scene to it as IAbstractPlayFieldType, and selections come back through
	/// PlayFieldTypeSelected.
	/// </summary>
	[System.Serializable]
	public class PlayFieldTypeCompoonents
	{
		public AbstractPlayFieldType 		playFieldType;
	}
	public PlayFieldTypeCompoonents 		_playFieldTypeComponents;
	
	/// <summary>
	/// Parent object and prefab used to create one play-field instance per selected type.
	/// </summary>
	[System.Serializable]
	public class PlayFieldComponents
	{
		public GameObject 		parGoPlayField;
		public GameObject 		prefabPlayField;
		
	}
	public PlayFieldComponents 				_playFieldComponents;
	
	/// <summary>
	/// Cache keyed by PlayFieldTypeInfo.Type; stays null until the first non-null selection creates
	/// it.
	/// </summary>
	protected Dictionary<string, IPlayField > 		mPlayFields;
	private Dictionary<string, GameObject > mPlayFieldPages;
	

	
	public AbstractGameScreenFooterHandler 	_gameScreenFooterHandler;
	
	[Header ("Spotlight Picks")]
	public GameObject _spotlightPicksPrefab;
	
	[Header ("Game Result")]
	public GameObject _gameResultPrefab;

	/// <summary>
	/// Set by subclasses; while it is null, SFSResponseListner returns early on every Success
	/// response.
	/// </summary>
	protected GamePlayInfo gamePlayInfo;
	
	
	
	/// <summary>
	/// Removes focus from the current field and resets every cached field before the type component
	/// rebuilds the list, so no stale field keeps focus or old content.
	/// </summary>
	protected void FillPlayFieldTypeList(List<PlayFieldTypeInfo> playFieldTypeList)
	{		

		// Only the focus flag is cleared; the field stays referenced as ActivePlayField until
		// another type is selected.
		if(ActivePlayField != null)
			ActivePlayField.PlayFieldFocus = false;

		UpdateAllPlayField();
		
		_playFieldTypeComponents.playFieldType.FillPlayFieldTypeList(this, playFieldTypeList);
	}
	
	
	/// <summary>
	/// Reuses or creates the field for the chosen type and focuses it. Example: selecting type "A"
	/// twice creates and registers one instance, and the second call returns it from the cache. A
	/// null pfTypeInfo just leaves every field unfocused.
	/// </summary>
	public void PlayFieldTypeSelected(PlayFieldTypeInfo pfTypeInfo)
	{
		
		if(ActivePlayField != null)
			ActivePlayField.PlayFieldFocus = false;
		
		if (pfTypeInfo != null)
		{
			IPlayField pf = null;

			if(mPlayFields == null)
				mPlayFields = new Dictionary<string, IPlayField>();

			if (mPlayFields.Count == 0 || mPlayFields.ContainsKey (pfTypeInfo.Type) == false) 
			{
				
				GameObject pfGo = NGUITools.AddChild (_playFieldComponents.parGoPlayField, _playFieldComponents.prefabPlayField);
				// The prefab must carry a component implementing IPlayField; if it lacks one, pf
				// is null and the next line throws.
				pf = pfGo.GetComponent<IPlayField> ();
				pf.PlayFieldType = pfTypeInfo.Type;
				mPlayFields.Add (pfTypeInfo.Type, pf);
				// This runs only on creation, so each field is registered with the header once.
				_gameScreenHeaderHandler.RegisterObserver (pfGo.GetComponent<IGameScreenHeaderObserver>());
			}
			else
			{
				pf = mPlayFields[pfTypeInfo.Type];
			}
			ActivePlayField = pf;
		}
	}
	
	protected IPlayField ActivePlayField
	{
		get
		{
			return mActivePlayField;
		}
		
		// Private setter, so only this class can switch fields; it sets focus on the new field, so
		// assigning null would throw.
		private set
		{
			mActivePlayField = value;
			mActivePlayField.PlayFieldFocus = true;
		}
	}
	
	private IPlayField mActivePlayField;
	
	/// <summary>
	/// Clears each cached field and sets IsUpdatePlayField so it is redrawn later; does nothing
	/// when no field exists yet.
	/// </summary>
	protected void UpdateAllPlayField()
	{
		
		IPlayField pf = null;
		if (mPlayFields != null && mPlayFields.Count > 0)
		{
			Dictionary<string, IPlayField>.KeyCollection keyCol = mPlayFields.Keys;
			foreach (string pageKey in keyCol)
			{
				if(mPlayFields.TryGetValue (pageKey, out pf))
				{
					pf.ClearPlayField();
					pf.IsUpdatePlayField = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike UpdateAllPlayField, only picks are cleared and no update flag is set.
	/// </summary>
	protected void ClearAllPicks()
	{
		IPlayField pf = null;
		if (mPlayFields != null && mPlayFields.Count > 0)
		{
			Dictionary<string, IPlayField>.KeyCollection keyCol = mPlayFields.Keys;
			foreach (string pageKey in keyCol)
			{
				if(mPlayFields.TryGetValue (pageKey, out pf))
				{
					pf.ClearPicks();
				}
			}
		}
	}
	
	public abstract void GameJoinResponseHandler(GameJoinResponse gameJoinRes);
	public abstract void GameEventHandler(GamePlayEvent gpEvent);
	
	
	protected abstract void ShowGameResultPopup(GamePlayEvent gpEvent);
	
	/// <summary>
	/// Mutable holder for the current game's identifiers, teams, drives and start time; the public
	/// constructor requires a user game id.
	/// </summary>
	protected class GamePlayInfo : IGamePlayInfo
	{
		public string UserGameId {
			get {
				return userGameId;
			}
			set {
				userGameId = value;
			}
		}
		public string EventId {
			get {
				return eventId;
			}
			set {
				eventId = value;
			}
		}
		public string Pref {
			get {
				return pref;
			}
			set {
				pref = value;
			}
		}
		
		public string Dref {
			get {
				return dref;
			}
			set {
				dref = value;
			}
		}
		
		public bool IsGameOver {
			get {
				return isGameOver;
			}
			set {
				isGameOver = value;
			}
		}
		public DrivePicksInfo CurrentDriveInfo {
			get {
				return cdi;
			}
			set {
				cdi = value;
			}
		}
		public DrivePicksInfo NextDriveInfo {
			get {
				return ndi;
			}
			set {
				ndi = value;
			}
		}
		
		
		public GarsaVik.GameData.Team HomeTeamInfo {
			get {
				return homeTeam;
			}
			set {
				homeTeam = value;
			}
		}
		
		public GarsaVik.GameData.Team AwayTeamInfo {
			get {
				return awayTeam;
			}
			set {
				awayTeam = value;
			}
		}
		
		public List<string> SivList {
			get
			{
				return sivList;
			}
			set 
			{
				sivList = value;
			}
		}
		
		public long GameStartTime
		{
			get
			{
				return gameStartTime;
			}
			set
			{
				gameStartTime = value;
			}
		}
		
		
		private string userGameId;
		private string eventId;
		private string pref;
		private string dref;
		private DrivePicksInfo cdi;
		private DrivePicksInfo ndi;
		private bool isGameOver;
		private GarsaVik.GameData.Team homeTeam;
		private GarsaVik.GameData.Team awayTeam;
		
		private List<string> sivList;
		
		private long gameStartTime;
		
		public GamePlayInfo(string userGameId)
		{
			UserGameId = userGameId;
		}
		
		/// <summary>
		/// Private, so every instance is built with a user game id.
		/// </summary>
		private GamePlayInfo(){}
		
	}
	
	protected override void SFSResponseListner (ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
	{
		switch (status)
		{
		case ResponseStatus.Success:
			if(gamePlayInfo == null)
				return;
			
			if(type == SFSAbstract.SFSResponseType.Login)
			{
				// Rejoin only when a game id is known and demo play is off; otherwise the status
				// dialog is hidden.
				if(gamePlayInfo.UserGameId != null && gamePlayInfo.UserGameId.Length  > 0 && Constants.IsDemoGamePlay == false)
				{
					StatusDialog.Show (Localization.Get ("GAMEPLAY_REJOIN_MSG"), string.Empty);
					SFSAbstract.SFSRequest spRequest = SFSAbstract.SFSManager.RequestHandler;
					SFSAbstract.SFSData params1 = new SFSAbstract.SFSData();
					params1.UserGameId = gamePlayInfo.UserGameId;
					spRequest.GameJoin(params1);
					PickitUtils.Log("Relogin success game join request initiated for game : " +gamePlayInfo.UserGameId,300);
					
				}
				else
				{
					StatusDialog.Hide();
					PickitUtils.Log("Relogin success user in game result screen ",300);
				}
			}
			
			else if(type == SFSAbstract.SFSResponseType.ExtensionResponse)
			{
				if("GameJoin".Equals (cmd) || "BetResolution".Equals (cmd) || "UserGameInfo".Equals (cmd))
				{
					if(data != null)
					{
						// Only the key fields are read here, so other games' responses are dropped
						// before the full parse.
						GameKeyInfo gameKeyinfo = JsonUtility.FromJson<GameKeyInfo> (data.ToString ());
						if(gameKeyinfo != null && gameKeyinfo.userGameId != null )
						{
							// Responses for another game are ignored, as are those whose
							// userGameId is null.
							if(gameKeyinfo.userGameId != gamePlayInfo.UserGameId)
							{
								return;
							}
							if("GameJoin".Equals (cmd))
							{
								// Hides the rejoin dialog shown after re-login before the subclass
								// handles the join.
								GameJoinResponse gjResponse = GameJoinResponse.parse(data.ToString());
								StatusDialog.Hide();
								GameJoinResponseHandler(gjResponse);
							}
							else
							{
								GamePlayEvent gameEvent = GamePlayEvent.Parse(data.ToString());
								GameEventHandler(gameEvent);
							}
						}
					}
					
				}
			}
			break;
			
		// Any non-success status only hides the status dialog.
		default:
			StatusDialog.Hide();
			break;
		}
	}
	
	
	
}
