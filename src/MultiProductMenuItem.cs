/*
 * Binds a lobby menu row to league data. SetAsset keeps the click handler and the league record
 * and fills the icon, background and label, and a later click forwards the league id and name to
 * the handler.
 */
using GarsaVik;
using UnityEngine;
using GarsaVik.Asset;

[System.Serializable]
public class SportMenuItem 
{
	public UIButton ItemBGBtn;
	public UIButton ItemSpriteBtn; 
	public Transform chevronItem;
	public UI2DSprite sportBG;
	public UISprite sportIcon;
	public UILabel sportName;
	public TweenScale tweenScale;
	public TweenRotation tweenRotation;
}

public class MultiProductMenuItem : AssetParser {

	/// <summary>
	/// Both arrays are indexed by iconSpriteId, so with ids 0 and 1 in use each array needs at
	/// least two entries.
	/// </summary>
	public string[] sportIconList;
	public Sprite[] sportBGList;
	public SportMenuItem sportMenuItem;

	IAbstractUIMultiProductLobbyMenuItem handler = null;
	MPLobbyMenuItem mItem = null;

	public override void SetData(MonoBehaviour target,object obj1=null, object obj2=null, object obj3=null)
	{
	}

    /// <summary>
    /// Reads dataList[0] without a length check, so at least one data argument is expected. The
    /// handler is kept only when the target implements the lobby menu interface, and the label
    /// shows the league description.
    /// </summary>
    public override void SetAsset<T>(T target, params System.Object[] dataList)
	{

		if (target != null)
		{
			if (target is IAbstractUIMultiProductLobbyMenuItem)
			{
				handler = target as IAbstractUIMultiProductLobbyMenuItem;
			}
		}
			if (dataList[0] != null)
			{
				if (dataList[0] is MPLobbyMenuItem)
				{
					mItem  = dataList[0] as MPLobbyMenuItem;
					if (mItem != null)
					{
						if(sportMenuItem!=null){
							if(sportMenuItem.sportIcon!=null)
								sportMenuItem.sportIcon.spriteName = sportIconList[mItem.iconSpriteId];
							if(sportMenuItem.sportBG!=null)
								sportMenuItem.sportBG.sprite2D = sportBGList[mItem.iconSpriteId];
							if(sportMenuItem.sportName!=null)
								sportMenuItem.sportName.text = mItem.leagueDescription;
						}
					}
				}
		}
	}

	public override void Reset()
	{

	}

	public override void DeInit()
	{

	}	
	
	/// <summary>
	/// Does nothing until SetAsset has stored both a handler and league data.
	/// </summary>
	public void OnClickMenuItem()
	{
		if(handler!=null && mItem!=null){
			handler.OnLeagueButtonClick(mItem.leagueId, mItem.leagueName);
		}
	}
}
