/*
 * Shared base for the game header bar. It shows the user name, the chip balance, level progress,
 * the VIP art and a sale-offer banner, and it handles the buy, settings and bank buttons.
 * Broadcasts that carry a new balance, as a double, a string or a wallet record, all pass through
 * the ChipsBalance setter. That setter stores the balance in UserProperty and drives the animated
 * label. Sale-offer broadcasts start a coroutine that keeps switching the banner text, and the
 * offer is saved so Start can restart the banner on a header created later. Subclasses must supply
 * the home or back action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.BroadcastService;

namespace GarsaVik.Casino.Header
{
    public abstract class AbstractGameHeaderHandler : MonoBehaviour, IBroadcastListner
    {
        /// <summary>
        /// Scene references that are assigned in the inspector. Only some of them are null-checked
        /// before use.
        /// </summary>
        [System.Serializable]
        public class HeaderComponents
        {
            public UILabel lblUserName;
            public UILableIncrementEffect lblIncrementEffect;
            public LevelSlider _LevelSlider;
            public UILabel _LoyaltyTier;
            public UILabel _SaleOffer;
            public GameObject _Banner;
            public UILabel _BannerLabel;
            public TweenAlpha _TweenSale;
            public UI2DSprite _Vip;
            public LazyLoader _VipImg;
            public Sprite _Silver;
            public Sprite _Bronze;
            public Sprite _Gold;
        }

        public HeaderComponents _HeaderComponents;

        private string userName;
        private double mChipsBal;
        private string mUserlevlPercent;

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                if (_HeaderComponents.lblUserName != null)
                {
                    _HeaderComponents.lblUserName.text = userName;
                }
                else
                {
                    JalvabexUtils.Log("User name reference is missing", 300);
                }
            }
        }

        public double ChipsBalance
        {
            get { return mChipsBal; }
            set
            {
                // UserProperty.FBlogFirstSpin must hold a string that bool.Parse accepts. The
                // FIRST_SPIN event is logged once, the first time the balance drops from one
                // positive value to a smaller positive one, for example 1000 to 900. Storing
                // "true" afterwards stops it from firing again.
                if (!bool.Parse(UserProperty.FBlogFirstSpin) && Facebook.Unity.FB.IsInitialized)
                {
                    if (mChipsBal > 0 && value > 0 && mChipsBal > value)
                    {
                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param["fb_success"] = 1;
                        Facebook.Unity.FB.LogAppEvent("FIRST_SPIN", eventData: param);
                        UserProperty.FBlogFirstSpin = "true";
                    }
                }

                // The field is stored before it is read back, so UserProperty and the increment
                // label both get the new value. The increment label has no null check, so it must
                // be assigned.
                mChipsBal = value;
                UserProperty.ChipBalance = ChipsBalance;
                _HeaderComponents.lblIncrementEffect.ChipBalance = ChipsBalance;
            }
        }

        public string LevelPercent
        {
            get { return mUserlevlPercent; }
            set
            {
                mUserlevlPercent = value;
                // The percent string is parsed with the invariant culture and scaled to the
                // slider's 0 to 1 range, for example "45.5" becomes 0.455.
                _HeaderComponents._LevelSlider._progressBar.value = (float.Parse(mUserlevlPercent, System.Globalization.CultureInfo.InvariantCulture) / 100);
            }
        }

        public void OnClickBuyChips()
        {
            GarsaVik.Payment.InAppPurchase.Instance.Init(GarsaVik.Payment.TransactionType.BUY_CHIP, GarsaVik.Payment.TransactionMethod.BUY_CHIP);
        }

        public void OnClickSettings()
        {
			// Settings open only once lobby data exists. The popup is placed under the header's
			// parent object.
			if (SFSAbstract.SFSManager.LobbyData != null) {
				SlotGameSettings.Init (gameObject.transform.parent.gameObject, (string)SFSAbstract.SFSManager.SettingsData);
			}

        }

        public void OnClickBank()
        {
            BreakTheBankPopUpHandler.RequestBreakTheBank();
        }

        /// <summary>
        /// A null or empty data array is logged and ignored. Each case scans every item, so when
        /// several items match, the last one sets the final balance.
        /// </summary>
        public void BroadcastMessage(BroadcastKeys key, object[] data)
        {
            if (data == null || data.Length <= 0)
            {
                JalvabexUtils.Log("Empty broad cast data received", 300);
                return;
            }

            switch (key)
            {
                case BroadcastKeys.HourlyBonus:
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] is double)
                        {
                            double bal = (double)data[i];
                            ChipsBalance = bal;
                        }
                    }
                    break;
                case BroadcastKeys.BuyChips:
                case BroadcastKeys.ChipBalance:
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Blank strings are skipped. Others go to double.Parse, which uses the
                        // current culture and throws on text it cannot read.
                        if (data[i] is string && !string.IsNullOrEmpty(data[i].ToString().Trim()))
                        {
                            double bal = double.Parse(data[i].ToString());
                            ChipsBalance = bal;
                        }
                    }
                    break;
                case BroadcastKeys.SpinWallet:
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] is GarsaVik.Notifications.Notification.WalletSpinData)
                        {
                            GarsaVik.Notifications.Notification.WalletSpinData swallet = data[i] as GarsaVik.Notifications.Notification.WalletSpinData;
                            double bal = double.Parse(swallet.SpinWallet.Balance);
                            ChipsBalance = bal;
                        }
                    }
                    break;
                case BroadcastKeys.SaleOffer:
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] is GarsaVik.Notifications.Notification.SaleOfferData)
                        {
                            GarsaVik.Notifications.Notification.SaleOfferData saleOffer = data[i] as GarsaVik.Notifications.Notification.SaleOfferData;
                            // The coroutine is started by name, so the string must match the
                            // method name ToogleSaleOffer. The offer is also saved so that Start
                            // can show it again.
                            StartCoroutine("ToogleSaleOffer", saleOffer.OfferData.Offer);
                            UserProperty.SALEOFFER = saleOffer.OfferData.Offer;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The argument is ignored. This only plays the sale tween forward.
        /// </summary>
        private void ToggleLabel(string val)
        {
            if (_HeaderComponents._TweenSale != null)
            {
                _HeaderComponents._TweenSale.PlayForward();
            }
        }


        /// <summary>
        /// Shows the banner with the offer and plays the tween. If the sale label is set, it then
        /// waits 2 seconds and switches the label between the offer and the localized BUY_COINS
        /// text every 4 seconds. The loop never ends by itself; it stops only when Unity stops the
        /// coroutine, for example when the object is disabled or destroyed.
        /// </summary>
        IEnumerator ToogleSaleOffer(string offer)
        {
            if (_HeaderComponents._Banner != null)
            {
                _HeaderComponents._Banner.SetActive(true);
                if (_HeaderComponents._BannerLabel != null)
                {
                    _HeaderComponents._BannerLabel.text = offer;
                }
            }
            if (_HeaderComponents._TweenSale != null)
            {
                _HeaderComponents._TweenSale.PlayForward();
            }

            if (_HeaderComponents._SaleOffer != null)
            {
                yield return new WaitForSeconds(2f);
                while (true)
                {
                    ChangeSaleOffer(offer);
                    yield return new WaitForSeconds(4f);

                    ChangeSaleOffer(Localization.Get("BUY_COINS"));

                    yield return new WaitForSeconds(4f);
                }
            }
        }

        void ChangeSaleOffer(string offer)
        {
            if (_HeaderComponents._SaleOffer != null)
            {
                _HeaderComponents._SaleOffer.text = offer;
            }
        }


        public abstract void OnClickHomeOrBack();


        /// <summary>
        /// Restarts the sale banner from the saved offer, so a new header keeps showing an offer
        /// that arrived earlier.
        /// </summary>
        void Start()
        {
            if (!string.IsNullOrEmpty(UserProperty.SALEOFFER))
            {
                StartCoroutine("ToogleSaleOffer", UserProperty.SALEOFFER);
            }
        }
    }
}
