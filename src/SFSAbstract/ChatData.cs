/*
 * Value type for one chat message. It holds a public or private type, sender and text, user and
 * room ids and names, extra data, and SmartFoxServer User and Room objects.
 */
using UnityEngine;
using Sfs2X.Entities;

namespace SFSAbstract
{
		public struct ChatData
		{
				public ChatType Type;
				public string Sender;
				public string Message;
				public int	chatUserID;
				public string	chatUserName;	
				public int	chatRoomID;
				public string	chatRoomName ;
				public object Data;
				public string chatAvatarURL;
				public string scrollviewName;
				public User User;
				public Room Room;

		}

		public enum ChatType
		{
				Public = 0, 
				Private
		}
}
