/*
 * Fills a lobby game item's title, subtitle and description labels, then picks its icon sprite
 * from a short sport code.
 */
using UnityEngine;

public class MultiProductLobbyGameItemHandler : MonoBehaviour {
	
	public UIButton selectsprotsBtn;
	public UISprite game_iconSprite;
	public UILabel game_TitleTxt;
	public UILabel game_SubTitleTxt;
	public UILabel game_descTxt;
	
	public void AssignMultiProductIteminfo(string spritename,string titletext,string subtitletext,string desctext){
		game_TitleTxt.text = titletext;
		game_SubTitleTxt.text = subtitletext;
		game_descTxt.text = desctext;
		// Only "NFL" sets an icon; any other code leaves the current sprite in place.
		switch (spritename) {
		case "NFL": game_iconSprite.spriteName = "NFLIcon@1x";break;
		case "NBA": break;
		}
	}
}
