/*
 * Shows an alert about a region change. When its button is pressed, it returns to the play-mode
 * screen and forwards the alert's first action. SetData must run first, because the button handler
 * reads the alert it stored.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;

public class RegionChange_Popup : AssetParser {

	public RegionChange_Popup_Items regionChange_Popup_Items;
	public AlertDialogInfo accessAlertInfo ;
	

	[System.Serializable]
	public class RegionChange_Popup_Items{
		public UILabel _Regionchange_title;
		public UILabel _RegionChange_Message;
		public UIButton _Regionchange_Btn;
		public UILabel _RegionChange_Btn_Txt;
	}



	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
		AlertDialogInfo alertInfo = obj1 as AlertDialogInfo;
		accessAlertInfo = alertInfo;
		if(alertInfo!=null){
			// Only the first action is used, and its button text replaces the label only when
			// non-empty.
			regionChange_Popup_Items._RegionChange_Message.text = accessAlertInfo.message.Value;

			if(accessAlertInfo.message.Actions[0].Button!=null && accessAlertInfo.message.Actions[0].Button!=string.Empty){
				regionChange_Popup_Items._RegionChange_Btn_Txt.text = accessAlertInfo.message.Actions[0].Button;
			}
		}

		
	}

	public override void DeInit ()
	{

	}

	public override void Reset ()
	{

	}

	 public void Regionchange_Btn_Action(){
		
		if(PlayMode.mInstance!=null){
			PlayMode.mInstance.ShowPlayModes();
		}

		
		// Unity's Destroy takes effect at the end of the frame, so the command forwarding below
		// still runs.
		Destroy(gameObject);

		if(accessAlertInfo.message.Actions[0].Command!= null && accessAlertInfo.message.Actions[0].Command!= string.Empty){
			accessAlertInfo.command = accessAlertInfo.message.Actions[0].Command;
			GarsaVikNetworkManager.AlertDialogActionListener(accessAlertInfo);
		}
		
	}


	void OnDestroy(){
	}
}
