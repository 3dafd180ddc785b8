/*
 * Shows a game's projected payout in a popup that switches between a payout table and a
 * joined-players list. GetPayoutSchedule posts the game's figures; on success, FillPayouts writes
 * the pot to mPayoutValueTxt and fills the popup. GetPlayerList sends a GET keyed by the user game
 * id, and FillPlayers fills the player table. Both paths share one lazily created popup and hand
 * it the stored UserGame and this GameObject, so the popup's tab buttons can call back here. The
 * nested classes turn reply JSON into plain objects, and Awake must run before any request because
 * it caches the HTTP manager.
 */
using System;
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.GameData;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using System.Collections;
using System.Collections.Generic;

/** 
 *@class ProjectedPayout
 *@brief It contains general definitions of data to render for ProjectedPayout.
 */
public class ProjectedPayout: MonoBehaviour
{
	/* 
	 * @name  httpManager
	 * @brief Its instance of http manager.
	 * @invariant None
	 */
	private GarsaVik.HTTPService.HTTPManager httpManager;
	/// <summary>
	/// Disabled by OnClickPayoutOpen and re-enabled by OnClickPayoutClose.
	/// </summary>
	public UIButton payoutBtn;
	public UILabel mPayoutValueTxt;
	
	public GameObject _projectedPayoutPopUp;
	public GameObject _projectedPayoutListItem;
	public GameObject _projectedPayoutPlayerItem;
	public GameObject _parentGO;
	
	/// <summary>
	/// Created on the first fill and reused after that. Unity's overloaded == makes a destroyed
	/// popup compare equal to null, so a closed popup is rebuilt on the next fill.
	/// </summary>
	private GameObject payoutPopup;
	/// <summary>
	/// The last UserGame passed to either request, handed to the popup as currUGame.
	/// </summary>
	private UserGame usGame;
	/// <summary>
	/// Set only through SetHeaderData and passed to the popup's team header; it stays null until
	/// that call.
	/// </summary>
	private GameEvent featureGameData;

	public class PlayersJoined
	{
		private string dispName;
		private string imgUrl2;

		public string DisplayName {
			get {
				return dispName;
			}
			set {
				dispName = value;
			}
		}

		public string ImgUrl2 {

			get {
				return imgUrl2;
			}
			set {
				imgUrl2 = value;
			}
		}
		
		/// <summary>
		/// Returns null for null or empty text; otherwise reads the "imgurl2" and "disname" keys.
		/// </summary>
		public static PlayersJoined JSONToUsers (String jsonData)
		{
			PlayersJoined pl = null;
			if (jsonData == null || jsonData.Length <= 0)
				return pl;
			SimpleJSON.JSONNode userNode = SimpleJSON.JSONNode.Parse (jsonData);
			if (userNode != null) {
				pl = new PlayersJoined ();
				pl.ImgUrl2 = userNode ["imgurl2"].Value;
				pl.DisplayName = userNode ["disname"].Value;
			} 
			return pl;
		}
	}
	 
 	/// <summary>
 	/// One payout entry, read from the JSON keys pl, ca, percent and cs.
 	/// </summary>
 	public class Payout
	 {
		private string pl;
		private double ca;
		private double percent;
		private string cs;
		
	    public string Pl {
	
	            get {
	                return pl;
	            }
	            set {
	                pl = value;
	            }
	}
		
		public double Ca {
			
			get {
				return ca;
			}
			set {
				ca = value;
			}
		}
		
		public double Percent {
			
			get {
				return percent;
			}
			set {
				percent = value;
			}
		}

		public string CurrencySymbol {
			
			get {
				return cs;
			}
			set {
				cs = value;
			}
		}
		
		/// <summary>
		/// Returns null for null or empty text; ca and percent are read as doubles.
		/// </summary>
		public static Payout JSONToPayout (String jsonData)
		{
			Payout participant = null;
			if (jsonData == null || jsonData.Length <= 0)
				return participant;
			SimpleJSON.JSONNode payoutNode = SimpleJSON.JSONNode.Parse (jsonData);
			if (payoutNode != null) {
				participant = new Payout ();
				participant.Pl = payoutNode ["pl"].Value;
				participant.Ca = payoutNode ["ca"].AsDouble;
				participant.Percent = payoutNode ["percent"].AsDouble;
				participant.CurrencySymbol = payoutNode ["cs"].Value;
			}
			return participant;
		}
	}

	public class PlayerList {

		private List<PlayersJoined> players;
		
		public List<PlayersJoined> Players {

			get {
				return players;
			}
			set {
				players = value;
			}
		}
		
		/// <summary>
		/// Players stays null when "users" is absent or empty, which is why FillPlayers checks it
		/// before counting. Each array element is turned back into text and parsed again by
		/// JSONToUsers.
		/// </summary>
		public static PlayerList JSONtoPlayerList(String jsonData)
		{
			PlayerList schedule = null;
			if (jsonData == null || jsonData.Length <= 0)
				return schedule;
			SimpleJSON.JSONNode scheduleNode = SimpleJSON.JSONNode.Parse (jsonData);
			if (scheduleNode != null) {
				schedule = new PlayerList ();
				SimpleJSON.JSONArray eventArray = scheduleNode ["users"].AsArray;
				if(eventArray != null && eventArray.Count > 0) { 
					schedule.Players = new List<PlayersJoined>();				
					foreach (var item in eventArray) {
						schedule.Players.Add(PlayersJoined.JSONToUsers(item.ToString()));
					}
				}
			}

			return schedule;
		}

	}

	
	public class PayoutSchedule
	{
		
		private double potSize;
		private List<Payout> payouts;
		private string cs;
		private string description;
		private string payoutType;
		
		public string Description {
			
			get {
				return description;
			}
			set {
				description=value;
			}
		}
		public string PayOutType {
			
			get {
				return payoutType;
			}
			set {
				payoutType = value;
			}
		}
		
		public double PotSize {
			
			get {
				return potSize;
			}
			set {
				potSize = value;
			}
		}
		
		public List<Payout> Payouts {
			
			get {
				return payouts;
			}
			set {
				payouts = value;
			}
		}
		
		public string CurrencySymbol {
			
			get {
				return cs;
			}
			set {
				cs = value;
			}
		}
		
		public static PayoutSchedule JSONToPayouts (String jsonData)
		{
			PayoutSchedule schedule = null;
			if (jsonData == null || jsonData.Length <= 0)
				return schedule;
			SimpleJSON.JSONNode scheduleNode = SimpleJSON.JSONNode.Parse (jsonData);
			if (scheduleNode != null) {
				schedule = new PayoutSchedule ();
				// Assigned straight to the backing field; the other values go through their
				// properties.
				schedule.potSize = scheduleNode ["potSize"].AsDouble;
				schedule.CurrencySymbol = scheduleNode ["cs"].Value;
				schedule.Description = scheduleNode ["desc"].Value;
				schedule.PayOutType = scheduleNode ["pt"].Value;
				// Payouts stays null when "payouts" is missing or empty; the popup checks for that
				// before adding rows.
				SimpleJSON.JSONArray eventArray = scheduleNode ["payouts"].AsArray;
				if(eventArray != null && eventArray.Count > 0) { 
					schedule.Payouts = new List<Payout>();				
					foreach (var item in eventArray) {
						schedule.Payouts.Add(Payout.JSONToPayout(item.ToString()));
					}
				}
			}
			return schedule;
		}
	}

    /**
     * @brief Its a awake meathod of all the mono behaviours.
     * @param None.
     * @return void.
     */
    void Awake ()
	{
		Init ();
	}

	/**
	 * @brief It used to Initialize.
	 * @param None
	 * @return void
	 */
	private void Init ()
	{
		httpManager = GarsaVik.HTTPService.HTTPManager.Instance;
	}

	void Start ()
	{
		
	}
	
	public void SetHeaderData (GameEvent evet)
	{
		featureGameData = evet;
	}
	
	public void OnClickPayoutOpen ()
	{
		if (payoutBtn != null)
			payoutBtn.enabled = false;
	}
	
	public void OnClickPayoutClose ()
	{
		if (payoutBtn != null)
			payoutBtn.enabled = true;
	}

	/// <summary>
	/// The user game id is sent as a URI segment rather than in a body, and usGame is kept for the
	/// popup.
	/// </summary>
	public void GetPlayerList (UserGame userGam)
	{

		UnityEngine.StatusDialog.Show();

		if (userGam != null) {
			usGame = userGam;
			HTTPRequest request = new HTTPRequest ();
			request.dynamicURI = new string[1];
			request.dynamicURI [0] = userGam.UserGameId;
			request.requestType = HTTPRequestType.GET;
			request.requestMethod = HTTPRequestMethod.GET_PLAYER_LIST;
			request.responseCB = GetPlayerListListener;
			httpManager.GetRequest (request);
		}
		
	}

	public void GetPlayerListListener (HTTPResponse response)
	{
		switch (response.responseStatus) {
		case ResponseStatus.Success:
			{
				String jsonData = response.responseData;
				PlayerList pl = PlayerList.JSONtoPlayerList(jsonData);
				FillPlayers(pl);
				break;
			}
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			{
				if (response.alertinfo != null)
					AlertDialog.Create (response.alertinfo);
				break;
			}
		}
		// Hidden after every outcome, including statuses the switch does not handle.
		UnityEngine.StatusDialog.Hide();

	}
	
	/// <summary>
	/// With the default empty fuserID the body carries userGameId; any other value is sent as
	/// userFanGameId instead.
	/// </summary>
	public void GetPayoutSchedule (UserGame ug, string fuserID = "")
	{

		UnityEngine.StatusDialog.Show();

		if (ug != null) {
			usGame =ug;
			HTTPRequest request = new HTTPRequest ();
			SimpleJSON.JSONNode requestNode = SimpleJSON.JSONNode.Parse ("{}");
			requestNode.Add ("garsaVikToken", PlayerPrefs.GetString ("SESID"));
			requestNode.Add ("pid", ug.Payout.Pid.ToString());
			// On the game-history scene the seat count comes from Csc; elsewhere it comes from
			// NoOfSeat.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name.Equals (SylaTixtate.GameHistory.SceneName))
				requestNode.Add ("noOfSeat", ug.Csc.ToString());
			else
				requestNode.Add ("noOfSeat", ug.NoOfSeat.ToString());
			requestNode.Add ("chips", ug.EntryFee.ToString());
			requestNode.Add ("ps", ug.PotSize.ToString());
			if (fuserID == string.Empty)
				requestNode.Add ("userGameId", ug.UserGameId);
			else
				requestNode.Add ("userFanGameId", fuserID);
			request.jsonData = requestNode.ToString ();
			request.requestType = HTTPRequestType.POST;
			request.requestMethod = HTTPRequestMethod.GAME_PAYOUT;
			request.responseCB = GetPayoutScheduleListener;
			httpManager.PostRequest (request);
		}
	}

	/**
	 * @brief It process the response of http layer to display response.
	 * @param response It holds response as Http response.
	 * @return void.
	 */
	private void GetPayoutScheduleListener (HTTPResponse response)
	{
		switch (response.responseStatus) {
		case ResponseStatus.Success:
			{
				String jsonData = response.responseData;
				PayoutSchedule ps = PayoutSchedule.JSONToPayouts(jsonData);
				FillPayouts(ps);
				break;
			}
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			{
				if (response.alertinfo != null)
					AlertDialog.Create (response.alertinfo);
				break;
			}
		}
		UnityEngine.StatusDialog.Hide();
	}

	/// <summary>
	/// Switches the popup to the players tab: the payout button is set Normal and the player button
	/// Pressed, the panels swap, and the two colour tweens run in opposite directions. It then
	/// rebuilds the player rows.
	/// </summary>
	private void FillPlayers (PlayerList plyrlst)
	{
		if (payoutPopup == null) {
			payoutPopup = NGUITools.AddChild (ViewController.pInstance.GarsaVikSceneManager.gameObject,_projectedPayoutPopUp);		
		}
		payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.payOutBtn.state = UIButtonColor.State.Normal;
		payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerBtn.state = UIButtonColor.State.Pressed;
		payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents._payOutParent.SetActive(false);
		payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents._playerParent.SetActive(true);
		payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.payOutTween.PlayReverse();
		payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerTween.PlayForward();
		if (payoutPopup != null && plyrlst != null) {
			
			UITable table = payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerTable;
			UIScrollView scroll = table.GetComponentInParent<UIScrollView> ();
			GameObject item = payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerListItem;
			UILabel playerJoined = payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerJoined;
			// These references let the popup's tab buttons call GetPlayerList and
			// GetPayoutSchedule on this component again.
			payoutPopup.GetComponent<ProjectedPayoutPopupHandler>().currUGame = usGame; 
			payoutPopup.GetComponent<ProjectedPayoutPopupHandler>().payOutItem = this.gameObject;
			payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.teamHeader.SetAsset (this, this.featureGameData);
			//ClearTable
			StartCoroutine ("CleanTable", table);
			if (plyrlst.Players != null && plyrlst.Players.Count > 0) {
				
				// Each row gets true when its index is odd: rows 0, 1 and 2 receive false, true
				// and false.
				bool odd = false;
				for (int i = 0; i < plyrlst.Players.Count; i++) {
					if (IsOdd (i))
						odd = true;					
					GameObject gos = NGUITools.AddChild (table.gameObject,item);
					gos.GetComponent <AssetParser> ().SetAsset (this, plyrlst.Players [i], odd);
					odd = false;
				}
				// Asks NGUI to lay out the table on its next update rather than immediately.
				table.repositionNow = true;
			}
			scroll.ResetPosition ();
		}
	}
	
	/// <summary>
	/// Uses the remainder by two; e.g. 3 % 2 is 1, so 3 counts as odd.
	/// </summary>
	private bool IsOdd (int value)
	{
		return ((value % 2) == 0) ? false : true;
	}
	
	/**
	 * @brief It used to clear the table items.
	 * @param table table.
	 * @return void.
	 */
	private IEnumerator CleanTable (UITable table)
	{
		// The child list is captured before destruction; NGUITools.Destroy also detaches each
		// child.
		List<Transform> children = table.GetChildList ();
		for (int i = 0; i < children.Count; i++) {
			NGUITools.Destroy (children [i].gameObject);
		}		
		table.Reposition ();
		yield return null;
	}
	
	/// <summary>
	/// The pot text is the currency symbol, when present, followed by the pot in metric form from
	/// JalvabexUtils.ConvertLargeNumberToMetrics.
	/// </summary>
	private void FillPayouts(PayoutSchedule ps)
	{	
		if(mPayoutValueTxt != null)
		{
		mPayoutValueTxt.text = ((ps.CurrencySymbol == null)? JalvabexUtils.ConvertLargeNumberToMetrics(ps.PotSize).ToString() : ps.CurrencySymbol + JalvabexUtils.ConvertLargeNumberToMetrics(ps.PotSize).ToString());
		}	
		// On the first fill the popup is created and SetAsset fills it. On later fills the payout
		// table is cleared first, because SetAsset only appends rows.
		if (payoutPopup == null) {
			payoutPopup = NGUITools.AddChild (ViewController.pInstance.GarsaVikSceneManager.gameObject,_projectedPayoutPopUp);
			UpdateTables(payoutPopup);
			payoutPopup.GetComponent<AssetParser>().SetAsset(this,ps, this.featureGameData,usGame, this.gameObject);
		} else {
			UpdateTables(payoutPopup);
			UITable table =  payoutPopup.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.payOutTable;
			UIScrollView scroll = table.GetComponentInParent<UIScrollView> ();
			List<Transform> children = table.GetChildList ();
			//ClearTable
			StartCoroutine ("CleanTable", table);
			
			payoutPopup.GetComponent<AssetParser>().SetAsset(this,ps, this.featureGameData,usGame, this.gameObject);
			scroll.ResetPosition ();
		}
	}


	/// <summary>
	/// Mirror of the tab switch in FillPlayers: it selects the payout tab by pressing its button,
	/// showing its panel and tweening its colour forward.
	/// </summary>
	private void UpdateTables(GameObject payGo)
	{
		payGo.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.payOutBtn.state = UIButtonColor.State.Pressed;
		payGo.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerBtn.state = UIButtonColor.State.Normal;
		payGo.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents._payOutParent.SetActive(true);
		payGo.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents._playerParent.SetActive(false);
		payGo.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.payOutTween.PlayForward();
		payGo.GetComponent<ProjectedPayoutPopupHandler>()._payOutContents.playerTween.PlayReverse();
	}
	
	/**
	 * @brief It is a callback of close button to destroy loaded game
	 * @param None
	 * @return void
	 */
	public void OnClickClose ()
	{
		// Destroys only this component's GameObject; the popup is a separate child of the scene
		// manager.
		Destroy (this.gameObject);
	}		
}
