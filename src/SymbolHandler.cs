using UnityEngine;
using GarsaVik.Casino.Slot;

/// <summary>
/// To handle the symbol assets.
/// </summary>
public class SymbolHandler : AbstractSymbolHandler
{
	[System.Serializable]
	public class SymbolComponents
	{
		public UISprite sprtSymbol;

		public UIAtlas atlasSymbols;

		public UIAtlas atlasBlurSymbols;

	}

	// member variables

	public SymbolComponents _SymbolComponents;

	// mutable member variables

	private bool mBlur = false;


	// Use this for initialization
	void Start()
	{

	}


	// Update is called once per frame
	void Update()
	{

	}


	// member functions / methods

	public override void SetAsset<T>(T target, params System.Object[] dataList)
	{
		// Any null or empty input throws before anything is assigned, so the check below always
		// passes.
		if (target == null || dataList == null || dataList.Length == 0) throw new System.ArgumentNullException();
		if (dataList != null && dataList.Length > 0)
		{
			for (int i = 0; i < dataList.Length; i++)
			{
				System.Object data = dataList[i];
				// Entries that are not a Symbol are skipped; if several are passed, the last
				// Symbol wins.
				if (data is Symbol)
				{
					symbol = data as Symbol;

					// assign below properties first in prefab's inspector to get proper name
					_SymbolComponents.sprtSymbol.atlas = _SymbolComponents.atlasSymbols;

					// A height of zero or less keeps the sprite's current height.
					if(symbol.Height > 0)
						_SymbolComponents.sprtSymbol.height = symbol.Height;

					_SymbolComponents.sprtSymbol.spriteName = symbol.SymbolName;				
				}
			}
		}
	}

	public override void SetData(MonoBehaviour target, System.Object obj1 = null, System.Object obj2 = null, System.Object obj3 = null)
	{
	}

	public override void Reset()
	{
	}

	public override void DeInit()
	{
	}

	public override bool Blur
	{
		set
		{
			mBlur = value;
			// With no blur atlas assigned, blurring falls back to the normal atlas; if neither is
			// set the sprite keeps whatever atlas it has.
			if (value && _SymbolComponents.atlasBlurSymbols != null)
			{
				_SymbolComponents.sprtSymbol.atlas = _SymbolComponents.atlasBlurSymbols;
			}
			else if(_SymbolComponents.atlasSymbols != null)
			{
				_SymbolComponents.sprtSymbol.atlas = _SymbolComponents.atlasSymbols;
			}
		}
	}

}
