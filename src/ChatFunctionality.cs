using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chat screen. It registers itself with Chat_StoringJoinUserValues, which hands it the chat
/// server's messages and room changes: messages become bubbles in the main chat grid and the
/// room's users become rows of the new-chat list.
/// </summary>
public class ChatFunctionality : MonoBehaviour
{
	public GameObject chatWindowParent;
	public Camera myNGUICamera;

	/// <summary>
	/// 0 while the main chat page is shown, any other value on the new-chat page.
	/// </summary>
	public int chatPageStatus;

	public ChatFunctionalityAccessGameObjects chatGameObjects;
	public Chat_MainChat_ScrollviewItem mainChatItem;
	public GameObject userBubblePrefab;
	public GameObject newChatItemPrefab;

	Dictionary<int, ChatNewChat_PrefabItems> mNewChatItems = new Dictionary<int, ChatNewChat_PrefabItems>();

	void Awake()
	{
		Chat_StoringJoinUserValues.Instance.chatfun = this;
	}

	void OnDestroy()
	{
		if (Chat_StoringJoinUserValues.Instance.chatfun == this)
		{
			Chat_StoringJoinUserValues.Instance.chatfun = null;
		}
	}

	/// <summary>
	/// Adds the message as a bubble with the sender's name at the end of the main chat.
	/// </summary>
	public void receivedChatMessage(string message, string sender, string avatarURL, string chatType, string scrollviewName, int chatUserID)
	{
		GameObject bubble = NGUITools.AddChild(mainChatItem.mainchatGrid, userBubblePrefab);
		bubble.GetComponent<Chat_UserGuestBubbleItemhandle>().AccessUserBubbleStuff(message, sender);
		mainChatItem.mainchatGrid.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Drops the row of the user who left (0 when nobody left) and adds a row for every listed
	/// user that has none yet.
	/// </summary>
	public void UpdateNewchatitem(int exitRoomPersonID)
	{
		ChatNewChat_PrefabItems item;
		if (mNewChatItems.TryGetValue(exitRoomPersonID, out item))
		{
			mNewChatItems.Remove(exitRoomPersonID);
			NGUITools.Destroy(item.gameObject);
		}
		foreach (ChatUserInfo userInfo in Chat_StoringJoinUserValues.Instance.chatUserlist.Values)
		{
			if (!mNewChatItems.ContainsKey(userInfo.uid))
			{
				item = NGUITools.AddChild(chatGameObjects.newChatitemsParentGo, newChatItemPrefab).GetComponent<ChatNewChat_PrefabItems>();
				mNewChatItems.Add(userInfo.uid, item);
				UpdateUserAvatar(userInfo.uid.ToString(), userInfo.uurl, userInfo.uname);
			}
		}
		chatGameObjects.newChatitemsParentGo.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Shows the user's new name and avatar on the user's row.
	/// </summary>
	public void UpdateUserAvatar(string userID, string avatarURL, string userName)
	{
		ChatNewChat_PrefabItems item;
		if (mNewChatItems.TryGetValue(int.Parse(userID), out item))
		{
			item.playerNameText.text = userName;
			item.playerAvatar.GetComponent<LazyLoader>().SetAsset<ChatFunctionality>(this, avatarURL);
		}
	}

	/// <summary>
	/// Removes every bubble and every user row.
	/// </summary>
	public void DestroyAllChatInfo()
	{
		foreach (Transform bubble in mainChatItem.mainchatGrid.GetComponent<UIGrid>().GetChildList())
		{
			NGUITools.Destroy(bubble.gameObject);
		}
		foreach (ChatNewChat_PrefabItems item in mNewChatItems.Values)
		{
			NGUITools.Destroy(item.gameObject);
		}
		mNewChatItems.Clear();
	}
}
