/*
 * Popup component that fills the payout tab from a PayoutSchedule and routes tab clicks back to
 * the ProjectedPayout that created it. SetAsset expects, in order, the schedule, the header
 * GameEvent, the UserGame and the owning GameObject. It writes the description and payout type
 * only when they are non-empty, then adds one row per payout, passing the currency symbol and an
 * odd-row flag. Each tab handler returns early when its panel is already active; otherwise it asks
 * the owner to fetch again, and the owner rebuilds this popup's tables.
 */
using System;
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.GameData;

public class ProjectedPayoutPopupHandler : AssetParser
{
	[HideInInspector]public UserGame currUGame;
	/// <summary>
	/// The owning GameObject; it must carry a ProjectedPayout component, because both tab handlers
	/// fetch it.
	/// </summary>
	[HideInInspector]public GameObject payOutItem;
	[HideInInspector]public GameEvent gameHeaderData;
	
	

	//Team Label
	private TeamLabel _HomeTeam;
	private TeamLabel _AwayTeam;
	private DateTimeLabel _GameBeginDate;
	private DateTimeLabel _GameBeginTime;

	
	[Serializable]
	public class PayOutPopUpContents
	{
		public GameObject payoutListItem;
		public GameObject playerListItem;		
		public UIButton payOutBtn;
		public UIButton playerBtn;
		public TweenColor payOutTween;
		public TweenColor playerTween;
		public UILabel headerTitle;
		public UITable payOutTable;
		public UITable playerTable;
		public UILabel description;
		public UILabel payouttype;
		public UILabel playerJoined;		
		public GameObject _payOutParent;
		public GameObject _playerParent;
		public TeamHeaderItem teamHeader;
	}	

	public PayOutPopUpContents _payOutContents;
	
	
	

	public override void SetAsset <T> (T target, params System.Object[] dataList)
	{
		ProjectedPayout.PayoutSchedule ps = new ProjectedPayout.PayoutSchedule ();		
		ps = (dataList [0] as ProjectedPayout.PayoutSchedule);
		gameHeaderData = dataList[1] as GameEvent; 
		currUGame = dataList [2] as UserGame;
		payOutItem = dataList[3] as GameObject;
		if(gameHeaderData != null)
			_payOutContents.teamHeader.SetAsset (this, gameHeaderData);
		if(ps !=null){
		if(!String.IsNullOrEmpty(ps.Description))
		   _payOutContents.description.text = ps.Description;
		if(!String.IsNullOrEmpty(ps.PayOutType))
		  _payOutContents.payouttype.text = ps.PayOutType;
		}

		// Rows are only appended here; the owner clears the table before calling when the popup is
		// reused.
		if (ps != null && ps.Payouts != null && ps.Payouts.Count > 0) {
			bool odd = false;
			for (int i = 0; i < ps.Payouts.Count; i++) {
				if (IsOdd (i))
					odd = true;					
				GameObject gos = NGUITools.AddChild (_payOutContents.payOutTable.gameObject,_payOutContents.payoutListItem);
				gos.GetComponent <AssetParser> ().SetAsset (this,ps.Payouts [i], ps.CurrencySymbol, odd);
				odd = false;
			}
			
		}
		
		// Laid out immediately, even when no rows were added.
		_payOutContents.payOutTable.Reposition ();
	}
	
	
	private bool IsOdd (int value)
	{
		return ((value % 2) == 0) ? false : true;
	}
		
	public override  void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{		
		
	}		
	
	public override void Reset ()
	{
	}

	public override  void DeInit ()
	{
	}
	
	void Start ()
	{
		
	}
	

	public void OnClickPlayers ()
	{
		if (_payOutContents._playerParent.activeSelf)
			return;
		payOutItem.GetComponent<ProjectedPayout>().GetPlayerList(currUGame);
	}
	
	public void OnClickPayOut ()
	{
		if (_payOutContents._payOutParent.activeSelf)
			return;
		payOutItem.GetComponent<ProjectedPayout>().GetPayoutSchedule(currUGame);
	}
	
	public void OnclickClose ()
	{
		NGUITools.Destroy (this.gameObject);
	}
}
