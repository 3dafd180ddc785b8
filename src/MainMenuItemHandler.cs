/*
 * Fills one lobby menu button from a LobbyMenuList entry: a sprite picked from spriteNames by id,
 * the display text, an attached click delegate and a click tracker. The side-bets market item is
 * disabled.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik;
using System;

public class MainMenuItemHandler : AssetParser 
{
	[Serializable]
  	public class MainMenuItem
  	{
    	public UIButton ItemBtn;
    	public UISprite ItemSprite;
    	public UILabel MenuItemTxt;
  	} 
	
	public MainMenuItem mainMenuItem;
	
	public string[] spriteNames;
	
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
		
	}
	
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		// When the first entry is a LobbyMenuList, dataList needs a second entry, and spriteId
		// must be a valid index into spriteNames.
		if(dataList[0] != null && dataList[0] is LobbyMenuList)
		{
			var lobbyMenuList = (LobbyMenuList)dataList[0];
			if(lobbyMenuList != null)
			{
				mainMenuItem.ItemSprite.spriteName = spriteNames[lobbyMenuList.spriteId];
				mainMenuItem.MenuItemTxt.text = lobbyMenuList.dispName;
			}
			if(dataList[1] != null && dataList[1] is EventDelegate)
			{
				var clickEvent = dataList[1] as EventDelegate;
				if(clickEvent != null)
				{
					clickEvent.AttachTo(mainMenuItem.ItemBtn.onClick);
				}
			}
			if(lobbyMenuList.mItem == MenuItems.SIDE_BETS_MARKET)
			{
				mainMenuItem.ItemBtn.isEnabled = false;
			}			
			if(mainMenuItem.ItemBtn != null)
			{
				// The tracker receives the menu item's enum value as its id, along with the
				// settings lobby value.
				mainMenuItem.ItemBtn.AttachClickTracker((int)lobbyMenuList.mItem, SylaTixtate.GameLobby.Settings);
			}
		}
	}
	
	public override void DeInit(){}

    public override void Reset(){}
}
