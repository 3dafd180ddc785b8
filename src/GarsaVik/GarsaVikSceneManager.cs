/*
 * Base MonoBehaviour for a per-scene controller. On Start it stores itself as the static current
 * instance, creates the popup stack and registers as the SFSManager response listener; on destroy
 * it ends state and detaches the listener. Unity enable and disable map onto the PauseState and
 * ResumeState hooks. Nested PopupManager components join the current instance's popup stack when
 * enabled, keyed by GameObject instance ID with their panel depth, and leave it when disabled or
 * destroyed. Each frame, Escape goes to the topmost popup or else to the scene back action, except
 * while the touch keyboard is open and for a short time after it closes.
 */
using UnityEngine;
using System.Collections;
using System;

using SFSAbstract;
using GarsaVik.Notifications;
using System.Collections.Generic;
using System.Linq;
using GarsaVik.DataCollection.ClickTracking;

#pragma warning disable 0618
namespace GarsaVik
{
    public abstract class GarsaVikSceneManager : MonoBehaviour, ISFSResponseListner, IViewControllerStatusHandler
    {
        /// <summary>
        /// Returned by HandlerId as this handler's identifier; it matches
        /// ViewControlHandler.SCENE_MANAGER.
        /// </summary>
        const string VIEW_UPDATE_HANDLER_ID = "SceneManager";
        /// <summary>
        /// Optional overlay that OnSceneToDestroy activates before the scene is torn down.
        /// </summary>
        public GameObject _TransitionImage = null;
        [System.Obsolete()]
        public OnClickBackReciver BackActionReciverCB = null;
        private bool mIsLevelProcessed = false;
        /// <summary>
        /// Set on disable so OnEnable calls ResumeState only after a real pause, not on the first
        /// enable.
        /// </summary>
        protected bool mIsStatePaused = false;
        private bool mIsKeyBoardOpen = false;

        /// <summary>
        /// Anyone can read this, but only subclasses can set it; this class never changes it.
        /// </summary>
        public bool IsLevelProcessed
        {
            get { return mIsLevelProcessed; }
            protected set { mIsLevelProcessed = value; }
        }

        #region STATE_DELEGATES
        public virtual void StartState(object data = null) { }
        public virtual void EndState() { }
        public virtual void PauseState() { }
        public virtual void ResumeState() { }
        /// <summary>
        /// Subclasses must return a status for every view update request.
        /// </summary>
        public abstract UpdateViewStatus UpdateView(ViewID view, object data = null);
        /// <summary>
        /// Update calls this on Escape when the stack is missing or empty, or when the top popup
        /// has _IgnoreBackAction set.
        /// </summary>
        public virtual void TriggerBackAction()
        {
            OnClickBackListener();
            if (BackActionReciverCB != null)
            {
                BackActionReciverCB(this.gameObject);
            }
        }
        #endregion

        #region SCENE_DELEGATES
        public virtual void OnClickBackListener() { }
        public virtual void OnSceneLoadComplete(ViewID currView, ViewID prevView) { }
        public virtual void OnViewSwitchComplete(ViewID currView, ViewID prevView) { }
        /// <summary>
        /// Shows the transition image, then yields once so a caller running it as a coroutine
        /// resumes on the next step.
        /// </summary>
        public virtual IEnumerator OnSceneToDestroy()
        {
            if (_TransitionImage != null)
            {
                _TransitionImage.SetActive(true);
            }
            yield return true;
        }
        #endregion

        #region POPUP_HANDLING

        /// <summary>
        /// Popup stack keyed by GameObject instance ID. Start creates it, and the first popup to
        /// enable also creates it if it is still null.
        /// </summary>
        CustomStack<PopupManager> ActivePopups = null;
        /// <summary>
        /// False when the stack is null or empty.
        /// </summary>
        public bool IsPopupActive
        {
            get
            {
                return (ActivePopups != null && ActivePopups.Count > 0);
            }
        }

        /// <summary>
        /// Subclasses return false to reject popups; a rejected popup destroys its own GameObject
        /// from OnEnable.
        /// </summary>
        protected virtual bool AllowPopupInit()
        {
            return true;
        }

        protected virtual void OnPopupInit() { }
        protected virtual void OnPopupClose() { }
        protected virtual void OnAllPopupClosed() { }

        /// <summary>
        /// Component on a popup root that stays on the current scene manager's popup stack while it
        /// is enabled and fires the manager's popup hooks.
        /// </summary>
        public abstract class PopupManager : MonoBehaviour
        {
            /// <summary>
            /// Keys written into each child ClickTracker, so clicks inside the popup carry its id
            /// and variant.
            /// </summary>
            const string POPUP_ID = "popId";
            const string POPUP_VARIANT = "popVar";
            public UIPanel _Panel = null;
            /// <summary>
            /// When true, Escape bypasses this popup and goes to the scene back action, even while
            /// it is on top.
            /// </summary>
            public bool _IgnoreBackAction = false;
            public int _PopUpId = 0;
            public string _VariantId = "NONE";

            public abstract void OnClickBackListener();

            /// <summary>
            /// When false and this popup is on top, Escape does nothing and CloseActivePopup
            /// refuses to close it.
            /// </summary>
            public bool _HandleDeviceBack = true;

            #region UNITY_DELEGATES

            /// <summary>
            /// If no scene manager instance has been set yet, the popup is never tracked. Otherwise
            /// it registers, tags its click trackers and then fires OnPopupInit.
            /// </summary>
            void OnEnable()
            {
                if(mLocalInstance == null)
                {
                    return;
                }

                if (mLocalInstance.AllowPopupInit())
                {
                    if (mLocalInstance.ActivePopups == null)
                    {
                        mLocalInstance.ActivePopups = new CustomStack<PopupManager>();
                    }

                    // _Panel must be assigned, because its depth is read here; the same instance
                    // ID is used later to disable and remove the entry.
                    mLocalInstance.ActivePopups.EnableHandler(this.gameObject.GetInstanceID(), this, _Panel.depth, this.OnStateChanged);
                    AddPopupId();
                    mLocalInstance.OnPopupInit();
                }
                else
                {
                    ClosePopup();
                }
            }

            /// <summary>
            /// Passes the registration instance ID, so the stack can find this entry while the
            /// popup stays alive.
            /// </summary>
            void OnDisable()
            {
                if (mLocalInstance == null)
                {
                    return;
                }

                if (mLocalInstance.ActivePopups != null)
                {
                    mLocalInstance.ActivePopups.DisableHandler(this.gameObject.GetInstanceID());
                }
            }

            /// <summary>
            /// Removes the entry and notifies the manager, and fires OnAllPopupClosed when the
            /// count reaches zero. The local Destroy hook runs in every case.
            /// </summary>
            void OnDestroy()
            {
                if (mLocalInstance != null)
                {
                    mLocalInstance.ActivePopups.RemoveHandler(this.gameObject.GetInstanceID());
                    mLocalInstance.OnPopupClose();

                    JalvabexUtils.Log("[VC] Popups Count : " + mLocalInstance.ActivePopups.Count);

                    if (mLocalInstance.ActivePopups != null && mLocalInstance.ActivePopups.Count == 0)
                    {
                        mLocalInstance.OnAllPopupClosed();
                    }
                }
                Destroy();
            }
            #endregion

            /// <summary>
            /// Callback handed to the stack. It ignores changes while inactive; otherwise
            /// visibility true calls Enable and false calls Disable.
            /// </summary>
            protected virtual void OnStateChanged(bool isVisible, bool isActive)
            {
                if (isActive)
                {
                    if (isVisible)
                    {
                        Enable();
                    }
                    else
                    {
                        Disable();
                    }
                }
            }

            protected virtual void Enable() { }
            protected virtual void Disable() { }
            /// <summary>
            /// This parameterless hook is separate from Unity's Destroy(Object), which ClosePopup
            /// calls.
            /// </summary>
            protected virtual void Destroy() { }

            /// <summary>
            /// Only destroys the GameObject; the stack entry is removed later, when Unity calls
            /// OnDestroy.
            /// </summary>
            public void ClosePopup()
            {
                Destroy(this.gameObject);
            }

            /// <summary>
            /// The default GetComponentsInChildren call skips inactive objects, so trackers that
            /// are inactive at enable time get no popup tags.
            /// </summary>
            void AddPopupId()
            {
                if (gameObject != null)
                {
                    List<ClickTracker> clickTracker = gameObject.GetComponentsInChildren<ClickTracker>().ToList();

                    if (clickTracker != null)
                    {
                        foreach (ClickTracker cTracker in clickTracker)
                        {
                            if (cTracker.gameObject != null)
                            {
                                cTracker.SetButtonInfo(POPUP_ID, _PopUpId.ToString());
                                cTracker.SetButtonInfo(POPUP_VARIANT, _VariantId);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region SFS_RESPONSE_DELEGATES

        /// <summary>
        /// Empty default; subclasses override it to handle responses that SFSResponse forwards.
        /// </summary>
        virtual protected void SFSResponseListner(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
        {

        }

        #endregion

        #region STATIC_INSTANCE
        /// <summary>
        /// Shared by every scene manager. Popups reach the owner through it; Start sets it and
        /// nothing here clears it.
        /// </summary>
        static GarsaVikSceneManager mLocalInstance = null;
        #endregion

        #region UNITY_DELEGATES

        /// <summary>
        /// Any popup stack that already exists is replaced here with a fresh empty one.
        /// </summary>
        private void Start()
        {
            mLocalInstance = this;

            ActivePopups = new CustomStack<PopupManager>();

            SFSManager.RequestHandler.SetResponseListner(this);
        }

        /// <summary>
        /// Calls EndState first, then detaches as response listener only while SFSManager reports
        /// active.
        /// </summary>
        private void OnDestroy()
        {
            EndState();
            if (SFSManager.IsActive)
            {
                SFSManager.RequestHandler.SetResponseListner(null);
            }
        }

        /// <summary>
        /// Marks the pause so the next OnEnable knows to call ResumeState.
        /// </summary>
        private void OnDisable()
        {
            mIsStatePaused = true;
            PauseState();
        }

        private void OnEnable()
        {
            if (mIsStatePaused)
            {
                mIsStatePaused = false;
                ResumeState();
            }
        }

        protected virtual void UpdateState()
        {

        }

        /// <summary>
        /// While the keyboard is visible, it flags the keyboard open, starts the wait coroutine and
        /// returns early, skipping Escape handling and UpdateState for that frame.
        /// </summary>
        private void Update()
        {
            if (TouchScreenKeyboard.visible)
            {
                mIsKeyBoardOpen = true;
                StartCoroutine(WaitForKeyboardClose());
                return;
            }

            if (mIsKeyBoardOpen == false && Input.GetKeyDown(KeyCode.Escape))
            {
                // For example, if the top popup has _IgnoreBackAction false and _HandleDeviceBack
                // true, Pop removes it from the stack and then its OnClickBackListener runs.
                if (ActivePopups != null && ActivePopups.Count > 0 && ActivePopups.Peek()._IgnoreBackAction == false)
                {
                    if (ActivePopups.Peek()._HandleDeviceBack)
                    {
                        ActivePopups.Pop().OnClickBackListener();
                    }
                }
                else
                {
                    TriggerBackAction();
                }
            }
            UpdateState();
        }

        /// <summary>
        /// Waits frame by frame until the keyboard hides, then Constants.KeyboardCloseTimer seconds
        /// more, before Escape is honored again.
        /// </summary>
        IEnumerator WaitForKeyboardClose()
        {
            while (TouchScreenKeyboard.visible)
            {
                yield return null;
            }

            yield return new WaitForSeconds(Constants.KeyboardCloseTimer);

            mIsKeyBoardOpen = false;
            yield return 0;
        }

        /// <summary>
        /// Returns true after popping and destroying the top popup. It returns false on an empty or
        /// missing stack, or when the top popup has _HandleDeviceBack false; _IgnoreBackAction is
        /// not checked.
        /// </summary>
        public bool CloseActivePopup()
        {
            if (ActivePopups != null && ActivePopups.Count > 0 && ActivePopups.Peek()._HandleDeviceBack)
            {
                ActivePopups.Pop().ClosePopup();
                return true;
            }
            return false;
        }
        #endregion

        #region ETC
        /// <summary>
        /// Entry point for the response handler; the arguments are forwarded unchanged to the
        /// overridable listener.
        /// </summary>
        public void SFSResponse(ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null, string errorMsg = "Null")
        {
            SFSResponseListner(status, type, cmd, data, errorMsg);
        }

        /// <summary>
        /// Subclasses call this once a view has loaded, so ViewController can finish the switch.
        /// </summary>
        protected void LodViewCompleted()
        {
            ViewController.pInstance.CompleteViewSwitch();
        }

        public virtual void LoadViewFailed(LoadViewError errorType, AlertDialogInfo alert = null, object pResponseData = null)
        {

        }

        public string HandlerId
        {
            get
            {
                return VIEW_UPDATE_HANDLER_ID;
            }
        }

        /// <summary>
        /// Intentionally empty; status updates are received but ignored.
        /// </summary>
        public void OnViewControllerStatusUpdated(ViewControllerStatus status, ViewID activeView)
        {
        }
        #endregion
    }
}
