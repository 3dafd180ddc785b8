/*
 * Runs a single persistent controller that moves the app between views inside a scene and between
 * scenes. It keeps the active view, a back stack of earlier views and a status that it broadcasts
 * to registered handlers. A request passes through DoAllowSwitch and may first go to a loader from
 * ApplicationConfig. It then reaches the private LoadView, which calls SwitchView for the same
 * scene or the splash screen, and otherwise SwitchScene, which loads the scene and waits for a new
 * scene manager. OnViewSwitchCompleted records the switch, updates the stack, notifies listeners
 * and frees or re-holds the controller. A non-null mActiveLoadConfig marks a switch in progress,
 * and ViewLoadProperty builds the options that ViewLoadConfig reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik;
using UnityEngine.SceneManagement;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using GarsaVik.AssetBundleManagment.ResourceManagment;



/// <summary>
/// Implements IViewControllerStatusHandler itself, so the controller can stand as the handler when
/// a request names none and while it loads scene resources.
/// </summary>
public class ViewController : MonoBehaviour,IViewControllerStatusHandler
{

    /// <summary>
    /// Manager of the currently loaded scene. It is cleared during a scene switch so
    /// ProcessBundleLevelLoad_Async can wait for the next scene's manager.
    /// </summary>
    private  GarsaVikSceneManager  mSceneManager;

    /// <summary>
    /// Created lazily by pInstance; IsActive reports whether it exists.
    /// </summary>
    private static ViewController  mInstance;
    private ViewController()
    {
    }

    /// <summary>
    /// Returns When Controller is still not OnStart
    /// </summary>
    public static bool IsActive
    {
        get
        {
            // True once pInstance has created the object; nothing in this class sets the field
            // back to null.
            return mInstance != null;
        }
    }
    
    /// <summary>
    /// Returns Instance of ViewController . Instantiate If not Available
    /// </summary>
    public static ViewController pInstance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("GameController").AddComponent<ViewController>();
                // A Free status with a null handler clears mCurrentHandler; no listeners can be
                // registered yet, so nobody is notified.
                mInstance.SetStatus(ViewControllerStatus.Free, null);

                // Keeps the controller alive across the SceneManager.LoadScene calls made by
                // SwitchScene, so its state and running coroutines survive the scene change.
                DontDestroyOnLoad(mInstance.gameObject);
           
            }
            return mInstance;
        }
    }


   
    /// <summary>
    /// Set Scene Controller 
    /// </summary>
    /// <value>The I pro scene manager.</value>
    public GarsaVikSceneManager GarsaVikSceneManager
    {
        set
        {
            // A null value is ignored, so a scene manager cannot unregister itself through this
            // setter.
            if (value != null)
            {
                mSceneManager = value;
            }
        }

        get
        {
            return mSceneManager;
        }

    }


    /// <summary>
    /// 
    /// Request Loader to load view in Next
    /// </summary>
    /// <value>The load view in next.</value>
    [System.Obsolete("Use LoadView() Directly with data in viewrequestdata")]
    public LoadViewRequestHandler LoadViewWithRequest
    {
        get 
        {
            // Returns a new handler on each access; no state of this controller is passed to it.
            return new LoadViewRequestHandler();
        }
    }

    /// <summary>
    /// Gets the active view.
    /// </summary>
    /// <value>The active view.</value>
    public ViewID ActiveView
    {
        get
        {
            // Assigned only in LogViewSwitch, after a switch completes, so it stays null until the
            // first completed switch.
            return mActiveView;
        }
    }


    /// <summary>
    /// Gets the previosu view.
    /// </summary>
    /// <value>The previosu view.</value>
    public ViewID PrevoiusView
    {
        get
        {
            // Top of the back stack, or ApplicationConfig DEFAULT_VIEW when the stack is empty or
            // not yet created.
            return mPrevView;
        }
    }

    /// <summary>
    /// Returns when GameScene is active
    /// </summary>
    /// <value><c>true</c> if this instance is game active; otherwise, <c>false</c>.</value>
    public bool IsGameActive
    {
        get
        {
            // Compares the active Unity scene's name against the two game scene names; any other
            // scene gives false.
            return SceneManager.GetActiveScene().name == SylaTixtate.SoccerGame.SceneName || SceneManager.GetActiveScene().name == SylaTixtate.FootBallGame.SceneName;
        }
    }


    private ViewID mActiveView;

    /// <summary>
    /// Back stack maintained by UpdateViewStack; created on the first switch that caches history.
    /// </summary>
    private Stack<ViewID> mPrevViewStack;

    private ViewControllerStatus mStatus;

    public ViewControllerStatus Status
    {
        get { return mStatus; }
        private set
        {
            // Every assignment, even one that repeats the current value, notifies each registered
            // handler in list order with the new status and the current active view.
            mStatus = value;
            if (mViewControlHandlers != null && mViewControlHandlers.Count > 0)
            {
                // The list is enumerated directly, so a handler must not add or remove status
                // listeners inside its callback, or the enumeration throws.
                foreach (var item in mViewControlHandlers)
                {
                    item.OnViewControllerStatusUpdated(mStatus,mActiveView);
                }
            }
        }
    }

    /// <summary>
    /// Options for one load request. The instance stored in mActiveLoadConfig lives until the
    /// switch completes or fails.
    /// </summary>
    public class ViewLoadConfig
    {
        public IViewControllerStatusHandler Handler;
        public object ViewSwitchData;
        public object[] ViewRequestData;
        public ViewID ProcessingView;
        public bool DoShowStatusDialouge = true;
        public bool CacheStateTree = true;
        public ViewLoadConfig(ViewID processingView, ViewLoadProperty[] properties)
        {
            ProcessingView = processingView;
            // Properties are applied in order, so a later property of the same type overwrites an
            // earlier one. Each case except ViewRequestData reads Datas[0], so that element must
            // exist and, for the bool cases, must be a bool.
            if (properties != null && properties.Length > 0)
            {
                foreach (var item in properties)
                {
                    switch (item.Type)
                    {
                        case PropertyType.CacheStateTree:
                            this.CacheStateTree = (bool)item.Datas[0];
                            break;
                        case PropertyType.Handler:
                            // The 'as' cast leaves Handler null when the object is not an
                            // IViewControllerStatusHandler.
                            this.Handler = item.Datas[0] as IViewControllerStatusHandler;
                            break;
                        case PropertyType.ViewRequestData:
                            // Keeps the whole array, unlike the other cases. ViewRequestData(a, b)
                            // gives ViewRequestData = {a, b}.
                            this.ViewRequestData = item.Datas;
                            break;
                        case PropertyType.ViewSwitchData:
                            this.ViewSwitchData = item.Datas[0];
                            break;
                        case PropertyType.ProgressBar:
                            this.DoShowStatusDialouge = (bool)item.Datas[0];
                            break;
                    }
                }
            }
            else
            {
                // Restates the field defaults: dialog shown, history cached, no handler and no
                // data.
                this.DoShowStatusDialouge = true;
                this.CacheStateTree = true;
                this.Handler = null;
                this.ViewSwitchData = null;
                this.ViewRequestData = null;
            }
        }
    }

    private ViewLoadConfig ActiveLoadConfig
    {
        get
        {
            return mActiveLoadConfig;
        }
        set
        {
            mActiveLoadConfig = value;
        }
    }

    /// <summary>
    /// The setter stores nothing directly; it hands the value to UpdateViewStack, which may push it
    /// or pop entries instead.
    /// </summary>
    private ViewID mPrevView
    {
        get
        {
            if (mPrevViewStack != null && mPrevViewStack.Count > 0)
            {
                return mPrevViewStack.Peek();
            }
            else
            {
                return ApplicationConfig.Instance.DEFAULT_VIEW;
            }
        }
        set
        {
            UpdateViewStack(value);
        }
    }

    /// <summary>
    /// Set this function as Listner to listen When ViewCarry
    /// </summary>
    /// <param name="listner"></param>
    public void AddVewUpdateListner(OnViewUpdateListner listner)
    {
        if (mOnViewUpdateListner != null)
        {
            // Multicast combine. Adding the same listener twice makes it fire twice per switch.
            mOnViewUpdateListner += listner;
        }
        else
        {
            mOnViewUpdateListner = listner;
        }
    }

    /// <summary>
    /// Remove Liner
    /// </summary>
    /// <param name="listner"></param>
    public void RemoveViewUpdateListner(OnViewUpdateListner listner)
    {
        if (mOnViewUpdateListner != null)
        {
            // Removes the last matching subscription; removing the only one leaves the field null.
            mOnViewUpdateListner -= listner;

        }
    }

    /// <summary>
    /// Handlers are matched by this id string, not by reference, in HoldViewController,
    /// ReleaseViewController and DoAllowSwitch.
    /// </summary>
    public string HandlerId { get { return "ViewController"; } }
    /// <summary>
    /// Empty: the controller ignores status notifications addressed to itself.
    /// </summary>
    public void OnViewControllerStatusUpdated(ViewControllerStatus status,ViewID activeView)
    {  }

    /// <summary>
    /// If any other class Needed to be notified whenever VC has been Active , Register using this method
    /// When VCstatus is not fee
    /// VC Status
    /// SceneSwitch 
    /// ViewSwitch
    /// Viewcontroler Already Held by Someone:
    /// Ulitmitely When status is free
    /// 
    /// </summary>
    /// <param name="handler"></param>
    public void AddViewControllerStatusListner(IViewControllerStatusHandler handler)
    {
        if (mViewControlHandlers == null)
        {
            mViewControlHandlers = new List<IViewControllerStatusHandler>();
        }
        // No duplicate check, so a handler added twice is notified twice per status change.
        mViewControlHandlers.Add(handler);

    }
    /// <summary>
    /// REmove From Listner Group
    /// </summary>
    /// <param name="handler"></param>
    public void RemoveViewControllerStatusListner(IViewControllerStatusHandler handler)
    {
        if (mViewControlHandlers != null)
        {
            // List.Remove drops only the first occurrence of the handler.
            mViewControlHandlers.Remove(handler);
        }
    }

    private OnViewUpdateListner mOnViewUpdateListner;
    private List<IViewControllerStatusHandler> mViewControlHandlers;
    /// <summary>
    /// Handler that currently owns the controller; set by SetStatus with a non-null handler and
    /// cleared whenever the status becomes Free.
    /// </summary>
    private IViewControllerStatusHandler mCurrentHandler;
    /// <summary>
    /// Loader from ApplicationConfig.GetLoader that processes a request before the view switch;
    /// released on completion, failure or force release.
    /// </summary>
    private AbstractLoadView mActiveViewLoader;
    /// <summary>
    /// Non-null while a switch is in flight; DoAllowSwitch rejects every new request until it is
    /// cleared.
    /// </summary>
    private ViewLoadConfig mActiveLoadConfig;

    /// <summary>
    /// Coroutine form of the request. The caller reads its result from the yielded values:
    /// InvalidViewId, ViewLoadFailed, or Success once the status is back to Free or OnHold. It
    /// yields null on each frame while busy.
    /// </summary>
    public IEnumerator LoadView(int view, params ViewLoadProperty[] properties)
    {
        ViewID viewId = SylaTixtate.GetViewFromId(view);
        if (viewId == null)
        {
            yield return LoadViewStatus.InvalidViewId;
        }
        else
        {

            ViewLoadConfig requestedConfig = new ViewLoadConfig(viewId, properties);

            // Rejected when another switch is in flight, or when the controller is held by a
            // handler whose id differs from the requested one.
            if (!DoAllowSwitch(viewId, requestedConfig))
            {
                yield return LoadViewStatus.ViewLoadFailed;
                yield break;
            }

            if (mActiveViewLoader == null)
            {
                mActiveViewLoader = ApplicationConfig.Instance.GetLoader(viewId);
                if (mActiveViewLoader != null)
                {
                    //Pass LAod View Request to Loader
                    if (requestedConfig.Handler != null)
                    {
                        // The requester's handler goes to the loader, and the loader then takes
                        // its place as the request's handler. The private LoadView later swaps the
                        // loader's RequestHandler back in.
                        mActiveViewLoader.SetReqHandler(requestedConfig.Handler);

                    }
                    requestedConfig.Handler = mActiveViewLoader;



                    SetStatus(ViewControllerStatus.ViewRequest, requestedConfig.Handler);

                    if (requestedConfig.ViewRequestData != null)
                    {
                        mActiveViewLoader.SetArgs(requestedConfig.ViewRequestData);
                    }
                    
                    PrintViewSwitch(viewId, requestedConfig.Handler);
                    // Waits for the loader's Process_Async to finish before polling the status
                    // below.
                    yield return StartCoroutine(mActiveViewLoader.Process_Async());
                }
                else
                {
                    // Without a configured loader the request goes straight to the switch.
                    LoadView(requestedConfig);
                }
            }
            else
            {
                // A loader is already active, so this request skips loader lookup and goes
                // straight to the switch.
                LoadView(requestedConfig);
            }
                // Polls once per frame; the switch may finish in a later frame, for example after
                // a scene load or a CompleteViewSwitch call.
                while(true)
                {
                    switch (this.Status)
                    {
                        case ViewControllerStatus.ViewRequest:
                        case ViewControllerStatus.ViewSwitch:
                        case ViewControllerStatus.SceneSwitch:
                        case ViewControllerStatus.LoadinResources:
                            yield return null;
                            break;
                        case ViewControllerStatus.Free:
                        case ViewControllerStatus.OnHold:
                            yield return LoadViewStatus.Success;
                            yield break;

                    }

            }
        }
    }

    /// <summary>
    /// Same gating and loader handoff as the coroutine form, but it starts the loader through
    /// LoadView() and returns at once without reporting a result.
    /// </summary>
    public void LoadView(ViewID viewId, params ViewLoadProperty[] properties)
    {
        ViewLoadConfig requestedConfig = new ViewLoadConfig(viewId, properties);

        if (!DoAllowSwitch(viewId, requestedConfig))
        {
            return;
        }

        if (mActiveViewLoader == null)
        {
            mActiveViewLoader = ApplicationConfig.Instance.GetLoader(viewId);
            if (mActiveViewLoader != null)
            {
                //Pass LAod View Request to Loader
                if (requestedConfig.Handler != null)
                {
                    mActiveViewLoader.SetReqHandler(requestedConfig.Handler);

                }
                requestedConfig.Handler = mActiveViewLoader;
                SetStatus(ViewControllerStatus.ViewRequest, requestedConfig.Handler);

                if (requestedConfig.ViewRequestData != null)
                {
                    mActiveViewLoader.SetArgs(requestedConfig.ViewRequestData);
                }

                PrintViewSwitch(viewId, requestedConfig.Handler);
                mActiveViewLoader.LoadView();
                // The loader drives the rest. The fall-through below runs only when no loader is
                // configured or one is already active.
                return;
            }
        }
        LoadView(requestedConfig);
    }

    private void LoadView(ViewLoadConfig requestedConfig)
    {

        // A request with no handler is owned by the controller itself. A request carrying a
        // handler is handed to the active loader's RequestHandler when one exists, which replaces
        // the loader set at 329/393.
        if (requestedConfig.Handler == null)
        {
            requestedConfig.Handler = this; // Its Loaded By View Controller It Self
        }
        else if (mActiveViewLoader != null && mActiveViewLoader.RequestHandler != null)
        {
            requestedConfig.Handler = mActiveViewLoader.RequestHandler;
        }


        PrintViewSwitch(requestedConfig.ProcessingView, requestedConfig.Handler);

        // From here the switch counts as in progress, and DoAllowSwitch rejects further requests.
        mActiveLoadConfig = requestedConfig;

        if (mActiveLoadConfig.DoShowStatusDialouge)
        {
            StatusDialog.Show();
        }

        // The splash screen always switches as a view. A View-type id whose scene equals the
        // active view's scene stays in that scene, and everything else loads a scene. With active
        // view in scene A, a view in A goes to SwitchView, while a view in B, a Scene-type id or
        // the very first load goes to SwitchScene.
        if (requestedConfig.ProcessingView == ApplicationConfig.Instance.SplashScreen || (requestedConfig.ProcessingView.ViewType == ViewID.Type.View && mActiveView != null && mActiveView.Scene == requestedConfig.ProcessingView.Scene))
        {
           SwitchView();
        }
        else
        {
            SwitchScene();
        }


    }

    /// <summary>
    /// Set while an external handler holds the controller, so a finished switch returns the status
    /// to OnHold instead of Free.
    /// </summary>
    private bool mIsHeldExternally = false;
    /// <summary>
    /// Succeeds for a new holder only when nobody holds and the status is Free. A repeat call by
    /// the same handler id returns true, a different id returns false, and no holder with a
    /// non-Free status also returns false.
    /// </summary>
    public bool HoldViewController(IViewControllerStatusHandler handler)
    {
        if (mCurrentHandler == null)
        {
            if (Status == ViewControllerStatus.Free)
            {
                SetStatus(ViewControllerStatus.OnHold, handler);
                mCurrentHandler = handler;
                mIsHeldExternally = true;
                return true;
            }

        }
        else
        {
            if (mCurrentHandler.HandlerId.Equals(handler.HandlerId))
            {
                JalvabexUtils.Log("View Controller Already held By : " + handler.ToString());

                return true;
            }
            else
            {
                JalvabexUtils.Log("View Controller held By : " + handler.ToString());
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Release View Controller from OnHorld By Api Set to OnHold
    /// </summary>
    /// <param name="handler"></param>
    /// <returns></returns>
    public bool ReleaseViewController(IViewControllerStatusHandler handler)
    {
        // Releases only when no switch is in flight and the caller's id matches the holder;
        // otherwise returns false and the hold stays.
        if (mActiveLoadConfig == null)
        {
            if (mCurrentHandler != null && mCurrentHandler.HandlerId.Equals(handler.HandlerId))
            {
                SetStatus(ViewControllerStatus.Free, handler);
                mIsHeldExternally = false;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Completion point for switches the scene manager reported as InComplete or Redirect, which
    /// leave mActiveLoadConfig set. It does nothing when no switch is in flight.
    /// </summary>
    public void CompleteViewSwitch()
    {
        if (mActiveLoadConfig != null)
        {
            OnViewSwitchCompleted();
        }
    }


    #region Load Errors

    /// <summary>
    /// The short overloads forward to the four-argument form with nulls for the parts they omit.
    /// </summary>
    public void LoadViewErrorHandler(LoadViewError errorType)
    {
        LoadViewErrorHandler(errorType, null, null, null);
    }

    public void LoadViewErrorHandler(LoadViewError errorType, AlertDialogInfo alert)
    {
        LoadViewErrorHandler(errorType, alert, null, null);
    }

    public void LoadViewErrorHandler(LoadViewError errorType, object pResponseData)
    {
        LoadViewErrorHandler(errorType, null, pResponseData, null);
    }

    public void LoadViewErrorHandler(LoadViewError errorType, ViewID redirectionView)
    {
        LoadViewErrorHandler(errorType, null, null, redirectionView);
    }

    public void LoadViewErrorHandler(LoadViewError errorType, AlertDialogInfo alert, ViewID redirectionView)
    {
        LoadViewErrorHandler(errorType, alert, null, redirectionView);
    }

    /// <summary>
    /// Shows an alert according to the error kind, then always ends the request through
    /// OnViewSwitchFailed, which releases the loader, frees the status and clears the config.
    /// </summary>
    public void LoadViewErrorHandler(LoadViewError errorType, AlertDialogInfo alert, object pResponseData, ViewID redirectionView)
    {

        switch (errorType)
        {
            case LoadViewError.InvalidData:
                if (pResponseData != null)
                {
                    HTTPResponse response = pResponseData as HTTPResponse;
                    // Only an alert carried in the response is shown; with no alert info the error
                    // produces no dialog.
                    if (response.alertinfo != null)
                    {
                        AlertDialogInfo alertInfo = response.alertinfo;
                        // Response alerts get the network manager's action listener as their
                        // callback.
                        alertInfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                        AlertDialog.Create(alertInfo);
                    }
                }
                break;
            case LoadViewError.Alert:
                if (alert != null)
                {
                    AlertDialog.Create(alert);
                }
                break;
            case LoadViewError.Redirection:
                if (redirectionView != null)
                {
                    // The redirect coroutine runs up to its first yield now, sees
                    // mActiveLoadConfig still set and waits. OnViewSwitchFailed at the end of this
                    // method clears it, so the redirected load starts on a later frame after the
                    // cleanup.
                    StartCoroutine(RedirectView( redirectionView));
                }
                break;
            case LoadViewError.Redirection_Alert:
                if (alert != null)
                {
                    // The target view travels in alert.data; LoadViewRedirectionListner reads it
                    // back when the alert's action fires.
                    alert.data = redirectionView;
                    alert.actionCB = LoadViewRedirectionListner;
                    AlertDialog.Create(alert);
                }
                else
                {
                    StartCoroutine(RedirectView(redirectionView));
                }
                break;
            case LoadViewError.Server_ServerError:
            case LoadViewError.Server_AuthFailed:
                {
                    HTTPResponse response = pResponseData as HTTPResponse;
                    if (response.alertinfo != null)
                    {
                        response.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
                    }
                    else
                    {
                        // With no alert info from the server, an empty AlertDialogInfo is created
                        // and shown with its default contents.
                        response.alertinfo = new AlertDialogInfo (); 
                    }
                    AlertDialog.Create(response.alertinfo);
                }
                break;
        }
        OnViewSwitchFailed(errorType, alert, pResponseData);
    }


    /// <summary>
    /// Load Previosu View
    /// </summary>
    public void LoadPreviousView()
    {
        // PrevoiusView falls back to DEFAULT_VIEW on an empty stack, so the else branch runs only
        // when the stack top or DEFAULT_VIEW is null. The load caches history, and UpdateViewStack
        // then pops back down to the target.
        if (PrevoiusView != null)
        {
            LoadView(PrevoiusView);
        }
        else
        {
            LoadView(ApplicationConfig.Instance.DEFAULT_VIEW);
        }
    }

    /// <summary>
    /// Clear Previous ViewStack
    /// </summary>
    public void ClearStateCollection()
    {
        if (mPrevViewStack != null)
        {
            // After clearing, PrevoiusView returns DEFAULT_VIEW.
            mPrevViewStack.Clear();
        }

    }

    /// <summary>
    /// Force release View Controller, allowed only for the authentication service
    /// </summary>
    /// <param name="handler"></param>
    public void ForceReleaseViewController(IViewControllerStatusHandler handler)
    {
        // Only the handler id "AuthenticationService" has any effect. It drops the loader and any
        // in-flight switch whatever the current state, frees the status and ends an external hold.
        if (handler.HandlerId.Equals("AuthenticationService"))
        {
            if (mActiveViewLoader != null)
            {
                mActiveViewLoader.ClearLoader();
            }
            mActiveViewLoader = null;
            mActiveLoadConfig = null;
            SetStatus(ViewControllerStatus.Free, handler);
            mIsHeldExternally = false;
        }
    }


    /// <summary>
    /// Waits one frame at a time until the current switch has finished or failed, then loads the
    /// target.
    /// </summary>
    private IEnumerator RedirectView(ViewID viewId)
    {
        while (mActiveLoadConfig != null)
        {
            yield return null;
        }
        // CacheStateTree(false) keeps UpdateViewStack from touching the back stack for the
        // redirect.
        LoadView(viewId,ViewLoadProperty.CacheStateTree(false));
    }
    #endregion


    #region Internal Methods
    /// <summary>
    /// Called through the mPrevView setter with the view being left. When the target is already in
    /// the stack, entries are popped down to and including it, which acts as going back. Otherwise
    /// the view being left is pushed. Trace X→Y pushes X, Y→Z pushes Y (top Y, then X), and Z→X
    /// pops Y and then X, leaving the stack empty.
    /// </summary>
    private void UpdateViewStack(ViewID newID)
    {
        // Nothing changes when the request turned caching off or no view is being left (newID
        // null).
        if (mActiveLoadConfig != null && mActiveLoadConfig.CacheStateTree && newID != null )
        {
            if (mPrevViewStack == null)
            {
                mPrevViewStack = new Stack<ViewID>();
                mPrevViewStack.Push(newID);
            }
            else
            {
                if (mActiveLoadConfig != null && mActiveLoadConfig.ProcessingView != null)
                {
                    if (mPrevViewStack.Contains(mActiveLoadConfig.ProcessingView))
                    {
                        while (true)
                        {
                            // Scene-type entries match the target by scene and view entries by
                            // equality. The loop stops at the first match, at the latest at the
                            // target that Contains found.
                            if (mPrevViewStack.Peek().ViewType == ViewID.Type.Scene ? mPrevViewStack.Peek().Scene == mActiveLoadConfig.ProcessingView.Scene : mPrevViewStack.Peek() == mActiveLoadConfig.ProcessingView)
                            {
                                mPrevViewStack.Pop();
                                break;
                            }
                            mPrevViewStack.Pop();
                        }
                    }
                    else
                    {
                        mPrevViewStack.Push(newID);
                    }
                }
            }
        }
    }

    #region Load View

    /// <summary>
    /// Switch View inside the active scene
    /// </summary>
    private bool SwitchView()
    {
        // Asks the scene manager to show the view. Complete finishes the switch now. InComplete
        // and Redirect return true and leave mActiveLoadConfig set for a later completion. Any
        // other result, or no scene manager, returns false without touching the config.
        SetStatus(ViewControllerStatus.ViewSwitch);

        if (GarsaVikSceneManager != null)
        {
            UpdateViewStatus updateStatus = GarsaVikSceneManager.UpdateView(mActiveLoadConfig.ProcessingView, mActiveLoadConfig.ViewSwitchData);

            switch (updateStatus)
            {
                case UpdateViewStatus.Complete:
                    OnViewSwitchCompleted();
                    return true;
                case UpdateViewStatus.InComplete:  //Register Post Process Call From SceneController , Whoa Need That
                case UpdateViewStatus.Redirect:
                    return true;
            }
            return false;
        }
        return false;
    }

    private  void SwitchScene()
    {
        SetStatus(ViewControllerStatus.SceneSwitch);
        // Started by name, so StopCoroutine with the same string can stop it.
        this.StartCoroutine ("ProcessBundleLevelLoad_Async");
    }

    /// <summary>
    /// this is the new method Which we have using asset bundle level manager
    /// </summary>
    /// <returns></returns>
    private IEnumerator ProcessBundleLevelLoad_Async()
    {
        //to check is that scene is available in our pacher 
        if (IsSceneNotActive(mActiveLoadConfig.ProcessingView))
        {
            yield break;
        }
        SetStatus(ViewControllerStatus.LoadinResources, this);

        // The wrapper exposes the coroutine's bool result through Value, which is read only after
        // mCoroutine has finished.
        Coroutine<bool> routine = this.StartCoroutine<bool>(GarsaVikResourceManager.Instance.ProcessLoadLevelSceneAsync(mActiveLoadConfig.ProcessingView.Scene));
              
        yield return routine.mCoroutine;

        if(!routine.Value)
        {
            JalvabexUtils.Log("[" +this.ToString() + "]Scene Not Processed in ResourceManager laoding  : " + UserProperty.DEFAULT_VIEW.ToString());

            // When the resource manager fails, the target becomes UserProperty.DEFAULT_VIEW, and
            // loading waits until no alert dialog is open before continuing with that view.
            mActiveLoadConfig.ProcessingView = null;
            mActiveLoadConfig.ProcessingView = UserProperty.DEFAULT_VIEW;
            while (AlertDialog.IsActive)
            { yield return null; }
        
        }
        SetStatus(ViewControllerStatus.SceneSwitch, this);

        // The old manager ends its state, and its destroy coroutine runs on this persistent
        // object, so it keeps running after the component is destroyed and the old scene unloads.
        if (mSceneManager != null)
        {
            mSceneManager.EndState();
            StartCoroutine(mSceneManager.OnSceneToDestroy());
            Destroy(mSceneManager);
        }
        // The scene manager is cleared so the loop below waits for the new scene to register its
        // own. The GarsaVikSceneManager setter ignores null, so only a real manager ends the wait.
        mSceneManager = null;
        

        // LoadScene with its default single mode replaces the current scene; the new scene is set
        // up in a later frame.
        SceneManager.LoadScene(mActiveLoadConfig.ProcessingView.Scene.SceneName);
        while (mSceneManager == null)
        {
            yield return null;
        }

        if (mActiveLoadConfig.DoShowStatusDialouge)
        {
            StatusDialog.Show();
        }

        mSceneManager.StartState(mActiveLoadConfig.ViewSwitchData);

        // mPrevView here is still the top of the back stack; the stack changes only later in
        // LogViewSwitch.
        mSceneManager.OnSceneLoadComplete(mActiveLoadConfig.ProcessingView, mPrevView);

        // A Scene-type request resolves to its scene's default view, so SwitchView and the history
        // record a concrete view. Scene S with DefaultView V becomes V; without a default view the
        // scene id is kept.
        if (mActiveLoadConfig.ProcessingView.ViewType == ViewID.Type.Scene && mActiveLoadConfig.ProcessingView.Scene.DefaultView != null)
        {
            mActiveLoadConfig.ProcessingView = mActiveLoadConfig.ProcessingView.Scene.DefaultView;
        }

        SwitchView();
    }
    #endregion 

    #endregion


    /// <summary>
    /// During a switch the request's handler owns the status change; otherwise the current holder
    /// does.
    /// </summary>
    private void SetStatus(ViewControllerStatus status)
    {
        if (mActiveLoadConfig != null)
        {
            SetStatus(status, mActiveLoadConfig.Handler);
        }
        else
        {
            SetStatus(status, mCurrentHandler);
        }
    }

    /// <summary>
    /// Free always applies and clears the holder whatever handler is passed. Any other status with
    /// a null handler is ignored, with no change and no notification. Logging depends on the
    /// configured level.
    /// </summary>
    private void SetStatus(ViewControllerStatus status, IViewControllerStatusHandler handler)
    {

        if (status == ViewControllerStatus.Free)
        {
            mCurrentHandler = null;

            if (handler != null)
            {
                if (ApplicationConfig.Instance._VCLogLevel >= JalvabexDebuggingMacros.PICKRORIAL_MESSAGES)
                {

                    JalvabexUtils.Log("View Contrl Handler Set to : " + status.ToString() + " || by : " + handler.ToString() +"- ID: " + handler.HandlerId);
                }
            }
            else
            {
                if (ApplicationConfig.Instance._VCLogLevel >= JalvabexDebuggingMacros.PICKRORIAL_MESSAGES)
                {
                    JalvabexUtils.Log("View Contrl Handler Set to : " + status.ToString());
                }
            }
            Status = ViewControllerStatus.Free;
            return;
        }

        if (handler != null)
        {
            Status = status;
            mCurrentHandler = handler;
            if (ApplicationConfig.Instance._VCLogLevel >= JalvabexDebuggingMacros.PICKRORIAL_MESSAGES)
            {

                JalvabexUtils.Log("View Contrl Handler Set to : " + status.ToString() + " || by : " + handler.ToString() + "- ID: " + handler.HandlerId);
            }
        }
    }

    #region Logger

    /// <summary>
    /// Alert callback for Redirection_Alert. It loads the view stored in data with default
    /// properties, so history is cached.
    /// </summary>
    private void LoadViewRedirectionListner(AlertDialogInfo alertInfo)
    {
        ViewID viewId = alertInfo.data as ViewID;
        LoadView(viewId);
    }

    private void LogViewSwitch(ViewID ActiveView, ViewID ProcessingView)
    {

        // Re-requesting the active view leaves the stack, the scene manager and the listeners
        // untouched.
        if (ActiveView == ProcessingView)
            return;

        ViewID oldId = ActiveView;
        // Must run before mActiveView changes, because UpdateViewStack needs the view being left
        // and the still-set mActiveLoadConfig.
        mPrevView = ActiveView;
        mActiveView = ProcessingView;

        mSceneManager.OnViewSwitchComplete(mActiveView, oldId);

        if (mOnViewUpdateListner != null)
        {
            // Listeners receive the new view first and the old view second.
            mOnViewUpdateListner(mActiveView, oldId);
        }
    }

    /// <summary>
    /// Two gates: any in-flight switch rejects, and a non-Free status rejects unless the request's
    /// handler id matches the holder. The branches only differ in what they log.
    /// </summary>
    private bool DoAllowSwitch(ViewID viewId, ViewLoadConfig requestedConfig)
    {
        if (mActiveLoadConfig != null)
        {
            if (mActiveView != null)
            {
                JalvabexUtils.Log(this.ToString() + " Busy || Processing View : " + (mActiveLoadConfig.ProcessingView.ViewType == ViewID.Type.View ? mActiveLoadConfig.ProcessingView.ViewName : mActiveLoadConfig.ProcessingView.Scene.SceneName) + " || Input View :" + (viewId.ViewType == ViewID.Type.View ? viewId.ViewName : viewId.Scene.SceneName) + "|| Active View : " + (mActiveView.ViewType == ViewID.Type.View ? mActiveView.ViewName : mActiveView.Scene.SceneName));
            }
            else
            {
                JalvabexUtils.Log(this.ToString() + " Busy || Processing View : " + (mActiveLoadConfig.ProcessingView.ViewType == ViewID.Type.View ? mActiveLoadConfig.ProcessingView.ViewName : mActiveLoadConfig.ProcessingView.Scene.SceneName) + " || Input View :" + (viewId.ViewType == ViewID.Type.View ? viewId.ViewName : viewId.Scene.SceneName));
            }

            return false;
        }

        if (Status != ViewControllerStatus.Free)
        {
            // Lets a holder load views while holding. If H holds (OnHold, mCurrentHandler H),
            // LoadView with ViewLoadHandler(H) passes, while a request without a handler is
            // rejected.
            if (requestedConfig.Handler != null && mCurrentHandler != null && mCurrentHandler.HandlerId.Equals(requestedConfig.Handler.HandlerId))
            {
                //Allow Processing
            }
            else
            {
                if (mActiveView != null)
                {
                    string msg = this.ToString() + " OnHold by : " + mCurrentHandler.HandlerId + " || Input View :" + (viewId.ViewType == ViewID.Type.View ? viewId.ViewName : viewId.Scene.SceneName) + "|| Active View : " + (mActiveView.ViewType == ViewID.Type.View ? mActiveView.ViewName : mActiveView.Scene.SceneName);
                    JalvabexUtils.Log(msg);
                }
                else
                {
                    //Could Not Load View
                    JalvabexUtils.Log(this.ToString() + " OnHold by : " + mCurrentHandler.HandlerId + " || Input View :" + (viewId.ViewType == ViewID.Type.View ? viewId.ViewName : viewId.Scene.SceneName) );
                }

                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Builds one log line from the active, requested and previous views, naming a Scene-type id by
    /// its scene.
    /// </summary>
    private void PrintViewSwitch(ViewID viewId, IViewControllerStatusHandler handler)
    {
        string msg = this.ToString() + "|| Active View :";
        if (mActiveView != null)
        {
            msg += (mActiveView.ViewType == ViewID.Type.View ? mActiveView.ViewName : mActiveView.Scene.SceneName);
        }
        else
        {
            msg += "none";
        }

        msg += " || Input View :" + (viewId.ViewType == ViewID.Type.View ? viewId.ViewName : viewId.Scene.SceneName);
        // mPrevView falls back to DEFAULT_VIEW, so this check fails only when that default is
        // null.
        if (mPrevView != null)
        {
            msg += " || Previous View :" + (mPrevView.ViewType == ViewID.Type.View ? mPrevView.ViewName : mPrevView.Scene.SceneName);
        }

        if (handler != null)
        {
            msg += " || Requested By " + handler.ToString() +"- ID: " + handler.HandlerId;
        }

        JalvabexUtils.Log(msg);
    }

    #endregion

    /// <summary>
    /// Order matters here. The switch is recorded while the config is still set, because
    /// UpdateViewStack reads it. Only then is the config cleared, so the status call below falls
    /// back to mCurrentHandler as its handler.
    /// </summary>
    private void OnViewSwitchCompleted()
    {
        if (mActiveViewLoader != null)
        {
            mActiveViewLoader.ClearLoader();
        }
        mActiveViewLoader = null;

        if (mActiveLoadConfig.DoShowStatusDialouge)
        {
            StatusDialog.Hide();
        }

        LogViewSwitch(mActiveView, mActiveLoadConfig.ProcessingView);

        mActiveLoadConfig = null;
        // An external hold survives the switch: the status returns to OnHold instead of Free.
        if (mIsHeldExternally)
        {
            SetStatus(ViewControllerStatus.OnHold);

        }
        else
        {
            SetStatus(ViewControllerStatus.Free);
        }
    }

    /// <summary>
    /// Releases the loader, hides the dialog when the request showed it or no request is active,
    /// and sets the status to Free without changing mIsHeldExternally. It then tells the scene
    /// manager, clearing the config last.
    /// </summary>
    private void OnViewSwitchFailed(LoadViewError errorType,AlertDialogInfo alert =null,object pResponseData  = null)
    {
        if (mActiveViewLoader != null)
        {
            mActiveViewLoader.ClearLoader();
        }
        mActiveViewLoader = null;

        if (mActiveLoadConfig == null  ||  mActiveLoadConfig.DoShowStatusDialouge)
        {
            StatusDialog.Hide();
        }
        
        SetStatus(ViewControllerStatus.Free, mCurrentHandler);
        mSceneManager.LoadViewFailed(errorType, alert, pResponseData);

        mActiveLoadConfig = null;
    }


    /// <summary>
    /// Returns true only when the scene is unavailable and is not the splash screen's scene. In
    /// that case it alerts, cancels the switch and frees the status. The splash scene continues
    /// even when unavailable.
    /// </summary>
    private bool IsSceneNotActive(ViewID view)
    {
        if (!GarsaVikResourceManager.Instance.IsSceneAvailable(view.Scene))
        {
            if (view.Scene != ApplicationConfig.Instance.SplashScreen.Scene)
            {
                JalvabexUtils.Log("Scene Not Available : " + view.Scene.SceneName);
                AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertDialog("Asset Bundle Not Avaialble", null);
                AlertDialog.Create(alertInfo);
                StatusDialog.Hide();
                mActiveLoadConfig = null;
                if (mActiveViewLoader != null)
                {
                    mActiveViewLoader.ClearLoader();
                }
                mActiveViewLoader = null;
                SetStatus(ViewControllerStatus.Free, this);

                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// One tagged load option. The factory methods wrap the value in Datas, and ViewLoadConfig reads it
/// by Type.
/// </summary>
public class ViewLoadProperty
{
    public PropertyType Type;
    public object[] Datas;
    public ViewLoadProperty()
    { }

    public static ViewLoadProperty CacheStateTree(bool doCacheStateTree)
    {
        ViewLoadProperty property = new ViewLoadProperty();
           property.Type = PropertyType.CacheStateTree;
           property.Datas = new object[] { doCacheStateTree };
        return property;
    }

    public static ViewLoadProperty ViewSwitchData(object data)
    {
        ViewLoadProperty property = new ViewLoadProperty();
        property.Type = PropertyType.ViewSwitchData;
        property.Datas = new object[] {data};
        return property;
    }

    /// <summary>
    /// Called with no arguments, this gives a non-null empty array, which ViewLoadConfig stores, so
    /// SetArgs is still called with it.
    /// </summary>
    public static ViewLoadProperty ViewRequestData(params object[] datas)
    {
        ViewLoadProperty property = new ViewLoadProperty();
        property.Type = PropertyType.ViewRequestData;
        property.Datas = datas;
        return property; 
    }

    public static ViewLoadProperty ViewLoadHandler(IViewControllerStatusHandler handler)
    {
        ViewLoadProperty property = new ViewLoadProperty();
        property.Type = PropertyType.Handler;
        property.Datas = new object[] { handler };
        return property;
    }

    /// <summary>
    /// Maps to DoShowStatusDialouge; false keeps the status dialog hidden for that request.
    /// </summary>
    public static ViewLoadProperty ProgressBarStaus(bool status)
    {
        ViewLoadProperty property = new ViewLoadProperty();
        property.Type = PropertyType.ProgressBar;
        property.Datas = new object[] { status };
        return property;
    }
}
