/*
 * Drives a paged spotlight-picks screen. A request carries the session token, user game id, pick
 * category and an index range; it is posted through HTTPManager, and the parsed reply goes to the
 * subclass's FillSpotLightPicks, which is expected to fill SpotLightBettingPages and
 * IndicatorDots. Each item click stores one pick per slpid and moves to the next page and dot.
 * When the count of picks reaches the page count, the picks are posted as a submit request; on
 * success the handler is told and this object is destroyed. The three-argument
 * RequestSpotLightPicks must run first, because it stores the handler, user game id and category
 * that every later request reads.
 */
using System.Collections.Generic;
using UnityEngine;
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using GarsaVik.Notifications;
using GarsaVik.CommonAlert;
using GarsaVik.HTTPService;
using SimpleJSON;



public abstract class AbstractSpotLightPicks : MonoBehaviour, ISpotLightItemClickHandler
{
	/// <summary>
	/// Its Count is the number of picks needed before OnSpotLightItemClick submits automatically.
	/// </summary>
	protected List<GameObject> SpotLightBettingPages = new List<GameObject>();
	/// <summary>
	/// The dots run one ahead of the pages: dot k+1 goes with page k, as OnBreifClose and
	/// OnSpotLightItemClick both show.
	/// </summary>
	protected List<GameObject> IndicatorDots = new List<GameObject>();
	/// <summary>
	/// Holds at most one SubmitPick per slpid, because a later click on the same slpid replaces the
	/// earlier pick.
	/// </summary>
	private List<SubmitPick> submitpickList = new List<SubmitPick>();

	public GameObject _BettingPagePrefab;
	public GameObject _ParentBettingPage;
	public GameObject _IndicatorPrefab;
	public GameObject _ParentPageGrid;
	public GameObject _HelpPage;
	public GameObject _BettingPageBreifPage;
	public UILabel _BreifText;
	public UILabel _BreifTextHelp;
	public UILabel _BreifTitleText;

	
	private ISpotlightPicks handler;
	
	private string mUserGameId;
	
	private string mPickCategory;
	
	/// <summary>
	/// Counts distinct slpids answered, so it is also the index of the page to show next.
	/// </summary>
	private int mPicksSelected;

	void Start()
	{
	}

	/// <summary>
	/// Stores the context read later by FrameSpotLightReq, OnSubmitButtonClick and
	/// SpotLightSubmitReqListener, then requests the first range.
	/// </summary>
	public void RequestSpotLightPicks(string userGameId, string pickCategory,  ISpotlightPicks handler)
	{
		this.handler = handler;
		mUserGameId = userGameId;
		mPickCategory = pickCategory;
			
		FrameSpotLightReq();

	}
	/// <summary>
	/// Reuses the user game id and category saved by the other overload; a null pagedata sends
	/// nothing.
	/// </summary>
	public void RequestSpotLightPicks(PageData pagedata)
	{
		if (pagedata != null)
		{
			FrameSpotLightReq(pagedata);
		}
	}



	// implement abstract class to fill data model(mockup table cells}
	public abstract void FillSpotLightPicks(GetSpotLightPicks data);
	

	// Implementation to handle HTTP requests for 'Spotlight Picks Req' 
	void FrameSpotLightReq(PageData pagedata = null)
	{
		var jsonString = JSONNode.Parse("{}");

		jsonString.Add("garsaVikToken",PlayerPrefs.GetString("SESID"));


		jsonString.Add("userGameId",mUserGameId);


		
		jsonString.Add("pc",mPickCategory);

		
	
		// Without page data the request asks for items 1 to 10. Indices are sent as strings in
		// both branches.
		if (pagedata == null)
		{
			jsonString.Add("fromIndx","1");
			jsonString.Add("toIndx","10");

		}
		else 
		{
			jsonString.Add("fromIndx",pagedata.FromIndex.ToString());
			jsonString.Add("toIndx",pagedata.ToIndex.ToString());

		}

		
		RequestSpotLightPicks(jsonString.ToString());

	}	

	/// <summary>
	/// Shows the status dialog before posting. SpotLightReqListener hides it only on the
	/// non-success paths.
	/// </summary>
	protected void RequestSpotLightPicks(string jsonString)
	{
		StatusDialog.Show();
		HTTPRequest req = new HTTPRequest();
		
		req.jsonData = jsonString;
		
		req.requestType = HTTPRequestType.POST;
		
		req.requestMethod	= HTTPRequestMethod.GET_SPOT_LIGHT_PICKS_V2;
		
		req.responseCB = SpotLightReqListener;
		
		HTTPManager.Instance.PostRequest(req, QueuePriority.Low, true);
	}
	
	// implementation to handle HTTP response for 'spotlight picks Request'
	public void SpotLightReqListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
		case ResponseStatus.Success:


			// A null parse result leaves the screen as it is.
			GetSpotLightPicks data = GetSpotLightPicks.JSONToGetSpotLightPicks(response.responseData);
			
			
			
			if(data != null)
			{
				FillSpotLightPicks(data);
			}
			
			break;
			
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			
			// These alerts have no listener, unlike submit failures, which return to the lobby
			// when dismissed.
			if(response.alertinfo != null)
			{
				AlertDialog.Create(response.alertinfo);
			}
			
			StatusDialog.Hide();
			
			break;
			
		default:
			
			StatusDialog.Hide();
			
			break;
		}

		#region User Guide Binding

	
	
		// Runs after every response, whatever its status, so demo play shows the bonus-picks
		// onboarding even after a failed request.
		if(Constants.IsDemoGamePlay)
	
		{
	
			OnBoardViewController.ShowOnBoard(OnBoardViewId.BonusPicksPopup,-1,true);
	
		}
		#endregion

	}

	
	public void SubmitPicksRequest(string jsonString)
	{
		
		StatusDialog.Show();
		HTTPRequest req = new HTTPRequest();
		
		req.jsonData = jsonString;
		
		req.requestType = HTTPRequestType.POST;
		
		req.requestMethod	= HTTPRequestMethod.ADD_SPOT_LIGHT_PICKS_V2;
		
		req.responseCB = SpotLightSubmitReqListener;
		
		HTTPManager.Instance.PostRequest(req, QueuePriority.Low, true);
	}


	/// <summary>
	/// ToJson leaves out null fields, and leaves out the picks array when the list is null or
	/// empty.
	/// </summary>
	public class SpotlightSubmitPickRequest
	{
		private List<SubmitPick> submitpickList;
		private string mGarsavikToken;
		private string mUserGameId;
		private string mPickCatogory;


		public string garsaVikToken { get {return mGarsavikToken;} set {mGarsavikToken = value;}}

		public string pc { get {return mPickCatogory;} set {mPickCatogory = value;}}

		public string userGameId { get {return mUserGameId;} set {mUserGameId = value;}}

		public List<SubmitPick> SubmitPickList {get {return submitpickList;} set {submitpickList = value;}}

		/// <summary>
		/// Each SubmitPick becomes an object with slpid and a pi array of {ppt, pt, pa}, with ppt
		/// and pa turned into strings.
		/// </summary>
		public string ToJson()
		{
			var json = JSONNode.Parse("{}");
			
			if (garsaVikToken != null)
			{
				json.Add("garsaVikToken",garsaVikToken);
			}
			if (userGameId != null)
			{
				json.Add("userGameId",userGameId);
			}
			if (pc != null)
			{
				json.Add("pc",pc);
			}
			if (SubmitPickList != null && SubmitPickList.Count > 0)
			{
				JSONNode jspicks = JSONNode.Parse("[]");
				
			
				
				foreach (SubmitPick submitpick  in  SubmitPickList)
				{
					var jspick = JSONNode.Parse("{}");
					if (submitpick.Slpid != null)
					{
						jspick.Add("slpid",submitpick.Slpid);
					}
					
					JSONNode jspickitems = JSONNode.Parse("[]");
					
					foreach (PickItem item in submitpick.PickItems)
					{
						var jspickitem = JSONNode.Parse("{}");
						jspickitem.Add("ppt",item.Ppt.ToString());
						jspickitem.Add("pt",item.Pt);
						jspickitem.Add("pa",item.Pa.ToString());
						jspickitems.Add(jspickitem);
					}
					
					jspick.Add("pi",jspickitems);
					
					jspicks.Add(jspick);
				}
				
				json.Add("picks",jspicks);
				
			}
			string output = json.ToString();
			// Only the logged text has the token replaced by ***; the returned string keeps it. An
			// empty token skips Replace, which throws on an empty search string.
			PickitUtils.Log("SpotLightPickSubmit : " + (string.IsNullOrEmpty(garsaVikToken) ? output : output.Replace(garsaVikToken, "***")), 300);

			return output;
			
		}

	}

	/// <summary>
	/// PickItems has no setter and starts empty, so callers add to that list rather than replace
	/// it.
	/// </summary>
	public class SubmitPick
	{
		private string slpid;
		
		private List<GarsaVik.GamePlay.PickItem> pickList = new List<GarsaVik.GamePlay.PickItem>();
		
		public string Slpid
		{
			get{return slpid;}
			set{this.slpid = value;}
		}
		
		public List<PickItem> PickItems
		{
			get{return pickList;}
			
		}
	}
	/// <summary>
	/// Called automatically by OnSpotLightItemClick, and callable directly, in which case it sends
	/// the picks collected so far.
	/// </summary>
	public void OnSubmitButtonClick()
	{
		SpotlightSubmitPickRequest input = new SpotlightSubmitPickRequest();
				
		input.garsaVikToken = PlayerPrefs.GetString("SESID");
		
		input.pc = mPickCategory;

		input.userGameId = mUserGameId;

		if (submitpickList != null)
		{
				
			input.SubmitPickList =  submitpickList;
		}



		SubmitPicksRequest(input.ToJson());
		
	}

	// implementation to handle HTTP response for 'spotlight picks submit'
	public void SpotLightSubmitReqListener(HTTPResponse response)
	{
		switch(response.responseStatus)
		{
			
		case ResponseStatus.Success:

			// With no handler, the success path only hides the dialog and the screen stays.
			StatusDialog.Hide();
			// Trigger to refresh 
			if(handler != null)
				{
					handler.SpotlightPicksSubmitted();
					
					Destroy(gameObject);
				}
			
			
			break;
			
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			
			if(response.alertinfo != null)
			{
				// The alert is bound to AlertDialogueListener, so dismissing it loads the game
				// lobby.
				AlertDialogInfo alert = AlertDialogInfo.GetAlertDialogInfo(response, AlertDialogueListener);
				AlertDialog.Create(alert);
			}
			
			StatusDialog.Hide();
			
			break;
			
			
		default:
			
			StatusDialog.Hide();
			
			break;
		}

	}

	
	void AlertDialogueListener(AlertDialogInfo aInfo)
	{
		ViewController.pInstance.LoadView((ViewID)SylaTixtate.GameLobby);

	}
	
	// implementation to handle BacK button action
	public void OnBackBtn()
	{
		
		ViewController.pInstance.LoadView((ViewID)SylaTixtate.GameLobby);
		
	}

	public void OnHelpClose()
	{
		if (_HelpPage != null && _ParentBettingPage != null)
		{
			_HelpPage.SetActive(false);
			_ParentBettingPage.SetActive(true);
		}
	}

	/// <summary>
	/// Example with three pages. The first click on slpid A makes the count 1, hides page 0, shows
	/// page 1, and moves the lit dot from 1 to 2. A repeat click on A raises the count to 2 and
	/// then drops it back to 1, replacing A's pick. Clicking B gives 2 and shows page 2. Clicking C
	/// gives 3, equal to the page count, and submits.
	/// </summary>
	public void OnSpotLightItemClick(string slpid, PickItem splItem)
	{
		mPicksSelected++;
		//check if already answered 
		//remove with matching itemid
		if (submitpickList != null)
		{
			for (int i = 0; i < submitpickList.Count ; i++ )
			{
				var pick = submitpickList[i];
				if (pick.Slpid == slpid)
				{
					submitpickList.Remove(pick);
					mPicksSelected--;
				}
			}
		}
		SubmitPick submitpick = new SubmitPick();
		
		submitpick.Slpid = slpid;
		
		submitpick.PickItems.Add(splItem);
		
		submitpickList.Add(submitpick);
	
		// Once the count reaches the page count, the picks are submitted at once and no page is
		// switched.
		if (mPicksSelected >= SpotLightBettingPages.Count)
		{
			//check if all are answered
			//Submit automatically
			OnSubmitButtonClick();
	
		}
		else
		{
			SpotLightBettingPages[mPicksSelected-1].SetActive(false);
			SpotLightBettingPages[mPicksSelected].SetActive(true);

			IndicatorDots[mPicksSelected].GetComponent<PlayfieldTypePagination>().EnableIndication = false;
			IndicatorDots[mPicksSelected+1].GetComponent<PlayfieldTypePagination>().EnableIndication = true;
		}
	}

	public void OnInfoButtonClick()
	{
		if (_HelpPage != null && _ParentBettingPage != null)
		{
			_ParentBettingPage.SetActive(false);
			_HelpPage.SetActive(true);
		}
	}

	public void OnBreifClose()
	{
		if (_BettingPageBreifPage != null && _ParentBettingPage != null)
		{
			_BettingPageBreifPage.SetActive(false);
			_ParentBettingPage.SetActive(true);

			// Leaving the brief lights dot 1, which goes with page 0.
			IndicatorDots[1].GetComponent<PlayfieldTypePagination>().EnableIndication = true;
			IndicatorDots[0].GetComponent<PlayfieldTypePagination>().EnableIndication = false;

		}
	}

}
