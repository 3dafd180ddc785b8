using System.Collections;
using UnityEngine;
using GarsaVik.Payment;
using System.Collections.Generic;
using GarsaVik.NetworkServices;
using GarsaVik.GameData;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.HTTPService;

namespace GarsaVik.AddChips
{
    /// <summary>
    /// This scripts handles all the invocation of Add Chips PopUp.
    /// </summary>
    public class AddChipsHandler : MonoBehaviour, IAddChipsPopupHandler
    {
        #region MEMBERS

        /// <summary>
        /// A reference to the AddChips Popup gameobject.
        /// </summary>
        protected GameObject mPopupGO = null;

        /// <summary>
        /// Handler that are registered for updates of AddChips
        /// </summary>
        private List<IAddChipsHandler> mHandler = null;

        /// <summary>
        /// GamePlayInfo required for the add chips operation.
        /// </summary>
        private IGamePlayInfo mGamePlayInfo;

        #endregion

        #region PUBLIC MEMBERS

        /// <summary>
        /// Parent of the AddChip Popup
        /// </summary>
        public GameObject _parentGO = null;

        /// <summary>
        /// AddChips Button to trigger the AddChips Popup
        /// </summary>
        public AddChipsButton _addChipsBtn;

        /// <summary>
        /// Add Chips Popup Prefab to invoke on AddChip Button Click
        /// </summary>
        public GameObject _addchipsPopupPrefab = null;

        /// <summary>
        /// Audio Clip to play on Coin Button Twinkle
        /// </summary>
        public AudioClip _clipCoinSound;

        #endregion

        #region IAddChipsPopupHandler

        /// <summary>
        /// Called by the popup when it closes itself. Only the reference is dropped here, so a
        /// later HidePopup has nothing to destroy.
        /// </summary>
        void IAddChipsPopupHandler.OnClosePopup()
        {
            mPopupGO = null;
        }

        /// <summary>
        /// Nothing happens unless an account type is cached in PlayerPrefs and Register has
        /// supplied game info. The user game id goes into the game's view data before
        /// InAppPurchase.Init is called.
        /// </summary>
        void IAddChipsPopupHandler.OnClickBuyChips()
        {
            // Perform In App Purchase

            // Validate Inputs 
            if (PlayerPrefs.HasKey("ACC_TYPE") &&
                            mGamePlayInfo != null)
            {
                string gameAccountType = PlayerPrefs.GetString("ACC_TYPE");
                // Set the Add Chip View Data.
                SylaTixtate.SoccerGame.SetViewData(new SFSAbstract.SFSData()
                {
                    UserGameId = mGamePlayInfo.UserGameId,
                });

                // Required Inputs are valid, Start the Inapp Purchase
                InAppPurchase.Instance.Init(TransactionType.BUY_CHIP,
                    TransactionMethod.NONE, null, null, null);
            }
            else
            {
                PickitUtils.Log("/!\\ Account type is not cached (OR) Null Reference at mGamePlayInfo", 300);
            }
        }

        /// <summary>
        /// Sends the chosen package's chip count to the server. The reply is handled by
        /// AddChipsListener, which destroys the popup and hides the status dialog on every path.
        /// </summary>
        void IAddChipsPopupHandler.OnClickPackage(AddChipsPackage package)
        {
            // Validate Inputs.
            if (mGamePlayInfo == null || string.IsNullOrEmpty(mGamePlayInfo.UserGameId) ||
                package == null)
            {
                PickitUtils.Log("/!\\Invalid UserGameId or package.", 300);
                return;
            }

            // Show the Status Dialog signaling the start of the operation.
            StatusDialog.Show();

            // Prepare for AddChip Operation
            // Prepare the Request
            AddChipsRequest acRequest = new AddChipsRequest();

            acRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
            acRequest.userGameId = mGamePlayInfo.UserGameId;
            // The count stays the string the server sent with the package, and ToJSON passes it on
            // unchanged.
            acRequest.addChipsCnt = package.AddChipCount;

            // Prepare the Response Handler
            HTTPResponseDelegate hrCB = new HTTPResponseDelegate(AddChipsListener);

            //Perform add chip to the user
            SendAddChipsRequest.AddChips(acRequest, hrCB);

        }
        #endregion

        #region Custom methods
        /// <summary>
        /// Call to register for Updates on AddChips.
        /// Duly using the DeRegister, prevents leaks.
        /// </summary>
        /// <param name="handlerRef">MonoBehaviou as AddChipsHandler</param>
        public void Register(IAddChipsHandler handler, IGamePlayInfo gamePlayInfo)
        {
            // First time intialize the handler
            if (mHandler == null)
            {
                // The list is created on the first Register and stays null until then.
                // UpdateChipBalance checks for that.
                mHandler = new List<IAddChipsHandler>();
            }

            // Check for Null and the instance already exists.
            if (handler != null && !mHandler.Contains(handler))
            {
                // Null and duplicate handlers are skipped, so each listener gets at most one
                // balance update per response.
                mHandler.Add(handler);
            }
            // Game info is replaced on every call, even when the handler was already registered.
            // The last caller's UserGameId is used for all later requests.
            this.mGamePlayInfo = gamePlayInfo;
        }

        /// <summary>
        /// DeRegister from Updates on AddChips.
        /// </summary>
        /// <param name="handlerRef">MonoBehaviour as AddChipsHandler</param> 
        private void DeRegister(IAddChipsHandler handlerRef)
        {
            // Assumes Register has already created the list.
            if (mHandler.Contains(handlerRef))
            {
                mHandler.Remove(handlerRef);
            }
        }

        /// <summary>
        /// Indicates whether the Addchips popup is visisble.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // A popup that exists but is inactive counts as not visible.
                return mPopupGO == null ? false : mPopupGO.activeSelf;
            }
        }

        /// <summary>
        /// Represents the status of the AddChip Button
        /// </summary>
        public enum AddChipsButtonStatus
        {
            /// <summary>
            /// Values start at 1, so an uninitialised field (0) matches no member and the setter
            /// treats it as Disable.
            /// </summary>
            Disable = 1,    // Disables the Addchip Button
            Enable = 2,   // Enables the AddChip Button. No Visual indication is provided
            Blink = 3,      // Blinks the AddChip Button to get the user's attention.
            Hide = 4      // Hides the Add Chip Button
        }

        /// <summary>
        /// Configures the states of the AddChipButton.
        /// </summary>
        [System.Serializable()]
        public struct AddChipsButton
        {
            /// <summary>
            /// AddChip button to invoke the Addchip popup
            /// </summary>
            public UIButton uiButton;

            /// <summary>
            /// Use this to provide the blink effect to the AddChip button.
            /// </summary>
            public TweenAlpha tweenAlpha;

            /// <summary>
            /// Represents the AddChip button status.
            /// </summary>
            public AddChipsButtonStatus status;
        }

        /// <summary>
        /// Gets or Sets the status of the AddChips Button.
        /// </summary>
        public AddChipsButtonStatus ButtonStatus
        {
            get
            {
                // Without a button the getter reports Disable, whatever status is stored.
                if (_addChipsBtn.uiButton != null)
                {
                    return _addChipsBtn.status;
                }

                PickitUtils.Log("Reference missing in _addChipsBtn.uiButton", 300);
                return AddChipsButtonStatus.Disable;
            }
            // The whole set is ignored while the button is missing or inactive, including the
            // stored status. Once Hide has deactivated it, no later value takes effect.
            set
            {
                // Validate if the AddChip button is set.
                if (_addChipsBtn.uiButton != null && _addChipsBtn.uiButton.gameObject.activeSelf)
                {
                    _addChipsBtn.status = value;
                    switch (value)
                    {
                        case AddChipsButtonStatus.Enable:
                            _addChipsBtn.uiButton.isEnabled = true;

                            // If tween is provided set the color to base color 
                            // and disable the tween.
                            if (_addChipsBtn.tweenAlpha != null)
                            {
                                // Return to base color.
                                _addChipsBtn.tweenAlpha.value = 1f;
                                _addChipsBtn.tweenAlpha.enabled = false;
                                // Stopping by name works only because PlayCoinSound is started by
                                // name in the Blink case.
                                StopCoroutine("PlayCoinSound");
                            }

                            break;
                        case AddChipsButtonStatus.Blink:
                            _addChipsBtn.uiButton.isEnabled = true;

                            // If tween is provided enable the tween for blinking.
                            if (_addChipsBtn.tweenAlpha != null)
                            {
                                // Started by string name so that the Enable and Disable cases can
                                // stop it with StopCoroutine("PlayCoinSound").
                                StartCoroutine("PlayCoinSound");
                                _addChipsBtn.tweenAlpha.enabled = true;
                            }
                            break;
                        case AddChipsButtonStatus.Hide:
                            // Only deactivates the GameObject. isEnabled and the tween keep their
                            // last state.
                            _addChipsBtn.uiButton.gameObject.SetActive(false);
                            break;
                        // Also catches values outside the enum, such as 0.
                        default:    // Disable
                            // If tween is provided disable the tween.
                            if (_addChipsBtn.tweenAlpha != null)
                            {
                                _addChipsBtn.tweenAlpha.enabled = false;
                                StopCoroutine("PlayCoinSound");
                            }
                            _addChipsBtn.uiButton.isEnabled = false;
                            break;
                    }
                }
                else
                {
                    PickitUtils.Log("Reference missing in _addChipsBtn.uiButton", 300);
                }
            }
        }
        #endregion
        #region MonoBehaviour
        /// <summary>
        /// Use this for the intialization
        /// </summary>
        private void Start()
        {
            // Applies the status set in the Inspector at startup. With a tween assigned, Blink
            // here also starts the coin sound.
            ButtonStatus = _addChipsBtn.status;
        }

        /// <summary>
        /// Called once per frame.
        /// </summary>
        void Update()
        {
        }

        #endregion

        #region HANDLERS

        /// <summary>
        /// Get Chip List Event Listener
        /// </summary>
        /// <param name="response"></param>
        void GetChipsListener(HTTPResponse response)
        {
            // The popup is built only for a non-empty package list with both parent and prefab
            // assigned. The status dialog is hidden on every path.
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    // The same parser serves package lists and balance replies. Only addChipList
                    // is used here.
                    AddChipsResponse acResponse = AddChipsResponse.JSONToAddChips(response.responseData);
                    if (acResponse != null &&
                        acResponse.addChipList != null &&
                        _parentGO != null &&
                        _addchipsPopupPrefab != null)
                    {
                        var count = acResponse.addChipList.Count;

                        // An empty addChips array already leaves addChipList null, so any list
                        // that reaches this point has at least one entry.
                        if (count > 0)
                        {
                            // Instantiate AddChip Popup
                            mPopupGO = NGUITools.AddChild(_parentGO, _addchipsPopupPrefab);

                            if (mPopupGO != null)
                            {
                                var androidBtn = mPopupGO.GetComponent<AddChipsPopupHandler>();

                                if (androidBtn != null)
                                {
                                    // Passes this object to the popup as its
                                    // IAddChipsPopupHandler, together with the parsed response.
                                    androidBtn.SetAsset<IAddChipsPopupHandler>(this, acResponse);
                                }

                            }
                        }
                    }
                    break;

                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                    {
                        AlertDialog.Create(response.alertinfo);
                    }
                    break;

                default:
                    PickitUtils.Log("default : " + response.responseData.ToString(), 300);
                    break;
            }

            StatusDialog.Hide();
        }


        /// <summary>
        /// AddChip Event Listener
        /// </summary>
        /// <param name="response"></param>
        public void AddChipsListener(HTTPResponse response)
        {
            // Pushes the new balance to listeners and shows a chip-count notice for the matching
            // alert. The popup is then always destroyed and the status dialog hidden.
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    PickitUtils.Log("200 : " + response.responseData.ToString(), 300);
                    AddChipsResponse acResponse = AddChipsResponse.JSONToAddChips(response.responseData);

                    // Verify whether the AddChips, Chip Balance is valid and update the Chip if it is.
                    if (acResponse != null && acResponse.balanceChips != null)
                    {
                        // Parse Balance Chip as Double
                        double bcDValue = 0;
                        // A balance that does not parse as a double is dropped, and listeners keep
                        // their old value.
                        if (double.TryParse(acResponse.balanceChips, out bcDValue))
                        {
                            // Send it to the refistered listeners for updation
                            UpdateChipBalance(bcDValue);
                        }
                    }

                    // Its a Success Response Display the Success Message
                    if (response.alertinfo != null
                        && response.alertinfo.type.Equals("notification")
                        && response.alertinfo.message.Code.Equals("1021")
                        && acResponse != null)
                    {
                        // The custom dialog replaces the server alert only for a "notification"
                        // alert with code "1021". Any other alert on a successful reply is not
                        // shown.
                        AlertDialogInfo inApPurchaseInfo = new AlertDialogInfo();
                        inApPurchaseInfo.message = new AlertMessage();
                        double addedChipNum;
                        // If addedChips is missing, the message is just a space followed by the
                        // localized CHIPS text.
                        string addedChips = string.Empty;
                        if (acResponse != null && acResponse.addedChips != null)
                        {
                            addedChipNum = System.Convert.ToDouble(acResponse.addedChips);
                            addedChips = PickitUtils.ConvertWesternFormat(addedChipNum);
                        }

                        // For example, "5000" is formatted by ConvertWesternFormat, followed by a
                        // space and Localization.Get("CHIPS").
                        inApPurchaseInfo.message.Value = addedChips + " " + Localization.Get("CHIPS");
                        inApPurchaseInfo.message.Actions = new List<AlertDialogAction>();

                        AlertDialogAction act = new AlertDialogAction();
                        act.Button = AlertButton.CONTINUE;
                        // The single Continue button carries the "ACK" command to
                        // GarsaVikNetworkManager.AlertDialogActionListener.
                        act.Command = "ACK";
                        inApPurchaseInfo.message.Actions.Add(act);
                        inApPurchaseInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);

                        AlertDialog.Create(inApPurchaseInfo);
                    }
                    break;

                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (response.alertinfo != null)
                    {
                        AlertDialog.Create(response.alertinfo);
                    }
                    break;
            }

            // Cleanup.
            HidePopup();
            // Runs for every status, including those the switch does not handle.
            StatusDialog.Hide();
        }
        #endregion
        #region STATIC METHODS

        /// <summary>
        /// Use this to show the AddChips Popup
        /// </summary>
        public void OnClickAddChips()
        {
            // Cleanup before showing the PopUp
            if (mPopupGO != null)
            {
                // GetChipsListener always adds a new child, so the old popup is destroyed first to
                // keep a single instance under the parent.
                HidePopup();
            }

            ShowPopup();
        }

        /// <summary>
        /// Coroutine for playing coin sound
        /// </summary>
        /// <returns></returns>
        IEnumerator PlayCoinSound()
        {
            // The first chime comes after 1.2 s and then repeats every 2.4 s until stopped. If the
            // clip is missing, the loop ends after one wait.
            yield return new WaitForSeconds(1.2f);

            bool playSound = true;

            while (playSound)
            {
                if (_clipCoinSound != null)
                {
                    NGUITools.PlaySound(_clipCoinSound);
                }
                else
                {
                    playSound = false;
                }
                yield return new WaitForSeconds(2.4f);
            }
        }

        /// <summary>
        /// Use this to show the AddChips Popup
        /// </summary>
        public void ShowPopup()
        {
            // Validate Inputs.
            if (mGamePlayInfo == null || string.IsNullOrEmpty(mGamePlayInfo.UserGameId))
            {
                // Register must have been called with game info that carries a UserGameId.
                PickitUtils.Log("Invalid Usergame ID. Please register the game info using" +
                    "\n\nAddChipsHandler.Register(IAddChipsHandler handler, IGamePlayInfo gamePlayInfo)",
                    300);
                return;
            }

            // Show the Status Dialog signaling the start of the operation.
            StatusDialog.Show();

            // Prepare for AddChip Operation
            // Prepare the Request
            AddChipsRequest acRequest = new AddChipsRequest();

            acRequest.garsaVikToken = PlayerPrefs.GetString("SESID");
            // No addChipsCnt is set, so ToJSON leaves that key out of the GET_CHIPS request.
            acRequest.userGameId = mGamePlayInfo.UserGameId;


            // Prepare the Response Handler
            HTTPResponseDelegate hrCB = new HTTPResponseDelegate(GetChipsListener);

            //Perform the request to show the Add Chips
            SendAddChipsRequest.GetChips(acRequest, hrCB);
        }

        /// <summary>
        /// Use this to hide the AddChips Popup
        /// </summary>
        public void HidePopup()
        {
            if (mPopupGO != null)
            {
                NGUITools.Destroy(mPopupGO);
                // Clearing the reference makes IsVisible false and turns a second call into a
                // no-op.
                mPopupGO = null;
            }
        }

        /// <summary>
        /// Use this method to Update the addchip balance.
        /// </summary>
        private void UpdateChipBalance(double chipBal)
        {
            // Before the first Register there are no listeners, and the balance is dropped.
            if (mHandler != null)
            {
                foreach (IAddChipsHandler handler in mHandler)
                {
                    // Registering or deregistering from inside this callback changes the list
                    // during foreach, which throws InvalidOperationException.
                    handler.OnUpdateChipBalance(chipBal);
                }
            }
        }

        #endregion



        #region PAYMENT HANDLERS

        /// <summary>
        /// The alert callback is replaced so the dialog's actions go to
        /// GarsaVikNetworkManager.AlertDialogActionListener.
        /// </summary>
        public void PaymentInitFailed(int statusCode, AlertDialogInfo aInfo)
        {
            PickitUtils.Log("called", 300);
            if (aInfo != null)
            {
                aInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
                AlertDialog.Create(aInfo);
            }
            StatusDialog.Hide();
        }

        /// <summary>
        /// Called when payment is Completed
        /// </summary>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="result">Result Response</param>
        public void PaymentCompleted(int statusCode, string result)
        {
            // Provision to refresh the Chip Amount if we want to do it on any place.
            if (mPopupGO != null)
            {
                HidePopup();
            }

            // Requests the package list again, so the popup is rebuilt from a fresh GET_CHIPS
            // reply and a new status dialog is shown.
            ShowPopup();
        }

        /// <summary>
        /// Handler to Handle Payment Transaction Failed
        /// </summary>
        /// <param name="statusCode">HTTP StatusCode</param>
        /// <param name="aInfo">AlertDialogInfo</param> 
        public void PaymentFailed(int statusCode, AlertDialogInfo aInfo)
        {
            PickitUtils.Log("called", 300);
            if (aInfo != null)
            {
                aInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
                AlertDialog.Create(aInfo);
            }
            StatusDialog.Hide();
        }

        /// <summary>
        /// Handler to Handle Payment Transaction Cancelled
        /// </summary>
        /// <param name="result">cancel message</param>
        public void PaymentCancled(string result)
        {
            PickitUtils.Log("called", 300);

            // A null or empty message shows no alert and only hides the status dialog.
            if (result != null && result.Length > 0)
            {
                var alertInfo = AlertDialogInfo.GetSimpleAlertDialog(result, null);
                alertInfo.actionCB = new AlertResponseDelegate(GarsaVikNetworkManager.AlertDialogActionListener);
                AlertDialog.Create(alertInfo);
            }

            StatusDialog.Hide();
        }

        #endregion
    }
}
