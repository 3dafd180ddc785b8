/*
 * Routes incoming notifications, whether raw push payloads, short URLs fetched from the server, or
 * parsed Notification objects, through one singleton that shows them one at a time. Broadcast
 * notifications go straight to BroadcastService. Normal ones are appended to notificationQueue and
 * shown only when the ViewController can be held and State is FREE; otherwise they wait. The view
 * controller reports Free through OnViewControllerStatusUpdated, which drains the queue later.
 * Short URLs have their own queue and ProcessingState flag and are fetched one after another
 * before entering the same handler. A display handler built per notification Key shows the popup
 * and receives action clicks until State returns to FREE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GarsaVik.NetworkServices.HTTPService.Auth;
using SimpleJSON;
using GarsaVik.NetworkServices;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Notifications;

namespace GarsaVik.Notifications
{
		public class ViewControlHandler
		{
				/// <summary>
				/// Identifier this manager reports through HandlerId when it registers with the
				/// ViewController.
				/// </summary>
				public const string NOTIFICATION_MANAGER = "NotificationManager";
		}

		/// <summary>
		/// Notification manager.
		/// Catches any received messages from push notification service or LoadNotifications command
		/// Sync the recieved data all the wait List
		/// Invoked Display methond aat apporpirate point.
		/// </summary>
		public class NotificationManager : MonoBehaviour,IViewControllerStatusHandler
		{
				/// <summary>
				/// Pending notifications in arrival order; created on first enqueue, and the head
				/// (index 0) is always the next one shown.
				/// </summary>
				private List<Notification> notificationQueue;
				/// <summary>
				/// Short URLs waiting to be fetched, consumed from the head by
				/// ObtainNotificationFromURL.
				/// </summary>
				private List<NotificationURL> notificationURLQueue;
				private static NotificationManager instance;
				/// <summary>
				/// Static, so every caller shares one "a notification is on screen" flag; it is
				/// written through State so FREE also clears the active notification and releases
				/// the view hold.
				/// </summary>
				private static NotificationState state;
				/// <summary>
				/// Separate flag for the URL fetch loop, so URL fetching and notification display
				/// do not block each other.
				/// </summary>
				private static NotificationState urlProcessing;
				/// <summary>
				/// The display handler most recently created by DisplayNotification;
				/// OnStartActionClickOnNotification forwards clicks to it.
				/// </summary>
				private AbstractNotificationDisplay curDisplayNotification;
				private static Notification activeNotification;

				

				#region static props

				/// <summary>
				/// Gets or sets the state of the notification service.
				/// </summary>
				/// <value>The state of the notification service.</value>
				public static NotificationState State {
						get {
								return NotificationManager.state;
						}
						// Setting FREE is the single release point: the active notification is
						// cleared and the hold on the ViewController is given back, which can
						// raise a new Free event that triggers the next queued notification.
						set {
								NotificationManager.state = value;
								if (NotificationManager.state == NotificationState.FREE) {
										activeNotification = null;
										ViewController.pInstance.ReleaseViewController (NotificationManager.instance);
										PickitUtils.Log ("Notification service Set Free");
								} else {
										PickitUtils.Log ("Notification service Set Busy");
								}
						}
				}

				/// <summary>
				/// Gets or sets the state of the processing state.
				/// </summary>
				/// <value>The state of the URL processing.</value>
				public static NotificationState ProcessingState {
						get {
								return NotificationManager.urlProcessing;
						}
						set {
								NotificationManager.urlProcessing = value;
						}
				}

				/// <summary>
				/// Gets the instance.
				/// Singletone Instance Of NotificationService
				/// </summary>
				/// <value>The instance.</value>
				public static NotificationManager Instance {
						// Built lazily on first access: a new GameObject gets this component, is
						// registered as a ViewController status listener, and is marked
						// DontDestroyOnLoad so the queue survives scene changes.
						get {
								if (instance == null) {
										instance = new GameObject ("NotificationManager").AddComponent (typeof(NotificationManager)) as NotificationManager;
										ViewController.pInstance.AddViewControllerStatusListner (instance);
										DontDestroyOnLoad (instance.gameObject);
								}
								return instance;
						}
				}

				/// <summary>
				/// Gets the notification count.
				/// </summary>
				/// <value>The notification count.</value>
				public int NotificationCount {
						// Reads through Instance, so calling it also creates the singleton if it
						// does not exist yet; returns 0 before anything was ever queued.
						get {
								if (Instance.notificationQueue != null) {
										return Instance.notificationQueue.Count;
								}
								return 0;
						}
				}

				/// <summary>
				/// Gets a value indicating whether this instance has notification.
				/// </summary>
				/// <value><c>true</c> if this instance has notification; otherwise, <c>false</c>.</value>
				public static bool HasNotification {
						get {
								if (Instance.notificationQueue != null && Instance.notificationQueue.Count > 0) {
										return true;
								}
								return false;
						}
				}

				#endregion

				#region ShortUrl Process

				/// <summary>
				/// Fetch loop for queued short URLs: each one is taken off the head and
				/// GetNotification runs to completion before the next starts, so only one short-URL
				/// request is in flight. Clearing ProcessingState at the end lets the next
				/// AddURLToQueue start the loop again.
				/// </summary>
				IEnumerator ObtainNotificationFromURL ()
				{
						//Check for Any URL in Queue
						if (notificationURLQueue == null || notificationURLQueue.Count <= 0) {
								ProcessingState = NotificationState.FREE;
								yield return false;
						}
					
						while (notificationURLQueue.Count > 0) {
								NotificationURL nUrl = notificationURLQueue [0];
								notificationURLQueue.Remove (nUrl);
								//try to process this url bt pinging server
								Coroutine<bool> shortUrl = this.StartCoroutine<bool>(GetNotification (nUrl));
								//Wait
								yield return shortUrl.mCoroutine;
						}
						ProcessingState = NotificationState.FREE;
				}

				/// <summary>
				/// Sends the short-URL request and waits for it. A server alert takes precedence
				/// and is shown as a dialog; otherwise the parsed notification is tagged with the
				/// URL's source, given the URL's NotificationId when it has no ID of its own, and
				/// handed to NotifcationHandler. An empty URL is skipped without a request.
				/// </summary>
				IEnumerator GetNotification (NotificationURL shortURL)
				{
						PickitUtils.Log ("[Shorten URL] : " + shortURL.Url);
						if (!string.IsNullOrEmpty (shortURL.Url)) {
								NotificationRequest req = NotificationRequest.LoadShortURL (shortURL.Url);
								Coroutine_State<HTTPResponse,GarsaVik.HTTPService.HTTPRequestState> request  = this.StartCoroutine_State<HTTPResponse,GarsaVik.HTTPService.HTTPRequestState>(req.SendReq_Async ());
								yield return request.mCoroutine;
								if (req.Alert != null) {
										AlertDialog.Create (req.Alert);
								} else if (req.NotificationData != null) {
										Notification notification = req.NotificationData;
										PickitUtils.Log ("Notification Parse : Success");
										notification.NotifSource = shortURL.Source;
										if (notification.ID == null) {
												notification.ID = shortURL.NotificationId;
										}
										NotifcationHandler (notification);
										yield return true;
								}
						}
						yield return false;
				}

						
				/// <summary>
				/// Entry point for a raw payload string; if parsing yields null the payload is
				/// silently dropped.
				/// </summary>
				public void NotifcationHandler (string response,NotificationSource source)
				{
						Notification notif = Notification.ParseNotification (response);
						if (notif != null) {
								PickitUtils.Log ("Notification Parse : Success");
								notif.NotifSource = source;
								NotifcationHandler (notif);
						}
				}

				#endregion

				/// <summary>
				/// Notifcations the handler.
				/// Handles each notification and processes based on the notification mode
				/// </summary>
				public void NotifcationHandler (Notification notification)
				{
						// Immediate handling needs an active session, network READY or PROCESSING,
						// and either an idle view controller with State FREE or a broadcast
						// (broadcasts skip the busy checks). It also requires that the active view
						// is neither the splash nor the login scene. Anything failing these checks
						// is queued below.
						PickitUtils.Log ("Notifiaction Handler");
						if (AuthService.IsSessionActive && (GarsaVikNetworkManager.NetworkState == NetworkState.READY || GarsaVikNetworkManager.NetworkState == NetworkState.PROCESSING)) {
								if ((ViewController.pInstance.Status == ViewControllerStatus.Free && State == NotificationState.FREE)
										|| notification.NotifiType == NotificationType.BROADCAST) {
										if (ViewController.pInstance.ActiveView.Scene.SceneName != "Common_SplashScreen" 
												&& ViewController.pInstance.ActiveView.Scene.SceneName != "Common_Login"){
												PickitUtils.Log ("********* Notificatin Handler called **********");
												switch (notification.NotifiType) {
												// The new item is appended, so if older items are
												// waiting ShowNotification displays the oldest one
												// first, not this one.
												case NotificationType.NORMAL:
														//Fresh Notification
														AddNotifcaitonToQueue (notification);
														//After Process Queue Any Normal Notif
														if (ViewController.pInstance.HoldViewController (this)) {
																//I have Any notif ProcessNotif processing ViewController :) :)
																ShowNotification ();
														}
														break;
												// Broadcasts handled here never enter the queue and
												// never change State.
												case NotificationType.BROADCAST:
														//Directly Invoke the BroadCast
														PickitUtils.Log ("Broadcast");
														BroadCastNotification (notification);
														break;
												// A type that is neither NORMAL nor BROADCAST is
												// logged and then dropped, because the return below
												// skips the queueing path.
												default:
														PickitUtils.Log ("Notif Type Not defined");
														break;
												}
												return;
										}
								}
						}
						//else
						PickitUtils.Log ("************ Notificatin Handler is queued ***********");
						// Deferred notifications wait here until a Free status event reaches
						// CanProcessNotifications.
						AddNotifcaitonToQueue (notification);
						// When there is no session and login is not in progress, a user on the
						// login scene is told the notification needs a login; the dialog's button
						// is handled by AlertDialogListner. This check uses Unity's active scene
						// name, not the ViewController's.
						if(!AuthService.IsSessionActive && GarsaVikNetworkManager.NetworkState != NetworkState.AUTHENTICATING) {
							if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Common_Login")) {
								AlertDialogAction alertAction = new AlertDialogAction(AlertButton.OK, "OK");
								List<AlertDialogAction> actions = new List<AlertDialogAction>();
								actions.Add(alertAction);
								AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("ERROR_LOGIN_TO_ACCEPT_NOTIFICATION"), actions, AlertDialogListner);
								AlertDialog.Create (alertInfo);
							}
						}
				}

				void ProcessNotification (Notification notification)
				{
						if (notification != null) {
								// Notifications with ShowImmediate false are dropped here after
								// being taken off the queue, and State is set FREE.
								if (notification.ShowImmediate == true) {
										DisplayNotification (notification);
								} else {
										State = NotificationState.FREE;
								}
						} else {
								PickitUtils.Log ("Notif Mode Not defined");
						}
				}

				#region BroadCastCode
				/// <summary>
				/// Broads the cast notification.
				/// </summary>
				/// <param name="notification">Notification.</param>
				public void BroadCastNotification (Notification notification)
				{
						// Forwards the notification's key and parsed DataObject to
						// BroadcastService; State and the queue are not touched.
						BroadcastService.BroadcastManager.BroadcastMessage (notification.BroadCastKey, notification.DataObject);
				}

				#endregion

				#region Notification Queue Management
				/// <summary>
				/// Adds the URL to queue.
				/// Queue the URL to some fetch Data
				/// </summary>
				/// <param name="NotifUrl">Notification URL.</param>
				public void AddURLToQueue (NotificationURL NotifUrl)
				{
						// Appends the URL and starts the fetch coroutine only when none is
						// running; if one is BUSY, its while loop picks up the new entry.
						if (notificationURLQueue == null) {
								notificationURLQueue = new List<NotificationURL> ();				
						}
						if (notificationURLQueue != null) {
								PickitUtils.Log ("SURL added to Queue");
								notificationURLQueue.Add (NotifUrl);
								if (ProcessingState == NotificationState.FREE) {
										ProcessingState = NotificationState.BUSY;
										PickitUtils.Log ("StartCoroutine _ ObtainNotificationFromURL");
										StartCoroutine (ObtainNotificationFromURL ());
								}
						}
				}
				/// <summary>
				/// Adds the notifcaiton to queue.
				/// Queue the Notificaiton to process at some other point in time
				/// </summary>
				/// <param name="notification">Notification.</param>
				private void AddNotifcaitonToQueue (Notification notification)
				{
						// Lazily creates the list; duplicates are not checked, so the same
						// notification queued twice is shown twice.
						if (notificationQueue == null) {
								notificationQueue = new List<Notification> ();
						}
						if (notificationQueue != null) {
								notificationQueue.Add (notification);
						}
				}
				/// <summary>
				/// Removes all notifications.
				/// </summary>
				public void RemoveAllNotifications ()
				{
						// Drops only waiting notifications; the one on screen and the URL queue
						// are untouched.
						if (notificationQueue != null) {
								notificationQueue.Clear ();
						}
				}

				public void RemoveActiveNotification ()
				{
						// State is reset only when something is active, so calling this while idle
						// does not release the view controller.
						if (activeNotification != null) {
								activeNotification = null;
								State = NotificationState.FREE;
						}
				}
				#endregion

				/// <summary>
				/// Runs on each Free status event. After holding the view controller it first sends
				/// every queued broadcast in queue order and removes them, then shows the head of
				/// the queue if State is FREE. For example, with queue [BROADCAST a, NORMAL b,
				/// BROADCAST c], a and c are sent and b is shown.
				/// </summary>
				void CanProcessNotifications (ViewID activeView)
				{
						if (!HasNotification) {
								return;
						}

						if(activeView != null && AuthService.IsSessionActive && (GarsaVikNetworkManager.NetworkState == NetworkState.READY || GarsaVikNetworkManager.NetworkState == NetworkState.PROCESSING)) {
								if (ViewController.pInstance.HoldViewController (this)) {
										var broadcastNotifications = notificationQueue.FindAll(x => x.NotifiType == NotificationType.BROADCAST);

										if (broadcastNotifications != null && broadcastNotifications.Count > 0) {
												notificationQueue.RemoveAll(x => x.NotifiType == NotificationType.BROADCAST);
												for (int i = 0; i < broadcastNotifications.Count; i++) {
														BroadCastNotification (broadcastNotifications [i]);
												}
												// Only broadcasts were waiting, so setting FREE
												// gives back the hold taken above.
												if(notificationQueue.Count == 0) {
													State = NotificationState.FREE;
													return;
												}
										}

										PickitUtils.Log("Holded by Notification Manager - Active View : " + activeView);
										//Another Notifcation In Progress Pause 
										if (State == NotificationState.BUSY)  {
												PickitUtils.Log("Another Notification In Progress Freeing Up Holded View controller");
												// This releases the hold and keeps the status
												// listener, so later FREE events still reach this
												// manager.
												ViewController.pInstance.ReleaseViewController(this);
												return;
										} else {
												ShowNotification ();
												return;
										}
								}
						}
						// Reached when the hold failed or the session, network or view checks did
						// not pass; the queue is kept for the next Free event.
						PickitUtils.Log ("Cant process - View Controller Status : " + ViewController.pInstance.Status + " \tActiveView : " + activeView);
				}

				private void ShowNotification ()
				{
						// Setting BUSY before processing makes any re-entrant call (for example
						// from a Free event raised during display) do nothing until State is
						// released.
						if (notificationQueue != null && notificationQueue.Count > 0 && State == NotificationState.FREE) {
								State = NotificationState.BUSY;
								Notification notification = notificationQueue [0];
								notificationQueue.RemoveAt (0);
								ProcessNotification (notification);
						}
				}

				#region NOTIFICATION_DISPLAY
				/// <summary>
				/// Displays the notification.
				/// </summary>
				/// <param name="notification">Notification.</param>
				private void DisplayNotification (Notification notification)
				{
						// Records the notification as active, then logs a "Viewed" event as JSON.
						// For example, ID "n1" gives {"nid":"n1","sts":"Viewed"}; without an ID
						// only "sts" is sent. The Key then picks the display handler.
						activeNotification = notification;
						JSONNode MissingNotifData = JSON.Parse ("{}");
						if (!string.IsNullOrEmpty (notification.ID)) {
								MissingNotifData.Add ("nid", notification.ID);
						}
						MissingNotifData.Add ("sts", "Viewed");
						GarsaVik.DataCollection.DataCollectionNotifier.LogNotifications (MissingNotifData.ToString ());
						switch (notification.Key) {
						case "GMJ":
								{
										GameJoinNotificationDisplay displayHandler = new GameJoinNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
								//NEW_INSTALL_APP
								//FORGOT_PASSWORD
								//SIDE_BET
						case "INS":
								{
										// View-loading keys set FREE before LoadView, so the hold
										// is released and the new view can load.
										PickitUtils.Log ("INSTALL APP CALLED FROM NOTIF MANAGER");
										State = NotificationState.FREE;
										ViewController.pInstance.LoadView (SylaTixtate.GameLobby.Lobby);
										break;
								}
						case "FPW":
								{
										PickitUtils.Log ("FORGET PASSWORD CALLED");
										State = NotificationState.FREE;
										ViewController.pInstance.LoadView (SylaTixtate.Login.GarsavikForgotPassword);
										break;
								}
						case "SBI":
								{
										PickitUtils.Log ("SIDE BET INVITE");
										State = NotificationState.FREE;
										ViewController.pInstance.LoadView (SylaTixtate.GameLobby.Lobby);
										break;
								}
						case "GMR":
								{
										//POPUP RESULT
										PickitUtils.Log ("GameResult");
										ResultNotificationDisplay displayHandler = new ResultNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
						// ACHV and ALERT set FREE before showing their popup, which also clears
						// activeNotification, so they do not block the next queued notification.
						case "ACHV":
								{
										PickitUtils.Log ("Achivements");
										State = NotificationState.FREE;
										AchievementNotificationDisplay displayHandler = new AchievementNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
						case "MAR":
								{
										PickitUtils.Log ("Marketing");
										MarkettingNotificationDisplay displayHandler = new MarkettingNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
						case "PROMO":
								{
										PickitUtils.Log ("Promotion");
										PromotionNotificationDisplay displayHandler = new PromotionNotificationDisplay ();
										curDisplayNotification = displayHandler;
										curDisplayNotification.DisplayNotification (this, notification);
										break;
								}
						case "LVLXP":
						case "LVL":
						// The level-family keys are both shown in a popup and broadcast, so
						// listeners get the same data as the popup.
						case "UNLOCK": {
										PickitUtils.Log ("Unlock Level");
										LevelUpNotificationDisplay displayHandler = new LevelUpNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										BroadCastNotification (notification);
										break;
								}
						case "LYLT": {
										PickitUtils.Log ("Loyalty Tier");
										LoyaltyNotificationDisplay displayHandler = new LoyaltyNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
						case "ALERT":
								{
										State = NotificationState.FREE;
										PickitUtils.Log ("Alert");
										AlertNotificationDisplay displayHandler = new AlertNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
						case "GUSTCON": {
										PickitUtils.Log ("Guest User Conversion");
										GuestConversionNotificationDisplay displayHandler = new GuestConversionNotificationDisplay ();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this, notification);
										break;
								}
						case "MORECOINS":{
										PickitUtils.Log("MoreCoins");
										MoreCoinsNotificationDisplay  displayHandler = new MoreCoinsNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "ONROLL":{
										PickitUtils.Log("OnRoll");
										OnRollNotificationDisplay  displayHandler = new OnRollNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "LOWCOINS":{
										PickitUtils.Log("LowCoins");
										LowCoinsNotificationDisplay  displayHandler = new LowCoinsNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "PROTIP":{
										PickitUtils.Log("Protip");
										ProtipNotificaitonDisplay  displayHandler = new ProtipNotificaitonDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "HAPPYHOURS":{
										PickitUtils.Log("HappyHours");
										HappyHoursNotificationDisplay  displayHandler = new HappyHoursNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "SPLOFFER":{
										PickitUtils.Log("specialOffer");
										SpecialOfferNotificationDisplay  displayHandler = new SpecialOfferNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "TOURNEND":{
										PickitUtils.Log("Level Up");
										TournamentEndNotificationDisplay  displayHandler = new TournamentEndNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						case "FBLIKE":{
										PickitUtils.Log("FBLIKEUS");
										FBLikeUsNotificationDisplay  displayHandler = new FBLikeUsNotificationDisplay();
										curDisplayNotification = displayHandler;
										displayHandler.DisplayNotification (this,notification);
										break;
								}
						// Unknown keys are dropped and State is freed so the queue keeps moving.
						default:
								PickitUtils.Log ("default");
								State = NotificationState.FREE;
								break;
						}
				}
				#endregion

				#region Required Implementation For Notification Display
				/// <summary>
				/// Alerts the dialog listner.
				/// </summary>
				/// <param name="alertInfo">Alert info.</param>
				public void AlertDialogListner (AlertDialogInfo alertInfo)
				{
						// Every branch ends with State FREE, so any button on an alert created
						// with this listener lets queued notifications continue.
						switch (alertInfo.command) {
						case "OK":
								State = NotificationState.FREE;
								ViewController.pInstance.LoadView (SylaTixtate.Login.SignIn);
								break;
						case "CLOSE":
						case "CANCEL":
								State = NotificationState.FREE;
								break;
						case "LOGIN":
								{   
								State = NotificationState.FREE;
								LobbyManager.OnClickRegisteredUser();
								break;
								}
						default:
								State = NotificationState.FREE;
								break;
						}
				}
				/// <summary>
				/// Shows the switch mode alert.
				/// </summary>
				/// <param name="notification">Notification.</param>
				private void ShowSwitchModeAlert (Notification notification)
				{
					// The title is set after building the info. The message stays string.Empty for
					// modes other than FAN and SOC. The notification is recorded as active so the
					// alert's answer can refer to it.
					AlertDialogAction cancelAlertAction = new AlertDialogAction (AlertButton.CONTINUE, "CONTINUE");
					AlertDialogAction okAlertAction = new AlertDialogAction (AlertButton.OK, "DECLINE_GAME_JOIN");
					string data = string.Empty;
					if (notification.Data.Mode == "FAN") {
						data = Localization.Get ("SWITCH_TO_FANTASY_MODE");
					} else if (notification.Data.Mode == "SOC") {
						data = Localization.Get ("SWITCH_TO_SOCIAL_MODE");
					}
					List<AlertDialogAction> actions = new List<AlertDialogAction> ();
					actions.Add (cancelAlertAction);
					actions.Add (okAlertAction);
					AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions (data, actions, AlertDialogListner);
					alertInfo.message.Title = Localization.Get ("SWITCHMODE_TITLE");
					AlertDialog.Create (alertInfo);
					activeNotification = notification;
				}
				#endregion

				/// <summary>
				/// Frees State first, so the next notification can appear, then lets the current
				/// display handler act on the click. Returns false if no display handler was ever
				/// created.
				/// </summary>
				public bool OnStartActionClickOnNotification (Notification.Action notifAction)
				{
						bool status = false;
						State = NotificationState.FREE;
						if (curDisplayNotification != null) {
								status = curDisplayNotification.OnStartActionClickOnNotification (notifAction);
						}

						return status;
				}
	
				#region General : Notification common Method

				/// <summary>
				/// Creates the simple alert.
				/// </summary>
				/// <param name="alertText">Alert text.</param>
				public void CreateSimpleAlert(string alertText) {
						// A one-button alert whose "CLOSE" command goes through
						// AlertDialogListner, which frees State.
						AlertDialogAction alertAction = new AlertDialogAction(AlertButton.OK, "CLOSE");
						List<AlertDialogAction> actions = new List<AlertDialogAction>();
						actions.Add(alertAction);
						AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(alertText, actions, AlertDialogListner);
						AlertDialog.Create (alertInfo);
				}
				#endregion

				#region IViewControllerStatusHandler implementation

				/// <summary>
				/// Raises the view controller status updated event.
				/// </summary>
				/// <param name="status">Status.</param>
				/// <param name="activeView">Active view.</param>
				public void OnViewControllerStatusUpdated (ViewControllerStatus status, ViewID activeView)
				{
						// Only the Free status triggers work; other statuses are logged and
						// ignored.
						PickitUtils.Log ("[NotificationManager]View Controller Status : " + status);
						switch (status) {
						case ViewControllerStatus.Free:
								CanProcessNotifications (activeView);
								break;
						}
				}

				public string HandlerId {
						get {
								return ViewControlHandler.NOTIFICATION_MANAGER;
						}
				}
				#endregion
		}
}
