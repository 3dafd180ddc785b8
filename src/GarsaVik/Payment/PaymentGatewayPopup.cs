/*
 * A Unity popup that receives an IPaymentGateway handler and a list of PaymentGatewayProperties
 * through SetAsset and keeps the handler for later calls, with both payment buttons disabled at
 * Start and again on every SetAsset call. Close clicks go to the stored handler when one is set;
 * otherwise the popup destroys its own GameObject.
 */
using System.Collections.Generic;

using GarsaVik.Asset;
using SimpleJSON;
using UnityEngine;

namespace GarsaVik.Payment {
	public class PaymentGatewayPopup : AssetParser {
		// *******************************	public variables
		public ButtonLabel _PayPal;
		public ButtonLabel _CreditCard;

		/// <summary>
		/// Set only when SetAsset's target implements IPaymentGateway; while it stays null,
		/// OnClickClose destroys the popup itself.
		/// </summary>
		private IPaymentGateway _Handler;

		// *******************************	MonoBahaviourMethods.
		private void Start() {
			ResetAllButton();
		}

		// *******************************	Inherited Methods
		public override void SetAsset<T>(T target, params object[] dataList) {
			List<PaymentGatewayProperties> lstPg = null;
			ResetAllButton();
			if (target != null && target is IPaymentGateway) {
				this._Handler = target as IPaymentGateway;

				// The list is read only when exactly one extra argument is passed and it is a
				// List<PaymentGatewayProperties>; any other shape keeps the handler but reports
				// nothing.
				if (dataList != null && dataList.Length == 1 && dataList[0] is List<PaymentGatewayProperties>) {
					lstPg = dataList[0] as List<PaymentGatewayProperties>;

					if (lstPg.Count > 0) {
						foreach (PaymentGatewayProperties pgProperties in lstPg) {
							switch (pgProperties.Provider) {
							}
						}
					} else {
						// An empty list is reported back through the handler.
						this._Handler.OnError("No items to fill");
					}
				}
			}

			JalvabexUtils.Log("Hanler No Available", 300);
		}

		public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) {

		}

		// *******************************	Local Methods
		private void ResetAllButton() {
			// Both ButtonLabel fields need to be assigned, since this runs from Start and
			// SetAsset.
			this._PayPal.Button.isEnabled = false;
			this._CreditCard.Button.isEnabled = false;
		}

		public void OnClickPayPal() {

		}

		public void OnClickCreditCard() {
		}

		public void OnClickClose() {
			if (this._Handler != null) {
				this._Handler.OnClickClose();
			} else {
				Destroy(this.gameObject);
			}
		}

		public override void DeInit() {
		}

		public override void Reset() {
		}
	}
}
