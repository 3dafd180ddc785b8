/*
 * Inspector-set references for one active-chat list row: player name, select and leave buttons,
 * avatar, group icon, unread badge, and colors.
 */
using UnityEngine;

public class ChatActiveChat_PrefabItems : MonoBehaviour 
{
	public UILabel playerNameText;
	public UIButton selectPlayerBtn;
	public GameObject playerAvatar;
	public GameObject groupChat_sprite;

	public UIButton selectleaveroomBtn;

	public GameObject notificationCountParentGo;
	public UILabel notificationCountText;

	public Color activeColor;
	public Color deactiveColor;

}
