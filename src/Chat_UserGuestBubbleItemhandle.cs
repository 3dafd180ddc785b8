/*
 * Fills a chat bubble with the message, the sender's upper-cased name and the current local time
 * in 12-hour form.
 */
using UnityEngine;

public class Chat_UserGuestBubbleItemhandle : MonoBehaviour 
{

	public UILabel chatUserTxt;
	public UILabel timeDisplay_user;
	public UI2DSprite chatProfilePhoto_user;
	public UILabel chatProfilename_user;

	public void AccessUserBubbleStuff(string chatmessage, string chatusername)
	{
		chatUserTxt.text = chatmessage;

		// The HH format gives 0 to 23.
		int curTime_Hour = int.Parse(System.DateTime.Now.ToString("HH")); 
		int curTime_HourNew = 0; 
		string curTime_Hourmid = string.Empty;
		string curTimenew = string.Empty;
		// Converts to 12-hour time: 13 to 23 subtract 12 and get PM, 12 stays 12 PM, 0 becomes 12
		// AM, and 1 to 11 are AM. For example, 15:07 shows as 3 : 07 PM.
		if(curTime_Hour > 12)
		{
			curTime_HourNew = curTime_Hour - 12;
			curTime_Hourmid = "PM";
		}
		else
		{
			curTime_HourNew = curTime_Hour;
			if(curTime_HourNew == 12)
			{
				curTime_Hourmid = "PM";
			}
			else
			{
				if(curTime_HourNew == 0)
				{
					curTime_HourNew = 12;
				}
				curTime_Hourmid = "AM";
			}
		}
		// The hour has no leading zero, while the minutes keep two digits from the mm format.
		curTimenew = curTime_HourNew.ToString() + " : " +  System.DateTime.Now.ToString("mm") + " " + curTime_Hourmid;
		timeDisplay_user.text = curTimenew;
		chatProfilename_user.text = chatusername.ToUpper();

	}

}
