#region
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
#endregion
using GarsaVik.Casino.Slot;

/// <summary>
/// @ module:      ReelHandler
/// @ description: ReelHandler class to handle symbols for each reel and do transition as per spin or stop request made.
/// @ date:        14-May-2013
/// </summary>
public class ReelHandler : AbstractReelHandler
{
	#region ReelComponent
	[System.Serializable]
	public  class ReelComponents
	{ 
		public UIScrollView scrollView;

		public UITable table;

		public UICenterOnChild centerOnChildTable;

		public GameObject prefabSymbol;

		public UITable tablePayline;

		public UITable tableSymbolAnimation;

		public TextAsset symbolTextAsset;

		public AudioClip reelStopSound;
	}
	#endregion

	public ReelComponents _ReelComponents; 

	private List<ISymbol> mViewSymbols = new List<ISymbol> ();
	private List<GameObject> mSymbolGameObjects = new List<GameObject> ();
	private Dictionary<string,GarsaVik.Casino.Slot.Symbol> mSymbolInfoList = new Dictionary<string, GarsaVik.Casino.Slot.Symbol> ();

	private bool mScroll;
	/// <summary>
	/// Only mSymbolMatched starts true; mReelItemCentered starts false.
	/// </summary>
	private bool mReelItemCentered, mSymbolMatched = true;
	/// <summary>
	/// Read every frame in Update while spinning, and changed by Anticipate.
	/// </summary>
	private volatile float mSpinSpeed;
	/// <summary>
	/// Defaults to 3 rows until the reel info sets it.
	/// </summary>
	private int mRows = 3, mSymbolMiddleIndex;
	public GarsaVik.Casino.Slot.Symbol[] _SymbolMap;
	private Coroutine mAnticipateCoroutine;
	private bool mRecoilPending;
	
	/*
	 * @ method      :  Awake
	 * @ description :  creating symbol template
	 * @ pram        : nil
	 * @ return      : nil
	 * */
	private void Awake ()
	{
		InitSymbolInfo ();
	}


	private void InitSymbolInfo ()
	{       
		// Symbol templates come from a JSON array in the text asset. Duplicate SymbolIds make
		// Dictionary.Add throw.
		if (_ReelComponents.symbolTextAsset != null && !string.IsNullOrEmpty (_ReelComponents.symbolTextAsset.text)) {
			JSONNode node = JSONNode.Parse (_ReelComponents.symbolTextAsset.text);
			var array = node.AsArray;
			if (array != null && array.Count > 0) {
				//create symbol templates
				_SymbolMap = new GarsaVik.Casino.Slot.Symbol[array.Count];
				for (int iter = 0; iter < array.Count; iter++) {
					var symbolInfo = GarsaVik.Casino.Slot.Symbol.Parse (array [iter].ToString ());
					_SymbolMap [iter] = symbolInfo;
					mSymbolInfoList.Add (symbolInfo.SymbolId, symbolInfo);
				}
			}
		}
	}


	/*
	 * @ method      :  SetAsset
	 * @ description :  Setting data to reel
	 * @ param       : reel info
	 * @ return      : nil
	 * */
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		// A null target, a null dataList or an empty dataList throws.
		if (target == null || dataList == null || dataList.Length == 0) {
			throw new ArgumentNullException ();
		}
		if (dataList != null && dataList.Length > 0) {	
			for (int iter = 0; iter < dataList.Length; iter++) {		
				var obj = dataList[iter];
				if (obj is GarsaVik.Casino.Slot.ReelInfo )
				{
					var info =  obj as GarsaVik.Casino.Slot.ReelInfo;
					mRows = info.Rows;
					for (int j = 0; j < info.ReelSymbolStrings.Count; j++) {
						GameObject item = null;
						Symbol symbol = null;

						// The first unknown symbol id stops the build, so the reel keeps only the
						// symbols before it, and indices after that point are missing.
						if(mSymbolInfoList.TryGetValue(info.ReelSymbolStrings[j],out symbol)){
							item = NGUITools.AddChild (_ReelComponents.table.gameObject, _ReelComponents.prefabSymbol);
							item.gameObject.name = j.ToString ();
							mSymbolGameObjects.Add (item);
							item.GetComponent<GarsaVik.Asset.AssetParser> ().SetAsset <ReelHandler> (this,symbol);
						} else {
							mSymbolMatched = false;
							JalvabexUtils.Log("NO SPRITE ASSOCIATED FOR :" +info.ReelSymbolStrings[j], 300);
							break;
						}
					}

					// Asks the table to lay out the new children.
					_ReelComponents.table.repositionNow = true;
					mSymbolMiddleIndex = info.MiddleIndex;
				}
			}
		}
	}

	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null,object obj3 = null)
	{
	}
	
	/*
	 * @ method      :  Reset
	 * @ description :  To initialise AssetDB
	 * @ return      : nil
	 * */
	public override void Reset ()
	{
	}

	/*
	 * @ method      :  DeInit
	 * @ description :  To initialise AssetDB
	 * @ return      : nil
	 * */
	public override void DeInit ()
	{
	}

	
	/*
	 * @ method      :  ReelItem
	 * @ description :  inteface method to get the item in this reel
	 * @ pram        : nil
	 * @ return      : ISymbol
	 * */
	public override ISymbol ReelItem (int rowId)
	{
		// Row ids start at 1. Valid only after SetMiddleIndex has filled mViewSymbols.
		return mViewSymbols [rowId - 1];
	}

	/*
	 * @ method      :  PaylineParent
	 * @ description :  inteface method to get the item for payline
	 * @ pram        : nil
	 * @ return      : GameObject
	 * */
	public override GameObject PaylineParent (int rowId)
	{
		List<Transform> children = _ReelComponents.tablePayline.GetChildList ();
		GameObject paylineParent = children [rowId - 1].gameObject;
		
		return paylineParent;
	}

	/*
	 * @ method      :  SymbolAnimationParent
	 * @ description :  inteface method to get the item for animation
	 * @ pram        : nil
	 * @ return      : GameObject
	 * */
	public override GameObject SymbolAnimationParent (int rowId)
	{
		List<Transform> children = _ReelComponents.tableSymbolAnimation.GetChildList ();
		GameObject symbolAnimationParent = children [rowId - 1].gameObject;
		
		return symbolAnimationParent;
	}

	/*
	 * @ method      :  Spin
	 * @ description :  inteface method to start spin this reel
	 * @ pram        : nil
	 * @ return      : nil
	 * */
	public override void Spin ()
	{	
		mSpinSpeed = ConfigureSlotTheme.Instance.defaultSpinSpeed;
		mReelItemCentered = false;
		// A small backward scroll, then spinning starts 0.2 s later to give a recoil effect.
		_ReelComponents.scrollView.Scroll(-0.4f);
		mRecoilPending = true;
		StartCoroutine("SpinRecoilEffect");	
	}

	private IEnumerator SpinRecoilEffect()
	{
		yield return new WaitForSeconds(.2f);
		mRecoilPending = false;
		DoSpin = true;
	}
	
	/*
	 * @ method      :  Stop
	 * @ description :  inteface method to stop spin this reel with animation or immediately
	 * @ pram        :
	 *		param1   : int - middle index of symbol list given by server 
	 *		param2   : string - id of middle symbol
	 *		param3   : bool - anticipage if needed
	 *		param4   : bool - stop spin immediately
	 * @ return      : nil
	 * */ 
	public override void Stop (int mIndex, string symbolId, bool anticipate = false, bool stopImmediate = false)
	{
		// Anticipation runs only when the stop is not immediate. Any other stop cancels a running
		// anticipation first.
		if (!stopImmediate && anticipate == true) {
			mAnticipateCoroutine = StartCoroutine (Anticipate (mIndex, symbolId));
		} else {
			StopCoroutine ("SpinRecoilEffect");
			mRecoilPending = false;
			if (mAnticipateCoroutine != null) {
				StopCoroutine (mAnticipateCoroutine);
				mAnticipateCoroutine = null;
			}
			DoSpin = false;
			if (stopImmediate) {
				// An immediate stop marks the reel centered at once instead of waiting for the
				// centering callback.
				mReelItemCentered = true; 
			} 
			SetMiddleIndex (mIndex, symbolId);
		}
		
	}
	
	/*
	 * @ method      :  IsStopped
	 * @ description :  inteface method to get the status of spinning
	 * @ pram        : nil 
	 * @ return      : bool - spinning status
	 * */
	public override bool IsStopped ()
	{
		// A reel still in its recoil counts as spinning, so a stop that comes first stops it.
		return !DoSpin && !mRecoilPending;
	}

	/*
	 * @ method      :  IsReelItemCentered
	 * @ description :  inteface method to get the status of symbol middle, after stop
	 * @ pram        : nil 
	 * @ return      : bool - symbol middle status
	 * */	  
	public override bool IsReelItemCentered ()
	{
		return mReelItemCentered;
	}

	/*
	 * @ method      :  IsSymbolMatched
	 * @ description :  inteface method to get the status of symbol match after stop
	 * @ pram        : nil 
	 * @ return      : bool - symbol matched status
	 * */
	public override bool IsSymbolMatched ()
	{
		return mSymbolMatched;
	}

	/*
	 * @ method      :  Clear Animation
	 * @ description :  inteface method to clear animations on this reel
	 * @ pram        : nil 
	 * @ return      : nil
	 * */
	public override void ClearAnimation ()
	{
		if (_ReelComponents.tablePayline != null) {
			List<Transform> PaylineChildren = _ReelComponents.tablePayline.GetChildList ();
			for (int iter=0; iter< PaylineChildren.Count; iter++) {
				NGUITools.DestroyChildren (PaylineChildren[iter].transform);
			}
		}
		if (_ReelComponents.tableSymbolAnimation != null) {
			List<Transform> SymbolAnimationChildren = _ReelComponents.tableSymbolAnimation.GetChildList ();
			for (int iter=0; iter< SymbolAnimationChildren.Count; iter++) {
				NGUITools.DestroyChildren (SymbolAnimationChildren[iter].transform);
			}
		}
	}

	/*
	 * @ method      :  DoSpin (Getter)
	 * @ description :  to get the rolling status of this reel
	 * @ pram        : nil 
	 * @ return      : bool - rolling status
	 * */
	private bool DoSpin {
		get {
			return mScroll;
		}
		set {
			mScroll = value;
			// Every set blurs or unblurs all symbols. Setting it to false also plays the stop
			// sound, even if the reel was already stopped.
			StartCoroutine (Blur (mScroll));
			if (!value) {				
				SoundManager.instance.PlaySingle (_ReelComponents.reelStopSound);
			}
		}
	}
	
	private IEnumerator Blur (bool doBlur)
	{
		if (_ReelComponents.table != null) {			
			// Inactive children are included.
			ISymbol[] symbols = _ReelComponents.table.GetComponentsInChildren<ISymbol> (true);
			foreach (var symbol in symbols) {
				symbol.Blur = doBlur;
			}
		}
		yield return null;
	}

	private IEnumerator Anticipate (int mIndex, string symbolId)
	{
		float maxAnticipationSpeed = ConfigureSlotTheme.Instance.defaultSpinSpeed + ConfigureSlotTheme.Instance.boostSpinSpeed;
		float anticipateWaitSeconds = ConfigureSlotTheme.Instance.defaultAnticipateWaitSeconds;
		// This always comes to 0.5 when the wait is non-zero. With a zero wait it is NaN, but the
		// loop then never runs.
		float speedUpFactor = (anticipateWaitSeconds / (anticipateWaitSeconds * 2));
		// Slows down by 10% of the boost on each step.
		float speedDownFactor = ConfigureSlotTheme.Instance.boostSpinSpeed * 0.1f;
		bool IsSpeedUp = true;

		while (anticipateWaitSeconds > 0) {
			float waitTime = 0.0f;
			if (IsSpeedUp == true) {
				waitTime = 0.1f;
				mSpinSpeed += (speedUpFactor);
				if (mSpinSpeed >= maxAnticipationSpeed) {
					// At top speed, it holds until half the configured wait is left, then slows in
					// 0.1 s steps. For a 2 s wait, the speed-up and hold use the first second and
					// the slow-down uses the second.
					waitTime = anticipateWaitSeconds - (ConfigureSlotTheme.Instance.defaultAnticipateWaitSeconds / 2);
					IsSpeedUp = false;
				}
			} else {
				waitTime = 0.1f;
				mSpinSpeed -= speedDownFactor;
			}
			yield return new WaitForSeconds (waitTime);
			anticipateWaitSeconds -= waitTime;
		}
		DoSpin = false;
		SetMiddleIndex (mIndex, symbolId);
	}

	private void SetMiddleIndex (int mIndex, string symbolId)
	{
		// An index past the built symbols is logged, and the reel does not move.
		if(mIndex > mSymbolGameObjects.Count-1)
		{
			JalvabexUtils.Log("Physical reel value is less than the middle index, server issue", 300);
			return;
		}
		_ReelComponents.centerOnChildTable.CenterOn (mSymbolGameObjects[mIndex].transform);

		if (!string.IsNullOrEmpty (symbolId)) {
			if (mSymbolGameObjects [mIndex].GetComponent<ISymbol> ().Id == symbolId) {
				mSymbolMatched = true;
			} else {
				mSymbolMatched = false;
			}
		}
		
		// Middle row position is rows/2 rounded up: 3 rows give 2, so rows start at mIndex-1.
		int middleIndexPosition = (int)Math.Ceiling ((mRows / (double)2));
		int mStartIndex = mIndex - (middleIndexPosition - 1);
		// Populate play field view with result symbols
		mViewSymbols.Clear ();
		for (int i = 0; i < mRows; i++) {
			// Wraps around the reel strip. An index of -1 becomes the last symbol, so results at
			// the strip ends take their neighbours from the other end.
			if (mStartIndex >= mSymbolGameObjects.Count) {
				mStartIndex -= mSymbolGameObjects.Count;
			}
			if (mStartIndex < 0) {
				mStartIndex += mSymbolGameObjects.Count;
			} 
			mViewSymbols.Add (mSymbolGameObjects [mStartIndex].GetComponent<ISymbol> ());	
			mStartIndex++;
		}
	}

	private void OnReelItemCentered ()
	{
		mReelItemCentered = true;
	}

	private void Start ()
	{
		StartCoroutine (Delay ());
	}

	/// <summary>
	/// Waits briefly so the reel can be built first, then hooks the centering callback and centers
	/// on the initial middle index.
	/// </summary>
	private IEnumerator Delay ()
	{
		yield return new WaitForSeconds (0.001f);
		_ReelComponents.centerOnChildTable.onFinished = OnReelItemCentered;
		SetMiddleIndex (mSymbolMiddleIndex, string.Empty);	
	}

	//Update
	private void Update ()
	{
		if (DoSpin) {
			_ReelComponents.scrollView.Scroll (mSpinSpeed);
		}
	}
}
