/*
 * Lets the player spread chip amounts over pick items and submit them. SetAsset reads the chip
 * balance from the header handler, wires the buttons and lets the subclass build the content
 * through FillData. A row chosen with OnClickPickItem receives preset amounts, which move chips
 * from a local remaining balance into TotalPickAmount, and OnClickClear moves them back. The
 * header handler, set through SetGameScreenHandler before SetAsset, shows the running balance, and
 * GameHeaderInfoUpdated reacts to its balance changes and pick-window events. AddPicksListener
 * handles the submit reply, and OnClickClosePopup resets, deregisters and destroys the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;
using GarsaVik.HTTPService;
using GarsaVik.Notifications;
using GarsaVik.Asset;

namespace GarsaVik.AddPicks
{
    public abstract class AbstractSubmitPicksPopup : AssetParser, ISubmitPicksPopup, IPicksItemClickListener,IPresetItemClickListener,IGameScreenHeaderObserver
    {
        #region DataStructure

        [Serializable]
        public class HeaderControls
        {
            public UILabel lblTeamName;
            public UILabel lblHeaderTitle;
            public UI2DSprite sprtHeaderImage;
            public UIButton btnClose;
            public GameObject playerDetGo;
        }

        [Serializable]
        public class PlayerControls
        {
            public UILabel lblTeamName;
            public UILabel lblPlayerName;
            public UILabel lblJerseyNo;
            public UI2DSprite sprtPlayer;
        }

        [Serializable]
        public sealed class PickItemControls
        {
            public UITable tablePickItems;
            public GameObject prefabPickItem;
        }

        [Serializable]
        public class PickCalloutControls
        {
            public GameObject parentGo;
            public UILabel lblPickAmount;
            public UILabel lblPotentialScore;
            public UIButton btnClear;
            public UITable tablePresetItems;
            public GameObject presetItemPrefab;
            public UIButton btnPreviousPreset;
            public UIButton btnNextPreset;
            public UIScrollView scrollViewPreset;
            public UIPanel panelScroll;
            public UIButton btnSubmitPicks;
            public UIButton btnCancelOrClearPicks;
        }

        #endregion

        #region IncludeDataMember.
        public HeaderControls _headerControls;
        public PlayerControls[] _playerDetails;
        public PickItemControls _pickItemControls;
        public PickCalloutControls _pickCalloutControls;
        /// <summary>
        /// Maps each preset index, 0 up to count minus one as added in FillPresetValues, to a
        /// widget of that preset item. The chevrons test the widgets at the first key and at Count
        /// - 1 for visibility in the scroll panel. Add throws on a repeated key, so presets are
        /// filled once per popup.
        /// </summary>
        public Dictionary<int, UIWidget> widgetDictionary = new Dictionary<int, UIWidget>();
        /// <summary>
        /// The header balance less what this popup has placed. OnClickPresetItem checks presets
        /// against it, and it is shown through the header while picks are pending.
        /// </summary>
        double mRemainingChipsBalance;
        /// <summary>
        /// Set on close so that a late submit reply does not close or alert again.
        /// </summary>
        protected bool mIsDestroyed = false;
        protected IGameScreenHeaderHandler mGameScreenHeaderHandler;
        public SpringPanel.OnFinished onFinished;
        #endregion

        /// <summary>
        /// The row currently selected; null until the first OnClickPickItem. OnClickPresetItem and
        /// OnClickClear use it without a check, so a row must be chosen first.
        /// </summary>
        IPickItemHandler mPickItemHandler;
        /// <summary>
        /// Sum of all amounts placed in this popup; written only through TotalPickAmount.
        /// </summary>
        double mTotalPa;

        public override void SetAsset<T>(T target, params object[] dataList)
        {
            // A null target or a null or empty argument list is rejected before anything is wired.
            if (target == null || dataList == null || dataList.Length <= 0)
            {
                throw new ArgumentNullException();
            }

            // mGameScreenHeaderHandler must already be set here.
            mRemainingChipsBalance = mGameScreenHeaderHandler.ChipsBalance;

            EventDelegate onClickPicks = null;

            if (_pickCalloutControls != null)
            {
                if (_pickCalloutControls.btnSubmitPicks != null)
                {
                    // Submit stays disabled until TotalPickAmount rises above zero.
                    _pickCalloutControls.btnSubmitPicks.SetState(UIButtonColor.State.Disabled, true);
                    _pickCalloutControls.btnSubmitPicks.isEnabled = false;

                    // EventDelegate binds by method name, so renaming OnClickSubmit,
                    // OnClickClosePopup or OnClickClear breaks these buttons.
                    onClickPicks = new EventDelegate(this, "OnClickSubmit");
                    onClickPicks.AttachTo(_pickCalloutControls.btnSubmitPicks.onClick);
                }
                if (_pickCalloutControls.btnCancelOrClearPicks != null)
                {
                    onClickPicks = new EventDelegate(this, "OnClickClosePopup");
                    onClickPicks.AttachTo(_pickCalloutControls.btnCancelOrClearPicks.onClick);
                }
                if (_pickCalloutControls.btnClear != null)
                {
                    onClickPicks = new EventDelegate(this, "OnClickClear");
                    onClickPicks.AttachTo(_pickCalloutControls.btnClear.onClick);
                    // Clear is enabled later, only once the selected row holds an amount.
                    _pickCalloutControls.btnClear.isEnabled = false;
                }
            }

            // Unlike the callout group, _headerControls is used without a null check and must be
            // assigned.
            if (_headerControls.btnClose != null)
            {
                onClickPicks = new EventDelegate(this, "OnClickClosePopup");
                onClickPicks.AttachTo(_headerControls.btnClose.onClick);
            }
            // The content is built only after the buttons are wired and the balance is read.
            FillData(target, dataList);

            if(Constants.IsDemoGamePlay)
            {
                OnBoardViewController.ShowOnBoard(OnBoardViewId.SubmitPicksPopupPreset);
            }
        }
        protected virtual void PickOpened()
        {

        }
        /// <summary>
        /// By default an expired pick window closes the popup, which resets the rows and the
        /// balance display.
        /// </summary>
        protected virtual void PickClosed()
        {
            OnClickClosePopup();
        }

        /// <summary>
        /// Builds one preset item per string, tagged with its list index, and records its widget.
        /// For more than three presets it then springs the strip toward the middle, and finally
        /// sets the chevrons. UpdateChevrons is hooked to the end of every drag.
        /// </summary>
        protected void FillPresetValues(List<string> presetList)
        {
            _pickCalloutControls.scrollViewPreset.onDragFinished += UpdateChevrons;
            if (presetList != null && presetList.Count > 0 && _pickCalloutControls.tablePresetItems != null && _pickCalloutControls.presetItemPrefab != null)
            {
                GameObject lGoPickItem;
                PresetItemHandler presetItemHandler;
                for (int i = 0; i < presetList.Count; i++)
                {
                    lGoPickItem = NGUITools.AddChild(_pickCalloutControls.tablePresetItems.gameObject, _pickCalloutControls.presetItemPrefab);
                    presetItemHandler = lGoPickItem.GetComponent<PresetItemHandler>();
                    presetItemHandler._presetControls.id = i;
                    presetItemHandler.SetAsset(this, presetList[i]);

                    _pickCalloutControls.tablePresetItems.Reposition();

                    widgetDictionary.Add(i, lGoPickItem.GetComponentInChildren<UIWidget>());

                }

                // The strip moves left by 132 for each step past the first to the middle position.
                // For example, 5 presets give position 3 and a shift of 264, 6 give position 3 and
                // 264, and 4 give position 2 and 132.
                if (presetList.Count > 3)
                {
                    int pickPosisiton = 0;
                    Vector3 vectorPosition = Vector3.one;
                    var presetItemsList = _pickCalloutControls.tablePresetItems.GetChildList();
                    if(IsOdd(presetItemsList.Count))
                    {
                        pickPosisiton = (presetItemsList.Count / 2) + 1;
                        vectorPosition = _pickCalloutControls.scrollViewPreset.transform.localPosition;
                        vectorPosition.x = vectorPosition.x - (132f * (pickPosisiton - 1));
                    }
                    else
                    {
                        pickPosisiton = presetItemsList.Count / 2;
                        vectorPosition = _pickCalloutControls.scrollViewPreset.transform.localPosition;
                        vectorPosition.x = vectorPosition.x - (132f * (pickPosisiton-1));
                    }

                    // UpdateChevrons runs again once the spring settles.
                    SpringPanel.Begin(_pickCalloutControls.scrollViewPreset.gameObject, vectorPosition, 6f).onFinished += UpdateChevrons;
                }

                UIWidget firstUIWidget = null;
                // First cannot fail here, because the guard above ensures at least one preset was
                // added.
                widgetDictionary.TryGetValue(widgetDictionary.First().Key, out firstUIWidget);

                // With three or fewer presets there is nothing to scroll, so both chevrons are
                // off. Otherwise only Previous is turned off, and only while the first item shows.
                if (widgetDictionary.Count <= 3)
                {
                    _pickCalloutControls.btnPreviousPreset.isEnabled = false;
                    _pickCalloutControls.btnNextPreset.isEnabled = false;

                }
                else if(firstUIWidget != null && _pickCalloutControls.panelScroll.IsVisible(firstUIWidget))
                {
                    _pickCalloutControls.btnPreviousPreset.isEnabled = false;
                }
            }
        }
         
        private bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        /// <summary>
        /// Sets each chevron from what the scroll panel shows. Next is off while the last preset
        /// (key Count - 1) is visible and Previous is off while the first is; each is on otherwise.
        /// </summary>
        void UpdateChevrons()
        {
            UIWidget lastUIWidget = null;
            widgetDictionary.TryGetValue(widgetDictionary.Count - 1, out lastUIWidget);

            UIWidget firstUIWidget = null;
            widgetDictionary.TryGetValue(widgetDictionary.First().Key, out firstUIWidget);

            if (!_pickCalloutControls.panelScroll.IsVisible(lastUIWidget) && !_pickCalloutControls.panelScroll.IsVisible(firstUIWidget))
            {
                _pickCalloutControls.btnNextPreset.isEnabled = true;
                _pickCalloutControls.btnPreviousPreset.isEnabled = true;

            }
            if (_pickCalloutControls.panelScroll.IsVisible(lastUIWidget))
            {
                _pickCalloutControls.btnNextPreset.isEnabled = false;
            }
            else
            {
                _pickCalloutControls.btnNextPreset.isEnabled = true;
            }
            if (_pickCalloutControls.panelScroll.IsVisible(firstUIWidget))
            {
                _pickCalloutControls.btnPreviousPreset.isEnabled = false;
            }
            else
            {
                _pickCalloutControls.btnPreviousPreset.isEnabled = true;
            }
        }

        /// <summary>
        /// Steps the strip 132 to the left unless the last preset already shows, in which case Next
        /// turns off. Previous is re-enabled on every click.
        /// </summary>
        public void OnclickPresetRightChevron()
        {
            _pickCalloutControls.btnPreviousPreset.isEnabled = true;
            UIWidget lLastUIWidget = null;
            widgetDictionary.TryGetValue(widgetDictionary.Count - 1, out lLastUIWidget);
            if (!_pickCalloutControls.panelScroll.IsVisible(lLastUIWidget))
            {
                Vector3 vectorPosition = _pickCalloutControls.scrollViewPreset.transform.localPosition;
                vectorPosition.x = vectorPosition.x - 132f;
                SpringPanel.Begin(_pickCalloutControls.scrollViewPreset.gameObject, vectorPosition, 6f);
            }
            else
            {
                _pickCalloutControls.btnNextPreset.isEnabled = false;
            }
            _pickCalloutControls.scrollViewPreset.UpdatePosition();

        }

        /// <summary>
        /// Mirror of the right chevron: steps 132 to the right unless the first preset shows, which
        /// turns Previous off. It also asks the table to reposition.
        /// </summary>
        public void OnclickPresetLeftChevron()
        {
            _pickCalloutControls.btnNextPreset.isEnabled = true;
            UIWidget lUIWidget = null;
            widgetDictionary.TryGetValue(widgetDictionary.First().Key, out lUIWidget);
            Vector3 vectorPosition;
            if (!_pickCalloutControls.panelScroll.IsVisible(lUIWidget))
            {
                vectorPosition = _pickCalloutControls.scrollViewPreset.transform.localPosition;
                vectorPosition.x = vectorPosition.x + 132f;
                SpringPanel.Begin(_pickCalloutControls.scrollViewPreset.gameObject, vectorPosition, 6f);
            }
            else
            {
                _pickCalloutControls.btnPreviousPreset.isEnabled = false;
            }
            _pickCalloutControls.tablePresetItems.repositionNow = true;
            _pickCalloutControls.scrollViewPreset.UpdatePosition();
        }

        /// <summary>
        /// Clears every row under the pick table, zeroes both callout labels, and sets
        /// TotalPickAmount to 0, which disables Submit. The header display and the remaining
        /// balance go back to the full chip balance, undoing every preset placed here.
        /// </summary>
        public override void Reset()
        {
            if (_pickItemControls != null)
            {
                if (_pickItemControls.tablePickItems != null)
                {
                    var childs = _pickItemControls.tablePickItems.GetComponentsInChildren<IPickItemHandler>();
                    foreach (var item in childs)
                    {
                        item.ClearPick();
                    }
                }

                // The callout labels are reset only when _pickItemControls is set, since this
                // check sits inside that block.
                if (_pickCalloutControls.lblPickAmount != null)
                {
                    _pickCalloutControls.lblPickAmount.text = "0";
                }
                if (_pickCalloutControls.lblPotentialScore != null)
                {
                    _pickCalloutControls.lblPotentialScore.text = "0";
                }
            }

            TotalPickAmount = 0;
            mGameScreenHeaderHandler.UpdateChipsBalanceDisplay = mGameScreenHeaderHandler.ChipsBalance;
            mRemainingChipsBalance = mGameScreenHeaderHandler.ChipsBalance;
        }

        /// <summary>
        /// Destroys the rows and stops header notifications; needs mGameScreenHeaderHandler to be
        /// set.
        /// </summary>
        public override void DeInit()
        {
            if (_pickItemControls.tablePickItems != null)
            {
                NGUITools.DestroyChildren(_pickItemControls.tablePickItems.transform);
            }

            mGameScreenHeaderHandler.DeRegisterObserver(this);
        }


        /// <summary>
        /// The previous row is deselected, or on the very first selection the callout opens
        /// instead. The new row is then highlighted and its amount and score shown, with Clear on
        /// only if the row already holds an amount.
        /// </summary>
        public void OnClickPickItem(IPickItemHandler pickItemHandler)
        {
            if (mPickItemHandler != null)
            {
                mPickItemHandler.EnablePickItem(false);
            }
            else
            {
                if (_pickCalloutControls.parentGo != null)
                {
                    _pickCalloutControls.parentGo.SetActive(true);
                }
            }
            mPickItemHandler = pickItemHandler;
            mPickItemHandler.EnablePickItem(true);

            SetPickAmountAndPotentialScore(mPickItemHandler.PickItemInfo.pa);

            if (mPickItemHandler.PickItemInfo.pa > 0)
            {
                _pickCalloutControls.btnClear.isEnabled = true;
            }
            else
            {
                _pickCalloutControls.btnClear.isEnabled = false;
            }
        }

        /// <summary>
        /// Shows the selected row's amount and its potential score, which is the amount times Pvn
        /// over Pvd, all read from mPickItemHandler. For example, amount 100 with Pvn 4 and Pvd 2
        /// shows 200.
        /// </summary>
        private void SetPickAmountAndPotentialScore(double pa)
        {
            if (_pickCalloutControls.lblPickAmount != null)
            {
                _pickCalloutControls.lblPickAmount.text = PickitUtils.ConvertWesternFormat(mPickItemHandler.PickItemInfo.pa);
            }

            if (_pickCalloutControls.lblPotentialScore != null)
            {
                _pickCalloutControls.lblPotentialScore.text = PickitUtils.ConvertWesternFormat(mPickItemHandler.PickItemInfo.pa * (mPickItemHandler.PickItemInfo.Pvn / mPickItemHandler.PickItemInfo.Pvd));
            }
        }

        /// <summary>
        /// A preset is accepted when it does not exceed the remaining balance. With 500 remaining,
        /// a 200 preset leaves 300 and adds 200 to TotalPickAmount, a 500 preset leaves 0, and a
        /// 600 preset changes nothing and raises an alert.
        /// </summary>
        public void OnClickPresetItem(double presetAmount)
        {
            if (Constants.IsDemoGamePlay)
            {
                OnBoardViewController.ShowOnBoard(OnBoardViewId.SubmitPicksPopup);
            }
            if (presetAmount <= mRemainingChipsBalance)
            {
                mRemainingChipsBalance -= presetAmount;
                mGameScreenHeaderHandler.UpdateChipsBalanceDisplay = mRemainingChipsBalance;

                TotalPickAmount += presetAmount;
                mPickItemHandler.SetPickAmount(presetAmount);

                SetPickAmountAndPotentialScore(mPickItemHandler.PickItemInfo.pa);
                _pickCalloutControls.btnClear.isEnabled = true;
            }
            else
            {
                string info = Localization.Get("GAMEPLAY_ALERT_NO_GAME_BALANCE");

                // RMG and FAN play modes use a different localized message.
                if (UserProperty.CurUserPlayMode == UserPlayMode.RMG || UserProperty.CurUserPlayMode == UserPlayMode.FAN)
                {
                    info = Localization.Get("GAMEPLAY_ALERT_NO_GAME_BALANCE_NO_ADD_CHIPS");
                }

                AlertDialogInfo infoDialog = AlertDialogInfo.GetSimpleAlertDialog(info);
                AlertDialog.Create(infoDialog);
            }
        }

        /// <summary>
        /// A new chip balance is reduced by what this popup has already placed: a balance of 1000
        /// with 300 placed leaves 700 remaining and shown. A balance of zero or less sets remaining
        /// to 0 without updating the display.
        /// </summary>
        public void GameHeaderInfoUpdated(GameHeaderInfoType type)
        {
            switch (type)
            {
                case GameHeaderInfoType.CHIPS_BAL:
                    if (mGameScreenHeaderHandler.ChipsBalance > 0)
                    {
                        mRemainingChipsBalance = mGameScreenHeaderHandler.ChipsBalance - TotalPickAmount;
                        mGameScreenHeaderHandler.UpdateChipsBalanceDisplay = mRemainingChipsBalance;
                    }
                    else
                    {
                        mRemainingChipsBalance = 0;
                    }
                    break;
                case GameHeaderInfoType.PICK_TIME_EXPIRED:
                    PickClosed();
                    break;
                case GameHeaderInfoType.PICK_TIME_OPEN:
                    PickOpened();
                    break;
            }
        }

        /// <summary>
        /// Must be called before SetAsset, Reset or DeInit, which all use this handler.
        /// </summary>
        public void SetGameScreenHandler(IGameScreenHeaderHandler gameScreenHeaderHandler)
        {
            mGameScreenHeaderHandler = gameScreenHeaderHandler;
        }

        public double TotalPickAmount
        {
            // Submit is enabled exactly when the total is positive, and every change to the total
            // passes through here.
            set
            {
                mTotalPa = value;
                if (mTotalPa > 0)
                {
                    _pickCalloutControls.btnSubmitPicks.isEnabled = true;
                }
                else
                {
                    _pickCalloutControls.btnSubmitPicks.isEnabled = false;
                }
            }
            get
            {
                return mTotalPa;
            }
        }

        /// <summary>
        /// Returns the selected row's amount to the remaining balance and takes it off the total: a
        /// total of 300 with 200 on the row leaves 100 and adds 200 back. The amount is read before
        /// ClearPick runs, and nothing happens for an empty row.
        /// </summary>
        void OnClickClear()
        {
            if (mPickItemHandler.PickItemInfo.pa > 0)
            {
                TotalPickAmount -= mPickItemHandler.PickItemInfo.pa;
                mRemainingChipsBalance += mPickItemHandler.PickItemInfo.pa;
                mGameScreenHeaderHandler.UpdateChipsBalanceDisplay = mRemainingChipsBalance;
                mPickItemHandler.ClearPick();
                SetPickAmountAndPotentialScore(0);
                _pickCalloutControls.btnClear.isEnabled = false;
            }
        }

        /// <summary>
        /// Handles the add-picks reply, and a success with data is parsed by the subclass. A
        /// failure is ignored once the popup is closed. Otherwise, a DENYBET command as the first
        /// alert action keeps the popup open and stops the pick timer. Any other alert closes the
        /// popup before showing the alert, and a failure without an alert just closes it. The
        /// status dialog is hidden in every case.
        /// </summary>
        protected void AddPicksListener(HTTPResponse response)
        {
            switch (response.responseStatus)
            {
                case ResponseStatus.Success:
                    if (response.responseData != null)
                    {
                        ParseAddPicksResponse(response.responseData);
                    }
                    break;
                case ResponseStatus.Fail:
                case ResponseStatus.ServerError:
                    if (mIsDestroyed == false)
                    {
                        if (response.alertinfo != null)
                        {
                            if ((response.alertinfo.message != null && response.alertinfo.message.Actions != null && response.alertinfo.message.Actions.Count > 0
                                && response.alertinfo.message.Actions[0].Command != null)
                                && response.alertinfo.message.Actions[0].Command == "DENYBET")
                            {
                                //Restart timer and let the extension pick timer stop the timer when it receives the denybet event.
                                mGameScreenHeaderHandler.StopPickTimer(true);

                            }
                            else
                            {
                                OnClickClosePopup();
                            }
                            // The alert is shown whether or not the popup was closed.
                            AlertDialog.Create(response.alertinfo);
                        }
                        else
                        {
                            OnClickClosePopup();
                        }
                    }
                    break;
                default:
                    PickitUtils.Log("failed" + response.httpErrorText, 300);
                    break;
            }

            StatusDialog.Hide();
        }

        public void PickResultHandler(Picks1 pickResult)
        {

        }

        /// <summary>
        /// Marks the popup closed. Reset then restores the header balance display and clears the
        /// rows before DeInit destroys them and deregisters from the header, and finally the
        /// GameObject is destroyed at once.
        /// </summary>
        public virtual void OnClickClosePopup()
        {
            mIsDestroyed = true;
            Reset();
            DeInit();
            NGUITools.DestroyImmediate(this.gameObject);
            StatusDialog.Hide();
        }

        #region AbstractMethod
        /// <summary>
        /// Receives SetAsset's target and arguments once the buttons are wired and the balance is
        /// read.
        /// </summary>
        protected abstract void FillData<T>(T target, params object[] dataList);

        /// <summary>
        /// Bound by name to the submit button in SetAsset.
        /// </summary>
        protected abstract void OnClickSubmit();
        /// <summary>
        /// Given the raw responseData string of a successful add-picks reply.
        /// </summary>
        protected abstract void ParseAddPicksResponse(string jsonData);
        #endregion
    }
}
