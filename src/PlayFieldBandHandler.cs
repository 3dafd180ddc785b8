/*
 * Builds and drives one collapsible band of the play field, which holds a table of ring items, one
 * for each pick spot. SetAsset reads a mixed list: an int tag, a GameObject root for the info
 * popup, team colours, an icon path, the band data that builds the rings, and a click handler. Its
 * order matters, because the root and icon entries read the band data set earlier. Expand and
 * collapse clicks are passed to the click handler and locked until OnBandExpandOrCollapseFinished.
 * Stakes go to the ring for a position, while a running total is shown as a coin on the band when
 * it is closed. Open and close calls go out to every ring through one multicast delegate.
 */
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayFieldBandHandler : AssetParser
{
	[System.Serializable]
	public class BandComponents{
		public UIButton btnBand; // band click buttons
		public GameObject bandTweensParent; // band tween group tarnsform
		public TweenRotation tweenChevron; // chevron rotation
		public UITable[] tableForRings;
		public UILabel labelBandTitle;
		public UISprite spriteBandIcon;
		public UIButton btnBandInfo;
		public GameObject prefabBandInfo;
		public UISprite spriteHomeTeamFlag, spriteAwayTeamFlag;
		public BandColumn[] bandColumns; // Prefab and offset for all columns
		public LazyLoader bandIcon;

		[Header("UI Tween List")]
		public TweenScale ExpandTween;
		public TweenRotation ChevronRotation;
		[Header("Anchors")]
		public UISprite bandAnchor;
		public UISprite ringAnchor;
		[Header("Tracking Coin Variables")]
		public GameObject trackCoinParent;
		[Header("Band Icon Sprites")]
		public IconList _iconSprites;
		public string variant;
	}

	[Serializable]
	public class IconList
	{
		public string Goal;
		public string GamePressure;
		public string MostDangerousPlayer;
		public string AttackRating;
		public string DefensiveRoughness;
		public string PlayerPicks;
	}

	[Serializable]
	public class BandColumn{
		/// <summary>
		/// Indexed by the number of columns minus one; the two-column entry needs two prefabs,
		/// chosen by whether the column id is odd.
		/// </summary>
		public GameObject[] prefab; // Column prefab for band shape
		public float offsetX;
		public float offsetY;
	}

	public BandComponents _bandComponents;

	[HideInInspector]
	public bool isCurrentBand = false;
	UITable mBandTable;
	public GameObject _rewardAnimationPrefab;
	public GameObject _coinanimationPrefab;
	public GameObject _lostAnimationPrefab;
	public GameObject _InfoPopUpPrefab;

	bool isBandOpen;
	int clickCount = 0;
	bool tweenInProgress = false;
	/// <summary>
	/// Running sum of stakes across the band's spots; it only grows until Reset or a band rebuild
	/// sets it back to zero.
	/// </summary>
	double totalPickAmount = 0.00;
	GameObject uiRoot;
	public delegate void SetRingsDelegate(bool isEnable);
	/// <summary>
	/// Holds the SetRings method of each ring built by the latest SetAsset call; it is cleared at
	/// the start of SetAsset and in DeInit.
	/// </summary>
	SetRingsDelegate mSetRingDelegateListener;
	PlayFieldBand pfBand;
	IBandClickEventHandler bandClickEventHandler;

	/// <summary>
	/// Ring handlers keyed by pick position, so that stakes and results can be routed to a single
	/// ring.
	/// </summary>
	Dictionary<string, PlayFieldRingHandler> mPlayFieldRingHandlers = new Dictionary<string, PlayFieldRingHandler>();
	private BetAnimation betAnimationHandler;
	private double totalPickScore;

	public PlayFieldBand PlayFieldBandInfo
	{
		get
		{
			return pfBand;
		}
	}


	// Use this for initialization
	public void Start()
	{
	}

	/// <summary>
	/// Only plays the tweens forward; passing false does nothing, and collapsing is done in
	/// ResetTweens.
	/// </summary>
	public void PlayBandTweens(bool doPlay)
	{
		if (doPlay)
		{
			_bandComponents.ExpandTween.Play(true);
			_bandComponents.ChevronRotation.Play(true);
		}
	}

	public override void SetAsset<T>(T target, params object[] dataList)
	{
		mSetRingDelegateListener = null;
		
		// The delegate is already cleared before this check throws, so a rejected call still
		// detaches all rings.
		if (target == null || dataList == null || dataList.Length <= 0) 
		{
			throw new ArgumentNullException();
		}

		// Stays -1 unless an int comes before the band data in the list, because it is passed on
		// while that data is being handled.
		int whatToren = -1;
		for (int i=0; i<dataList.Length; i++)
		{
			object obj = dataList[i];
			if (obj == null) 
			{
				continue;
			}
			if (obj is int){
				whatToren = (int)obj;
			}
			if (obj is GameObject){
				uiRoot = obj as GameObject;
				EventDelegate del = new EventDelegate(this,"OnClickBandInfo");
				// Reads pfBand, so the band data must come from an earlier call or an earlier
				// entry in the list.
				del.parameters[0].value=pfBand.bInfo;
				del.parameters[1].value=uiRoot;
				del.parameters[2].value=pfBand.name;
				EventDelegate.Add(_bandComponents.btnBandInfo.onClick,del);
			}
			
			if(obj is string[]){
				string[] teamsColor = obj as string[];
				// Index 0 colours the away flag and index 1 colours the home flag.
				if(_bandComponents.spriteAwayTeamFlag!=null)_bandComponents.spriteAwayTeamFlag.color = PickitUtils.HexToColor(teamsColor[0]);
				if(_bandComponents.spriteHomeTeamFlag!=null)_bandComponents.spriteHomeTeamFlag.color = PickitUtils.HexToColor(teamsColor[1]);
			}
			
			if (obj is string) {
				string spirtePath = obj as string;
				// The given path is a prefix to which the band's image name is appended.
				_bandComponents.bandIcon.SetAsset (this, spirtePath+pfBand.bimg);
			}

			// The band is built only when at least one ring table is assigned; only the first one
			// is used.
			if (obj is PlayFieldBand && _bandComponents.tableForRings != null && _bandComponents.tableForRings.Length > 0) {
				IPlayFieldBandActionListener iPlayFieldBandActionListener = target as IPlayFieldBandActionListener;
				pfBand = obj as PlayFieldBand;
				_bandComponents.labelBandTitle.text = pfBand.name;
				if(pfBand.tn != null && pfBand.tn.Length > 0){
					_bandComponents.labelBandTitle.text += " - "+ pfBand.tn;
				}

				mBandTable = _bandComponents.tableForRings[0];
				mBandTable.columns = pfBand.cc;

				// Padding is set only when an offset exists for this column count; otherwise the
				// table keeps its current padding.
				if (pfBand.cc <= _bandComponents.bandColumns.Length) {
					mBandTable.padding = new Vector2 (_bandComponents.bandColumns [pfBand.cc - 1].offsetX, _bandComponents.bandColumns [pfBand.cc - 1].offsetY);
				}

				mPlayFieldRingHandlers.Clear ();
				// Rebuilding starts the stake total at zero and then adds the stake of every ring
				// built.
				totalPickAmount = 0.00d;
				string adjacentPickPositions = string.Empty;
				int totalPlate = 0;
				if (pfBand.pickInfo != null) {
					totalPlate = pfBand.pickInfo.Count;
				}
				for(int pickInfCnt = 0; pickInfCnt < totalPlate; pickInfCnt++)
				{
					GameObject g = null;
					PickInfo info = pfBand.pickInfo[pickInfCnt];
					// A column count with no entry in bandColumns skips every spot, so no rings
					// are built.
					if(_bandComponents.bandColumns.Length < pfBand.cc)
					{
						PickitUtils.Log("Columns "+pfBand.cc.ToString()+" is not supported",300);
						
						continue;
					}
					GameObject prefab=null;
					switch (pfBand.cc)
					{
					case 1: 
						prefab = _bandComponents.bandColumns [pfBand.cc - 1].prefab[0];//single column
						break;
					case 2: 
						// Odd column ids use the second prefab and even ids the first, for example
						// id 3 uses index 1 and id 4 uses index 0.
						prefab = _bandComponents.bandColumns [pfBand.cc - 1].prefab[IsOdd(info.cid)];//skiped column
						break;
					case 3:
						prefab = _bandComponents.bandColumns [pfBand.cc - 1].prefab [0]; //3 column
						break;
					}
					
					if (prefab != null) {
						g = NGUITools.AddChild (mBandTable.gameObject, prefab);
						// Named as row id dot column id, and the alphabetic sort below orders the
						// rings by this name.
						g.name = info.rid.ToString () + "." + info.cid.ToString ();
						PlayFieldRingHandler prfHandler = g.GetComponent<PlayFieldRingHandler> ();
						prfHandler.SetAsset (iPlayFieldBandActionListener, info);
						mSetRingDelegateListener += prfHandler.SetRings;
						// Dictionary.Add throws on a repeated position, so each position may
						// appear only once in a band.
						mPlayFieldRingHandlers.Add (info.ppos, prfHandler);
						// Positions are joined with no separator; an empty result means no ring
						// was built, and then the listener is not notified.
						adjacentPickPositions = adjacentPickPositions + info.ppos;
						totalPickAmount += info.tpa;
					}
				}
				if (totalPickAmount > 0) {
					SetCoinOnBand (totalPickAmount);
				}
				
				if (adjacentPickPositions.Length > 0) {
					iPlayFieldBandActionListener.SetPlayFieldBandHandler (whatToren, adjacentPickPositions, this);
				}
				mBandTable.sorting = UITable.Sorting.Alphabetic;
				mBandTable.Reposition ();
				PlayBandTweens (pfBand.isExpanded);
				// A band that starts expanded counts as already opened.
				if (pfBand.isExpanded) {
					clickCount++;
					isBandOpen = true;
				}
			}
			
			if(obj is IBandClickEventHandler){
				bandClickEventHandler = obj as IBandClickEventHandler;				
			}		
		}
	}
	
	public void OnClickBandInfo(string desc,GameObject parent,string title){
		if (!string.IsNullOrEmpty (desc) && parent != null) {
			GameObject bandInfo=null;
			bandInfo = NGUITools.AddChild(parent, _InfoPopUpPrefab);
			bandInfo.GetComponent<PlayFieldBandInfoPopup>()._description.text = desc;
			bandInfo.GetComponent<PlayFieldBandInfoPopup>()._title.text = title;
		}
	}
	int IsOdd(int value)
	{
		return  value % 2;
	}

	public void OnBandExpandorCollapseListener()
	{
		// Ignores clicks while a tween runs; the lock is released in
		// OnBandExpandOrCollapseFinished.
		if(tweenInProgress){
			return;
		}
		UITable parent = transform.parent.GetComponentInChildren<UITable> ();
		List<Transform> children = new List<Transform> ();
		if(isBandOpen)
		{
			// The handler may refuse the click; if it accepts a collapse, the band coin is shown
			// here, while isBandOpen is cleared in ResetTweens.
			if(bandClickEventHandler != null && bandClickEventHandler.OnBandExpandOrCollapseButtonClick(this, false))
			{
				tweenInProgress=true;
				if (totalPickAmount > 0) {
					SetCoinOnBand (totalPickAmount);
				} 
			}
		}
		else
		{
			if(bandClickEventHandler != null && bandClickEventHandler.OnBandExpandOrCollapseButtonClick(this, true))
			{
				tweenInProgress=true;
				isBandOpen = true;
				// Expanding hides the band coin and shows the ring table.
				_bandComponents.trackCoinParent.SetActive(false);
				mBandTable.gameObject.SetActive(true);					
                if (Constants.IsDemoGamePlay)
                {
                    OnBoardViewController.ShowOnBoard(OnBoardViewId.ExpandBand, -1, true);
                }
			}
		}
	}

	void SetCoinOnBand(double pickAmount){
		// The coin animation is made once and then reused, and each call shows the new total.
		if (betAnimationHandler == null ) {
			GameObject animation = NGUITools.AddChild (_bandComponents.trackCoinParent, _coinanimationPrefab);
			betAnimationHandler = animation.GetComponent<BetAnimation> ();
		}

		betAnimationHandler.SetAsset<PlayFieldBandHandler> (this, pickAmount);
		if (_bandComponents.trackCoinParent != null) {
			_bandComponents.trackCoinParent.SetActive (true);
		}
	}

	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
		PickitUtils.Log("",300);
	}

	public bool IsBandOpened{
		get{
			return isBandOpen;
		}
	}

	public void SetPickAmount(string pp,double pa)
	{
		PlayFieldRingHandler playFieldRingHandler = null;
		// Unknown positions are ignored. When the band is closed, the band coin also shows the new
		// total; for example, a total of 5 plus a stake of 2 shows 7.
		if (mPlayFieldRingHandlers.TryGetValue (pp, out playFieldRingHandler)) {
			totalPickAmount += pa;
			if (isBandOpen) {
				playFieldRingHandler.SetCoin (pa, true);
			} else {
				playFieldRingHandler.SetCoin (pa, false);
				SetCoinOnBand(totalPickAmount);
			}
		}
	}

	public double PickScore {
		get {
			return totalPickScore;
		} set{
			totalPickScore = value;
		}
	}

	public void ShowPickResult(string pp, double ps)
	{
		if (!isBandOpen)
		{
			// A score of zero counts as a loss and plays the loss animation.
			if (ps > 0.0f)
			{
				GameObject prefab = null;
				if (_bandComponents.trackCoinParent != null)
				{
					prefab = NGUITools.AddChild (_bandComponents.trackCoinParent, _rewardAnimationPrefab);
				}
			}
			else
			{
				GameObject prefab = null;
				if (_bandComponents.trackCoinParent != null)
				{
					prefab = NGUITools.AddChild (_bandComponents.trackCoinParent, _lostAnimationPrefab);
				}
			}
		}
		else
		{
			// When the band is open, the result goes only to the ring for that position.
			PlayFieldRingHandler playFieldRingHandler = null;
			if (mPlayFieldRingHandlers.TryGetValue (pp, out playFieldRingHandler)) 
			{
				playFieldRingHandler.ShowReward(ps);
			}
		}
	}

	public void PickOpen()
	{
		if (mSetRingDelegateListener != null)
		{
			mSetRingDelegateListener(true);
		}
	}

	public void PickClosed()
	{
		if (mSetRingDelegateListener != null && mSetRingDelegateListener.GetInvocationList().Length > 0) 
		{
			mSetRingDelegateListener (false);		
		}
	}

	public override void Reset()
	{
		// The ring handlers are kept, so later stakes can still be routed after the reset.
		totalPickAmount = 0.00d;
		_bandComponents.trackCoinParent.SetActive (false);
		PlayFieldRingHandler playFieldRingHandler = null;
		foreach (string key in mPlayFieldRingHandlers.Keys) {
			if (mPlayFieldRingHandlers.TryGetValue (key, out playFieldRingHandler)) 
			{
				playFieldRingHandler.Reset ();
			}

		}
	}
	
	public override void DeInit()
	{
		mSetRingDelegateListener = null;
		// Destroys the ring objects, while their handlers stay in the dictionary until the next
		// band build clears it.
		NGUITools.DestroyChildren (_bandComponents.tableForRings [0].transform);
	}

	public void OnBandExpandOrCollapseFinished() {
		tweenInProgress=false;
		if(bandClickEventHandler != null)
		{
			bandClickEventHandler.OnBandExpandOrCollapseFinished(this, IsBandOpened);
		}
	}

	public void ResetTweens()
	{
		// Plays the tweens backward only if the band is open, then shows the stake total on the
		// band coin.
		if (isBandOpen) {
			_bandComponents.ExpandTween.Play (false);
			_bandComponents.ChevronRotation.Play (false);
			isBandOpen=false;
			clickCount = 0;
			if (totalPickAmount > 0) {
				SetCoinOnBand (totalPickAmount);
			} 
		}
	}

	void OnDestroy(){
	}
}
