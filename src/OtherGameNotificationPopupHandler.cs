/*
 * Shows a timed notice that the player can switch to another game. Start slides the panel in, and
 * SetData fills the message, wires the action button and schedules ClosePopup. ClosePopup slides
 * the panel out after the notification's ShowDuration and destroys it one second later.
 */
using System;
using System.Collections;
using GarsaVik.GamePlay;
using UnityEngine;

public class OtherGameNotificationPopupHandler : GarsaVik.Asset.AssetParser 
{
	
	public OtherGameNotificationControls otherGameNotifCtrls ;
	
	[Serializable]
	public class OtherGameNotificationControls
	{
		public UILabel notifMsgLbl;
		public UIButton actionBtn ;
		public TweenPosition tweenPos ;
	}
	
	// Use this for initialization
	void Start ()
	{
		otherGameNotifCtrls.tweenPos.PlayForward() ;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public override void SetData (MonoBehaviour target, object obj1=null, object obj2=null, object obj3=null)
	{
		GameNotifications gameNotifications = obj1 as GameNotifications ;
		
		otherGameNotifCtrls.notifMsgLbl.text = gameNotifications.Msg ;
		// The target must have a method named OnClickSwitchGames, because NGUI looks the method up
		// by name.
		EventDelegate actionBtnDel = new EventDelegate(target,"OnClickSwitchGames") ;
		actionBtnDel.AttachTo(otherGameNotifCtrls.actionBtn.onClick) ;
		
		StartCoroutine(ClosePopup(gameNotifications.ShowDuration)) ;
	}
	
	IEnumerator ClosePopup(float waitPeriod)
	{
		yield return new WaitForSeconds(waitPeriod) ;
		otherGameNotifCtrls.tweenPos.PlayReverse() ;
		yield return new WaitForSeconds(1.0f) ;
		NGUITools.DestroyImmediate(gameObject) ;
	}
	
	public override void Reset ()
	{
	
	}
	
	public override void DeInit ()
	{
	
	}
	
}
