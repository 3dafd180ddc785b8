/*
 * Inspector references to the main chat scroll view, its item grid and its scroll bar.
 */
using UnityEngine;

public class Chat_MainChat_ScrollviewItem : MonoBehaviour 
{
	public UIScrollView mainChatScrollview;
	public GameObject mainchatGrid;
	public UIScrollBar mainchatScrollbar;
}
