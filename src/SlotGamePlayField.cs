/*
 * Builds and runs a slot machine playfield. On Start it reads each payline's cell list from a JSON
 * text asset, maps symbol ids to animation prefabs and sets the debug speed slider. FillPlayField
 * creates one reel child for each reel in the response and reports "loadSuccess" or "loadFail" to
 * the listener. StartSpin starts the reels one after another. StopSpin starts a coroutine that
 * waits until all reels have started, then stops them in order and reports the result. A clean
 * stop with wins starts a looping payline animation, which the kept coroutine handles let a later
 * spin or redraw cancel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using GarsaVik.Casino.Slot;

/// <summary>
/// Slot g play field.
/// playfield instantiates mReels
///             |- Reel 0
///                     |- Symbol 0
///                     |- Symbol 1
///             |- Reel 1
///                     |- Symbol 0
///                     |- Symbol 1
/// </summary>
public class SlotGamePlayField : AbstractSlotGamePlayField
{

	/// <summary>
	/// Inspector settings for the playfield. StopReels indexes prefabAnticipationList by reel
	/// index, so entry n belongs to reel n.
	/// </summary>
	[System.Serializable]
	public class ConfigPlayfield
	{		
		// links to draw lines
		public DrawLines drawLines;
		public TextAsset paylineData;
		public GameObject[] prefabAnticipationList;
	}

	/// <summary>
	/// Holds one payline. Its cells are filled from JSON at Start. DrawPayline looks a container up
	/// at position id minus one, so the array must be ordered by payline id starting at 1.
	/// </summary>
	[System.Serializable]
	public struct PaylineDataContainer
	{
		public int id;
		public GameObject prefab;
		public List<PayLine> cells; // row, reel no
	}

	/// <summary>
	/// Maps a symbol id to the animation prefab placed over that symbol when its cell is
	/// highlighted on a win.
	/// </summary>
	[System.Serializable]
	public struct SymbolData
	{
		public string id;
		public GameObject prefab; 
	}


	/// <summary>
	/// A debug slider and the label that shows its value.
	/// </summary>
	[System.Serializable]
	public struct DebugSlider{
		public UISlider slider;
		public UILabel  label;
	}

	// member variables
	public ConfigPlayfield _ConfigPlayfield;

	public DebugSlider _sliderReelSpeed;
	public DebugSlider _sliderAntiTime; 
	public DebugSlider _sliderSpedDelta;

	// mutable member variables
	private float  mStopDelayBetweenReels;
	/// <summary>
	/// Copied from the theme at every StartSpin. An immediate stop sets both to zero, and a symbol
	/// mismatch sets the gap between reels to zero.
	/// </summary>
	private float  mReelStopDelay;

	public PaylineDataContainer[] _PaylineContainersList;
	public SymbolData[] _SymbolData;

	/// <summary>
	/// Built from _SymbolData at Start. Dictionary.Add throws on a repeated id.
	/// </summary>
	private Dictionary<string, SymbolData> mSymbolDictionary = new Dictionary<string, SymbolData>();
	private IPlayFieldActionsListener mPlayFieldActionListeners;
	/// <summary>
	/// Kept in step with mReels. Only the debug speed slider reads it.
	/// </summary>
	private List<ReelHandler> reelHandlerList = new List<ReelHandler>();

	Coroutine coroutineReelStop;
	Coroutine mCoroutinePaylineAndAnimation;
	/// <summary>
	/// Stays true while SpinReels is still starting reels. StopReels waits on it so that no reel is
	/// stopped before it has started.
	/// </summary>
	private bool mIsStartingReels;

	// Use this for initialization
	void Start()
	{
		InitPaylineInfo ();
		InitSymbolInfo ();
		InitSlider ();

	}

	private	void InitPaylineInfo()
	{
		// The asset must contain plInfo.pl as an array whose entries each hold a payline array of
		// cells.
		JSONNode mJsonData = JSON.Parse(_ConfigPlayfield.paylineData.text);
		JSONArray _jsonPayLineInfoArray = mJsonData["plInfo"]["pl"].AsArray;

		// Payline cells are loaded only when the inspector has exactly one container per JSON
		// payline. On any mismatch the containers keep whatever cells they already had.
		if (_PaylineContainersList.Length == _jsonPayLineInfoArray.Count) {
			for (int i = 0; i < _PaylineContainersList.Length; i++) {
				_PaylineContainersList [i].cells = new List<PayLine> ();
				JSONArray tempPayline = _jsonPayLineInfoArray [i] ["payline"].AsArray;
				for (int j = 0; j < tempPayline.Count; j++) {
					// Each JSON cell is turned back into text and handed to PayLine.Parse.
					_PaylineContainersList [i].cells.Add (PayLine.Parse(tempPayline [j].ToString()));
				}
			}
		}
	}

	private void InitSlider()
	{
		if(ConfigureSlotTheme.Instance!=null)
		{
			_sliderReelSpeed.slider.value = ConfigureSlotTheme.Instance.defaultSpinSpeed;	
			// The label shows the speed times ten, the inverse of the 0.1 factor in
			// OnReelSliderChanged. For example, 0.25 shows as "2.5".
			_sliderReelSpeed.label.text   = ( ConfigureSlotTheme.Instance.defaultSpinSpeed * 10 ).ToString();
		}
	}

	private void InitSymbolInfo()
	{
		if (_SymbolData != null && _SymbolData.Length > 0) {
			for (int i = 0; i < _SymbolData.Length; i++) {
				SymbolData tempValue = _SymbolData [i];
				mSymbolDictionary.Add (tempValue.id, tempValue);
			}
		}
	}


	public override void SetPlayfieldActionListener(IPlayFieldActionsListener listener)
	{
		mPlayFieldActionListeners = listener;
	}

	public override void FillPlayField<T>(T playfieldData)
	{
		if (!(playfieldData is SlotGameResponse)) throw new System.InvalidCastException();

		SlotGameResponse SlotGameResponse = ( playfieldData as SlotGameResponse);

		// Reels are built only when the response has exactly the theme's reel count. Otherwise
		// nothing is created and the listener is not told anything.
		if ( ( SlotGameResponse != null) &&
		     (_PlayFieldComponents.gridReels != null) &&
		     (_PlayFieldComponents.prefabReel != null) &&
		     (SlotGameResponse.ReelInformation.Count == ConfigureSlotTheme.Instance.reelCount)
		)
		{
			string state = "loadSuccess";
			// instantiate mReels, based on the passed playfield data
			for (int i = 0; i < SlotGameResponse.ReelInformation.Count; i++)
			{
				GameObject objReel = NGUITools.AddChild( _PlayFieldComponents.gridReels.gameObject, _PlayFieldComponents.prefabReel );

				if ( objReel != null )
				{
					reelHandlerList.Add (objReel.GetComponent<ReelHandler>());

					IReel objReelInterface = objReel.GetComponent<IReel>();

					mReels.Add( objReelInterface );


					// Hands this reel's information from the response to the reel's asset parser,
					// which fills in its symbols.
					objReel.GetComponent<GarsaVik.Asset.AssetParser>().SetAsset<SlotGamePlayField>( this, SlotGameResponse.ReelInformation[ i ] );

					// On the first reel whose symbols do not match, no further reels are created.
					// Reels already added stay in mReels.
					if ( !objReelInterface.IsSymbolMatched() )
					{
						state = "loadFail";
						break;
					}
				}
			}

			// reposition
			this._PlayFieldComponents.gridReels.Reposition();

            // There is no null check here, so SetPlayfieldActionListener must be called before
            // FillPlayField and StartSpin.
            mPlayFieldActionListeners.SlotGameStateListener( state );
		}
	}

	public override void StartSpin()
	{
		mPlayFieldActionListeners.SlotGameStateListener( "spinStarted" );

		// Cancels the win animation left over from the previous spin before its visuals are
		// cleared.
		if (mCoroutinePaylineAndAnimation != null)
		{
			StopCoroutine (mCoroutinePaylineAndAnimation);
			mCoroutinePaylineAndAnimation = null;
		}
		ClearAnimations ();

		// Both delays are reloaded on each spin because StopSpin and StopReels can set them to
		// zero.
		mReelStopDelay 			= ConfigureSlotTheme.Instance.reelStopDelay;
		mStopDelayBetweenReels  = ConfigureSlotTheme.Instance.stopDelayBetweenReels;

		StartCoroutine (SpinReels ());
	}

	private IEnumerator  SpinReels(  )
	{
		mIsStartingReels = true;
		for (int reelIndex = 0; reelIndex < mReels.Count; reelIndex++)
		{
			mReels[ reelIndex ].Spin();
			// Reels start one at a time. With 5 reels and a 0.1 s start delay, the last reel
			// starts 0.4 s after the first, and the flag clears 0.1 s after that.
			yield return new WaitForSeconds (ConfigureSlotTheme.Instance.startDelayBetweenReels);

		}//for
		mIsStartingReels = false;
	}

	public override void StopSpin<T>(T spinResponse, bool stopImmediate)
	{
		if (!(spinResponse is SlotGameSpinResponse)) 
			throw new System.InvalidCastException();

		SlotGameSpinResponse data = ( spinResponse as SlotGameSpinResponse);

		if ( stopImmediate )
		{
			// Zeroing the delays makes the StopReels coroutine started below skip its waits.
			mReelStopDelay 			= 0.0f;
			mStopDelayBetweenReels  = 0.0f;

			// Cancels the earlier stop pass so only one coroutine drives the reels. The new pass
			// skips reels that have already stopped.
			if (coroutineReelStop != null)
			{
				StopCoroutine ( coroutineReelStop );
				coroutineReelStop = null;
			}

			if (mCoroutinePaylineAndAnimation != null)
			{
				StopCoroutine ( mCoroutinePaylineAndAnimation );
				mCoroutinePaylineAndAnimation = null;
			}

			JalvabexUtils.Log( "Reels stop is triggered manually", 300 );
		}

		if (spinResponse != null && data.ReelSet.SpinReelInfo != null && data.ReelSet.SpinReelInfo.Count > 0 && mReels != null && mReels.Count > 0 )
		{
			coroutineReelStop = StartCoroutine ( StopReels( stopImmediate, data ) );
		}
	}

	public override void ShowPaylines( int noOfPaylines )
	{
		// stop current animation
		if (mCoroutinePaylineAndAnimation != null)
		{
			StopCoroutine (mCoroutinePaylineAndAnimation);
			mCoroutinePaylineAndAnimation = null;
		}
		ClearAnimations ();

		//--draw
		if (_ConfigPlayfield.drawLines == null)
			return;

		// Payline ids start at 1, so noOfPaylines of 3 draws ids 1, 2 and 3.
		for (int i = 0; i < noOfPaylines; i++)
		{
			DrawPayline (i + 1);
		}//for
	}

	public override void ClearAnimations()
	{
		// With static paylines, each payline prefab is also hidden, not just the reel animations.
		if ( ConfigureSlotTheme.Instance.useStaticPaylines && _PaylineContainersList.Length>0 )
		{
			for (int i = 0; i < _PaylineContainersList.Length; i++) {
				_PaylineContainersList[i].prefab.SetActive( false );
			}
			for (int i = 0; i < mReels.Count; i++)
			{
				mReels [i].ClearAnimation ();
			}
		}
		else
		{
			for (int i = 0; i < mReels.Count; i++)
			{
				mReels [i].ClearAnimation ();
			}
		}
	}


	private void DrawPayline(int paylineId,bool isShowSymbolAnimation = false,string highlight = null)
	{
		List<GameObject> list = new List<GameObject>();
		// Both the payline id and PayLine.Reel start at 1, so each is reduced by one to index into
		// the lists.
		List<PayLine> _payLinelist = _PaylineContainersList [paylineId-1].cells;
		for (int i = 0; i < _payLinelist.Count; i++) {
			PayLine payLine = _payLinelist [i];
			IReel reel = mReels [payLine.Reel - 1];
			// In static mode the payline's prefab is switched on and no points are collected, so
			// DrawSprite is not called. Otherwise one anchor per cell is gathered for the drawn
			// line.
			if (ConfigureSlotTheme.Instance.useStaticPaylines && _PaylineContainersList[paylineId-1].prefab != null) {
				_PaylineContainersList [paylineId - 1].prefab.gameObject.SetActive( true );
			} else {
				list.Add (reel.PaylineParent (payLine.Row)); // reel index , row index
			}

			if (isShowSymbolAnimation&&highlight!=null) {
				// Highlight holds one character per cell, and '1' marks a winning cell. The string
				// must be at least as long as the payline's cell list.
				if (highlight [i].Equals ('1')) {
					ISymbol symbol = reel.ReelItem (payLine.row);
					SymbolData sym;
					if (mSymbolDictionary.TryGetValue (symbol.Id, out sym)) {
						NGUITools.AddChild (reel.SymbolAnimationParent (payLine.row), sym.prefab);
					}
				}
			}

		}

		Color randomColor;
		// if parent transform available
		if (list != null && list.Count > 0) {
			// Every drawn line gets a new random opaque colour.
			randomColor = new Color (Random.value, Random.value, Random.value, 1);
			_ConfigPlayfield.drawLines.DrawSprite (list,randomColor);
		}

	}

	private IEnumerator StopReels(bool stopImmediate, SlotGameSpinResponse spinResponse)
	{
		JalvabexUtils.Log ( "stopImmediate : " + stopImmediate, 300 );

		// Waits first for the stop delay and then for the start pass to finish, so Stop is never
		// sent to a reel that has not yet been told to spin.
		yield return new WaitForSeconds ( this.mReelStopDelay );
		yield return new WaitWhile( () => mIsStartingReels );

		string spinState = "spinStopped";

		for (int reelIndex = 0; reelIndex < spinResponse.ReelSet.SpinReelInfo.Count; reelIndex++)
		{
			IReel reel = mReels[reelIndex];

			// Reels that have already stopped are skipped. They get no anticipation and no
			// symbol-match check.
			if ( reel.IsStopped() )
			{
				continue;
			}

			ReelInfo rlInfo = spinResponse.ReelSet.SpinReelInfo[reelIndex];
			
			if (stopImmediate)
			{
				// An immediate stop turns anticipation off in the response's reel info, so the
				// reel is told not to anticipate.
				rlInfo.Anticipate = false;
			}
			else if ( _ConfigPlayfield.prefabAnticipationList != null && _ConfigPlayfield.prefabAnticipationList.Length > 0 && 
					 _ConfigPlayfield.prefabAnticipationList [ reelIndex ] != null)
			{
				if ( rlInfo.Anticipate )
				{
					//needs to be set before reel->Stop
					_ConfigPlayfield.prefabAnticipationList [ reelIndex ].SetActive (true);
				}
			}

			reel.Stop (rlInfo.MiddleIndex, rlInfo.SymbolId, rlInfo.Anticipate, stopImmediate);
			// Each reel must come to a full stop before the next one is told to stop, so reels
			// always stop left to right in index order.
			yield return new WaitUntil( reel.IsStopped );

			if ( !reel.IsSymbolMatched() )
			{
				// After a mismatch the remaining reels stop with no gap between them. The final
				// state becomes "symbolMismatch" and no paylines are animated.
				mStopDelayBetweenReels = 0;	
				spinState = "symbolMismatch";
			}

			yield return new WaitForSeconds ( mStopDelayBetweenReels );

			if ( _ConfigPlayfield.prefabAnticipationList!=null && _ConfigPlayfield.prefabAnticipationList.Length>0 && 
				_ConfigPlayfield.prefabAnticipationList[ reelIndex ]!=null)
			{
				_ConfigPlayfield.prefabAnticipationList[ reelIndex ].SetActive (false);
			}
		}//for

		// The win animation starts only after a clean stop that has paylines. In every other case
		// the listener just gets the final state.
		if( spinResponse.Paylines != null && spinResponse.Paylines.Count > 0
			&& "spinStopped" == spinState )
		{
			mCoroutinePaylineAndAnimation = this.StartCoroutine( ShowPaylineAndSymbolAnimation( spinResponse ) );

			if (mPlayFieldActionListeners != null)
				mPlayFieldActionListeners.SlotGameStateListener ("animation");
		}
		else
		{
			if (mPlayFieldActionListeners != null) 
				mPlayFieldActionListeners.SlotGameStateListener (spinState);
		}

	}

	private IEnumerator ShowPaylineAndSymbolAnimation( SlotGameSpinResponse spinResponse )
	{
		// The first pass draws every payline at once with no symbol animation, then waits and
		// clears. Each later pass shows one payline at a time with its highlighted symbols,
		// clearing between paylines. The loop repeats until the coroutine is stopped from outside.
		bool isAllPaylinesShown = false;

		// repeat
		while ( spinResponse.Paylines != null )
		{
			for ( int plIndex = 0; plIndex < spinResponse.Paylines.Count; plIndex++)
			{
				// draw current payline, default show all symbols.
				// if playfield sets isAllPaylinesShown to true, show only that symbol
				PayLineInfo plInfo = spinResponse.Paylines[plIndex];


				// payline id is based on 1. Reduce to 0 based indexing to index into payline data container
				PaylineDataContainer plDataContainer = this._PaylineContainersList[ plInfo.PayLineID - 1];

				// animate the winning symbol
				DrawPayline( plDataContainer.id , isAllPaylinesShown, plInfo.Highlight );


				// DrawPayline is given the container's id and subtracts one again, so each
				// container's id must equal its position plus one.
				if (isAllPaylinesShown)
				{
					yield return new WaitForSeconds (ConfigureSlotTheme.Instance.animationDelayBetweenPaylines);
					ClearAnimations ();
				}
			}

			if (!isAllPaylinesShown){
				isAllPaylinesShown = true;

				yield return new WaitForSeconds (ConfigureSlotTheme.Instance.animationDelayBetweenPaylines);
				ClearAnimations ();
			}

		}//while
	}

	//For Debugging
	public void OnReelSliderChanged()
	{
		// Maps the slider's 0 to 1 range onto 1 to 4 and stores a tenth of that as the theme's
		// spin speed. For example, 0.5 gives 2.5, which is stored as 0.25. The same value is
		// written once for each reel handler, so nothing changes when no reels exist.
		float _reelSpeed = Mathf.Lerp (1f, 4f, _sliderReelSpeed.slider.value);

		foreach (var reelHandler in reelHandlerList) {
			ConfigureSlotTheme.Instance.defaultSpinSpeed = _reelSpeed*0.1f;
			_sliderReelSpeed.label.text = JalvabexUtils.ConvertWesternWithTwodigitDecimal(_reelSpeed);

		}
	}

	public void OnAntiSliderChanged()
	{
	}

	public void OnSpeedDeltaSliderChanged()
	{
	}
}
