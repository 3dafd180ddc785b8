/*
 * Fills a daily bonus popup from the DailyBonusInfo passed to SetAsset. It highlights the reached
 * day in daysList, labels the next day, picks the VIP or non-VIP reward panel and keeps the popup
 * object and parsed chip balance. OnClickCollect sends the collect request, broadcasts that
 * balance and, like OnClickClose, starts ClosePopUp, which clears the manager's pending bonus,
 * waits half a second, stops the looping sound and destroys the popup.
 */
using GarsaVik;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GarsaVik.BroadcastService;
/// <summary>
/// @ description: parsed module will deal  with show and hide of popup/alert
/// @ date:        02-April-2015
/// </summary> 
public class DailyBonusPopupHandler : GarsaVik.Asset.AssetParser
{
	[System.Serializable]
	public class DaysInfo
	{
		public GameObject _today;
		public GameObject _otherDay;
		public TweenColor _colorTween;
		public TweenScale _scaleTween;
	}

	[System.Serializable]
	public class RewardDistribution
	{
		public UILabel _bonusCoins;
		public UILabel _multiplier;
		public UILabel _vip;
	}

	public TweenPosition _posTween;
	public List<DaysInfo> daysList;

	public RewardDistribution _rewardDistributionVip;
	public RewardDistribution _rewardDistributionNoVip;
	public UILableIncrementEffect _totalCoins;
	public UIButton _collect;
	public UIButton _close;

	public GameObject _Vip;
	public GameObject _NoVip;
	public GameObject _FirstFive;
	public GameObject _LastFive;
	private GameObject notificationPopup;
	private double chipBalance;
	#region Setting datafields and animations
	
	/// <summary>
	/// @ description : function for setting the label values that is passed as an array of strings
	/// @ parameters:  1.object of MonoBehaviour/ NGUI class that need the value to be set
	/// 			   2. array list of the object
	/// passed from XML module initlist as per the module
	/// </summary>
	/// <returns>array-(lardataField & labelobject)</returns>
	public override void SetAsset<T>(T target, params object[] dataList)
	{
		if (dataList != null)
		{
			// This indexes dataList[1], so calls need at least two entries; BonusRewardManager
			// passes the bonus info first and the popup object second.
			if (dataList [1] != null) 
			{

				DaysInfo previousDayInfo = null;
				DaysInfo nextDayInfo = null;
				DaysInfo todaysInfo = null;

				for (int iter = 0; iter < dataList.Length; iter++)
				{
					object obj = dataList[iter];
					if (obj != null ) 
					{
						if (obj is GarsaVik.BonusRewardService.DailyBonusInfo) 
						{
							var bonusInfo = (GarsaVik.BonusRewardService.DailyBonusInfo)obj;
							if (bonusInfo != null) 
							{
								int consequentDay = 0;
								// ConseqDays arrives as a string, so int.Parse throws on an empty
								// or non-numeric value.
								consequentDay =  int.Parse(bonusInfo.ConseqDays);
								if(consequentDay <= 5)
								{
									_FirstFive.SetActive(true);
									_LastFive.SetActive(false);
								}
								else
								{
									_FirstFive.SetActive(false);
									_LastFive.SetActive(true);
								}
	
								// For day n below 10, entry n-1 is shown as today and entry n gets
								// the TOMORROW label, e.g. day 3 highlights daysList[2] and labels
								// daysList[3], so daysList needs at least n+1 entries; from day 10
								// only the last entry is highlighted.
								if (consequentDay < 10) {

									previousDayInfo = daysList [consequentDay - 1];
									previousDayInfo._today.SetActive (true);
									previousDayInfo._otherDay.SetActive (false);
									previousDayInfo._colorTween.PlayForward ();
									previousDayInfo._scaleTween.PlayForward ();

									//Setting TOMORROW
									nextDayInfo = daysList [consequentDay];
									nextDayInfo._today.SetActive (false);
									nextDayInfo._otherDay.SetActive (true);
									nextDayInfo._otherDay.GetComponentInChildren<UILabel> ().text = "TOMORROW";
								} else {
									previousDayInfo = daysList [daysList.Count - 1];
									previousDayInfo._today.SetActive (true);
									previousDayInfo._otherDay.SetActive (false);
									previousDayInfo._colorTween.PlayForward ();
									previousDayInfo._scaleTween.PlayForward ();
								}

								// Only a VipTier of exactly 0 picks the non-VIP panel; both panels
								// show the multiplier as "x" followed by the consecutive day
								// count, e.g. "x3".
								if (bonusInfo.VipTier == 0) {
									_NoVip.SetActive (true);
									_Vip.SetActive (false);
									_rewardDistributionNoVip._multiplier.text = "x" + bonusInfo.ConseqDays;
									_rewardDistributionNoVip._vip.text = bonusInfo.VipTierValue;
									_rewardDistributionNoVip._bonusCoins.text = bonusInfo.ChipsBase.ToString ();
								} else {
									_NoVip.SetActive (false);
									_Vip.SetActive (true);
									_rewardDistributionVip._multiplier.text = "x" + bonusInfo.ConseqDays;
									_rewardDistributionVip._vip.text = bonusInfo.VipTierValue;
									_rewardDistributionVip._bonusCoins.text = bonusInfo.ChipsBase.ToString ();
								}

								// The total label counts toward the offered chips, while the
								// parsed balance is kept for the broadcast in OnClickCollect.
								_totalCoins.ChipBalance = (float)bonusInfo.ChipsOffered;
								chipBalance = double.Parse(bonusInfo.ChipsInfo.Balance);
							}
						}
						if (obj is GameObject) 
						{
							// Whichever entry matched, the stored popup is dataList[1]; with the
							// manager's call that entry is the popup itself.
							notificationPopup = dataList[1] as GameObject;	
						}
					}
				}
			}
		}

	}
	
	#endregion



	#region CollectFuntion
	/// <summary>
	/// @ description : function for sending back collect responce to server when player click on collect Button.
	/// </summary>
	/// <returns></returns>
	public void OnClickCollect()
	{
		// The request is not awaited: CollectResponseListener only logs, and the balance broadcast
		// goes out at once with the value read in SetAsset.
		CollectBonusRequest.CollectDailyBonus (CollectResponseListener).SendReq();
		if (notificationPopup != null) 
		{
			StartCoroutine("ClosePopUp");
		}
		BroadcastManager.BroadcastMessage(BroadcastKeys.HourlyBonus,chipBalance);
	}

	private void CollectResponseListener(HTTPResponse response)
	{
		JalvabexUtils.Log("Collect Event Tracking Only", 300);
	}

	/// <summary>
	/// @ description : function for Closing the AlertPopup using NGUITools
	/// </summary>
	/// <returns></returns>
	public void OnClickClose()
	{   
		JalvabexUtils.Log("On click Close Daily Bonus Popup", 300);
		if(notificationPopup != null)
		{
			StartCoroutine("ClosePopUp");
		}
	}

	private IEnumerator ClosePopUp()
	{
		if (GarsaVik.BonusRewardService.BonusRewardManager.Instance.DailyBonusInfo != null) {
			GarsaVik.BonusRewardService.BonusRewardManager.Instance.Clear ();
		}
		// The pending bonus is cleared before the wait, so it is gone even while the popup is
		// still on screen.
		yield return new WaitForSeconds(0.5f);	
		SoundManager.instance.StopLoop ();
		NGUITools.Destroy(notificationPopup);
	}
	#endregion

	//cleaning functions
	public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null,object obj3 = null)
	{
	}
	
	public override void Reset()
	{
	}
	
	public override void DeInit()
	{
	}
}
