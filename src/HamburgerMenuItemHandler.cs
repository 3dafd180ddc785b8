/*
 * Fills one hamburger-menu row from a HamburgerMenuItem and forwards clicks on it to the menu that
 * supplied it. SetAsset stores the target as the handler and the item as mInfo. FillUI then sets
 * the sprite, colour, text, enabled state and key-line colour. OnClickMenuItem passes mInfo back
 * to the handler. Reset and DeInit drop both references, after which clicks do nothing.
 */
using UnityEngine;
using GarsaVik.Asset;
using System;
using GarsaVik;

public class HamburgerMenuItemHandler : AssetParser 
{
	[Serializable]
  	public class MainMenuItem
  	{
    	public UIButton ItemBtn;
    	public UISprite ItemSprite;
    	public UILabel MenuItemTxt;
    	public UISprite KeyLineSprite;
  	} 
	public MainMenuItem _mainMenuItem;

	private IAbstractUIHamburgerMenu handler;
	private HamburgerMenuItem mInfo;
	
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
	}
	
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		if(target != null && target is IAbstractUIHamburgerMenu)
		{
			handler = target as IAbstractUIHamburgerMenu;
		}
		
		// When the first entry is a HamburgerMenuItem, the list must also have a second entry,
		// because dataList[1] is read without a length check. A non-bool second entry leaves the
		// key line as it is.
		if(dataList[0] != null && dataList[0] is HamburgerMenuItem)
		{
			mInfo = dataList[0] as HamburgerMenuItem;
			FillUI(mInfo);
			
			if(dataList[1] != null && dataList[1] is bool)
			{
				var aShowKeyLine = (bool)dataList[1];
				if(_mainMenuItem.KeyLineSprite != null)
				{
				  _mainMenuItem.KeyLineSprite.gameObject.SetActive(aShowKeyLine);
				}
			}
			if(_mainMenuItem != null && _mainMenuItem.ItemBtn != null)
			{
				_mainMenuItem.ItemBtn.AttachClickTracker(mInfo.ID);
				_mainMenuItem.ItemBtn.SetButtonInfo(mInfo.DisplayName);
			}
		}
	}
	
	public override void Reset()
    {
		handler = null;
		mInfo = null;
    }

    public override void DeInit()
    {
		handler = null;
		mInfo = null;
    }
	
	public void OnClickMenuItem()
	{
		// Both references are needed, so a click before SetAsset or after Reset is ignored.
		if(handler != null && mInfo != null)
		{
			handler.OnClickMenuItem(mInfo);
		}
	}

  	private void FillUI(HamburgerMenuItem aInfo)
  	{
    	if (_mainMenuItem.ItemSprite != null)
    	{
      		if (!string.IsNullOrEmpty(aInfo.SpriteName))
      		{
        		_mainMenuItem.ItemSprite.spriteName = aInfo.SpriteName;
      		}

      		if(!string.IsNullOrEmpty(aInfo.SpriteColor))
      		{
        		_mainMenuItem.ItemSprite.color = JalvabexUtils.HexToColor(aInfo.SpriteColor);
      		}
    	}
    	if (_mainMenuItem.MenuItemTxt != null && !string.IsNullOrEmpty(aInfo.DisplayName))
    	{
      		_mainMenuItem.MenuItemTxt.text = aInfo.DisplayName;
    	}
    	if (_mainMenuItem.ItemBtn != null)
    	{
      		// Only the exact strings "enabled" and "disabled" change the button; any other value
      		// keeps its current state.
      		if (aInfo.IsEnable.Equals("enabled"))
      		{
        		_mainMenuItem.ItemBtn.isEnabled = true;
      		}
      		else if (aInfo.IsEnable.Equals("disabled"))
      		{
        		_mainMenuItem.ItemBtn.isEnabled = false;
      		}
			_mainMenuItem.ItemBtn.AttachClickTracker(aInfo.ID);
    	}
    	if (_mainMenuItem.KeyLineSprite != null)
    	{
      		_mainMenuItem.KeyLineSprite.color = JalvabexUtils.HexToColor(aInfo.mKeyLineColor);
    	}
  	}
}
