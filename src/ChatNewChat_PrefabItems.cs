/*
 * Inspector references for one new-chat list row: name, select button, avatar and selection mark.
 */
using UnityEngine;

public class ChatNewChat_PrefabItems : MonoBehaviour 
{

	public UILabel playerNameText;
	public UIButton selectPlayerBtn;

	public UI2DSprite playerAvatar;
	public UISprite Selection_sprite;

}
