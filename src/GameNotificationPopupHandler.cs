/*
 * Fills a popup's tagged child labels from one GameNotifications, waits its display time, runs the
 * cancel or close action, then destroys the popup. ShowNotification starts ExecuteShow by name
 * with the notification as its argument.
 */
using GarsaVik.GamePlay;

using System.Collections;

using UnityEngine;

public class GameNotificationPopupHandler : MonoBehaviour {
	private const int SHOW_DURATION = 5;
	private const int HEADER_MAX_LEN = 19;
	
	// Use this for initialization
	void Start () {

	}
	
	void ShowNotification(GameNotifications gn){
		StartCoroutine("ExecuteShow",gn);
	}


	IEnumerator ExecuteShow(GameNotifications gn){
        if (gn != null)
        {
            int duration = gn.ShowDuration;
            string header = string.Empty;
            if (gn.Header != null)
            {
                // A header over 19 characters becomes its first 19 plus "..."; a null header
                // leaves the title empty.
                header = (gn.Header.Length <= HEADER_MAX_LEN) ? gn.Header : gn.Header.Substring(0, HEADER_MAX_LEN) + "...";
            }
            string msg = gn.Msg;
            string audioKey = gn.Sound;


            Component[] uiLabels = gameObject.GetComponentsInChildren<UILabel>();
            if (uiLabels != null && uiLabels.Length > 0)
            {
                foreach (Component c in uiLabels)
                {
                    UILabel label = c as UILabel;

                    if (c.CompareTag("PopupTitle"))
                    {
                        label.text = header;
                    }
                    else if (c.CompareTag("PopupBody"))
                    {
                        if (msg != null)
                        {
                            label.text = msg;
                        }
                    }
                }
            }


            // A zero or negative ShowDuration falls back to 5 seconds; CANCEL loads the lobby
            // instead of calling the close listener.
            yield return new WaitForSeconds((float)((duration <= 0) ? SHOW_DURATION : duration));
            if (gn.Key.Equals("CANCEL"))
            {
                ViewController.pInstance.LoadView(SylaTixtate.GameLobby.Lobby);
            }
            else if (gn.PopupCloseListener != null)
            {
                gn.PopupCloseListener.Invoke(gn);
            }
        }

		// This runs on every path, so a null notification destroys the popup at once.
		Destroy(gameObject);
	}

}
