/*
 * Fills a read-only summary of one UserGame into labels. SetData derives the prize pool and hands
 * each value to a Fill helper. The FillSpriteTextLabel override treats its spriteName argument as
 * a key, one of the three constants, to decide how the text, sprite and highlight items are set. A
 * negative count means unlimited, for picks in FillSpriteTextLabel and for rebuys in SetData.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.GameData;

public class FilterPage : AssetParser {
	
	/// <summary>
	/// These values are compared with == against the spriteName argument of FillSpriteTextLabel, so
	/// they select a branch rather than name a sprite.
	/// </summary>
	public const string PickCount 		= "PicksCount";
	public const string GameType 		= "GameType";
	public const string PrizePoolType 	= "PrizePoolType";
	
	public CustomLabel 			_PrizePol;
	public SpriteTextLabel		_GameMode;
	public CustomLabel			_NoOfPlayers;
	public SpriteTextLabel		_PickCount;    
	public SpriteTextLabel	_PayoutPool;
	public CustomLabel			_EntryFee;
	public HeaderTypeText		_PlayType;
	public CustomLabel			_RebuysCount;
	
	
	public override void SetData(MonoBehaviour target,object obj1 = null, object obj2 = null, object obj3 = null)
	{
		// obj1 must be a UserGame; any other type or null leaves objData null, and the first
		// dereference below throws.
		UserGame	objData			= obj1 as UserGame;
		
		// The prize pool is EntryFee times Pf (or times 1 when Pf is not above zero) times
		// NoOfSeat plus one; for example EntryFee 10, Pf 0 and NoOfSeat 3 give 10 * 1 * 4 = 40
		// before conversion for display.
		FillCustomLabel(this._PrizePol,		PickitUtils.ConvertLargeNumberToMetrics(objData.EntryFee * ((objData.Payout.Pf > 0)? objData.Payout.Pf: 1) * (objData.NoOfSeat + 1)), LabelCasing.Upper);

		FillSpriteTextLabel(this._GameMode,		0,						objData.GameMode,				GameType);
		FillCustomLabel(	this._NoOfPlayers,						objData.NoOfSeat.ToString(),		LabelCasing.Upper);
		FillSpriteTextLabel(this._PayoutPool,	0,						objData.Payout.Pn,			PrizePoolType);
		
		FillCustomLabel(	this._EntryFee,							objData.EntryFee.ToString(),	LabelCasing.Upper);
		// The pick count travels in pCount, so the text argument is left empty.
		FillSpriteTextLabel(this._PickCount,	objData.PicksCount,		string.Empty,	PickCount);
		
		FillHeadetPlayType(	this._PlayType,	Constants.GameModeType, true);
		// Any negative RebuyCount shows the localized unlimited label; zero and above show the
		// number itself.
		FillCustomLabel(	this._RebuysCount,						(objData.RebuyCount >= 0)? objData.RebuyCount.ToString() : Localization.Get("COMMON_LABEL_UNLIMITED") , LabelCasing.Upper);
	}
	
	
	public override void DeInit()
	{
		
	}
	
	public override void Reset()
	{
		
	}
	
	public override void FillSpriteTextLabel(SpriteTextLabel component, int pCount,string text = "", string spriteName = "", Texture sprite = null)
	{
		// A spriteName matching none of the constants, or GameType text other than PRI or PUB,
		// leaves the component untouched.
		if(spriteName == PickCount)
		{
			// A negative pCount shows the unlimited text and turns the sprite on; zero or more
			// shows the number and turns the sprite off.
			if(pCount < 0)
			{
				if(component.Sprite.SpriteItem != null)
					component.Sprite.SpriteItem.enabled = true;
				if(component.TxtLabel.TxtLabel != null)
					component.TxtLabel.TxtLabel.text =  Localization.Get("COMMON_LABEL_UNLIMITED");
			}
			else
			{
				if(component.TxtLabel.TxtLabel != null)
					component.TxtLabel.TxtLabel.text  = pCount.ToString();
				if(component.Sprite.SpriteItem != null)
					component.Sprite.SpriteItem.enabled = false;
			}
			
		}
		else if(spriteName == GameType)
		{
			if(text.Equals("PRI"))
			{
				if(component.TxtLabel.TxtLabel != null)
					component.TxtLabel.TxtLabel.text =  Localization.Get("COMMON_LABEL_PRIVATE");
				if(component.Sprite.SpriteItem != null)
					component.Sprite.SpriteItem.enabled = true;
				if(component.Sprite.HighLightItem != null)
					component.Sprite.HighLightItem.enabled = false;
			}
			else if(text.Equals("PUB"))
			{
				if(component.TxtLabel.TxtLabel != null)
					component.TxtLabel.TxtLabel.text =  Localization.Get("COMMON_LABEL_PUBLIC");
				if(component.Sprite.SpriteItem != null)
					component.Sprite.SpriteItem.enabled = false;
				if(component.Sprite.HighLightItem != null)
				component.Sprite.HighLightItem.enabled = true;

			}
		}
		else if(spriteName == PrizePoolType)
		{
			if(component.TxtLabel.TxtLabel != null)
				component.TxtLabel.TxtLabel.text = text;
			// The payout icon depends on the user's play mode, not on the game: RMG shows the
			// sprite and FAN shows the highlight.
			if(UserProperty.CurUserPlayMode == UserPlayMode.RMG)
			{
				if(component.Sprite.SpriteItem != null)
					component.Sprite.SpriteItem.enabled = true;
				if(component.Sprite.HighLightItem != null)
					component.Sprite.HighLightItem.enabled = false;
			}
			else if(UserProperty.CurUserPlayMode == UserPlayMode.FAN)
			{
				if(component.Sprite.SpriteItem != null)
					component.Sprite.SpriteItem.enabled = false;
				if(component.Sprite.HighLightItem != null)
					component.Sprite.HighLightItem.enabled = true;
			}
		}
	}	
	
	public void FillHeadetPlayType(HeaderTypeText componet, string text, bool visible)
	{
		if(componet.PlaymodeText != null)
		{
			// Only the exact text DRIVEPICKS picks the drive-picks label; null or any other text
			// falls back to play-by-play.
			if(text != null && text.Equals("DRIVEPICKS"))
			{
				componet.PlaymodeText.text = Localization.Get("PLAY_MODE_DRIVE_PICKS_ONLY");
			}
			else
			{
				componet.PlaymodeText.text = Localization.Get("PLAY_MODE_PLAY_BY_PLAY");
			}
		}
		// The sprite is only ever turned off here; passing true leaves its current enabled state
		// as it was.
		if(visible == false)
		{
			componet.Sprite.enabled = false;
		}
	}
}
