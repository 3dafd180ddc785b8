/*
 * Drives one NGUI slot reel. SetAsset first needs a game ID string to fill the symbol-to-sprite
 * map, then a ReelInfo whose symbols each become a _slotItemPrefab child. ScrollVertical starts a
 * delayed coroutine that lets Update scroll every frame and then switches to the blur atlas.
 * StopScroll or ForceStopScroll halts it, centers on the child at _symbolIndex, restores the atlas
 * and plays the stop sound; UICenterOnChild's onFinished then sets IsReelStop. Most methods use
 * _grid only when it is set and _symbolTable is null, and use _symbolTable otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GamePlay;

public class ScrollConrol : AssetParser {

	public UIScrollView _scrollView;
	public UIPanel _scrollPanel;
	public UIGrid _grid;
	public GameObject _slotItemPrefab;
	public UITable _payLineStaticTable,_animationStaticTable, _symbolTable;
	public GameObject[] _payLineStaticBrickPos;
	public AudioSource _reelStopAudio;
	public float stopDragValue;
	public float speed;
	bool doScroll, isReelStop, isAnticipate;
	public GameObject _AnticipateEffect;
	/// <summary>
	/// Child position the reel comes to rest on. The stop methods index reel with it, so at the
	/// default of 5 the reel needs at least six children.
	/// </summary>
	public int _symbolIndex = 5;

	/// <summary>
	/// Symbol code to sprite name. It is never cleared, so passing the same game ID twice makes
	/// Dictionary.Add throw on the repeated key.
	/// </summary>
	Dictionary<string,string> images = new Dictionary<string,string>();
	List<GameObject> reel = new List<GameObject>();
	private Dictionary<int,UIWidget> widgetDictionary;

	float reelSpeed = 2f;
	float springFactor = 0.05f;

	public UIAtlas _atlasChirstmas;
	public UIAtlas _atlasBlur;
	
	/// <summary>
	/// Set to true by OnReelStoppedMoving. Nothing in this class clears it, so it stays true until
	/// a caller sets it to false.
	/// </summary>
	public bool IsReelStop{
		get{ return isReelStop; }
		set{ isReelStop = value; }
	}
	
	public bool IsAnticipate{
		get{ return isAnticipate; }
		set{ isAnticipate = value; }
	}
	
	public float ReelSpeed{
		get{ return reelSpeed; }
		set{ reelSpeed = value; }
	}
	
	public float SpringFactor{
		get{ return springFactor; }
		// Also copies the value into scrollWheelFactor, which scales each Scroll call that Update
		// makes.
		set{ springFactor = value; _scrollView.scrollWheelFactor = SpringFactor; }
	}
	
	
	public bool ReturnReelStopBool(){
		return isReelStop;
	}
	
	/// <summary>
	/// Keys each child by its GetChildList position, 0..n-1. widgetDictionary is replaced on each
	/// call, but reel is only appended to.
	/// </summary>
	void GetWidgets(){
		widgetDictionary = new Dictionary<int, UIWidget>();
		if ( _grid != null && _symbolTable == null)
		{
			var tList = _grid.GetChildList();
			for(int i=0;i<tList.Count;i++)
			{
				reel.Add(tList[i].gameObject);
				widgetDictionary.Add(i,tList[i].gameObject.GetComponentInChildren<UIWidget>());
			}
		}
		else
		{
			var tList = _symbolTable.GetChildList();
			for(int i=0;i<tList.Count;i++)
			{
				reel.Add(tList[i].gameObject);
				widgetDictionary.Add(i,tList[i].gameObject.GetComponentInChildren<UIWidget>());
			}
		}
	}
	
	/// <summary>
	/// Scrolls by ReelSpeed once per frame with no Time.deltaTime factor, so the reel's speed
	/// follows the frame rate.
	/// </summary>
	void Update(){
		if (doScroll){
			_scrollView.Scroll (ReelSpeed);
		}
	}
	
	/// <summary>
	/// Started by name because StopCoroutine(string) only stops coroutines that were begun through
	/// the string overload.
	/// </summary>
	public void ScrollVertical(float startDelay){
		StartCoroutine ("StartScroll", startDelay);
	}
	
	/// <summary>
	/// The chosen container must carry a UICenterOnChild; otherwise setting onFinished throws a
	/// NullReferenceException.
	/// </summary>
	void Start(){
		if ( _grid != null && _symbolTable == null)
		{
			UICenterOnChild tGrid = _grid.GetComponent<UICenterOnChild>();
			tGrid.onFinished = OnReelStoppedMoving;
		}
		else
		{
			UICenterOnChild tGrid = _symbolTable.GetComponent<UICenterOnChild>();
			tGrid.onFinished = OnReelStoppedMoving;
		}
	}
	
	public void StopScroll(){
		StopCoroutine ("StartScroll");
		doScroll = false;
		if ( _grid != null && _symbolTable == null)
		{
			UICenterOnChild tGrid = _grid.GetComponent<UICenterOnChild>();
			tGrid.CenterOn(reel[_symbolIndex].transform);
		}
		else
		{
			UICenterOnChild tGrid = _symbolTable.GetComponent<UICenterOnChild>();
			tGrid.CenterOn(reel[_symbolIndex].transform);
		}
		SwitchMotionBlur(false);
		_reelStopAudio.Play ();
	}
	
	public void SwitchMotionBlur(bool doBlur)
	{
		// Only the table layout blurs, and every table child must have a UISprite.
		if(_symbolTable != null)
		{
			var tList = _symbolTable.GetChildList();
			foreach(var t in tList)
			{
				if(doBlur)
				{	t.gameObject.GetComponent<UISprite>().atlas = _atlasBlur;	}
				else
				{	t.gameObject.GetComponent<UISprite>().atlas = _atlasChirstmas;	}
			}
		}
	}
	
	public void ForceStopScroll(){
		StopCoroutine ("StartScroll");
		doScroll = false;
		if ( _grid != null && _symbolTable == null)
		{
			UICenterOnChild tGrid = _grid.GetComponent<UICenterOnChild>();
			// A high spring strength makes the snap near-instant. Nothing here restores it, so
			// later StopScroll calls snap just as fast.
			tGrid.springStrength = 100;
			tGrid.CenterOn(reel[_symbolIndex].transform);
		}
		else
		{
			UICenterOnChild tGrid = _symbolTable.GetComponent<UICenterOnChild>();
			tGrid.springStrength = 100;
			tGrid.CenterOn(reel[_symbolIndex].transform);
		}
		SwitchMotionBlur(false);
		_reelStopAudio.Play ();
	}
	
	void OnReelStoppedMoving(){
		IsReelStop = true;
	}

	IEnumerator StartScroll(float delay){
		yield return new WaitForSeconds(delay);
		doScroll = true;
		yield return new WaitForSeconds(0.2f);
		SwitchMotionBlur(true);
	}
	
	/// <summary>
	/// Returns true when the stop widget is inside the panel. Otherwise it nudges the reel one
	/// scroll step and returns false, so a caller that polls it walks the reel forward.
	/// </summary>
	bool PanleVisible(){
		UIWidget tWidgetVal;
		
		widgetDictionary.TryGetValue(_symbolIndex,out tWidgetVal);
		
		if(_scrollPanel.IsVisible(tWidgetVal)){
			return true;
		}
		_scrollView.Scroll(1f);
		return false;		
	}
	
	IEnumerator AnticipateScroll(){
		float speed = stopDragValue;
		while (speed > 0) {
			speed -= Time.deltaTime;
		}
		if (_grid != null)	_grid.GetComponent<UICenterOnChild> ().Recenter ();
		else				_symbolTable.GetComponent<UICenterOnChild> ().Recenter ();
		yield return null;
	}

	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}


	public override void SetAsset<T>(T target , params object[] dataList){
		if (target == null || dataList == null || dataList.Length == 0) {
			// A null target, a null list or an empty list throws before anything is built.
			throw new System.ArgumentNullException ();
		}
		
		if(dataList != null && dataList.Length > 0)
		{
			for (int i = 0; i < dataList.Length; i++) {
				
				object instance = dataList [i];

				if (instance == null) 
				{ continue; }
				
				// The ID selects a symbol table, and IDs other than "1" and "3" add nothing. This
				// string must precede the ReelInfo in dataList, or every lookup misses and gets
				// logged.
				if(instance is string)
				{
					string parentGameID = instance.ToString();
					if(parentGameID == "1")
					{
						images.Add("B01", "01");
						images.Add("S01", "14");
						images.Add("S02", "04");
						images.Add("S03", "03");
						images.Add("S04", "02");
						images.Add("S05", "08");
						images.Add("S06", "11");
						images.Add("S07", "07");
						images.Add("S08", "05");
						images.Add("S09", "09");
						images.Add("S10", "10");
						images.Add("S11", "06");
						images.Add("S12", "12");
						images.Add("S13", "13");
						images.Add("SC1", "Scatter");
						images.Add("WL1", "Wild1");
						images.Add("WL2", "Wild2");
						images.Add("ABR", "Wild1");
					}
					if(parentGameID == "3")
					{
						
						images.Add("B01", "00");
						images.Add("S01", "02");
						images.Add("S02", "03");
						images.Add("S03", "04");
						images.Add("S04", "13");
						images.Add("S05", "06");
						images.Add("S06", "07");
						images.Add("S07", "01");
						images.Add("S08", "8");
						images.Add("S09", "9");
						images.Add("S10", "10");
						images.Add("S11", "11");
						images.Add("S12", "12");
						images.Add("S13", "13");
						images.Add("SC1", "Scatter");
						images.Add("WL1", "Wild1");
						images.Add("WL2", "Wild2");
						images.Add("ABR", "Wild1");
					}
				}				
				
				if(instance is ReelInfo)
				{
					ReelInfo data = new ReelInfo ();
					data = (instance as ReelInfo);
					for(int p =0 ; p < data.ReelSymbolStrings.Count ;p++ ){
						GameObject temp;
						if(_grid != null && _symbolTable == null){
							temp = NGUITools.AddChild(_grid.gameObject, _slotItemPrefab);
						}
						else{
							temp = NGUITools.AddChild (_symbolTable.gameObject, _slotItemPrefab);
						}
						string imageName;
						if(images.TryGetValue(data.ReelSymbolStrings[p], out imageName)){
							// The atlas is set before spriteName so the name resolves in that
							// atlas. Sprites "00" and "13" get fixed heights of 25 and 330; all
							// others keep the prefab's height.
							temp.GetComponent<UISprite>().atlas = _atlasChirstmas;
							if(imageName == "00"){
								temp.GetComponent<UISprite>().height = 25;
							}
							if(imageName == "13"){
								temp.GetComponent<UISprite>().height = 330;
							}
							temp.GetComponent<UISprite>().spriteName = imageName;
						}
						else{
							Debug.Log("NO SPRITE ASSOCIATED FOR :" + data.ReelSymbolStrings[p]);
						}
					}
					int _val = 0;
					string symbolIndex = instance.ToString();
					int.TryParse(symbolIndex, out _val);
					GetWidgets();
				}
			}
		}
	}

	public override void Reset ()
	{
	}

	public override void DeInit ()
	{
	}
}
