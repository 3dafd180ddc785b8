/*
 * Holds popup prefabs, one per Inspector header, for other code to instantiate; GiftManager takes
 * _GuestConversion and _GiftPopup from here.
 */
using System;
using UnityEngine;

[Serializable]
public class SlotPopupConfig : GarsaVikConfig{
	[Header("Guest To User Conversion Popup")]
	public GameObject _GuestConversion;
	
	[Header("Daily Bonus Popup")]
	public GameObject _DailyBonus;
	
	[Header("Settings Popup")]
	public GameObject _EvsSettings;
	
	[Header("Gift Popup")]
	public GameObject _GiftPopup;
	
	[Header("Feedback Popup")]
	public GameObject _FeedbackPopup;
	
	[Header("Like Us Popup")]
	public GameObject _LikeUsPopup;
	
	[Header("TOS Popup")]
	public GameObject _TOSPopup;
}
