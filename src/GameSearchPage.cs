/*
 * Builds the create and search option screen from a SearchOptions list and edits one UserGame in
 * place. SetData fills each ToggleGroup by option index, stores a ToggleData on every toggle and
 * switches on the toggle that matches the current selection. OnSearchOptionUpdated later reads
 * that stored data back to change the UserGame. PayoutPrizeUpdate steps the entry fee and
 * recomputes the prize label whenever seats, payout or fee change. Edit mode locks the game type
 * to private, while search mode lets it be chosen.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.GameData;

public class GameSearchPage : AssetParser
{
	public ToggleGroup 			_GameType;
	public ToggleGroup			_NoOfPlayers;
	public ToggleGroup			_PicsCount;
	public ToggleGroup 			_RebuyCount;
	public CustomLabel			_PayoutValue;
	public ToggleGroup			_PayoutStructure;
	public CustomLabel			_EntryFeeAmtLabel;
	public ButtonLabel			_SearchBtn;
	public UILabel 				_SubmitLabel;
	public UILabel 				_screenHeader;
		
	[HideInInspector]
	public SearchOptions 		mGameSearchOptions;
	[HideInInspector]
	public UserGame				mCurrSearchSelection;
	[HideInInspector]
	public bool 				isEditfromSearch;
	private double 				mCurrPayoutPrize;
	private float				mIncrementValue;
	

	private void Start()
	{
		// In FAN play mode every rebuy toggle and its button is disabled, and SetData also skips
		// filling the rebuy toggles in that mode.
		if (UserProperty.CurUserPlayMode == UserPlayMode.FAN)
		{
			for (int i = 0; i < _RebuyCount.ToggleGroupItems.Count; i++)
			{
				_RebuyCount.ToggleGroupItems[i].UIToggle.gameObject.GetComponent<UIButton>().enabled = false;
				_RebuyCount.ToggleGroupItems[i].UIToggle.enabled = false;
			}
		}
	}
	
	public override void SetData(MonoBehaviour target,object obj1, object obj2, object obj3)
	{
		mGameSearchOptions = obj1 as SearchOptions;
		mCurrSearchSelection = obj2 as UserGame;
		// obj3 must be a boxed bool, because unboxing null throws; obj1 and obj2 are cast with as
		// and become null if they are of another type.
		isEditfromSearch	= (bool)obj3;
		
		// mIncrementValue is Iv when Iv is above zero, else 1; an entry fee of 0 starts at one
		// increment, so Iv 0 gives an increment of 1 and a starting fee of 1.
		mIncrementValue = (float)((mGameSearchOptions.Iv > 0)? mGameSearchOptions.Iv: 1);
		if(mCurrSearchSelection.EntryFee == 0)
		{
			mCurrSearchSelection.EntryFee = mIncrementValue;
		}
		
		// Toggle index 0 is always private and index 1 public; the GameMode checks below depend on
		// this order.
		var tUIToggleItem	= new ToggleData(){Type	= UIToggleItemType.GameType,		StringValue = Localization.Get("COMMON_LABEL_PRIVATE")};
		FillUiToggleLabel(this._GameType.ToggleGroupItems[0],tUIToggleItem,false);
		tUIToggleItem		= new ToggleData(){Type	= UIToggleItemType.GameType,		StringValue = Localization.Get("COMMON_LABEL_PUBLIC")};
		FillUiToggleLabel(this._GameType.ToggleGroupItems[1],tUIToggleItem,false);
		
		// For Edit
		if(isEditfromSearch)
		{
			_screenHeader.text = Localization.Get("HEADER_TITLE_CREATE_OPTIONS");
			_SubmitLabel.text = Localization.Get("COMMON_LABEL_SUBMIT");
			// Edit forces a private game: the private toggle is set, both toggles and their
			// buttons are disabled, and GameMode is written as PRI whatever value came in.
			this._GameType.ToggleGroupItems[0].UIToggle.Set(true);
			this._GameType.ToggleGroupItems[1].UIToggle.Set(false);
			this._GameType.ToggleGroupItems[0].UIToggle.enabled = false;
			this._GameType.ToggleGroupItems[1].UIToggle.enabled = false;
			this._GameType.ToggleGroupItems[0].UIToggle.gameObject.GetComponent<UIButton>().enabled = false;
			this._GameType.ToggleGroupItems[1].UIToggle.gameObject.GetComponent<UIButton>().enabled = false;
			mCurrSearchSelection.GameMode = "PRI";
		}
		// For Search
		else
		{
			_screenHeader.text = Localization.Get("GAMESELECT_BUTTON_GAME_SEARCH");
			_SubmitLabel.text = Localization.Get("GAMESELECT_BUTTON_SUBMIT_SEARCH");
			this._GameType.ToggleGroupItems[(mCurrSearchSelection.GameMode == "PRI")? 0 : 1].UIToggle.Set(true);
			this._GameType.ToggleGroupItems[(mCurrSearchSelection.GameMode == "PRI")? 1 : 0].UIToggle.Set(false);
			this._GameType.ToggleGroupItems[0].UIToggle.enabled = true;
			this._GameType.ToggleGroupItems[1].UIToggle.enabled = true;
			this._GameType.ToggleGroupItems[0].UIToggle.gameObject.GetComponent<UIButton>().enabled = true;
			this._GameType.ToggleGroupItems[1].UIToggle.gameObject.GetComponent<UIButton>().enabled = true;
		}

		
		// Each loop writes ToggleGroupItems at the option index, so a group needs at least as many
		// items as there are options.
		for(int noplayerLoop = 0; noplayerLoop < mGameSearchOptions.Opponents.Count; noplayerLoop++)
		{
			tUIToggleItem		= new ToggleData(){Type	= UIToggleItemType.NoOfPlayers,	IntValue = mGameSearchOptions.Opponents[noplayerLoop]};
			// In search mode the last opponent option is shown with a plus, for example options 1,
			// 3 and 5 display 5+, but its stored value stays 5, so choosing it sets NoOfSeat to 5.
			if(noplayerLoop == mGameSearchOptions.Opponents.Count - 1)
			{
				if(!isEditfromSearch)	
				{
					this._NoOfPlayers.ToggleGroupItems[noplayerLoop].TxtLabel.TxtLabel.text 			= tUIToggleItem.IntValue.ToString()+"+";
					this._NoOfPlayers.ToggleGroupItems[noplayerLoop].TxtLabel.HighLightLabelTxt.text 	= tUIToggleItem.IntValue.ToString()+"+";
					this._NoOfPlayers.ToggleGroupItems[noplayerLoop].ToggleComponent._ThisData = tUIToggleItem;
				}
				else
					FillUiToggleLabel(this._NoOfPlayers.ToggleGroupItems[noplayerLoop],tUIToggleItem,false);
			}
			else
				FillUiToggleLabel(this._NoOfPlayers.ToggleGroupItems[noplayerLoop],tUIToggleItem,false);
			
			if(mGameSearchOptions.Opponents[noplayerLoop] == mCurrSearchSelection.NoOfSeat)
			{
				this._NoOfPlayers.ToggleGroupItems[noplayerLoop].UIToggle.Set(true);
			}
			else
			{
				this._NoOfPlayers.ToggleGroupItems[noplayerLoop].UIToggle.Set(false);
			}
		}
		
		for(int picksLoop = 0; picksLoop  < mGameSearchOptions.PicksPerHalf.Count; picksLoop++)
		{
			tUIToggleItem		= new ToggleData(){Type	= UIToggleItemType.PicsCount,IntValue = mGameSearchOptions.PicksPerHalf[picksLoop]};
			// Only a -1 in the first position is drawn as unlimited; a -1 anywhere else is shown
			// as a number.
			FillUiToggleLabel(this._PicsCount.ToggleGroupItems[picksLoop],tUIToggleItem,(mGameSearchOptions.PicksPerHalf[picksLoop] == -1 && picksLoop == 0));
			
			if(mGameSearchOptions.PicksPerHalf[picksLoop] == mCurrSearchSelection.PicksCount)
			{
				this._PicsCount.ToggleGroupItems[picksLoop].UIToggle.Set(true);
			}
			else
			{
				this._PicsCount.ToggleGroupItems[picksLoop].UIToggle.Set(false);
			}
		}
		
		// Rebuy toggles are filled and preselected only in RMG mode; in other modes they keep
		// their previous contents.
		if(UserProperty.CurUserPlayMode == UserPlayMode.RMG)
		{
			for(int rebuyLoop  = 0; rebuyLoop < mGameSearchOptions.Rebuys.Count; rebuyLoop++)
			{
				tUIToggleItem		=  new ToggleData(){Type	= UIToggleItemType.RebuyCount,	IntValue = mGameSearchOptions.Rebuys[rebuyLoop]};
				FillUiToggleLabel(this._RebuyCount.ToggleGroupItems[rebuyLoop],tUIToggleItem,(mGameSearchOptions.Rebuys[rebuyLoop] == -1 && rebuyLoop == 0));
				if(mGameSearchOptions.Rebuys[rebuyLoop] == mCurrSearchSelection.RebuyCount)
					this._RebuyCount.ToggleGroupItems[rebuyLoop].UIToggle.Set(true);
				else
					this._RebuyCount.ToggleGroupItems[rebuyLoop].UIToggle.Set(false);
			}
		}
		
		for(int payoutLoop  = 0; payoutLoop < mGameSearchOptions.Payouts.Count; payoutLoop++)
		{
			tUIToggleItem		= new ToggleData(){Type	= UIToggleItemType.PayoutType,	StringValue = mGameSearchOptions.Payouts[payoutLoop].Pn};
			FillUiToggleLabel(this._PayoutStructure.ToggleGroupItems[payoutLoop],tUIToggleItem, false);
			if(mGameSearchOptions.Payouts[payoutLoop].Pn == mCurrSearchSelection.Payout.Pn)
			{
				this._PayoutStructure.ToggleGroupItems[payoutLoop].UIToggle.Set(true);
			}
			else
			{
				this._PayoutStructure.ToggleGroupItems[payoutLoop].UIToggle.Set(false);
			}
		}
		
		// Called without a toggle, so the fee is left as it is and only the prize and fee labels
		// are refreshed.
		this.PayoutPrizeUpdate();
	
	}
	
	public override void DeInit ()
	{
		
	}
	
	public override void Reset ()
	{
	}

	/// <summary>
	/// Unlimited picks and rebuys go to the inherited FillSpriteTextLabel with an empty spriteName.
	/// Every type then stores ToggleData on the toggle, and OnSearchOptionUpdated reads that stored
	/// data.
	/// </summary>
	public override void FillUiToggleLabel (ToggleItem component, ToggleData ToggleData, bool isUnlimited)
	{
		switch(ToggleData.Type)
		{
			case UIToggleItemType.GameType:
				component.TxtLabel.TxtLabel.text = ToggleData.StringValue;
				component.TxtLabel.HighLightLabelTxt.text = ToggleData.StringValue;
				break;
			case UIToggleItemType.PayoutType:
				component.TxtLabel.TxtLabel.text = ToggleData.StringValue;
				component.TxtLabel.HighLightLabelTxt.text = ToggleData.StringValue;
				break;
			case UIToggleItemType.NoOfPlayers:
				component.TxtLabel.TxtLabel.text = ToggleData.IntValue.ToString();
				component.TxtLabel.HighLightLabelTxt.text = ToggleData.IntValue.ToString();
				break;
			case UIToggleItemType.PicsCount:
				if(isUnlimited)
					FillSpriteTextLabel(component.SpriteLabel, ToggleData.IntValue, string.Empty, string.Empty);
				else {
					component.TxtLabel.TxtLabel.text = ToggleData.IntValue.ToString();
					component.TxtLabel.HighLightLabelTxt.text = ToggleData.IntValue.ToString();
				}
				break;
			case UIToggleItemType.RebuyCount:
				if(isUnlimited)
					FillSpriteTextLabel(component.SpriteLabel, ToggleData.IntValue, string.Empty, string.Empty);
				else
				{
					component.TxtLabel.TxtLabel.text = ToggleData.IntValue.ToString();
					component.TxtLabel.HighLightLabelTxt.text = ToggleData.IntValue.ToString();
				}
				break;
		}
		component.ToggleComponent._ThisData = ToggleData;
	}
	
	public void OnSearchOptionUpdated(UIToggleItem toggledData)
	{
		// Only seat and payout changes affect the prize pool, so only those branches recompute it;
		// game type, picks and rebuys just update the selection.
		switch(toggledData._ThisData.Type)
		{
			case UIToggleItemType.GameType:
				// The game type is read from the toggle text, and the toggles hold localized
				// strings. Any text other than the localized public label maps to PRI.
				this.mCurrSearchSelection.GameMode = (toggledData._ThisData.StringValue == Localization.Get("COMMON_LABEL_PUBLIC"))? "PUB" : "PRI";
				break;
			case UIToggleItemType.NoOfPlayers:
				this.mCurrSearchSelection.NoOfSeat = toggledData._ThisData.IntValue;
				this.PayoutPrizeUpdate();
				break;
			
			case UIToggleItemType.PayoutType:
				// If several payouts share a Pn, the last one wins; with no match the payout stays
				// as it was, though the prize is still recomputed.
				foreach(Payout tPayout in this.mGameSearchOptions.Payouts)
				{
					if(tPayout.Pn == toggledData._ThisData.StringValue)
					{
						this.mCurrSearchSelection.Payout = tPayout;
					}
				}
				this.PayoutPrizeUpdate();
				break;
			
			case UIToggleItemType.PicsCount:
				this.mCurrSearchSelection.PicksCount = toggledData._ThisData.IntValue;
				break;
			
			case UIToggleItemType.RebuyCount:
				this.mCurrSearchSelection.RebuyCount = toggledData._ThisData.IntValue;
				break;
		}
	}
	
	public void PayoutPrizeUpdate(UIToggleItem data = null)
	{
		if (this.mCurrSearchSelection != null){
		if(data != null)
		{
			// A toggle's IntValue is a step count, and the fee moves by IntValue times the
			// increment. A decrease is ignored only when the fee is already zero or below; with
			// increment 5 and a fee of 5, -1 gives 0, and a further -1 returns without touching
			// the labels.
			if(this.mCurrSearchSelection.EntryFee <= 0 && data._ThisData.IntValue == -1) return;
			this.mCurrSearchSelection.EntryFee = this.mCurrSearchSelection.EntryFee + (data._ThisData.IntValue * mIncrementValue);
		}

		// The formula matches the filter summary: fee times Pf (or 1 when Pf is not positive)
		// times NoOfSeat plus one. A fee of 5, Pf 2 and NoOfSeat 3 give 5 * 2 * 4 = 40, shown here
		// with plain ToString.
		mCurrPayoutPrize = this.mCurrSearchSelection.EntryFee * ((this.mCurrSearchSelection.Payout.Pf > 0)? this.mCurrSearchSelection.Payout.Pf: 1) * (this.mCurrSearchSelection.NoOfSeat + 1);
		FillCustomLabel(this._PayoutValue,		mCurrPayoutPrize.ToString(),										LabelCasing.Upper);
		FillCustomLabel(this._EntryFeeAmtLabel,	this.mCurrSearchSelection.EntryFee.ToString(),	LabelCasing.Upper);
	}
}
}
