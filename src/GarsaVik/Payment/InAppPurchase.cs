/*
 * Runs an in-app purchase as a chain of steps spread over app-server HTTP callbacks, a native
 * billing plugin that answers with JSON strings, and an optional web view. A lazily created
 * singleton component holds the current type, method, provider and status, while reference IDs,
 * product IDs and receipts live in UserTransactionInfo's static members, which every step reads
 * and writes. Init picks a provider, GetPackages loads the product list, the reply starts the
 * plugin, the plugin validates products and returns receipts, and each receipt is posted to the
 * app server, whose answer drives success, retry or cancel through alert-dialog commands.
 * PaymentComplete, PaymentFailed, PaymentInitFailed and PaymentCanceled each set Status, raise
 * their public handler when one is set, and call DeInit. A BuyChips receipt left pending is
 * re-sent from Update every 300 seconds once a session key exists.
 */
using GarsaVik.Payment.Plugin;
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.BroadcastService;
using GarsaVik.Plugin.Webview;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;

namespace GarsaVik.Payment
{
    /// <summary>
    /// Handle payment process using the AppServer
    /// Get the product list from AppServer    
    /// Set the receipt in server and get the transaction complete state from server
    /// Handle the cancel condition of transaction
    /// Handle the pending transaction complete or fail callback
    /// </summary>
    public class InAppPurchase : MonoBehaviour, IPaymentGateway, GarsaVik.Plugin.Webview.IWebViewCallBack
    {
        /// <summary>
        /// This internal flag indicates whether the inapp purchase receipts is updated with app server or not
        /// </summary>
        public enum ReceiptUpdateStatus
        {
            /// <summary>
            /// There is no pending receipt to push
            /// </summary>
            None = 0,

            /// <summary>
            /// Receipt is pending to push
            /// </summary>
            IsPending,

            /// <summary>
            /// Receipt is uploading to app server
            /// </summary>
            IsInProgress,

            /// <summary>
            /// No Receipt found for push
            /// </summary>
            NoReceipt
        };

        #region Singleton
        /// <summary>
        /// Backing field of Instance, assigned by its getter; it is set back to null only in
        /// DeInit, when the GameObject is destroyed.
        /// </summary>
        private static InAppPurchase instance;
        #endregion

        #region Handlers

        /// <summary>
        /// Callback for the inapp purchase initialization success.
        /// </summary>
        public PaymentInit paymentInit;

        /// <summary>
        /// Callback for the inapp purchase initialization failure with error code.
        /// </summary>
        public PaymentInitFailed paymentInitFailed;

        /// <summary>
        /// Raised with no arguments from PaymentPendingTransactionInit, which runs when GetPackages
        /// finds an unsent receipt for the current type or when an alert returns the 'BACKGROUND'
        /// command.
        /// </summary>
        public PaymentPendingTransactionInit paymentPendingTransactionInit;

        public PaymentPendingTransactionCompleted paymentPendingTransactionCompleted;

        public PaymentPendingTransactionFailed paymentPendingTransactionFailed;

        /// <summary>
        /// Callback for the inapp purchase success.
        /// Required:This callback will be call for every successful product purchase.
        /// After the callBack invoked the plugin will triggera notification to native billing provider to consume the product.
        /// The developer must update the transaction receipt to app server.
        /// </summary>
        public PaymentCompleted paymentCompleted;

        /// <summary>
        /// Callback for the inapp purchase failure.
        /// Required:This callback will be call for every product purchase fail with error code
        /// The developer can decide to update the reason for purchase failure to the end users.
        /// </summary>
        public PaymentFailed paymentFailed;

        /// <summary>
        /// Callback for the inapp purchase cancle. Required:
        /// This callback will be call for every product purchase fail with error code
        /// The developer can decide to update the reason for purchase failure to the end users.
        /// </summary>
        public PaymentCancled paymentCancled;
        #endregion

        #region Members

        /// <summary>
        /// Set to true by ApplyPromoCode and reset to false by DeInit. While it is true,
        /// ClearAllPendingTransactionInfo does nothing, so an outside clean-up cannot wipe the
        /// reference ID that a promo-code validation request has just sent.
        /// </summary>
        private static bool lockPaymentCleaner = false;
        /// <summary>
        /// Receives the dialog data from the 'ACK' command and is passed to PaymentComplete once
        /// PurchaseCompleteAcknowledgementListener runs. CleanTransactionInfo does not reset it.
        /// </summary>
        public string successres = null;
        /// <summary>
        /// Holds last error message
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// To notify GARSAVIK to load home page instead of lobby page
        /// </summary>
        private bool backToHome;

        /// <summary>
        /// Holds the transaction information such as Reference ID and Product ID
        /// </summary>
        private UserTransactionInfo uti;

        /// <summary>
        /// Holds the provider configuration
        /// </summary>
        private ProviderConfigration pc;

        /// <summary>
        /// Status of the transactions 
        /// </summary>
        private TransactionStatus status;

        /// <summary>
        /// Type of transaction purchase is engaged for. Can be BuyChips or BreakTheBank or AddFund.
        /// </summary>
        private TransactionType pType;

        /// <summary>
        /// Methods from which transactions has been initiated. Can be special offer, direct add chips or break the bank
        /// </summary>
        private TransactionMethod pMethod;

        /// <summary>
        /// Holds the promocode
        /// </summary>
        private string pPromoCode;

        /// <summary>
        /// Will be true if the purchase is from direct add chips button with predefine packages
        /// </summary>
        private bool IsDirectPurchase;

        /// <summary>
        /// Holds the asset configuration specific to the transactions method and type
        /// </summary>
        private PurchaseAssetConfig assetReference;

        /// <summary>
        /// Holds the user added chips packages popup
        /// </summary>
        private PurchasePackageListHandler packageListPopupReference;

        /// <summary>
        /// Flag to update the products with the details returned by the provider
        /// </summary>
        private bool convertToLocalCurrenct;

        /// <summary>
        /// This flag checks the pending confirmation index for BuyChips
        /// </summary>
        private ReceiptUpdateStatus BuyChipsReceiptUpdateStatus;

        /// <summary>
        /// This flag checks the pending confirmation index for AddFunds
        /// </summary>
        private ReceiptUpdateStatus AddFundReceiptUpdateStatus;

        /// <summary>
        /// Holds popup text for BreakTheBnank
        /// </summary>
        private string breakTheBankCoinsSaved;

        /// <summary>
        /// Seconds gathered by Update while a receipt flag is pending. It goes back to 0 as soon as
        /// it passes 300, and the BuyChips upload attempt is made at that moment.
        /// </summary>
        public float mPurchaseReceiptUpdateTime = 0f;
        
        /// <summary>
        /// Filled from the CoinSaved field of the product-list reply in
        /// AppServerResponseInitInAppPurchase. It is null when the server sends no value.
        /// </summary>
        public string BreakTheBankCoinsSaved
        {
            get { return breakTheBankCoinsSaved; }
            set { breakTheBankCoinsSaved = value; }
        }

        /// <summary>
        /// Stored by Init and passed to every GetPackages call: the named provider, the single
        /// server provider, the default provider and the popup choice. This lets the code survive
        /// the provider-selection round trip.
        /// </summary>
        private string PromoCode
        {
            get { return pPromoCode; }
            set { pPromoCode = value; }
        }
        #endregion

        #region General Methods
        /// <summary>
        /// Unity calls this every frame on the persistent singleton. The timer only advances while
        /// a receipt flag is IsPending and PlayerPrefs holds 'SESID', so no upload is tried before
        /// a session is stored.
        /// </summary>
        private void Update()
        {
            if (ReceiptUpdateStatus.IsPending.Equals(InAppPurchase.Instance.BuyChipsReceiptUpdateStatus) ||
                ReceiptUpdateStatus.IsPending.Equals(InAppPurchase.Instance.AddFundReceiptUpdateStatus))
            {
                if (!PlayerPrefs.HasKey("SESID"))
                {
                    return;
                }
                // Time.deltaTime is in seconds. At 60 frames per second each frame adds about
                // 0.0167, so roughly 18000 frames pass before the total exceeds 300 and an upload
                // is attempted.
                mPurchaseReceiptUpdateTime += Time.deltaTime;
                if (mPurchaseReceiptUpdateTime >300f)
                {
                    mPurchaseReceiptUpdateTime = 0f;
                    // The timer runs while either flag is pending, but only a pending BuyChips
                    // receipt is re-sent. The reply goes through PurchaseCompleteListener like any
                    // other receipt upload.
                    if (ReceiptUpdateStatus.IsPending.Equals(InAppPurchase.Instance.BuyChipsReceiptUpdateStatus))
                    {
                        ChipPendingReceiptUpdate();
                    }
                }
            }
        }
        #endregion

        #region Beginning of Public Methods
        /// <summary>
        /// Method which returns singleton instance of InAppPurchase class
        /// </summary>
        public static InAppPurchase Instance
        {
            get
            {
                // Created on first use as a new GameObject named 'InAppPurchase' and marked
                // DontDestroyOnLoad, so it survives scene loads. InitInAppPurchasePlugin later
                // gives this object's name to the native plugin.
                if (instance == null)
                {
                    instance =
                        new GameObject("InAppPurchase").AddComponent(typeof(InAppPurchase)) as
                            InAppPurchase;
                    DontDestroyOnLoad(instance.gameObject);
                    // Must run after the field is assigned, because InitReceiptPendingStatus
                    // writes through the static instance field and calls back into Instance.
                    InitReceiptPendingStatus();
                }
                return instance;
            }
        }
        /// <summary>
        /// Restores the BuyChips upload flag from UserTransactionInfo. If both the BuyChips
        /// reference ID and receipt are non-empty, the flag becomes IsPending and Update will
        /// resend the receipt. Otherwise any leftover BuyChips data is cleared and the flag is set
        /// to None.
        /// </summary>
        protected static void InitReceiptPendingStatus()
        {
            if (!string.IsNullOrEmpty(UserTransactionInfo.BuyChipReferenceID) &&
                !string.IsNullOrEmpty(UserTransactionInfo.BuyChipReceipt))
            {
                instance.BuyChipsReceiptUpdateStatus = ReceiptUpdateStatus.IsPending;
            }
            else
            {
                InAppPurchase.CleanBuyChipTransactionInfo();
            }
        }
        /// <summary>
        /// Current transaction status
        /// </summary>
        public TransactionStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Transaction purchase is engaged for. Can be BuyChips or BreakTheBank or AddFund.
        /// </summary>
        public TransactionType Type
        {
            get { return this.pType; }
            set { this.pType = value; }
        }

        /// <summary>
        /// Methods from which transactions has been initiated. Can be special offer, direct add chips or break the bank
        /// </summary>
        public TransactionMethod Method
        {
            get { return this.pMethod; }
            set { this.pMethod = value; }
        }

        /// <summary>
        /// Transaction info of current transaction holds the Reference ID and Product ID
        /// </summary>
        public UserTransactionInfo UserInfo
        {
            get
            {
                // Created on first access, so callers can set Balance, CurrencyInfo and similar
                // fields without a null check. A destroyed and recreated singleton starts with a
                // fresh object.
                if (this.uti == null)
                {
                    this.uti = new UserTransactionInfo();
                }
                return this.uti;
            }
            set { this.uti = value; }
        }

        /// <summary>
        /// Provider info holds the payment provider and URL if required.
        /// </summary>
        public ProviderConfigration ProviderConfig
        {
            get
            {
                // Created on first access. Provider stays null until GetPackages stores the
                // verified name, and requests built before then carry that null provider.
                if (this.pc == null)
                {
                    this.pc = new ProviderConfigration();
                }
                return this.pc;
            }
            set { this.pc = value; }
        }

        /// <summary>
        /// Clean all transaction info
        /// </summary>
        public static void ClearAllPendingTransactionInfo()
        {
            // Logs the lock state before deciding, which shows in the log whether a clean-up
            // request was ignored.
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] lockPaymentCleaner=" + lockPaymentCleaner, 300);

            // Skipped while ApplyPromoCode holds the lock. Otherwise the BuyChips data is cleared
            // first so that its flag is None, which lets DeInit destroy the singleton; in the
            // reverse order DeInit would keep the object alive.
            if (!lockPaymentCleaner)
            {
                JalvabexUtils.Log(string.Empty, 300);
                CleanBuyChipTransactionInfo();
                DeInit();
            }
        }

        #endregion

        #region Beginning of Public Service Method
        /// <summary>
        /// Initiate in app purchase method as per the parameters if customize payment( DIRECT ADD CHIPS PURCHASE) engaged
        /// with the package and application promo. Otherwise start the In App Purchase without packages
        /// It gets the product list from app server
        /// </summary>
        /// <param name="paymentType">Optional Type of the payment can be BUY_CHIP,BREAK_THE_BANK OR ADD_FUND.By default
        /// its value is set to BUY_CHIP</param>
        /// <param name="txnMethod">Optional Method of the payment can be BUY_CHIP,BREAK_THE_BANK,SPECIAL_OFFER or NONE.By default
        /// its value is set to BUY_CHIP</param>
        /// <param name="provider">Optional the payment provider the developer required to do the payment(one of the
        /// platform supported).</param>
        /// <param name="promocode">Optional PromoCode which is associated with the application(used for all payment)</param>
        public void Init(TransactionType paymentType = TransactionType.NONE,
            TransactionMethod txnMethod = TransactionMethod.NONE, string provider = null, string promocode = null, ProductInfo product = null)
        {
            // The loader stays on screen until a later step hides it: the provider popup, a
            // failure handler, PaymentInitSuccess or a cancel.
            StatusDialog.Show(null);
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] paymentType = " + paymentType +
                " : provider = " + provider + " : promocode = " + promocode, 300);

            // Any type other than BUY_CHIP or BREAK_THE_BANK becomes BUY_CHIP here, so ADD_FUND
            // and NONE both turn into BUY_CHIP. The method is kept only for a valid pair: for
            // example, (BREAK_THE_BANK, SPECIAL_OFFER) stays as it is, while (ADD_FUND,
            // SPECIAL_OFFER) becomes BUY_CHIP.
            this.Type = VerifyPaymentType(paymentType, true);
            this.Method = VerifyPaymentMethod(paymentType, txnMethod, true);
            Status = TransactionStatus.INITIATE_INPROGRESS;
            this.PromoCode = promocode;

            // A product from the caller makes this a direct purchase. It is added to
            // ProductManager, its ID is stored, and IsDirectPurchase is set, so PaymentInitSuccess
            // skips the package popup and buys it straight away. A product with a missing ID, name
            // or chip value fails the payment at once with code 800.
            if (product != null)
            {
                if (product.ProductId != null && product.ProductId.Length > 0 &&
                    product.ProductName != null && product.ProductName.Length > 0 &&
                    product.ChipValue != null && product.ChipValue.Length > 0)
                {
                    ProductManager.Instance.AddPackage(product);
                    UserTransactionInfo.ProductID = product.ProductId;
                    IsDirectPurchase = true;
                }
                else
                {
                    this.PaymentFailed(800, AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_PACKAGES_NOT_AVAILABLE")));
                    return;
                }
            }
            // With no provider named, GetPaymentProvider chooses between asking the server for a
            // list and using the default provider. A named provider goes straight to GetPackages,
            // which rejects it unless PaymentProvider.VerifyProvider returns the same name.
            if (string.IsNullOrEmpty(provider))
            {
                //select with payment provider customization
                GetPaymentProvider();
            }
            else
            {
                GetPackages(Instance.Type, provider, Instance.PromoCode);
            }
        }
        
        /// <summary>
        /// Checks whether a receipt of the given transaction type is still pending or being uploaded to the app server.
        /// </summary>
        /// <param name="tType"></param>
        public bool CheckPendingReceipt(TransactionType tType = TransactionType.NONE)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            // NONE and BREAK_THE_BANK share the BuyChips receipt slot with BUY_CHIP, so any other
            // type, such as ADD_FUND, returns false here. Both IsPending and IsInProgress count,
            // so a receipt still uploading also stops GetPackages from starting a new purchase.
            if (TransactionType.BUY_CHIP.Equals(tType)
                || TransactionType.NONE.Equals(tType)
                || TransactionType.BREAK_THE_BANK.Equals(tType))
            {
                if (ReceiptUpdateStatus.IsPending.Equals(InAppPurchase.Instance.BuyChipsReceiptUpdateStatus)
                    || ReceiptUpdateStatus.IsInProgress.Equals(InAppPurchase.Instance.BuyChipsReceiptUpdateStatus))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Buy a product
        /// </summary>
        /// <param name="product">Product item information</param>
        public void Buy(ProductInfo product)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] ProductInfo = " +
                (product == null ? "ProductId not found." : product.ProductId), 300);

            // Status becomes PAYMENT_INPROGRESS before the server call. As a result, a RETRY alert
            // raised later by PurchaseCompleteListener resends the stored receipt instead of
            // cancelling.
            Instance.Status = TransactionStatus.PAYMENT_INPROGRESS;
            if (product != null)
            {
                // The app server registers the purchase under the current reference ID before the
                // store is asked to charge anything.
                InitiateBuyProductToAppServer(product);
            }
            else
            {
                this.PaymentFailed(800, AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("ERROR_PACKAGES_NOT_AVAILABLE")));
            }
        }

        /// <summary>
        /// Cancel transaction
        /// </summary>
        /// <param name="message"></param>
        /// <param name="isRetry"></param>
        public void Cancel(string message = null, bool isRetry = false)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] message = " + message + ": isRetry = " + isRetry, 300);
            // Tells the app server that the current reference ID is abandoned. The reply in
            // PurchaseCancelListener can hand back a fresh reference ID and reopen the flow
            // instead of ending it.
            Instance.Status = TransactionStatus.PAYMENT_CANCEL_INPROGRESS;
            StatusDialog.Show(null);
            GarsaVikInAppPurchaseRequest irequest = null;
            TransactionInfo info = new TransactionInfo();
            info.TxnProductId = UserTransactionInfo.ProductID;
            info.TxnRefId = UserTransactionInfo.ReferenceID;
            info.CurrencyInfo = Instance.UserInfo.CurrencyInfo;
            // The message is sent to the server as TxnData; a null or empty message leaves TxnData
            // unset. The text the user sees comes from errorMessage, not from this message.
            if (message != null && message.Length > 0)
            {
                info.TxnData = message;
            }
            irequest = new GarsaVikInAppPurchaseRequest();
            irequest.TxnInfo = info;
            // isRetry is true when the user chose RETRY or CONTINUE from an alert, and false for a
            // plain CANCEL or an internal error cancel.
            irequest.TxnInfo.SetIsRetry = isRetry;
            irequest.Provider = ProviderConfig.Provider;
            // With no reference ID there is nothing to cancel on the server, so the flow ends
            // locally. PaymentCanceled then shows the message itself as the alert text.
            if (info.TxnRefId != null)
            {
                RequestAppServer.PurchaseCancel(irequest, PurchaseCancelListener);
            }
            else
            {
                PaymentCanceled(message);
            }
        }

        /// <summary>
        /// DeInit the In App Purchase and clear all singleton objects
        /// </summary>
        public static void DeInit()
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            // Releases the promo-code lock, clears the current transaction's IDs, receipt and
            // data, and drops every cached package. A following Init therefore starts from an
            // empty product list.
            lockPaymentCleaner = false;
            CleanTransactionInfo();
            ProductManager.DeInitPackageManager();

            // The native plugin is shut down for the stored provider only when the singleton
            // exists.
            if (instance != null)
            {
                GarsaVik.Payment.Plugin.InAppPurchaseHandlerPlugin.DeInit(instance.ProviderConfig.Provider);
            }

            // The GameObject is destroyed only when the BuyChips flag is None. With a receipt
            // pending or uploading, the singleton stays alive so Update can keep resending it.
            bool isDestroy = false;
            if (ReceiptUpdateStatus.None.Equals(InAppPurchase.Instance.BuyChipsReceiptUpdateStatus))
            {
                isDestroy = true;
            }
            if (instance != null)
            {
                if (isDestroy)
                {
                    NGUITools.DestroyImmediate(instance.gameObject);
                    instance = null;
                }
            }
        }

        /// <summary>
        /// Cleans all callback listener
        /// </summary>
        public static void RemoveAllListener()
        {
            // Clears all eight public handlers. With no handlers set, PaymentInitFailed,
            // PaymentFailed and PaymentCanceled fall back to showing their own alerts, while
            // PaymentComplete shows nothing.
            if (instance != null)
            {
                instance.paymentInit = null;
                instance.paymentInitFailed = null;
                instance.paymentPendingTransactionInit = null;
                instance.paymentPendingTransactionCompleted = null;
                instance.paymentPendingTransactionFailed = null;
                instance.paymentCompleted = null;
                instance.paymentFailed = null;
                instance.paymentCancled = null;
            }
        }
        #endregion

        #region Beginning of Private Service Methods

        /// <summary>
        /// Promo codee application supported for any updated product ID.after removing the purchased product from the
        /// existing product lsit.
        /// This will work only with no already PurchasePackage popup engaged in the game.
        /// </summary>
        /// <param name="promocode"></param>
        public void ApplyPromoCode(string promocode)
        {
            // Locks out ClearAllPendingTransactionInfo until DeInit. The validation reply goes to
            // AppServerResponseInitInAppPurchase, the same handler as a product-list request, so
            // an accepted code reloads the packages and restarts the plugin.
            lockPaymentCleaner = true;
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] promocode = " + promocode, 300);

            GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
            irequest.Provider = ProviderConfig.Provider;
            irequest.PromoCode = promocode;
            TransactionInfo info = new TransactionInfo();
            info.TxnRefId = UserTransactionInfo.ReferenceID;
            irequest.TxnInfo = info;
            RequestAppServer.PromoCodeValidate(irequest, this.AppServerResponseInitInAppPurchase);
        }

        /// <summary>
        /// Keeps only the providers for which PaymentProvider.VerifyProvider does not return 'NONE'
        /// for the current Type, then chooses by count. Two or more open the selection popup,
        /// exactly one goes straight to GetPackages, and none falls back to the default provider.
        /// </summary>
        private void AppServerGetProviderListResponseListener(HTTPResponse httpResponse)
        {
            switch (httpResponse.responseStatus)
            {
                case ResponseStatus.Success:
                    PaymentGatewayDetails paymentGatewayDetails =
                        PaymentGatewayDetails.Parse(httpResponse.responseData);
                    List<PaymentGatewayProperties> selectionProviderList =
                       new List<PaymentGatewayProperties>();
                    if (paymentGatewayDetails != null && paymentGatewayDetails.ProviderList != null)
                    {
                        foreach (PaymentGatewayProperties provider in paymentGatewayDetails.ProviderList)
                        {
                            if (!PaymentProvider.VerifyProvider(InAppPurchase.Instance.Type, provider.Provider).Equals("NONE"))
                            {
                                selectionProviderList.Add(provider);
                            }
                        }
                    }

                    // For example, three providers from the server with one rejected leaves two,
                    // so the popup opens. Its AssetParser receives this object as IPaymentGateway,
                    // and the user's choice comes back through OnClickPaymentButton, OnClickClose
                    // or OnError.
                    if (selectionProviderList.Count > 1)
                    {
                        GameObject paymentProviderPopupPrefab =
                            GarsaVikResourceManager.Load("PaymentProvider_Selection") as GameObject;
                        if (paymentProviderPopupPrefab != null)
                        {
                            GameObject paymentProviderSelectionPopup =
                                NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject,
                                paymentProviderPopupPrefab);
                            AssetParser parserReference =
                                paymentProviderSelectionPopup.GetComponent<AssetParser>();
                            parserReference.SetAsset<IPaymentGateway>(this, selectionProviderList);
                            StatusDialog.Hide();
                        }
                        else
                        {
                            // If the popup prefab cannot be loaded, the list is ignored and the
                            // default provider for the Type is used.
                            InitWithDefaultProvider();
                        }
                    }
                    else if (selectionProviderList.Count == 1)
                    {
                        GetPackages(Instance.Type, selectionProviderList[0].Provider, Instance.PromoCode);
                    }
                    else if (selectionProviderList.Count < 1)
                    {
                        InitWithDefaultProvider();
                    }
                    break;
                // On Fail or ServerError, the server's alert is shown with this class's action
                // listener when there is one, so its buttons drive the flow. The loader is hidden
                // in either case, and no payment handler is raised.
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (httpResponse.alertinfo != null)
                    {
                        if (httpResponse.alertinfo != null)
                        {
                            httpResponse.alertinfo.actionCB = AlertDialogActionListener;
                        }
                        AlertDialog.Create(httpResponse.alertinfo);
                    }
                    StatusDialog.Hide();
                    break;
            }
        }

        /// <summary>
        /// Builds the product-list request. A stored ProductID, set by a direct purchase, is sent
        /// with it, and the promo code is sent only when it is not null.
        /// </summary>
        private void AppServerRequestInitInAppPurchase(string promocode = null)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] Arg:promocode=" + promocode, 300);
            GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
            irequest.Provider = ProviderConfig.Provider;
            if (!string.IsNullOrEmpty(UserTransactionInfo.ProductID))
            {
                irequest.TxnInfo = new TransactionInfo();
                irequest.TxnInfo.TxnProductId = UserTransactionInfo.ProductID;
            }
            if (promocode != null)
            {
                irequest.PromoCode = promocode;
            }
            StatusDialog.Show(null);
            // The reply arrives in AppServerResponseInitInAppPurchase, which fills UserInfo and
            // ProductManager before the plugin is started.
            RequestAppServer.GetProductList(irequest, AppServerResponseInitInAppPurchase);
        }

        /// <summary>
        /// Handles both product-list and promo-code replies. An 'error' alert ends init through
        /// PaymentInitFailed. A notification or toast goes to CheckNotificationResponse; if it
        /// reports a handled code, the wallet balance in the body is still applied before
        /// returning. Other notifications fall through to normal parsing.
        /// </summary>
        private void AppServerResponseInitInAppPurchase(HTTPResponse response)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            
            AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response);
            if (alertInfo != null)
            {
                if ("error".Equals(alertInfo.type))
                {
                    this.PaymentInitFailed(800, alertInfo);
                    return;
                }
                else if (CheckNotificationResponse(alertInfo))
                {
                    PurchaseResponse purchaseResponse = PurchaseResponse.JSONToPurchaseResponse(response.responseData);
                    if (purchaseResponse != null)
                    {
                        if (purchaseResponse.WalletInfo != null && purchaseResponse.WalletInfo.Chips != null)
                        {
                            string updateBalance = JalvabexUtils.ConvertWesternFormat(Convert.ToDouble(purchaseResponse.WalletInfo.Chips.Balance));
                            Instance.UserInfo.Balance = updateBalance;
                        }
                    }
                    StatusDialog.Hide();
                    return;
                }
            }

            // Only HTTP 200 is parsed. A different status with no error alert ends this handler
            // without raising any callback.
            if (response.httpStatusCode == 200)
            {
                PurchaseResponse purchaseResponse = PurchaseResponse.JSONToPurchaseResponse(response.responseData);
                if (purchaseResponse != null)
                {
                    // A reply is accepted when it carries a reference ID, or when the Type is
                    // BREAK_THE_BANK even without one. A parsed reply that meets neither condition
                    // causes no further action.
                    if ((purchaseResponse.TxnInfo != null && !string.IsNullOrEmpty(purchaseResponse.TxnInfo.TxnRefId))
                        || TransactionType.BREAK_THE_BANK.Equals(Instance.Type))
                    {
                        // The numeric chip balance is formatted with ConvertWesternFormat. A reply
                        // without a wallet leaves the stored balance unchanged.
                        string balance = purchaseResponse.WalletInfo == null ? string.Empty : JalvabexUtils.ConvertWesternFormat(Convert.ToDouble(purchaseResponse.WalletInfo.Chips.Balance));
                        if (!string.IsNullOrEmpty(balance))
                        {
                            Instance.UserInfo.Balance = balance;
                        }
                        // Missing optional sections reset their fields: the bonus to 0; currency,
                        // deposit limits and display info to null; and the business-card flag to
                        // false.
                        Instance.UserInfo.BonusPercentage = purchaseResponse.OtherAttribute == null ? 0 : purchaseResponse.OtherAttribute.BonusPercentage;
                        Instance.UserInfo.CurrencyInfo = purchaseResponse.CurrencyInfo == null ? null : purchaseResponse.CurrencyInfo;
                        Instance.UserInfo.DpLimits = purchaseResponse.DpLimits == null ? null : purchaseResponse.DpLimits;
                        Instance.ProviderConfig.CreditCard = purchaseResponse.OtherAttribute == null ? false : purchaseResponse.OtherAttribute.IsBusinessCardAllowed;
                        if (purchaseResponse.TxnInfo != null)
                        {
                            UserTransactionInfo.ReferenceID = purchaseResponse.TxnInfo.TxnRefId;
                        }

                        Instance.BreakTheBankCoinsSaved = purchaseResponse.CoinSaved == null ? null : purchaseResponse.CoinSaved;
                        Instance.UserInfo.DisplayInfo = purchaseResponse.DisplayInfo == null ? null : purchaseResponse.DisplayInfo;
                        //Parse packages from server
                        bool productIDUpdated = false;
                        if (InAppPurchase.Instance.IsDirectPurchase)
                        {
                            productIDUpdated = true;
                        }
                        else
                        {
                            ProductManager.Instance.RemoveAllPackages();
                        }

                        // Only the 'GOOG' provider reads products from this reply. For any other
                        // provider, a purchase that is not direct has no products and is cancelled
                        // below.
                        bool hasNativeBillingProvider = false;
                        if ("GOOG".Equals(Instance.ProviderConfig.Provider))
                        {
                            hasNativeBillingProvider = true;
                        }

                        if (hasNativeBillingProvider)
                        {
                            // A product is kept only if its ID, name, Assert and chip value are
                            // all non-empty. ProductList is used first; the single ProductPackage
                            // is read only when the list is null or empty.
                            if (purchaseResponse.ProductList != null && purchaseResponse.ProductList.Count > 0)
                            {
                                foreach (ProductInfo product in purchaseResponse.ProductList)
                                {
                                    if (product.ProductId != null && product.ProductId.Length > 0 &&
                                        product.ProductName != null && product.ProductName.Length > 0 &&
                                        product.Assert != null && product.Assert.Length > 0 &&
                                        product.ChipValue != null && product.ChipValue.Length > 0)
                                    {
                                        ProductManager.Instance.AddPackage(product);
                                        productIDUpdated = true;
                                    }
                                }
                            }
                            else if (purchaseResponse.ProductPackage != null)
                            {
                                ProductInfo product = purchaseResponse.ProductPackage;
                                if (product.ProductId != null && product.ProductId.Length > 0 &&
                                    product.ProductName != null && product.ProductName.Length > 0 &&
                                    product.Assert != null && product.Assert.Length > 0 &&
                                    product.ChipValue != null && product.ChipValue.Length > 0)
                                {
                                    ProductManager.Instance.AddPackage(product);
                                    productIDUpdated = true;
                                }
                            }
                        }
                        // Cancel asks the server to drop the reference ID; errorMessage becomes
                        // the alert text if the flow ends there.
                        if (!productIDUpdated)
                        {
                            Instance.errorMessage = Localization.Get("ERROR_PACKAGES_NOT_AVAILABLE");
                            Instance.Cancel("Product not available in provider.");
                            return;
                        }
                        //Initiate new inapp purchase
                        Instance.InitInAppPurchasePlugin();
                    }
                }
                else
                {
                    this.PaymentInitFailed(800, Localization.Get("ERROR_UNABLE_TO_PROCESS"));
                }
            }
        }

        /// <summary>
        /// Registers the chosen product with the app server before the store is asked to charge.
        /// The reply continues in InitiateBuyProductResponseFromAppServer.
        /// </summary>
        private void InitiateBuyProductToAppServer(ProductInfo product)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] product =" +
                (product == null ? "Product not available in provider." : product.ProductId), 300);
            //Show loader
            StatusDialog.Show(null);
            // The product is added to ProductManager while its ID is still 'CUSTOM', then the ID
            // is cleared so the request carries only the price. For ADD_FUND, the reply handler
            // turns an empty product ID back into 'CUSTOM' before looking it up.
            if ("CUSTOM".Equals(product.ProductId))
            {
                ProductManager.Instance.AddPackage(product);
                product.ProductId = null;
            }
            GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
            irequest.Provider = ProviderConfig.Provider;
            irequest.TxnInfo = new TransactionInfo();
            irequest.TxnInfo.TxnRefId = UserTransactionInfo.ReferenceID;
            irequest.TxnInfo.TxnProductId = product.ProductId;
            irequest.TxnInfo.TxnAmount = product.Price;
            irequest.TxnInfo.CurrencyInfo = Instance.UserInfo.CurrencyInfo;
            irequest.IsDepositBonusPolicyAccepted = product.IsDepositBonusPolicyAccepted;
            RequestAppServer.InitiatePurchase(irequest, InitiateBuyProductResponseFromAppServer);
        }

        /// <summary>
        /// An 'error' alert fails the payment, using the HTTP status as its code. A notification or
        /// toast is shown with the network manager's listener and ends the handler without raising
        /// any payment callback.
        /// </summary>
        private void InitiateBuyProductResponseFromAppServer(HTTPResponse response)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response);
            if (alertInfo != null)
            {
                if (alertInfo.type == "error")
                {
                    this.PaymentFailed(response.httpStatusCode, alertInfo);
                    return;
                }
                else if (alertInfo.type == "notification" || alertInfo.type == "toast")
                {
                    alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                    AlertDialog.Create(alertInfo);
                    return;
                }
            }

            if (response.httpStatusCode == 200)
            {
                JalvabexUtils.Log(response.responseData, 300);

                PurchaseResponse purchaseResponse = PurchaseResponse.JSONToPurchaseResponse(response.responseData);
                if (purchaseResponse != null)
                {
                    // The server's reference ID replaces the stored one when they differ, and the
                    // server's product ID always overwrites UserTransactionInfo.ProductID.
                    if (purchaseResponse.TxnInfo.TxnRefId != null)
                    {
                        //Assigning new ref id from app server
                        if (!UserTransactionInfo.ReferenceID.Equals(purchaseResponse.TxnInfo.TxnRefId))
                        {
                            UserTransactionInfo.ReferenceID = purchaseResponse.TxnInfo.TxnRefId;
                        }
                        //Assign product ID from app server
                        UserTransactionInfo.ProductID = purchaseResponse.TxnInfo.TxnProductId;

                        if (TransactionType.ADD_FUND.Equals(InAppPurchase.Instance.Type))
                        {
                            if (purchaseResponse.TxnInfo.TxnProductId == null || string.IsNullOrEmpty(purchaseResponse.TxnInfo.TxnProductId.Trim()))
                            {
                                //If no packages available from server due to variable add value
                                //ProductId=CUSTOM is used for the custom value
                                purchaseResponse.TxnInfo.TxnProductId = "CUSTOM";
                            }
                        }
                        // The server's product ID must match a package already in ProductManager.
                        // If it does not, the transaction is cancelled with the unable-to-process
                        // text.
                        ProductInfo product = ProductManager.Instance.GetPackage(purchaseResponse.TxnInfo.TxnProductId);
                        
                        //Check the package obtained from server is available in the avalibale packages list 
                        if (product == null)
                        {
                            Instance.errorMessage = Localization.Get("ERROR_UNABLE_TO_PROCESS");
                            Instance.Cancel("Product not available in provider.");
                            return;
                        }
                        //Assign the price display value in provider list
                        product.Title = product.ProductName;
                        if (!string.IsNullOrEmpty(purchaseResponse.Description))
                        {
                            product.Description = purchaseResponse.Description;
                            if (TransactionType.ADD_FUND.Equals(InAppPurchase.Instance.Type))
                            {
                                product.Title = product.Description;
                            }
                        }
                        //Assign web payment url from server
                        if (purchaseResponse.TxnInfo != null && !string.IsNullOrEmpty(purchaseResponse.TxnInfo.RedirectionURL))
                        {
                            Instance.ProviderConfig.RedirectionURL = purchaseResponse.TxnInfo.RedirectionURL;
                        }
                        //Initiate buy product
                        BuyProduct(product);
                        return;
                    }
                }
            }
            // Reached for a non-200 status, an unparsable body, an alert type not handled above,
            // or a missing reference ID. Each of these cancels with a generic message.
            Instance.errorMessage = Localization.Get("ERROR_UNABLE_TO_PROCESS");
            Instance.Cancel("Mandatery parameter missing");
        }
        
        /// <summary>
        /// Handles the app server's answer to a submitted receipt, whether it came from a fresh
        /// purchase, a RETRY, the web payment callback or the pending-receipt timer.
        /// </summary>
        private void PurchaseCompleteListener(HTTPResponse response)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response, AlertDialogActionListener);
            if (alertInfo != null)
            {
                // HTTP 400, 404, 408, 500 or 503, or message code '1001', replace the server alert
                // with a single RETRY button, keeping the server text when one is given. RETRY
                // then resends the stored receipt if Status is still PAYMENT_INPROGRESS.
                if (response != null &&
                    (response.httpStatusCode == 400 || response.httpStatusCode == 404 || response.httpStatusCode == 408 || response.httpStatusCode == 500 || response.httpStatusCode == 503)
                    || alertInfo.message.Code == "1001")
                {
                    AlertDialogInfo aInfo = new AlertDialogInfo();
                    aInfo.message = new AlertMessage();
                    if (alertInfo.message != null && alertInfo.message.Value != null)
                    {
                        aInfo.message.Value = alertInfo.message.Value;
                    }
                    else
                    {
                        aInfo.message.Value = "Unable to update receipt, try again to complete transaction";
                    }
                    aInfo.message.Actions = new List<AlertDialogAction>();
                    AlertDialogAction action1 = new AlertDialogAction();
                    action1.Button = AlertButton.RETRY;
                    action1.Command = "RETRY";
                    aInfo.message.Actions.Add(action1);                    
                    aInfo.actionCB = AlertDialogActionListener;
                    AlertDialog.Create(aInfo);
                    StatusDialog.Hide();
                    return;
                }
                else if ("error".Equals(alertInfo.type))
                {
                    if (!string.IsNullOrEmpty(alertInfo.message.Code) && "1001".Equals(alertInfo.message.Code))
                    {
                        alertInfo.message.Actions[0].Command = "BACKGROUND";
                    }
                    else if (string.IsNullOrEmpty(alertInfo.message.Actions[0].Command))
                    {
                        alertInfo.message.Actions[0].Command = "BACK";
                    }
                    Instance.Status = TransactionStatus.PAYMENT_FAILED;
                    AlertDialog.Create(alertInfo);
                    StatusDialog.Hide();
                    return;
                }
            }
            if (response.httpStatusCode == 200)
            {
                JalvabexUtils.Log(response.responseData, 300);
                PurchaseResponse purchaseResponse = PurchaseResponse.JSONToPurchaseResponse(response.responseData);
                if (purchaseResponse != null)
                {
                    // When the Facebook SDK is initialised, the purchase is logged with the stored
                    // product's price and currency code. The price string goes through
                    // float.Parse, and the event is skipped if the price or currency code is
                    // empty.
                    if (FB.IsInitialized && !string.IsNullOrEmpty(UserTransactionInfo.ProductID))
                    {
                        ProductInfo info = ProductManager.Instance.GetPackage(UserTransactionInfo.ProductID);
                        var data = new Dictionary<string, object>();
                        if (info != null)
                        {
                            if (!string.IsNullOrEmpty(info.ProductId))
                            {
                                data["fb_content_id"] = info.ProductId;
                            }
                            if (Instance != null &&
                                Instance.UserInfo != null &&
                                !string.IsNullOrEmpty(info.Price) &&
                                Instance.UserInfo.CurrencyInfo != null &&
                                !string.IsNullOrEmpty(Instance.UserInfo.CurrencyInfo.CurrencyCode))
                            {
                                Facebook.Unity.FB.LogPurchase(float.Parse(info.Price), Instance.UserInfo.CurrencyInfo.CurrencyCode, data);
                            }
                        }
                    }
                    // The raw balance is stored on UserInfo, while the formatted balance is
                    // broadcast under BuyChips for listeners that show the chip count.
                    string updateBalance = purchaseResponse.WalletInfo.Chips.Balance.ToString();
                    string displayfunds = JalvabexUtils.ConvertWesternFormat(purchaseResponse.WalletInfo.Chips.Balance);
                    Instance.UserInfo.Balance = updateBalance;
                    BroadcastManager.BroadcastMessage(BroadcastKeys.BuyChips, displayfunds);
                    this.UserInfo.AddedValue = purchaseResponse.WalletInfo.Chips.ChipsPurchased == null ? null : purchaseResponse.WalletInfo.Chips.ChipsPurchased;

                    // An Alert in the body replaces the alert built from the response and carries
                    // the whole response as data. The ACK command later stores that data in
                    // successres and passes it to PaymentComplete.
                    if (purchaseResponse.Alert != null)
                    {
                        alertInfo = purchaseResponse.Alert;
                        alertInfo.data = response.responseData;
                    }

                    // A handled notification code leaves the flow open for the dialog's buttons. A
                    // 200 reply without one, or a failed parse, ends here as a cancel that shows
                    // the last errorMessage.
                    if (CheckNotificationResponse(alertInfo))
                    {
                        StatusDialog.Hide();
                        return;
                    }
                }
            }
            PaymentCanceled(Instance.errorMessage);
        }

        /// <summary>
        /// Any alert in the reply is shown, but processing continues. A 200 or 202 reply with a
        /// reference ID clears the old transaction, stores the new ID and raises paymentInit again
        /// through PaymentReInitSuccess, which keeps the flow open for another attempt. Anything
        /// else ends with PaymentCanceled.
        /// </summary>
        private void PurchaseCancelListener(HTTPResponse response)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response, AlertDialogActionListener);
            if (alertInfo != null)
            {
                AlertDialog.Create(alertInfo);
                StatusDialog.Hide();
            }

            if (response != null && (response.httpStatusCode == 200 || response.httpStatusCode == 202))
            {
                JalvabexUtils.Log(response.responseData, 300);
                PurchaseResponse purchaseResponse = PurchaseResponse.JSONToPurchaseResponse(response.responseData);
                if (purchaseResponse != null)
                {
                    if (purchaseResponse.TxnInfo != null && purchaseResponse.TxnInfo.TxnRefId != null)
                    {
                        CleanTransactionInfo();
                        UserTransactionInfo.ReferenceID = purchaseResponse.TxnInfo.TxnRefId;
                        PaymentReInitSuccess();
                        return;
                    }
                }
            }

            //Failed if no response or refId found from server
            PaymentCanceled(Instance.errorMessage);
        }

        /// <summary>
        /// Runs after the 'ACK' command. Only an alert carrying data stops it; otherwise the
        /// payment completes with the response saved in successres, whatever the HTTP status.
        /// </summary>
        private void PurchaseCompleteAcknowledgementListener(HTTPResponse response)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response, AlertDialogActionListener);
            if (alertInfo != null && alertInfo.data != null)
            {
                AlertDialog.Create(alertInfo);
                StatusDialog.Hide();
                return;
            }
            JalvabexUtils.Log("Complete", 300);
            PaymentComplete(200, successres);
        }

        /// <summary>
        /// Builds the upload from the current-transaction fields of UserTransactionInfo and sends
        /// it through UpdatePendingReceipt tagged BUY_CHIP. Status is left unchanged.
        /// </summary>
        private void ChipPendingReceiptUpdate()
        {
            TransactionInfo info = new TransactionInfo();
            info.TxnProductId = UserTransactionInfo.ProductID;
            info.TxnId = UserTransactionInfo.ReceiptID;
            info.TxnReceipt = UserTransactionInfo.Receipt;
            info.TxnRefId = UserTransactionInfo.ReferenceID;
            info.TxnData = UserTransactionInfo.Data;
            GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
            irequest.Provider = ProviderConfig.Provider;
            irequest.TxnInfo = info;
            RequestAppServer.UpdatePendingReceipt(irequest, PurchaseCompleteListener, TransactionType.BUY_CHIP);
        }

        /// <summary>
        /// Reply to the web registration callback. A handled notification leaves the flow to its
        /// dialog; any other alert is shown after the loader is hidden; and no alert at all ends
        /// init with code 800 and an empty message.
        /// </summary>
        private void RegistrationCompleteListener(HTTPResponse response)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            AlertDialogInfo alertInfo = AlertDialogInfo.GetAlertDialogInfo(response, AlertDialogActionListener);
            if (alertInfo != null)
            {
                if (CheckNotificationResponse(alertInfo))
                {
                    return;
                }
                StatusDialog.Hide();
                AlertDialog.Create(alertInfo);
            }
            else
            {
                this.PaymentInitFailed(800, string.Empty);
            }
        }
        #endregion

        #region Beginning of Private Common Method
        /// <summary>
        /// BUY_CHIP and BREAK_THE_BANK pass through unchanged. ADD_FUND, NONE and any other value
        /// become BUY_CHIP when defaultValue is true, and NONE otherwise.
        /// </summary>
        protected TransactionType VerifyPaymentType(TransactionType pType, bool defaultValue = false)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] TransactionType = "
                    + pType + " : defaultValue = " + defaultValue, 300);
            switch (pType)
            {
                case TransactionType.BUY_CHIP:
                    return TransactionType.BUY_CHIP;
                case TransactionType.BREAK_THE_BANK:
                    return TransactionType.BREAK_THE_BANK;
                case TransactionType.ADD_FUND:
                default:
                    if (defaultValue)
                    {
                        return TransactionType.BUY_CHIP;
                    }
                    return TransactionType.NONE;
            }
        }

        /// <summary>
        /// The method is kept only for a BUY_CHIP or BREAK_THE_BANK type with method BUY_CHIP,
        /// BREAK_THE_BANK or SPECIAL_OFFER. Every other pair becomes BUY_CHIP with defaultValue,
        /// and NONE otherwise. For example, (BUY_CHIP, NONE, true) gives BUY_CHIP, and (ADD_FUND,
        /// SPECIAL_OFFER, false) gives NONE.
        /// </summary>
        protected TransactionMethod VerifyPaymentMethod(TransactionType pType, TransactionMethod pMethod,
            bool defaultValue = false)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] TransactionType = "
                    + pType + "] TransactionMethod = " + pMethod + " : defaultValue = " + defaultValue, 300);
            switch (pType)
            {
                case TransactionType.BUY_CHIP:
                case TransactionType.BREAK_THE_BANK:
                    switch (pMethod)
                    {
                        case TransactionMethod.BUY_CHIP:
                        case TransactionMethod.BREAK_THE_BANK:
                        case TransactionMethod.SPECIAL_OFFER:
                            return pMethod;
                        default:
                            if (defaultValue)
                            {
                                return TransactionMethod.BUY_CHIP;
                            }
                            return TransactionMethod.NONE;
                    }
                case TransactionType.ADD_FUND:
                default:
                    if (defaultValue)
                    {
                        return TransactionMethod.BUY_CHIP;
                    }
                    return TransactionMethod.NONE;
            }
        }
        #endregion

        #region Pending Transactions

        /// <summary>
        /// Checks whether any pending transactions available in device or not if available return the pending transactions
        /// </summary>
        public static List<TransactionInfo> GetPendingTransactionInfo()
        {
            // Returns null, not an empty list, when nothing is pending; otherwise it returns a
            // one-item list built from the BuyChips receipt fields. Reading Instance here creates
            // the singleton if needed, which also restores the pending flag.
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            List<TransactionInfo> txnInfo = null;
            if (InAppPurchase.Instance.CheckPendingReceipt())
            {
                txnInfo = new List<TransactionInfo>();

                if ((!ReceiptUpdateStatus.None.Equals(InAppPurchase.Instance.BuyChipsReceiptUpdateStatus)))
                {
                    TransactionInfo tInfo = new TransactionInfo();
                    tInfo.TxnReceipt = UserTransactionInfo.BuyChipReceipt;
                    tInfo.TxnRefId = UserTransactionInfo.BuyChipReferenceID;
                    tInfo.TxnData = UserTransactionInfo.BuyChipData;
                    txnInfo.Add(tInfo);
                }
            }
            return txnInfo;
        }

        /// <summary>
        /// get product list from AppServer
        /// </summary>
        private void GetPackages(TransactionType paymentType, string provider, string promocode)
        {
            // With the third argument true, VerifyProvider must return the requested name
            // unchanged. Any other result means the provider is not accepted for this type, and
            // init fails with code 800.
            string sProvider = PaymentProvider.VerifyProvider(paymentType, provider, true);
            if (!sProvider.Equals(provider))
            {
                this.PaymentInitFailed(800, Localization.Get("PAYMENT_PROVIDER_NOT_SUPPORTED"));
                return;
            }

            // The provider is stored before the pending check, so later requests and the plugin
            // use the verified name.
            InAppPurchase.Instance.ProviderConfig.Provider = sProvider;
            // An unsent receipt for this type stops the new purchase. The pending-transaction
            // callback is raised with an info alert instead of loading products.
            if (CheckPendingReceipt(InAppPurchase.Instance.Type))
            {
                this.PaymentPendingTransactionInit(Localization.Get("INFO_TXN_RECIPT_UPDATE"));
                return;
            }
            //Get product list from store or cached copy.
            AppServerRequestInitInAppPurchase(promocode);
        }

        private void GetPaymentProvider()
        {
            // The server is asked which providers to offer only when more than one is available
            // locally. With one or none, the default provider for the Type is used.
            if (PaymentProvider.GetAvailableProvider().Count > 1)
            {
                RequestAppServer.CreateGetPaymentGatewayRequest(
                    AppServerGetProviderListResponseListener).SendReq();
            }
            else
            {
                InitWithDefaultProvider();
            }
        }

        private void InitWithDefaultProvider()
        {
            string welcomeProvider = null;
            // BUY_CHIP and BREAK_THE_BANK share the chip-purchase default. NONE, and any other
            // value without a default, fails init.
            switch (InAppPurchase.Instance.Type)
            {
                case TransactionType.ADD_FUND:
                    welcomeProvider = PaymentProvider.DefaultAddFundPaymentProvider;
                    break;
                case TransactionType.BUY_CHIP:
                    welcomeProvider = PaymentProvider.DefaultChipPurchasePaymentProvider;
                    break;
                case TransactionType.BREAK_THE_BANK:
                    welcomeProvider = PaymentProvider.DefaultChipPurchasePaymentProvider;
                    break;
                case TransactionType.NONE:
                default:
                    //Invalid or no default provider defined
                    this.PaymentInitFailed(800, Localization.Get("PAYMENT_PROVIDER_NOT_SUPPORTED"));
                    return;
            }
            GetPackages(InAppPurchase.Instance.Type, welcomeProvider, InAppPurchase.Instance.PromoCode);
        }

        /// <summary>
        /// Packs the single product, the reference ID and the 'UID' string from PlayerPrefs as JSON
        /// for the native plugin, which charges through the stored provider.
        /// </summary>
        private void BuyProduct(ProductInfo product)
        {
            GarsaVik.Payment.Plugin.InAppPurchaseRequest irequest = new GarsaVik.Payment.Plugin.InAppPurchaseRequest();
            irequest.AddProduct(product);
            irequest.TransactionReferenceId = UserTransactionInfo.ReferenceID;
            irequest.UserAccountId = PlayerPrefs.GetString("UID");
            InAppPurchaseHandlerPlugin.PurchaseProducts(irequest.ToJsonString, Instance.ProviderConfig.Provider);
        }
        #endregion

        #region CheckNotificationResponse and AlertDialogActionListener
        /// <summary>
        /// Returns true only for the three codes it handles fully. Any other notification or toast
        /// is shown with the network manager's listener and returns false. Errors, other types and
        /// null return false without showing anything.
        /// </summary>
        private bool CheckNotificationResponse(AlertDialogInfo aInfo)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            if (aInfo != null)
            {
                if (aInfo != null && ("notification".Equals(aInfo.type) || "toast".Equals(aInfo.type)))
                {
                    // For success, Status becomes PAYMENT_SUCCESS, and a missing text or title
                    // gets a default. The dialog is shown only for BUY_CHIP and BREAK_THE_BANK,
                    // but true is returned for every type.
                    if ("1021".Equals(aInfo.message.Code))//Success                        
                    {
                        Instance.Status = TransactionStatus.PAYMENT_SUCCESS;
                        //Show notification
                        AlertDialogInfo pInfo = null;
                        // pInfo is the same object as aInfo, so the edits below change the dialog
                        // created from aInfo.
                        pInfo = aInfo;
                        pInfo.actionCB = AlertDialogActionListener;
                        if (string.IsNullOrEmpty(pInfo.message.Value))
                        {
                            if (TransactionType.BUY_CHIP.Equals(Instance.Type)
                                || TransactionType.BREAK_THE_BANK.Equals(Instance.Type))
                            {
                                //Default buy chips success message
                                pInfo.message.Value = Localization.Get("BUYCHIPS_THANKS_POPUP_LABEL_PURCHASED");
                            }
                        }
                        if (string.IsNullOrEmpty(pInfo.message.Title))
                        {
                            pInfo.message.Title = Localization.Get("COMMON_TITLE_SUCCESS");
                        }
                        if (TransactionType.BUY_CHIP.Equals(Instance.Type)
                                || TransactionType.BREAK_THE_BANK.Equals(Instance.Type))
                        {
                            AlertDialog.Create(aInfo);
                        }
                        return true;
                    }
                    else if ("1026".Equals(aInfo.message.Code))//Email ID is pending
                    {
                        // Email pending counts as success but asks for an address in an input
                        // dialog with email validation. When that dialog returns 'ACK',
                        // AlertDialogActionListener sends the typed text as UserEmailID.
                        Instance.Status = TransactionStatus.PAYMENT_SUCCESS;
                        AlertDialogInfo info = null;
                        //Show notification
                        info = aInfo;
                        info.actionCB = AlertDialogActionListener;
                        info.type = "email";
                        info.validate = JalvabexUtils.Validation.EMAIL;
                        info.message.Title = Localization.Get("BUYCHIPS_THANKS_ALERT_TITLE");
                        if (string.IsNullOrEmpty(info.message.Value))
                        {
                            info.message.Value = Localization.Get("BUYCHIPS_THANKS_ALERT_DESCRIPTION");
                        }
                        AlertDialog.Create(info, AlertDialougeCategory.Input, AlertDialougeTypeID.NONE);
                        return true;
                    }
                    else if ("1030".Equals(aInfo.message.Code))//Min purchase not allowed in break the bank
                    {
                        // Both the BUYCHIPS and BREAKTHEBANK commands restart Init as BUY_CHIP
                        // with the default chip provider. With no command or any other command,
                        // the code still counts as handled and nothing is shown.
                        if (aInfo.message.Actions != null && aInfo.message.Actions.Count > 0)
                        {
                            String command = aInfo.message.Actions[0].Command;
                            if (!string.IsNullOrEmpty(command))
                            {
                                if ("BUYCHIPS".Equals(command))
                                {
                                    //Load buy chip without predefined amount
                                    Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.NONE, PaymentProvider.DefaultChipPurchasePaymentProvider);
                                    return true;
                                }
                                else if ("BREAKTHEBANK".Equals(command))
                                {
                                    //Load buy chip without predefined amount
                                    Instance.Init(TransactionType.BUY_CHIP, TransactionMethod.NONE, PaymentProvider.DefaultChipPurchasePaymentProvider);
                                    return true;
                                }
                            }
                        }
                        return true;
                    }
                    aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                    AlertDialog.Create(aInfo);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatcher for the dialogs this class creates. The command string, together with the
        /// current Status, decides the next step of the flow.
        /// </summary>
        private void AlertDialogActionListener(AlertDialogInfo alertInfo)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] AlertDialogInfo Command = " +
                (alertInfo == null ? "AlertDialogInfo not found." : alertInfo.command), 300);
            if ("RETRY".Equals(alertInfo.command))
            {
                // RETRY during a payment resends the stored receipt when the receipt, product and
                // reference ID are all present; otherwise it asks the server to cancel with
                // isRetry set. In GET_PRODUCTS_FAILED it restarts the plugin, and in any other
                // state it cancels with isRetry.
                if (TransactionStatus.PAYMENT_INPROGRESS.Equals(Instance.Status))
                {
                    if (!string.IsNullOrEmpty(UserTransactionInfo.Receipt)
                        && !string.IsNullOrEmpty(UserTransactionInfo.ProductID)
                        && !string.IsNullOrEmpty(UserTransactionInfo.ReferenceID))
                    {
                        //Initiate the network call to update the receipt again to the app server
                        TransactionInfo info = new TransactionInfo();
                        info.TxnProductId = UserTransactionInfo.ProductID;
                        info.TxnId = UserTransactionInfo.ReceiptID;
                        info.TxnReceipt = UserTransactionInfo.Receipt;
                        info.TxnRefId = UserTransactionInfo.ReferenceID;
                        info.TxnData = UserTransactionInfo.Data;
                        info.CurrencyInfo = Instance.UserInfo.CurrencyInfo;
                        GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
                        irequest.Provider = ProviderConfig.Provider;
                        irequest.TxnInfo = info;
                        RequestAppServer.PurchaseComplete(irequest, PurchaseCompleteListener);
                    }
                    else
                    {
                        Instance.Cancel(alertInfo.data == null ? null : alertInfo.data.ToString(), true);
                    }
                }
                else if (TransactionStatus.GET_PRODUCTS_FAILED.Equals(Instance.Status))
                {
                    Instance.InitInAppPurchasePlugin();
                }
                else
                {
                    Instance.Cancel(alertInfo.data == null ? null : alertInfo.data.ToString(), true);
                }
            }
            else if ("BACKGROUND".Equals(alertInfo.command))
            {
                // Leaves the transaction for later by raising the pending-transaction callback
                // with no alert and no DeInit.
                this.PaymentPendingTransactionInit(string.Empty);
            }
            else if ("CONTINUE".Equals(alertInfo.command))
            {
                // CONTINUE cancels with isRetry true and the dialog data as TxnData, so the server
                // can hand back a new reference ID through PurchaseCancelListener.
                Instance.Cancel(alertInfo.data == null ? string.Empty : alertInfo.data.ToString(), true);
            }
            else if ("CANCEL".Equals(alertInfo.command))
            {
                Instance.Cancel("Transaction canceled by user.");
            }
            else if ("BACK".Equals(alertInfo.command))
            {
                // BACK maps Status to the call that ends its phase. Init phases fail init with
                // code 200; init success shows the packages again through PaymentInitSuccess;
                // payment phases fail; success completes; cancel phases cancel. Any other status
                // does nothing.
                if (TransactionStatus.INITIATE_INPROGRESS.Equals(Instance.Status)
                    || TransactionStatus.INITIATE_FAILED.Equals(Instance.Status)
                    || TransactionStatus.GET_PRODUCTS_INPROGRESS.Equals(Instance.Status)
                    || TransactionStatus.GET_PRODUCTS_FAILED.Equals(Instance.Status))
                {
                    this.PaymentInitFailed(200, string.Empty);
                }
                else if (TransactionStatus.INITIATE_SUCCESS.Equals(Instance.Status)
                    || TransactionStatus.GET_PRODUCTS_SUCCESS.Equals(Instance.Status))
                {
                    PaymentInitSuccess();
                }
                else if (TransactionStatus.PAYMENT_INPROGRESS.Equals(Instance.Status)
                    || TransactionStatus.PAYMENT_FAILED.Equals(Instance.Status))
                {
                    this.PaymentFailed(800, null);
                }
                else if (TransactionStatus.PAYMENT_SUCCESS.Equals(Instance.Status))
                {
                    PaymentComplete(200, alertInfo.data == null ? null : alertInfo.data.ToString());
                }
                else if (TransactionStatus.PAYMENT_CANCEL_INPROGRESS.Equals(Instance.Status)
                    || TransactionStatus.PAYMENT_CANCEL_COMPLETED.Equals(Instance.Status))
                {
                    PaymentCanceled(alertInfo.data == null ? null : alertInfo.data.ToString());
                }
            }
            else if ("ACK".Equals(alertInfo.command))
            {
                // ACK acknowledges the notification under the current product and reference ID. It
                // adds the typed email when one was entered and saves the dialog data in
                // successres for PaymentComplete.
                TransactionInfo info = new TransactionInfo();
                info.TxnProductId = UserTransactionInfo.ProductID;
                info.TxnRefId = UserTransactionInfo.ReferenceID;
                GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
                irequest.TxnInfo = info;
                if (alertInfo.inputText != null && alertInfo.inputText != string.Empty)
                {
                    irequest.UserEmailID = alertInfo.inputText;
                }
                if (alertInfo.data != null)
                {
                    successres = (string)alertInfo.data;
                }
                StatusDialog.Show(null);
                RequestAppServer.PurchaseAcknowledgement(irequest, PurchaseCompleteAcknowledgementListener);
            }
            else if ("COMPLETE".Equals(alertInfo.command))
            {
                PaymentComplete(200, alertInfo.data == null ? null : alertInfo.data.ToString());
            }
            else if ("LOGIN".Equals(alertInfo.command))
            {
                // LOGIN calls the HTTP manager's ClearHttp and then tears down the payment state
                // with DeInit.
                HTTPService.HTTPManager.Instance.ClearHttp();
                DeInit();
            }
        }
        #endregion

        #region Remove Callback
        /// <summary>
        /// Remove plugin callback once the AppServer update is completed
        /// </summary>
        public static void CleanTransactionInfo()
        {
            // Clears only the current-transaction fields. The BuyChip copies used for pending
            // uploads are left to CleanBuyChipTransactionInfo.
            UserTransactionInfo.ReferenceID = null;
            UserTransactionInfo.ProductID = null;
            UserTransactionInfo.ReceiptID = null;
            UserTransactionInfo.Receipt = null;
            UserTransactionInfo.ReceiptStatus = null;
            UserTransactionInfo.Data = null;
        }

        public static void CleanBuyChipTransactionInfo()
        {
            // Setting the flag to None is what lets DeInit destroy the singleton afterwards and
            // stops Update from resending.
            Instance.BuyChipsReceiptUpdateStatus = ReceiptUpdateStatus.None;
            UserTransactionInfo.BuyChipReceiptID = null;
            UserTransactionInfo.BuyChipProductID = null;
            UserTransactionInfo.BuyChipReceiptID = null;
            UserTransactionInfo.BuyChipReceipt = null;
            UserTransactionInfo.BuyChipReceiptStatus = null;
            UserTransactionInfo.BuyChipData = null;
        }

        public static void CleanAddFundTransactionInfo()
        {
        }
        #endregion

        #region WebView Handler
        private void PayUsingWeb()
        {
        }
        #endregion       

        #region Enum handler

        /// <summary>
        /// Raises paymentInit, then either buys the direct-purchase product at once or shows the UI
        /// for the Method: the package-list popup for BUY_CHIP, or the break-the-bank prefab for
        /// BREAK_THE_BANK. A missing asset config or popup cancels the transaction.
        /// </summary>
        protected void PaymentInitSuccess()
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] ", 300);
            Instance.Status = TransactionStatus.INITIATE_SUCCESS;
            if (Instance.paymentInit != null)
            {
                Instance.paymentInit(200, null);
            }
            // A direct purchase skips the popup. The product stored by Init must still be in
            // ProductManager after validation removed invalid IDs, or the transaction is
            // cancelled.
            if (Instance.IsDirectPurchase)
            {
                Instance.Status = TransactionStatus.PAYMENT_INPROGRESS;
                ProductInfo product = ProductManager.Instance.GetPackage(UserTransactionInfo.ProductID);
                //Check the package obtained from server is available in the avalibale packages list 
                if (product == null)
                {
                    Instance.errorMessage = Localization.Get("ERROR_UNABLE_TO_PROCESS");
                    Instance.Cancel("Product not available in provider.");
                    return;
                }
                product.Title = product.ProductName;
                Instance.BuyProduct(product);
                return;
            }
            else
            {
                //Load the asset configuration
                assetReference = Resources.Load<PurchaseAssetConfig>(ApplicationConfig.Instance._PurchaseConfig.AssetName);
                if (assetReference == null)
                {
                    JalvabexUtils.Log("/!\\[ERROR] Asset reference missing.", 300);
                    Instance.errorMessage = Localization.Get("ERROR_UNABLE_TO_PROCESS");
                    Instance.Cancel("Asset not found.");
                    return;
                }
                if (TransactionMethod.BUY_CHIP.Equals(Instance.Method))
                {
                    if (assetReference.GeneralChipPurchasePackageListPopup != null)
                    {
                        packageListPopupReference =
                            NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject,
                            assetReference.GeneralChipPurchasePackageListPopup).GetComponent<PurchasePackageListHandler>();
                        // The popup receives this object together with every cached package, the
                        // balance and the display info filled from the product-list reply.
                        packageListPopupReference.SetAsset<InAppPurchase>(this, ProductManager.Instance.GetAllPackages(), Instance.UserInfo.Balance, Instance.UserInfo.DisplayInfo);
                    }
                    else
                    {
                        JalvabexUtils.Log("/!\\[ERROR] Asset reference missing.", 300);
                        Instance.errorMessage = Localization.Get("ERROR_UNABLE_TO_PROCESS");
                        Instance.Cancel("Asset not found.");
                        return;
                    }
                }
                else if (TransactionMethod.BREAK_THE_BANK.Equals(Instance.Method))
                {
                    // For BREAK_THE_BANK, a missing prefab is ignored without a message.
                    // SPECIAL_OFFER adds no UI at all, and in every branch that reaches here the
                    // loader is hidden.
                    if (GarsaVikResourceManager.Load(Constants.BreakTheBankPrefab) != null)
                    {
                        GameObject breakthebank = (GameObject)GarsaVikResourceManager.Load(Constants.BreakTheBankPrefab);
                        NGUITools.AddChild(ViewController.pInstance.GarsaVikSceneManager.gameObject, breakthebank);
                    }
                }
                StatusDialog.Hide();
                JalvabexUtils.Log("[PaymentInitSuccess] status dialog hide", 300);
            }

            JalvabexUtils.Log("[PaymentInitSuccess] End", 300);
        }

        /// <summary>
        /// Used after a server cancel hands back a new reference ID. It reports init success
        /// without rebuilding packages or reopening any UI, so the current screen stays in charge.
        /// </summary>
        protected void PaymentReInitSuccess()
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] ", 300);
            Instance.Status = TransactionStatus.INITIATE_SUCCESS;
            if (Instance.paymentInit != null)
            {
                Instance.paymentInit(200, null);
            }
            StatusDialog.Hide();//Hide loader if any            
        }

        /// <summary>
        /// Wraps the message in a simple alert and passes it on to the AlertDialogInfo overload.
        /// </summary>
        protected void PaymentInitFailed(int code, string errorMsg)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] errorMsg = " + errorMsg, 300);
            PaymentInitFailed(code, AlertDialogInfo.GetSimpleAlertDialog(errorMsg));
        }

        /// <summary>
        /// A registered paymentInitFailed handler receives the alert instead of having it shown. In
        /// either case DeInit runs before the loader is hidden.
        /// </summary>
        protected void PaymentInitFailed(int code, AlertDialogInfo aInfo)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] code = " + code, 300);
            Instance.Status = TransactionStatus.INITIATE_FAILED;
            if (this.paymentInitFailed != null)
            {
                this.paymentInitFailed(code, aInfo);
            }
            else if (aInfo != null)
            {
                aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                AlertDialog.Create(aInfo);
            }
            DeInit();
            StatusDialog.Hide();
        }

        /// <summary>
        /// Hides the loader before the handler runs, then tears down with DeInit last.
        /// </summary>
        protected void PaymentFailed(int code, AlertDialogInfo aInfo)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] code = " + code, 300);
            Instance.Status = TransactionStatus.PAYMENT_FAILED;
            StatusDialog.Hide();
            if (Instance.paymentFailed != null)
            {
                Instance.paymentFailed(code, aInfo);
            }
            else if (aInfo != null)
            {
                aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                AlertDialog.Create(aInfo);
            }
            DeInit();
        }

        /// <summary>
        /// With no paymentCompleted handler the result is dropped; no fallback alert is shown here,
        /// unlike the failure paths.
        /// </summary>
        protected void PaymentComplete(int code, string msg)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] code = " + code + " : msg = " + msg, 300);
            Instance.Status = TransactionStatus.PAYMENT_SUCCESS;
            StatusDialog.Hide();
            if (this.paymentCompleted != null)
            {
                this.paymentCompleted(code, msg);
            }
            DeInit();
        }

        /// <summary>
        /// Does not call DeInit, so the singleton and its pending flag stay alive for Update to
        /// retry. A non-empty message is shown as an alert before the handler runs.
        /// </summary>
        protected void PaymentPendingTransactionInit(string errorMsg)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] errorMsg = " + errorMsg, 300);
            Instance.Status = TransactionStatus.CHECK_PENDING_RECEIPT_INITIATE_INPROGRESS;
            if (!string.IsNullOrEmpty(errorMsg))
            {
                AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog(errorMsg);
                AlertDialog.Create(aInfo);
            }
            if (Instance.paymentPendingTransactionInit != null)
            {
                Instance.paymentPendingTransactionInit();
            }
            StatusDialog.Hide();
        }

        protected void PaymentPendingTransactionCompleted(AlertDialogInfo aInfo)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] ", 300);

            Instance.Status = TransactionStatus.CHECK_PENDING_RECEIPT_INITIATE_COMPLETE;
            if (Instance.paymentPendingTransactionInit != null)
            {
                Instance.paymentPendingTransactionInit();
            }
            DeInit();
            StatusDialog.Hide();
        }

        protected void PaymentPendingTransactionFailed()
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] ", 300);
            Instance.Status = TransactionStatus.CHECK_PENDING_RECEIPT_FAILED;
            if (Instance.paymentPendingTransactionInit != null)
            {
                Instance.paymentPendingTransactionInit();
            }
            DeInit();
            StatusDialog.Hide();
        }

        /// <summary>
        /// A set handler receives the message. Otherwise an alert is shown only when there is text
        /// and no return to the lobby was requested, either through backToHome from the web 'home'
        /// URL or through toHome. A return loads the lobby view before DeInit.
        /// </summary>
        protected void PaymentCanceled(string errorMsg, bool toHome = false)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] errorMsg =" + errorMsg, 300);
            Instance.Status = TransactionStatus.PAYMENT_CANCEL_COMPLETED;
            StatusDialog.Hide();
            if (Instance.paymentCancled != null)
            {
                Instance.paymentCancled(errorMsg);
            }
            else if (!string.IsNullOrEmpty(errorMsg) && !backToHome && !toHome)
            {
                AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertDialog(errorMsg);
                aInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                AlertDialog.Create(aInfo);
            }
            if (backToHome || toHome)
            {
                ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
            }
            DeInit();
        }
        #endregion

        #region Temporary Solution
        /// <summary>
        /// Starts the native plugin for the stored provider and gives it this GameObject's name and
        /// the listener's method name. The name is taken from a delegate, so it always matches the
        /// method. A false return cancels the transaction at once.
        /// </summary>
        private void InitInAppPurchasePlugin()
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "]", 300);
            
            Config pluginConfig = new Config();
            pluginConfig.IsDebugEnabled = Constants.DEBUG_LOG;
            if ("GOOG".Equals(Instance.ProviderConfig.Provider))
            {
                pluginConfig.SecretKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            }
            // localCB exists only to read Method.Name; the plugin reports back by name, not
            // through this delegate.
            Func<string, bool> localCB = InAppPurchasePluginResponseListener;
            bool result = InAppPurchaseHandlerPlugin.InitInAppPurchase(Instance.ProviderConfig.Provider,
                this.gameObject.name, localCB.Method.Name, pluginConfig.ToJsonString);
            if (!result)
            {
                Instance.errorMessage = Localization.Get("ERROR_PURCHASE_REQUEST_FAIL");
                Instance.Cancel("Unable to initiate provider.");
            }
        }

        /// <summary>
        /// Builds an InAppPurchaseResponse from the plugin's string and dispatches on ResponseType.
        /// Status 200 or 201 counts as success; any other status goes to the error switch. Every
        /// path returns true.
        /// </summary>
        public bool InAppPurchasePluginResponseListener(string result)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] result = " + result, 300);
            
            InAppPurchaseResponse irequest = new InAppPurchaseResponse(result);
            if (irequest == null)
            {
                return true;
            }

            if (irequest.StatusCode == 200 || irequest.StatusCode == 201)
            {
                switch (irequest.ResponseType)
                {
                    //Init
                    case 1:
                        // Only the 'GOOG' provider goes on to the product check. For other
                        // providers a successful init stops here.
                        bool hasNativeBillingProvider = false;
                        if ("GOOG".Equals(Instance.ProviderConfig.Provider))
                        {
                            hasNativeBillingProvider = true;
                        }
                        if (hasNativeBillingProvider)
                        {
                            InAppPurchaseRequest pluginRequest = new InAppPurchaseRequest();
                            pluginRequest.Products = ProductManager.Instance.GetAllPackages();
                            // GET_PRODUCTS_INPROGRESS lets a BACK alert end init as a failure
                            // while validation is still outstanding.
                            Instance.Status = TransactionStatus.GET_PRODUCTS_INPROGRESS;
                            InAppPurchaseHandlerPlugin.CheckAvailablePackages(pluginRequest.ToJsonString);
                        }
                        break;
                    //Check valid products
                    case 2:
                        //If any one of the product is valid then proceed further
                        if (irequest.ValidProducts != null && irequest.ValidProducts.Count > 0)
                        {
                            //Update the products with the details returned by the provider
                            if (Instance.convertToLocalCurrenct)
                            {
                                // Only products with a non-empty ID update the cached entries.
                                foreach (ProductInfo product in irequest.ValidProducts)
                                {
                                    if (product.ProductId != null && product.ProductId.Length > 0)
                                    {
                                        ProductManager.Instance.UpdateProduct(product);
                                    }
                                }
                            }
                            //Remove non available product from product lists.
                            if (irequest.InValidProducts != null && irequest.InValidProducts.Count > 0)
                            {
                                // IDs the store rejects are removed, so the popup and a direct
                                // purchase only see sellable products. For example, five packages
                                // with two rejected leaves three.
                                foreach (string productId in irequest.InValidProducts)
                                {
                                    if (productId != null)
                                    {
                                        ProductManager.Instance.RemovePackage(productId);
                                    }
                                }
                            }

                            //Proceeding to next mile stone
                            PaymentInitSuccess();
                        }
                        else
                        {
                            // With no valid product at all, the transaction is cancelled through
                            // the app server.
                            Instance.errorMessage = Localization.Get("ERROR_PACKAGES_NOT_AVAILABLE");
                            Instance.Cancel(Localization.Get("ERROR_PACKAGES_NOT_AVAILABLE"));
                        }
                        break;
                    //complete
                    case 3:
                        // Status 201 on a purchase returns with no callback, leaving Status and
                        // the loader as they are.
                        if (irequest.StatusCode == 201)
                        {
                            //Silent cancel
                            return true;
                        }
                        else if (irequest.StatusCode == 200 && irequest.Receipts != null && irequest.Receipts.Count > 0)
                        {
                            // Only the first receipt is used. Its receipt, ID and data are stored
                            // in UserTransactionInfo before the upload, so RETRY can resend them
                            // if the server call fails.
                            TransactionInfo reqTxnInfo = irequest.Receipts[0];
                            //Initiate the network call to set the receipt to app server
                            TransactionInfo info = new TransactionInfo();
                            info.TxnProductId = reqTxnInfo.TxnProductId;
                            info.TxnId = reqTxnInfo.TxnId;
                            info.TxnReceipt = reqTxnInfo.TxnReceipt;
                            info.CurrencyInfo = Instance.UserInfo.CurrencyInfo;
                            info.TxnData = reqTxnInfo.TxnData;
                            info.TxnAmount = reqTxnInfo.TxnAmount;
                            info.TxnRefId = UserTransactionInfo.ReferenceID;
                            UserTransactionInfo.Receipt = reqTxnInfo.TxnReceipt;
                            UserTransactionInfo.ReceiptID = reqTxnInfo.TxnId;
                            UserTransactionInfo.Data = reqTxnInfo.TxnData;
                            GarsaVikInAppPurchaseRequest prequest = new GarsaVikInAppPurchaseRequest();
                            prequest.Provider = ProviderConfig.Provider;
                            prequest.TxnInfo = info;
                            RequestAppServer.PurchaseComplete(prequest, PurchaseCompleteListener);
                            return true;
                        }
                        else
                        {
                            // A 200 reply with no receipts is treated as a failed purchase.
                            Instance.errorMessage = Localization.Get("ERROR_PURCHASE_REQUEST_FAIL");
                            Instance.Cancel("Receipts not available on transaction complete.");
                        }
                        break;
                    default:
                        break;
                };
            }
            else
            {
                switch (irequest.ResponseType)
                {
                    //Unable to init
                    case 1:
                        String message = null;
                        // Code 802 cancels with a localised account message. Any other code passes
                        // the plugin message, or a fixed fallback text, as the cancel message.
                        switch (irequest.StatusCode)
                        {
                            case 802://No Google account found
                                StatusDialog.Hide();
                                Instance.errorMessage = Localization.Get("BUYCHIPS_NO_GOOGLE_ACCOUNT_FOUND");
                                Instance.Cancel("Unable to initiate provider.");
                                break;
                            default:
                                message = irequest.Message == null || irequest.Message.Length <= 0 ?
                                    "Transaction failed without error message." : irequest.Message;
                                Instance.errorMessage = Localization.Get("ERROR_PURCHASE_REQUEST_FAIL");
                                Instance.Cancel(message);
                                break;
                        }
                        break;
                    //Unable to check product
                    //Problem with product lists
                    case 2:
                        //Mandatory check because payment popup has not yet open                                           
                        {
                            String cancelMessage = null;
                            switch (irequest.StatusCode)
                            {
                                case 810://Check product error
                                    // Code 810 does not cancel. Status becomes GET_PRODUCTS_FAILED
                                    // and an OK/RETRY dialog is shown: RETRY restarts the plugin,
                                    // and OK sends CANCEL, which cancels with isRetry false.
                                    Instance.Status = TransactionStatus.GET_PRODUCTS_FAILED;
                                    AlertDialogInfo aInfo = new AlertDialogInfo();
                                    aInfo.type = "error";
                                    aInfo.message = new AlertMessage();
                                    aInfo.message.Value = Localization.Get("ERROR_PURCHASE_REQUEST_FAIL");
                                    aInfo.message.Actions = new List<AlertDialogAction>();
                                    aInfo.data = irequest.Message == null || irequest.Message.Length <= 0 ?
                                    "Unable to validate packages from provider." : irequest.Message;
                                    AlertDialogAction cancelAction = new AlertDialogAction();
                                    cancelAction.Button = AlertButton.OK;
                                    cancelAction.Command = "CANCEL";
                                    aInfo.message.Actions.Add(cancelAction);
                                    AlertDialogAction retryAction = new AlertDialogAction();
                                    retryAction.Button = AlertButton.RETRY;
                                    retryAction.Command = "RETRY";
                                    aInfo.message.Actions.Add(retryAction);
                                    aInfo.actionCB = AlertDialogActionListener;
                                    AlertDialog.Create(aInfo);
                                    return true;
                                case 801://Payment not allowed
                                    cancelMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                    "Payment not allowed." : irequest.Message;
                                    // errorMessage is what the user sees if the cancel ends the
                                    // flow, while the cancel text goes to the server as TxnData.
                                    errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_PURCHASE_REQUEST_FAIL") : irequest.Message;
                                    break;
                                default:
                                    cancelMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                    "Transaction failed without error message." : irequest.Message;
                                    errorMessage = Localization.Get("ERROR_PURCHASE_REQUEST_FAIL");
                                    break;
                            }
                            Instance.Cancel(cancelMessage);
                            break;
                        }
                    //Problem about purchase
                    case 3:
                        String message1 = string.Empty;
                        // Each purchase error code sets a cancel text for the server and an
                        // errorMessage for the user, preferring the plugin's own message for both.
                        // For example, 808 with an empty message sends 'Product not available in
                        // provider.' and shows the ERROR_TXN_FAIL text.
                        switch (irequest.StatusCode)
                        {
                            case 801://Payment not allowed
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Payment not allowed." : irequest.Message;
                                errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_PAYMENT_NOT_ALLOWED") : irequest.Message;
                                break;
                            case 802://Transaction not found
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Transaction detail not found." : irequest.Message;
                                errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_TXN_FAIL") : irequest.Message;
                                break;

                            case 803://Billing API error
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Transaction failed without error message." : irequest.Message;
                                errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_TXN_FAIL") : irequest.Message;
                                break;

                            case 805://Canceled by user
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Payment canceled." : irequest.Message;
                                // A user cancel asks whether to continue. CONTINUE cancels with
                                // isRetry true and the plugin message as data, while CANCEL ends
                                // the flow. Nothing is sent to the server until the user chooses.
                                AlertDialogAction continueAction = new AlertDialogAction();
                                continueAction.Button = AlertButton.CONTINUE;
                                continueAction.Command = "CONTINUE";
                                AlertDialogAction cancelcAction = new AlertDialogAction();
                                cancelcAction.Button = AlertButton.CANCEL;
                                cancelcAction.Command = "CANCEL";
                                AlertDialogInfo aInfo = AlertDialogInfo.GetSimpleAlertWithActions(
                                    Localization.Get("ERROR_PAYMENT_CANCELE_CONTINUE"), AlertDialogActionListener,
                                    continueAction, cancelcAction);
                                aInfo.data = message1;
                                AlertDialog.Create(aInfo);
                                // With debug logging on, a JSON report of the failure is written
                                // to the error log.
                                if (Constants.DEBUG_LOG)
                                {
                                    SimpleJSON.JSONNode Simulatorreport = SimpleJSON.JSONNode.Parse("{}");
                                    Simulatorreport.Add("action", "Plugin - PurchaseProductListener");
                                    Simulatorreport.Add("time", System.DateTime.Now.ToString());
                                    Simulatorreport.Add("res", "Fail");
                                    Simulatorreport.Add("err", message1);
                                    global::Logger.Error(Simulatorreport.ToString());
                                }
                                return true;

                            case 806://Mismatched transaction response
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Transaction failed, dut to invalid payment." : irequest.Message;
                                errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_INVALID_PAYMENT") : irequest.Message;
                                break;

                            case 807://Mismatched purchase allow response
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Payment not allowed." : irequest.Message;
                                errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_APPLE_PAYMENT_NOT_ALLOWED") : irequest.Message;
                                break;

                            case 808://Product not available in provider
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Product not available in provider." : irequest.Message;
                                errorMessage = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        Localization.Get("ERROR_TXN_FAIL") : irequest.Message;
                                break;

                            default:
                                message1 = irequest.Message == null || irequest.Message.Length <= 0 ?
                                        "Transaction failed without error message." : irequest.Message;
                                errorMessage = Localization.Get("ERROR_TXN_FAIL");
                                break;
                        }
                        Instance.Cancel(message1);
                        break;
                    //Invalid Payment Data
                    //Silent for BB, Android & iOS
                    case 4:
                        // ResponseType 4 cancels with a fixed message and leaves errorMessage as
                        // it was.
                        Instance.Cancel("Unable to Consume the purchased product.");
                        break;
                    default:
                        Instance.Cancel("Transaction failed without error message.");
                        break;
                };
            }
            return true;
        }
        #endregion

        #region IWebViewCallBack Members

        /// <summary>
        /// All three web-view events send any non-empty URL to WebViewHandler, so a callback URL is
        /// acted on whether its page starts, finishes or fails to load.
        /// </summary>
        public void WebViewStartLoad(WebViewContent result, string error)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] WebViewContent = "
                + (result == null ? "URL not found." : result.URL) + " : error = " + error, 300);
            if (result != null && !string.IsNullOrEmpty(result.URL))
            {
                WebViewHandler(result.URL);
            }
        }

        public void WebViewFinishLoad(WebViewContent result, string error)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] WebViewContent = "
                + (result == null ? "URL not found." : result.URL) + " : error = " + error, 300);
            if (result != null && !string.IsNullOrEmpty(result.URL))
            {
                WebViewHandler(result.URL);
            }
        }

        public void WebViewFailLoad(WebViewContent result, string error)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] WebViewContent = "
                + (result == null ? "URL not found." : result.URL) + " : error = " + error, 300);
            if (result != null && !string.IsNullOrEmpty(result.URL))
            {
                WebViewHandler(result.URL);
            }
        }

        /// <summary>
        /// Matches the lower-cased URL against the callback paths in WebCallbackURL in a fixed
        /// order, so a URL containing several of them is handled by the first match only.
        /// </summary>
        protected void WebViewHandler(string url)
        {
            JalvabexUtils.Log("[" + System.Reflection.MethodBase.GetCurrentMethod().Name + "] URL = " + url, 300);
            if (!string.IsNullOrEmpty(url))
            {
                bool urlMatched = false;
                bool showLoader = true;
                // Query values are parsed from the lower-cased URL, so the receipt and reference
                // ID are lower-cased too. The stored Data keeps the URL's original case.
                string lowerUrl = url.ToLower();
                string dRec = string.Empty;
                string dRef = string.Empty;
                if (lowerUrl.Contains(WebCallbackURL.PaymentComplete))
                {
                    urlMatched = true;
                    Dictionary<string, string> parameters = JalvabexUtils.ParseQueryString(lowerUrl);
                    if (parameters != null)
                    {
                        dRec = JalvabexUtils.GetDictionaryValueByKey(parameters, "msid");
                        dRef = JalvabexUtils.GetDictionaryValueByKey(parameters, "mtxid");
                        JalvabexUtils.Log("receipt = " + dRec, 300);
                        JalvabexUtils.Log("refid = " + dRef, 300);
                        // The receipt is submitted only when 'msid' and 'mtxid' are both present
                        // and 'mtxid' matches the current reference ID without regard to case. For
                        // example, mtxid=ab12 matches a stored AB12.
                        if (!string.IsNullOrEmpty(dRec) && !string.IsNullOrEmpty(dRef)
                            && UserTransactionInfo.ReferenceID.ToLower().Equals(dRef.ToLower()))
                        {
                            TransactionInfo info = new TransactionInfo();
                            UserTransactionInfo.Receipt = dRec;
                            UserTransactionInfo.Data = url;
                            info.TxnData = UserTransactionInfo.Data;
                            info.TxnReceipt = UserTransactionInfo.Receipt;
                            info.TxnProductId = UserTransactionInfo.ProductID;
                            info.TxnRefId = UserTransactionInfo.ReferenceID;
                            info.CurrencyInfo = Instance.UserInfo.CurrencyInfo;
                            GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
                            irequest.TxnInfo = info;
                            irequest.Provider = ProviderConfig.Provider;
                            RequestAppServer.PurchaseComplete(irequest, PurchaseCompleteListener);
                        }
                        else
                        {
                            Instance.Cancel("Receipt not found.");
                        }
                    }
                    else
                    {
                        Instance.Cancel("Receipt not found.");
                    }
                }
                else if (lowerUrl.Contains(WebCallbackURL.PaymentCancel))
                {
                    urlMatched = true;
                    Instance.Cancel("Transaction canceled by user.");
                }
                else if (lowerUrl.Contains(WebCallbackURL.PaymentHome))
                {
                    urlMatched = true;
                    // backToHome makes the later PaymentCanceled load the lobby instead of showing
                    // an alert.
                    Instance.backToHome = true;
                    Instance.Cancel("Transaction canceled by user.");
                }
                else if (lowerUrl.Contains(WebCallbackURL.RegistrationComplete))
                {
                    urlMatched = true;
                    // Registration completion sends a 'PAY' service request with the optional app
                    // identifier and game type from the query. The receipt and URL are stored but
                    // not sent in this request.
                    Dictionary<string, string> parameters = JalvabexUtils.ParseQueryString(lowerUrl);
                    if (parameters != null)
                    {
                        dRec = JalvabexUtils.GetDictionaryValueByKey(parameters, "msid");
                        dRef = JalvabexUtils.GetDictionaryValueByKey(parameters, "mtxid");
                        string appIdentifier = JalvabexUtils.GetDictionaryValueByKey(parameters, "appidentifier");
                        string gameType = JalvabexUtils.GetDictionaryValueByKey(parameters, "gametype");
                        JalvabexUtils.Log("receipt = " + dRec, 300);
                        JalvabexUtils.Log("refid = " + dRef, 300);
                        JalvabexUtils.Log("appidentifier = " + appIdentifier, 300);
                        JalvabexUtils.Log("gametype = " + gameType, 300);
                        UserTransactionInfo.Receipt = dRec;
                        UserTransactionInfo.Data = url;
                        GarsaVikInAppPurchaseRequest irequest = new GarsaVikInAppPurchaseRequest();
                        irequest.ServiceType = "PAY";
                        if (!string.IsNullOrEmpty(appIdentifier))
                        {
                            irequest.AppIdentifier = appIdentifier;
                        }
                        if (!string.IsNullOrEmpty(gameType))
                        {
                            irequest.GameType = gameType;
                        }
                        RequestAppServer.RegistrationComplete(irequest, RegistrationCompleteListener);
                    }
                    else
                    {
                        // With no parameters, the flow ends without a message and without the
                        // loader.
                        showLoader = false;
                        PaymentCanceled(null);
                    }
                }
                else if (lowerUrl.Contains(WebCallbackURL.RegistrationCancel))
                {
                    urlMatched = true;
                    showLoader = false;
                    PaymentCanceled(null);
                }
                else if (lowerUrl.Contains(WebCallbackURL.RegistrationHome))
                {
                    urlMatched = true;
                    showLoader = false;
                    // toHome true makes PaymentCanceled load the lobby.
                    PaymentCanceled(null, true);
                }
                // For any matched callback, the web view is hidden and released. The loader is
                // shown unless the path already ended with PaymentCanceled.
                if (urlMatched)
                {
                    if (showLoader)
                    {
                        StatusDialog.Show(null);
                    }
                    WebViewPlugin.Hide();
                    WebViewPlugin.DeInit(true);
                }
            }
        }
        #endregion

        #region IPaymentGateway Members
        /// <summary>
        /// Called by the provider-selection popup with the chosen provider; GetPackages still
        /// verifies the choice before using it.
        /// </summary>
        public void OnClickPaymentButton(string provider)
        {
            GetPackages(InAppPurchase.Instance.Type, provider, InAppPurchase.Instance.PromoCode);
        }

        /// <summary>
        /// Closing the popup, or an error in it, ends init with code 800 and the
        /// provider-not-supported text.
        /// </summary>
        public void OnClickClose()
        {
            this.PaymentInitFailed(800, Localization.Get("PAYMENT_PROVIDER_NOT_SUPPORTED"));
        }

        public void OnError(string reason)
        {
            this.PaymentInitFailed(800, Localization.Get("PAYMENT_PROVIDER_NOT_SUPPORTED"));
        }
        #endregion
    }
}
