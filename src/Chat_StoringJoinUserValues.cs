/*
 * Keeps chat session state for the local player and turns successful SmartFoxServer responses into
 * updates of that state and of the chat UI. A lazily created singleton holds the local user id,
 * room id, name and avatar URL, plus a dictionary of other room members keyed by server user id.
 * SFSResponse handles login, public and private messages, user-variable updates, and users
 * entering, leaving or joining a room. Each branch casts the payload to ChatData and, when chatfun
 * is set, forwards the change to the chat UI. Login and room join clear the member cache and chat
 * UI, then republish the local name and avatar.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities;
using System;
using Sfs2X.Entities.Data;

/// <summary>
/// One remote member as cached in chatUserlist: server user id, upper-cased name and avatar URL.
/// </summary>
public class ChatUserInfo
{
	public int uid;
	public string uname;
	public string uurl;

}

public class Chat_StoringJoinUserValues : SFSAbstract.ISFSResponseListner 
{
	/// <summary>
	/// Created on the first read of Instance. The class is not a MonoBehaviour, so it does not
	/// depend on any scene.
	/// </summary>
	private static Chat_StoringJoinUserValues instance;
	bool isChatEnabled;
	public int mychatuserid;
	public string curchatcharcame;
	public string curchatchatcvatarURL;
	public int exitroompersonid;
	public int mychatroomid;
	public bool isuserUpdated;

	public static string DisplayName = string.Empty;

	public int myChatUserID{
		
		get{
			return mychatuserid;
		}
		set{
			mychatuserid = value;
		}
	}
	
	public int myChatRoomID{
		
		get{
			return mychatroomid;
		}
		set{
			mychatroomid = value;
		}
	}
	
	public int exitRoomPersonID{
		
		get{
			return exitroompersonid;
		}
		set{
			exitroompersonid = value;
		}
	}

	public string curChatCharName{
		
		get{
			return curchatcharcame;
		}
		set{
			curchatcharcame = value;
		}
	}
	public string curChatChatAvatarURL{
		
		get{
			return curchatchatcvatarURL;
		}
		set{
			curchatchatcvatarURL = value;
		}
	}

	public bool isUserUpdated{
		
		get{
			return isuserUpdated;
		}
		set{
			isuserUpdated = value;
		}
	}


	/// <summary>
	/// The first read creates the instance, and every later read returns that same object.
	/// </summary>
	public static Chat_StoringJoinUserValues Instance{
		get{
			if(instance == null)
			{
				instance = new Chat_StoringJoinUserValues();
			}
			return instance;
		}
	}
	
	public bool IsChatEnabled{
		get{
			return isChatEnabled;
		}
		set{
			isChatEnabled = value;
		}
	}

	/// <summary>
	/// Null until assigned. Every UI forward below checks it, so responses arriving while it is
	/// null change only the stored state, and message branches just log.
	/// </summary>
	public ChatFunctionality chatfun;
	/// <summary>
	/// Holds remote members keyed by server user id. The local user is never added, and a user is
	/// added only when both the name and url variables exist.
	/// </summary>
	public Dictionary<int, ChatUserInfo> chatUserlist = new Dictionary<int, ChatUserInfo>();

	/// <summary>
	/// Destroys the chat window's parent only if a ChatFunctionality is set. Chat is marked
	/// disabled in either case.
	/// </summary>
	public void ChatDestroyed()
	{
		if(chatfun != null)
		{
			NGUITools.Destroy(chatfun.chatWindowParent);
		}
		IsChatEnabled = false;
	}

	/// <summary>
	/// Only Success responses are handled. Any other status, or a response type not matched below,
	/// is ignored.
	/// </summary>
	public void SFSResponse(ResponseStatus status, SFSAbstract.SFSResponseType type, string cmd = "Null", object data = null,string errorMsg = "Null")
	{
		if(status == ResponseStatus.Success)
		{
			if(type == SFSAbstract.SFSResponseType.Login)
			{
				chatUserlist.Clear();
				string avtarvarible;
				// The name and avatar are republished only when both PlayerPrefs keys UN and AV
				// hold non-empty strings; a missing key reads as empty. The avatar URL is the S3
				// avatar path followed by the AV value. Otherwise the two values are only logged.
				if((PlayerPrefs.GetString("UN") != string.Empty) && (PlayerPrefs.GetString("AV")!=string.Empty))
				{
					avtarvarible = Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV");
					SFSAbstract.SFSManager.pInstance.UpdateUserVariables(PlayerPrefs.GetString("UN"),avtarvarible,"nic");
				}
				else
				{
					PickitUtils.Log("CHAT_CUR_USERNAME\t" + PlayerPrefs.GetString("UN"),300);
					PickitUtils.Log("CHAT_CUR_USERURL\t" + PlayerPrefs.GetString("AV"),300);
				}	

				// The member cache was cleared just above, so the chat UI is cleared too and both
				// start empty.
				if(chatfun != null){
					chatfun.DestroyAllChatInfo();
				}
			}
            else if (type == SFSAbstract.SFSResponseType.PublicMessgeResponse) {
                SFSAbstract.ChatData cd = new SFSAbstract.ChatData();
                // The new ChatData is replaced at once by the cast. A payload of any other type
                // throws InvalidCastException.
                cd = (SFSAbstract.ChatData) data;
                // Messages whose sender id is the local user's are ignored.
                if (SFSAbstract.SFSManager.GetMyID != cd.chatUserID) {
                    if (chatfun != null) {
                        // The sender name is upper-cased, matching how names are stored in
                        // chatUserlist.
                        chatfun.receivedChatMessage(cd.Message, cd.Sender.ToUpper(), cd.chatAvatarURL, cd.Type.ToString(),
                            cd.scrollviewName, cd.chatUserID);
                        PickitUtils.Log("Send Group Chat :  \t cd.scrollviewName\t" + cd.scrollviewName, 300);
                    } else {
                        PickitUtils.Log("Not yet send Group Chat", 300);
                    }
                }
            } else if (type == SFSAbstract.SFSResponseType.PrivateMessgeResponse) {
                // Handled exactly like public messages; only the log text differs.
                SFSAbstract.ChatData cd = new SFSAbstract.ChatData();
                cd = (SFSAbstract.ChatData) data;
                if (SFSAbstract.SFSManager.GetMyID != cd.chatUserID) {
                    if (chatfun != null) {
                        chatfun.receivedChatMessage(cd.Message, cd.Sender.ToUpper(), cd.chatAvatarURL, cd.Type.ToString(),
                            cd.scrollviewName, cd.chatUserID);
                        PickitUtils.Log("Send Private Chat :  \t cd.scrollviewName\t" + cd.scrollviewName, 300);
                    } else {
                        PickitUtils.Log("Not yet send Private Chat", 300);
                    }
                }
            }
             else if(type == SFSAbstract.SFSResponseType.UserVariableUpdateResponse){
				SFSAbstract.ChatData cd = new SFSAbstract.ChatData();
				cd = (SFSAbstract.ChatData)data;
				Sfs2X.Entities.User user = cd.User;
				// Another user's variables changed. Only an entry already cached is updated; an
				// update for an uncached user is dropped, not added.
				if(SFSAbstract.SFSManager.GetMyID != cd.chatUserID)
				{
                    if (Instance.chatUserlist.Count > 0) {
                        ChatUserInfo userInfo = null;
                        if (chatUserlist.TryGetValue(cd.User.Id, out userInfo)) {
                            userInfo.uname = cd.chatUserName;
                            userInfo.uname = userInfo.uname.ToUpper();
                            userInfo.uurl = cd.chatAvatarURL;
                            if (chatfun != null) {
                                // The UI receives the user id as a string, together with the new
                                // URL and upper-cased name.
                                chatfun.UpdateUserAvatar(cd.User.Id.ToString(), userInfo.uurl, userInfo.uname);
                            }
                            // Set only when a cached entry changed, and never reset in this class.
                            isUserUpdated = true;
                        }
                    }
                } else {
                    //Variable Update is Response for My UserVariable update 
                    if (PlayerPrefs.HasKey("AV") && PlayerPrefs.GetString("AV").Length > 0) {
                        Instance.curChatChatAvatarURL = Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV");
                    }
                    if (PlayerPrefs.HasKey("UN") && PlayerPrefs.GetString("UN").Length > 0) {
                        Instance.curChatCharName = PlayerPrefs.GetString("UN");
                    } else {
                        PickitUtils.Log("CHAT_CUR_USERNAME\t" + PlayerPrefs.GetString("UN"), 300);
                        PickitUtils.Log("CHAT_CUR_USERURL\t" + PlayerPrefs.GetString("AV"), 300);
                    }
                }
			}
			else if(type == SFSAbstract.SFSResponseType.OnUserEnterRoomResponse){
				SFSAbstract.ChatData cd = new SFSAbstract.ChatData();
				cd = (SFSAbstract.ChatData)data;
					Sfs2X.Entities.User user = cd.User;
					// The entering user is the local player. Returning here leaves the cache and
					// exitRoomPersonID untouched.
					if(SFSAbstract.SFSManager.GetMyID == cd.User.Id)
					{
						return;
					}
					 		ChatUserInfo userInfo = null;
					 		// A user already cached keeps the old entry. A new user is cached only
					 		// when both name and url variables exist; otherwise only the missing
					 		// parts are logged.
					 		if(!chatUserlist.ContainsKey(user.Id))
					 		{
					 			// Users List Increment on Enter
					 			userInfo = new ChatUserInfo();
					 			userInfo.uid = user.Id;
					 			if(user.GetVariable("name")!=null){
					 				userInfo.uname = user.GetVariable("name").GetStringValue();
					 				userInfo.uname = userInfo.uname.ToUpper();
					 			}
					 			else{
					 				PickitUtils.Log("Chat User Enter :\tuserInfo.uname is null",300);
					 			}

					 			if(user.GetVariable("url") != null){
					 				userInfo.uurl = user.GetVariable("url").GetStringValue();
					 			}
					 			else{
					 				PickitUtils.Log("Chat User Enter :\t userInfo.uurl is null",300);
					 			}
					 			if(user.GetVariable("name") != null && user.GetVariable("url") != null)
					 			{
					 				chatUserlist.Add(user.Id, userInfo);
					 			}

					 		}
					 		if(user.GetVariable("name") != null && user.GetVariable("url") != null)
					 		{
					 			PickitUtils.Log("Enter Enter :  \tUsers Count : " + cd.Room.UserList.Count +"\t\t" +  user.Id + "\t\t" +  user.GetVariable("name").GetStringValue() + "\t\t" + user.GetVariable("url").GetStringValue(),300);
					 		}
					 		// Every entry passes 0 to UpdateNewchatitem, while the exit branch
					 		// passes the leaving user's id.
					 		exitRoomPersonID = 0;
							if(chatfun != null){
								chatfun.UpdateNewchatitem(exitRoomPersonID);
							}
			}
			else if(type == SFSAbstract.SFSResponseType.OnUserExitRoomResponse){
				SFSAbstract.ChatData cd = new SFSAbstract.ChatData();
				cd = (SFSAbstract.ChatData)data;
				Sfs2X.Entities.User user = cd.User;
				if(user.GetVariable("name") != null && user.GetVariable("url") != null)
				{
					PickitUtils.Log("Enter Exit :  \tUsers Count : " + cd.Room.UserList.Count +"\t\t" +  user.Id + "\t\t" +  user.GetVariable("name").GetStringValue() + "\t\t" + user.GetVariable("url").GetStringValue(),300);
				}
				
				// The exit id becomes the leaving user's id only if that user was cached, and then
				// removed. Otherwise it keeps its previous value, unless the check below matches.
				if(Instance.chatUserlist.Count > 0)
				{
					ChatUserInfo userInfo = null;
					if(chatUserlist.TryGetValue(cd.User.Id, out userInfo))
					{
						exitRoomPersonID = user.Id;
						chatUserlist.Remove(cd.User.Id);
					}
				}
				// myChatUserID is set during room join, so the local user leaving also sets the
				// exit id.
				if(Instance.myChatUserID == cd.User.Id)
				{
					exitRoomPersonID = user.Id;
				}
				if(chatfun != null){
					chatfun.UpdateNewchatitem(exitRoomPersonID);
				}
			}
			else if(type == SFSAbstract.SFSResponseType.OnJoinRoomResponse)
			{
				SFSAbstract.ChatData cd = new SFSAbstract.ChatData();
				cd = (SFSAbstract.ChatData)data;
				 // Joining a room starts over. Cached members and chat UI are cleared before the
				 // room's user list is read.
				 chatUserlist.Clear();
				 if(chatfun != null)
				 {
				 	chatfun.DestroyAllChatInfo();
				 }


				 string avtarvarible;
				 // Same republishing rule as at login: both UN and AV must be non-empty.
				 if((PlayerPrefs.GetString("UN") != string.Empty) && (PlayerPrefs.GetString("AV")!=string.Empty))
				 {
				 	avtarvarible = Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV");
				 	SFSAbstract.SFSManager.pInstance.UpdateUserVariables(PlayerPrefs.GetString("UN"),avtarvarible,"nic");
				 }
				 else
				 {
				 	PickitUtils.Log("CHAT_CUR_USERNAME : " + PlayerPrefs.GetString("UN") + "\t  CHAT_CUR_USERURL : " + PlayerPrefs.GetString("AV"),300);
				 }	
				 string userinfo = string.Empty;
				 // Walks every user in the joined room. The local user sets myChatUserID, name and
				 // avatar; every other user is cached under the same rules as in the enter branch.
				 foreach(User user in cd.Room.UserList)
				 {

				 	if(user.GetVariable("name") != null && user.GetVariable("url") != null)
				 	{
				 		// Builds one log line per user that has both variables and writes them in
				 		// a single call after the loop.
				 		userinfo += "SFS Join: Users Count : " + cd.Room.UserList.Count +"\tSFS UserID : " +  user.Id + "\tName\t" +  user.GetVariable("name").GetStringValue() + "\tURL\t" + user.GetVariable("url").GetStringValue() + "\n";
				 	}
                    if (SFSAbstract.SFSManager.GetMyID == user.Id) {
                        Instance.myChatUserID = user.Id;
                        if (PlayerPrefs.HasKey("AV") && PlayerPrefs.GetString("AV").Length > 0) {
                            Instance.curChatChatAvatarURL = Constants.GetS3Path(Constants.S3PATH.Avatar) + PlayerPrefs.GetString("AV");
                        }
                        if (PlayerPrefs.HasKey("UN") && PlayerPrefs.GetString("UN").Length > 0) {
                            Instance.curChatCharName = PlayerPrefs.GetString("UN");
                        }
                    }

                    else {
                        ChatUserInfo userInfo = null;
                        if (!chatUserlist.ContainsKey(user.Id)) {
                            // Users List Increment on Enter
                            userInfo = new ChatUserInfo();
                            userInfo.uid = user.Id;
                            if (user.GetVariable("name") != null) {
                                userInfo.uname = user.GetVariable("name").GetStringValue();
                                userInfo.uname = userInfo.uname.ToUpper();
                            } else {
                                PickitUtils.Log("Chat User Join :\t userInfo.uname is null", 300);
                            }

                            if (user.GetVariable("url") != null) {
                                userInfo.uurl = user.GetVariable("url").GetStringValue();
                            } else {
                                PickitUtils.Log("Chat User Join :\t userInfo.uurl is null", 300);
                            }
                            if (user.GetVariable("name") != null && user.GetVariable("url") != null) {
                                chatUserlist.Add(user.Id, userInfo);
                            }
                        }
                    }
				 }
				 
				 PickitUtils.Log("Chat User Join :\t" + userinfo,300);
				 userinfo = string.Empty;

				// The room id is stored last, after all members are cached.
				Instance.myChatRoomID = cd.Room.Id;
			}
		}
		
		}

}
