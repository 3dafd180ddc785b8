/*
 * Shows game notifications one at a time from a queue, animating tournament and event banners with
 * rotation tweens. ShowNotification enqueues and starts the ExecuteShow coroutine only when none
 * is running. The coroutine drains the queue: it shows a pick-result banner or an event
 * description, waits the notification's duration, then closes it according to its key. The
 * isProcessing flag keeps a single coroutine alive per queue.
 */
using GarsaVik.GamePlay;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class GameEventNotificationHandler : MonoBehaviour {
	[Serializable]
	public class GameEventNotificationControls{
		public	UILabel lblEventDesc;
		public	TweenRotation tweenRotation;

	}
    
    [Serializable]
    public class TournamentNameControls{
        public UILabel lblTournamentName;
        public TweenRotation tweenRotation;
    }


    [Serializable]
    public class PickResultControls
    {
        public UILabel lblPickResultDet;
        public GameObject parGo;
    }
    
    private  Queue<GameNotifications> gameNotifications = new Queue<GameNotifications>();
	
	private const int SHOW_DURATION = 5;
	public const int EVENT_DESC_MAX_LEN = 90;
	public const int EVENT_MSG_MAX_LEN = 19;
	public GameEventNotificationControls _gameEventNotificationControls;
    public TournamentNameControls _tournamentNameControls;
    public PickResultControls _pickResultControls;
	/// <summary>
	/// True from coroutine start until the queue is empty; notifications added meanwhile are picked
	/// up by the running loop.
	/// </summary>
	private bool  isProcessing = false;
    

	// Use this for initialization
	void Start () {
	}

	public void ShowNotification(GameNotifications gn){

		// A notification is dropped with a log when the event label is missing, even a pick result
		// that never uses that label.
		if(gn != null && _gameEventNotificationControls != null && _gameEventNotificationControls.lblEventDesc != null){
			gameNotifications.Enqueue(gn);
			if(isProcessing == false){
				PickitUtils.Log("ExecuteShow is processing",300);
				isProcessing = true;
				StartCoroutine("ExecuteShow");				
			}			
		}else{
			PickitUtils.Log("Event description is null",300);
		}
		
	}
	
	IEnumerator ExecuteShow(){
		GameNotifications gn = null;
		while(gameNotifications.Count > 0 ){
			int duration = 0;
            // Peek keeps the item queued while it is displayed; it is dequeued only after its
            // close steps finish.
            gn = gameNotifications.Peek();
            if (gn.key != null && gn.key == "PICKRES")
            {
                _pickResultControls.lblPickResultDet.text = "[3AF73CFF][b]" + Localization.Get("COMMON_LABEL_WON") + "[/b][FFFFFF] ! "+ gn.msg;
                _tournamentNameControls.tweenRotation.PlayForward();
                _pickResultControls.parGo.SetActive(true);
            }
            else
            {
                // for Event notification
                _tournamentNameControls.tweenRotation.PlayForward();
                yield return new WaitForSeconds(0.8f);
                _gameEventNotificationControls.tweenRotation.PlayReverse();
                if (!string.IsNullOrEmpty(gn.EventDescription))
                {
                    // Long descriptions are cut to 87 characters plus "...", exactly 90; the
                    // header fallback cuts at 19 characters plus "...", 22 in all.
                    _gameEventNotificationControls.lblEventDesc.text = (gn.EventDescription.Length <= EVENT_DESC_MAX_LEN) ? gn.EventDescription : gn.EventDescription.Substring(0, EVENT_DESC_MAX_LEN - 3) + "...";
                }
                else if (gn.Header != null)
                {
                    _gameEventNotificationControls.lblEventDesc.text = (gn.Header.Length <= EVENT_MSG_MAX_LEN) ? gn.Header : gn.Header.Substring(0, EVENT_MSG_MAX_LEN) + "...";
                }
            }
            

			duration = gn.ShowDuration;
			string msg = gn.Msg;
			string audioKey = gn.Sound;


			// A zero or negative ShowDuration uses the 5-second default.
			yield return new WaitForSeconds((duration <= 0) ? SHOW_DURATION	: duration);
			// CANCEL sends the player to the lobby. PICKRES hides the result and reverses the
			// tournament tween. Any other key calls the close listener, then plays the event tween
			// forward and, 0.8 s later, reverses the tournament tween.
			if(gn.key != null && gn.Key.Equals("CANCEL")){
				ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
			}
            else if (gn.key != null && gn.Key.Equals("PICKRES"))
            {
                _pickResultControls.parGo.SetActive(false);
                _tournamentNameControls.tweenRotation.PlayReverse();
            }
            else{

            // Call Close event listeners of the notification.
			if(gn.PopupCloseListener != null ){
				gn.PopupCloseListener.Invoke(gn);
			}

            //Dismiss environment notification
				_gameEventNotificationControls.tweenRotation.PlayForward();
				yield return new WaitForSeconds(0.8f);
				_tournamentNameControls.tweenRotation.PlayReverse();
            }


            gn = gameNotifications.Dequeue();
        }

		isProcessing = false;
		PickitUtils.Log("ExecuteShow is processed",300);
	}
}
