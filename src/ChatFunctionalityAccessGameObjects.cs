/*
 * Gathers inspector references to the chat screen's panels, header, input fields, scroll views,
 * action buttons and emoticon buttons, so other chat scripts can reach them through one component.
 * On Start it decides which of two background sprites to show, based on the current sport name.
 */
using UnityEngine;

public class ChatFunctionalityAccessGameObjects : MonoBehaviour 
{
	[Header("MainChat Item")]
	public GameObject chatHeaderParent;


	public GameObject bG_sprite_ChatMainGo;
	public GameObject chatHeader_MainGo;
	public GameObject chatActiveParentGo;
	public GameObject chatNewandAddParent;
	public GameObject chatNewParentGo;
	public GameObject chatAddParentGo;
	public GameObject chatMainParentGo;
	public GameObject chatMainParentFooterGo;
	public GameObject chatEmoticonsParentGo;

	public UISprite bgChatSprite;
	public UISprite bgSoccerChatSprite;

	[Space(20)]
	public GameObject chatMainInputParentGo;
	public GameObject chatNewInputParentGo;

	[Space(20)]
	public GameObject ChatMain_UserName_txtGo;
	public GameObject ChatScreen_ChatType_txtGo;

	public GameObject ChatListIndicationChevron_spriteGo;
	public UIButton SelectionStatus_sprite;
	public UILabel SelectionStatus_txt;
	public UIButton gotoChatBackBtnGo;
	public UIButton NewChat_btnGo;
	public UIButton AddParticipants_GroupChat_btnGo;


	[Header("NewChat Item")]
	public UIButton NewChat_Send_btnGo;
	public UIButton NewChat_Add_btnGo;
	public UIButton NewChat_Emoticon_btnGo;

	public UIInput newChatInputfield;
	public GameObject newChatitemsParentGo;
	public UIScrollView newChatScrollview;

	[Header("MainChat Item")]
	public UIButton MainChat_Send_btnGo;
	public UIButton MainChat_Emoticon_btnGo;
	public UIInput MainChatInputfield;



	[Header("ActiveChat Item")]
	public GameObject activeChatitemsParentGo;
	public UIScrollView activeChatScrollview;

	[Header("Emoticons")]
	public UIButton[] emoticonBtns = new UIButton[28];

	void Start()
	{
		// The string literal comes first, so a null sport name causes no exception. For FOOTBALL
		// and SOCCER, exactly one background is enabled. For any other value, both sprites keep
		// their scene state.
		if("FOOTBALL".Equals(UserProperty.CurrentSportName)){
			bgChatSprite.gameObject.SetActive(true);
			bgSoccerChatSprite.gameObject.SetActive(false);
		}else if("SOCCER".Equals(UserProperty.CurrentSportName)){
			bgChatSprite.gameObject.SetActive(false);
			bgSoccerChatSprite.gameObject.SetActive(true);
		}
	}
}
