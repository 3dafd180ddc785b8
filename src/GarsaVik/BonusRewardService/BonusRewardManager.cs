/*
 * Keeps the current hourly and daily bonus data on a lazily created singleton component that
 * survives scene loads. ShowDailyBonus starts a coroutine that, when daily data is present, loads
 * the popup config, adds the daily bonus popup under the object tagged UIRoot, hands it the data
 * and then clears the data. In every case the coroutine finally releases this handler from the
 * view controller.
 */
#region
using UnityEngine;
using System.Collections;
using System;
#endregion

namespace GarsaVik.BonusRewardService
{
	public class BonusRewardManager : MonoBehaviour, IViewControllerStatusHandler
	{

		#region VIEW CONTROL HANDLER
		public class ViewControlHandler
		{
			public const string BONUS_REWARD_MANAGER = "BonusRewardManager";
		}
		#endregion

		public delegate void DailyBonusUpdate(DailyBonusInfo dailybonusInfo);
		private HourlyBonusInfo hourlyBonusInfo;

		private DailyBonusInfo dailybnsInfo;

		private DateTime lastHourlyBonusCollectTime;

		//singleton
		private static BonusRewardManager instance;

		#region Accessor
		public HourlyBonusInfo HourlyBonusInfo {
			get {
				return hourlyBonusInfo;
			}
			set {
				hourlyBonusInfo = value;
			}
		}

		public DailyBonusInfo DailyBonusInfo {
			get {
				return dailybnsInfo;
			}
			set {
				dailybnsInfo = value;
			}
		}

		public static BonusRewardManager Instance {
			get {
				if (instance == null) {
					// First access builds a new GameObject carrying this component, registers it
					// for view controller status updates and marks it DontDestroyOnLoad; later
					// accesses return the same object.
					instance = new GameObject ("BonusRewardsManager").AddComponent (typeof(BonusRewardManager)) as BonusRewardManager;
					ViewController.pInstance.AddViewControllerStatusListner (instance);
					DontDestroyOnLoad (instance.gameObject);
				}
				return instance;
			}
		}
		#endregion

		#region Functions to show DailyBonus

		/// <summary>
		/// Shows the daily bonus when called.
		/// </summary>
		public void ShowDailyBonus ()
		{
			StartCoroutine ("ShowDailyBns");
		}

		private IEnumerator ShowDailyBns ()
		{
			// Yielding here moves the rest of the work out of the ShowDailyBonus call into a later
			// frame.
			yield return new WaitForSeconds (0.0f);	
			if (Instance.DailyBonusInfo != null) {
				var uiRot = JalvabexUtils.GoWithTag ("UIRoot");
				SlotPopupConfig popupConfig =  Resources.Load<SlotPopupConfig>(ApplicationConfig.Instance._CommonAlerts.AssetName);
				if(popupConfig != null){
					var popup = NGUITools.AddChild (uiRot, popupConfig._DailyBonus);
					// The popup's parser receives the bonus info and the popup itself, in the
					// order DailyBonusPopupHandler.SetAsset expects.
					popup.GetComponent<GarsaVik.Asset.AssetParser> ().SetAsset <BonusRewardManager> (this,DailyBonusInfo,popup);
					// Clearing after handing the data over stops a later ShowDailyBonus from
					// showing the same bonus again.
					Instance.DailyBonusInfo = null;
				} else {
					JalvabexUtils.LogCriticalError("SlotPopupConfig Not Available");
				}				
			}
			ViewController.pInstance.ReleaseViewController (this);
		}

		public void Clear ()
		{
			Instance.DailyBonusInfo = null;
		}

		public void OnViewControllerStatusUpdated (ViewControllerStatus status, ViewID activeView)
		{
		}
		#endregion

		#region IViewControllerStatusHandler implementation

		public string HandlerId {
			get {
				return ViewControlHandler.BONUS_REWARD_MANAGER;
			}
		}

		#endregion
	}
}
