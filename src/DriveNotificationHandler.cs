/*
 * Shows a locked-picks header with either a fixed message or a per-second countdown. ShowCountDown
 * stops earlier coroutines first, so only one countdown updates the label at a time.
 */
using System.Collections;

using UnityEngine;
public class DriveNotificationHandler : MonoBehaviour {
	public UILabel lblTitle;
	public UILabel lblMsg;
	void Start () {
	}
    public void ShowCountDown(string message, int timer)
    {
        StopAllCoroutines();
        lblTitle.text = Localization.Get("NFL_GAME_PLAY_HEADER_TITLE_PICKS_LOCKED");
        if (timer > 0)
        {
            StartCoroutine(GSCountDown(message, timer));
        }
        else
        {
            lblMsg.text = message;
        }
    }
    private IEnumerator GSCountDown(string message, int timer)
    {
        if (string.IsNullOrEmpty(message))
        {
            message = Localization.Get("COMMON_PICK_WINDOW_OPEN");
        }
        while (timer > 0)
        {
            float secF = timer;
            // Example: 3725 s gives hour 1 and remainder 125, min 125/60 = 2 by integer division,
            // and sec 3725 % 60 = 5, shown as 01:02:05. An exact hour such as 7200 leaves min and
            // sec at 0.
            int hour = Mathf.FloorToInt(secF / 3600f);
            int remainderOfHour = Mathf.FloorToInt(secF % 3600f);
            int min = 0;
            int remainderOfMin = 0;
            if (remainderOfHour > 0)
            {
                min = Mathf.FloorToInt(remainderOfHour / 60);
                remainderOfMin = Mathf.FloorToInt(secF % 60f);
            }
            int sec = remainderOfMin;
            string updateTime = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
            lblMsg.text = message + " " + updateTime;
            timer--;
            yield return new WaitForSeconds(1);
            // After the last one-second wait, the countdown text is replaced by the shortly-open
            // message.
            if (timer == 0)
            {
                lblMsg.text = Localization.Get("COMMON_PICK_WINDOW_OPEN_SHORTLY");
            }
        }
    }
	void Update () {
	}
}
