/*
 * Base class for notification displays: a subclass implements DisplayNotification, and these
 * helpers build alert dialogs, spawn popup prefabs under the scene's "UI Root", find prefabs in
 * the notification config and play sounds. getAlertInfo encodes each alert button as its action
 * index, and AlertDialogActionHandler turns that index back into the matching Notification.Action.
 * OnStartActionClickOnNotification carries out LOAD_URL and LOAD_VIEW commands.
 */
using System;
using GarsaVik;
using GarsaVik.Notifications;
using System.Collections.Generic;
using GarsaVik.Payment;
using SimpleJSON;

public abstract class AbstractNotificationDisplay
{
	/// <summary>
	/// Subclasses assign this in DisplayNotification; AlertDialogListner forwards to it, so it must
	/// be set before a simple alert is answered.
	/// </summary>
	protected NotificationManager target;
	protected Notification activeNotification;

	private static NotificationConfig mThisConfig = null;

	/// <summary>
	/// When the ApplicationConfig entry exists, the asset is reloaded by name on every access;
	/// otherwise the cached value is kept. If the result is null, an empty NotificationConfig is
	/// created and a critical error is logged, so the getter never returns null.
	/// </summary>
	public static NotificationConfig pThisConfig {
		get {
			if(ApplicationConfig.Instance._NotificationConfig != null)
			{
				mThisConfig = UnityEngine.Resources.Load<NotificationConfig>(ApplicationConfig.Instance._NotificationConfig.AssetName);
			}

			if(mThisConfig == null)
			{
				mThisConfig = UnityEngine.ScriptableObject.CreateInstance<NotificationConfig>();
				PickitUtils.LogCriticalError("Unable to load Notification Config");
			}		
			return mThisConfig;
		}
	}

	public abstract void DisplayNotification(NotificationManager target,Notification notification,params object[] data);
	
	/// <summary>
	/// Each button's Command is its action's index as text; three actions give "0", "1" and "2".
	/// The action list goes into data so the handler can map the pressed command back to its
	/// action. Every key of extList is merged into each action's JSON Content, so extList must be
	/// non-null whenever an action has content.
	/// </summary>
	protected AlertDialogInfo getAlertInfo(Notification.Container content,JSONNode extList)
	{
		string head = content.Head;
		string message = content.Message;
		List<AlertDialogAction> actions = new List<AlertDialogAction>();
		
		if(content.Actions != null && content.Actions.Count>0)
		{
			foreach(Notification.Action action in content.Actions)
			{
				AlertDialogAction newitem = new AlertDialogAction();
				int index = content.Actions.IndexOf(action);
				newitem.Button = action.Text;
				newitem.Command = index.ToString();
				JSONNode node = (JSONNode)content.Actions[index].Content;
				if(node!=null)
				{
					foreach(var extListItem in extList.Keys)
					{
						node.Add (extListItem,extList[extListItem]);
					}
					content.Actions[index].Content = node;
				}
				actions.Add (newitem);
			}                    
		}
		else
		{
			// With no actions, a single OK button with an empty command is added, and the handler
			// starts nothing for it.
			AlertDialogAction newitem = new AlertDialogAction();
            newitem.Button = AlertButton.OK;
            newitem.Command = string.Empty;
            actions.Add(newitem);
		}
		
		AlertDialogInfo alertInfo = new AlertDialogInfo();
		alertInfo.actionCB = new AlertResponseDelegate(AlertDialogActionHandler);
		alertInfo.data = content.Actions;
		alertInfo.message = new AlertMessage();
		alertInfo.message.Title = head;
		alertInfo.message.Value = message;
		alertInfo.message.Actions = actions;
		return alertInfo;
	}
	
	/// <summary>
	/// Starts an action only when data is exactly a List&lt;Notification.Action&gt; and the command
	/// parses to an index inside it. With two actions, "1" starts actions[1], while "2", "-1" or a
	/// non-number do nothing.
	/// </summary>
	protected virtual void AlertDialogActionHandler(AlertDialogInfo aInfo)
	{
		if(aInfo != null && !string.IsNullOrEmpty(aInfo.command))
		{
			if(aInfo.data != null && typeof(List<Notification.Action>).Equals(aInfo.data.GetType()))
			{
				var actions = (List<Notification.Action>)aInfo.data;
				int actionI = -1;
				if(int.TryParse(aInfo.command,out actionI) && actionI >= 0 && actions.Count > actionI)
				{
					actions[actionI].StartAction();
				}
			}
		}
	}
	
	protected virtual void AlertDialogListner(AlertDialogInfo alertInfo)
	{
		target.AlertDialogListner(alertInfo);
	}

	/// <summary>
	/// Its answer goes to AlertDialogListner, which calls the stored target.
	/// </summary>
	protected void CreateSimpleAlert(string alertText)
	{
		AlertDialogAction action = new AlertDialogAction(AlertButton.OK, "CLOSE");
		List<AlertDialogAction> actions = new List<AlertDialogAction>();
		actions.Add(action);
		AlertDialogInfo alertDialog = AlertDialogInfo.GetSimpleAlertWithActions(alertText, actions, AlertDialogListner);			
		GarsaVik.Notifications.AlertDialog.Create(alertDialog);
	}
	
	/// <summary>
	/// Names the instance "Notification", hands this display and the notification to its
	/// AssetParser, and plays the notification sound. Returns false when the root or the prefab is
	/// missing; the instance must carry an AssetParser.
	/// </summary>
	protected bool CreatePopUp(UnityEngine.GameObject popUp,Notification notification)
	{
		UnityEngine.GameObject uiRoot = UnityEngine.GameObject.Find("UI Root");
		
		if(uiRoot != null && popUp != null)
		{
			UnityEngine.GameObject notifObject = NGUITools.AddChild(uiRoot,(UnityEngine.GameObject)popUp);
			if(notifObject != null)
			{
				notifObject.name="Notification";
				notifObject.GetComponent<GarsaVik.Asset.AssetParser>().SetAsset<AbstractNotificationDisplay>(this,notification,notifObject);
				PlayAudio(notification.Sound);
				return true;
			}
		}
		return false;		
	}

	/// <summary>
	/// Matches the category by name, then a type with this ID and a prefab. A missing type logs a
	/// critical error; a missing category returns null without logging.
	/// </summary>
	protected UnityEngine.GameObject GetNotificationPrefab(string category,string viewType)
	{
		UnityEngine.GameObject go = null;
		if(pThisConfig != null && pThisConfig._Types != null && pThisConfig._Types.Count > 0)
		{
			NotificationItem jItem = pThisConfig._Types.Find(x=>x._Category.ToString() == category);
			if(jItem != null)
			{
				NotificationType jType = jItem._Type.Find(x=>x._TypeID == viewType && x._PrefabRef != null);
				if(jType != null)
				{
					if(jType._PrefabRef != null)
					{
						go = jType._PrefabRef;
					}
				}
				else
				{
					PickitUtils.LogCriticalError("Category not added to config : "+category);
				}
			}
		}
		else
		{
			PickitUtils.LogCriticalError("Unable to load Notification Item");
		}
		return go;
	}
	
	/// <summary>
	/// Plays only when a SoundManager exists and the user has sound enabled.
	/// </summary>
	protected void PlayAudio(string name)
	{
		if(SoundManager.instance != null)
		{
			if(UserProperty.IsSoundEnable)
			{
				SoundManager.instance.PlaySingle((UnityEngine.AudioClip)UnityEngine.Resources.Load( name, typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip);
			}
		}
	}
	
	/// <summary>
	/// Maps audioKey through GarsaVikSounds, and an empty mapping plays nothing. Each call adds a
	/// new UIPlaySound component to go.
	/// </summary>
	protected void PlaySound(UnityEngine.GameObject go,string audioKey)
	{
		string audioFileName = GarsaVikSounds.Get(audioKey);
		if(audioFileName != null && audioFileName.Length > 0)
		{
			UIPlaySound actionSound = go.AddComponent<UIPlaySound>();		
			UnityEngine.AudioClip clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load( audioFileName, typeof(UnityEngine.AudioClip)) as UnityEngine.AudioClip;
			if(actionSound != null && clip != null)
			{
				actionSound.audioClip = clip;
				actionSound.Play();
			}
		}
		
	}

	/// <summary>
	/// Returns true only when LOAD_URL opens a non-empty url. CLOSE does nothing, and LOAD_VIEW may
	/// act but still returns false.
	/// </summary>
	public virtual bool OnStartActionClickOnNotification(Notification.Action notifAction)
	{
		bool ifAnyActionPerformed = false;
		if(notifAction.Command == "LOAD_URL")
		{
			if(notifAction.Content != null)
			{
				JSONNode urlObject = notifAction.Content as JSONNode;
				string url = urlObject["url"].Value;
				if(url != null && url.Length > 0)
				{
					UnityEngine.Application.OpenURL(url);
					ifAnyActionPerformed = true;
				}
			}				
		}
		else if(notifAction.Command == "CLOSE")
		{
		}
		else if(notifAction.Command == "LOAD_VIEW")
		{
			if(notifAction.Content != null)
			{
				JSONNode action = notifAction.Content as JSONNode;
				string viewName = action["vid"].Value;
				string productid = action["prid"].Value;
				string gameId=action["gameId"].Value;
				string providerName=action["provider"].Value;
				string gameMode=action["gameMode"].Value;
				if(!string.IsNullOrEmpty(gameId))
				{
					UnityEngine.Debug.LogError(gameId);
				}


				// Each vid is checked separately. GAME needs both gameId and provider, and
				// BUY_CHIPS starts a purchase for prid.
				if(viewName != null && viewName.Length > 0)
				{
					
					if(viewName.Equals("LOBBY"))
					{
						LoadGameLobby();
					}
					if(viewName.Equals("INSTALLAPP"))
					{
						PickitUtils.Log("INSTALL APP CALLED FROM NOTIFICATION",300);
					}
					if(viewName.Equals("PASSWORDRECOVERY"))
					{
						PickitUtils.Log("FORGOT PASSWORD CALLED FROM NOTIFICATION",300);
					}
					if(viewName.Equals("GAME") && !string.IsNullOrEmpty(gameId) && !string.IsNullOrEmpty(providerName))
					{
						SylaTixtate.WebCasino.SetViewData(gameId,providerName);
						ViewController.pInstance.LoadView(SylaTixtate.WebCasino.WebCasino,ViewLoadProperty.ViewRequestData(gameId,providerName));
					}
					
					if (viewName.Equals("BUY_CHIPS")) {
						TransactionType transactionType = TransactionType.BUY_CHIP;
						TransactionMethod transactionMethod = TransactionMethod.BUY_CHIP;
						string resultData = null;
						string productId = productid;
						InAppPurchase.Instance.Init(transactionType, transactionMethod, resultData, productId);
					}
				}
			}				
		}
		return ifAnyActionPerformed;
	}
	
	protected void failcase()
	{
		PickitUtils.Log("Notification Disp Failure",300);
		// Resets the shared NotificationManager state after a failed display.
		NotificationManager.State = NotificationState.FREE;
	}
	
	protected void LoadGameLobby()
	{
		ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView);
	}	
}
