/*
 * Fills a tournament result popup from a tournament end notification. Title, message and button
 * text come from the first content container, and its first action is kept. OnClickOk runs that
 * action and destroys the popup.
 */
using UnityEngine;
using static GarsaVik.Notifications.Notification;
using GarsaVik.Asset;

	public class SlotTournamentResultHandler : AssetParser
	{


		[System.Serializable]
		public class TournamentResultControls {
			public UILabel lblTitle;
			public UILabel lblMsg;
			
			public UILabel lblOkBtn;
		}

		public TournamentResultControls _tournamentResultControls;

		/// <summary>
		/// Stays null until SetAsset finds a container with at least one action. While null,
		/// OnClickOk only destroys the popup.
		/// </summary>
		private GarsaVik.Notifications.Notification.Action mOkAction;

		void Start ()
		{
		
		}
		
		void Update ()
		{
		
		}
	
		public
		override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
		{
				
		}
		
		public
		override void SetAsset <T> (T target, params object[] dataList)
		{
			if (dataList != null && dataList.Length > 0) {
					// Items may arrive as the notification itself or as its already unwrapped
					// payload. Both reach the same type check, and a later matching item
					// overwrites what an earlier one set.
					for (int i=0; i<dataList.Length; i++) {
						// The notification display hands on the notification, whose data is the tournament's end.
						object data = dataList [i] is GarsaVik.Notifications.Notification ? (dataList [i] as GarsaVik.Notifications.Notification).DataObject : dataList [i];
						if (data is TournamentEndNotification) {
								TournamentEndNotification tournamentEndNotification = data as TournamentEndNotification;
								// The first container needs a non-null Actions list before any
								// label is touched. An empty list still sets the title and
								// message, but no button text or action.
								if (tournamentEndNotification.Content != null && tournamentEndNotification.Content.Count > 0 && tournamentEndNotification.Content [0].Actions != null) {
										Container container = tournamentEndNotification.Content [0];
										if (_tournamentResultControls.lblTitle != null) {
												_tournamentResultControls.lblTitle.text = container.Head;	
										}
										if (_tournamentResultControls.lblMsg != null) {
												_tournamentResultControls.lblMsg.text = container.Message;
										}
										if (container.Actions.Count > 0 && _tournamentResultControls.lblOkBtn != null) {
												_tournamentResultControls.lblOkBtn.text = container.Actions [0].Text;
										}
										if (container.Actions.Count > 0) {
												mOkAction = container.Actions [0];
										}
								}
						}
				}
			}
		}
		
		public
		override void Reset ()
		{
		
		}
		
		public
		override void DeInit ()
		{
		
		}
	
		/// <summary>
		/// The button runs its action (the notification is answered), then the whole result popup
		/// object is destroyed.
		/// </summary>
		public 
		void OnClickOk ()
		{
				JalvabexUtils.Log ("Close Called");
				if (mOkAction != null) {
						mOkAction.StartAction ();
				}
				Destroy (this.gameObject);
		}
	}
