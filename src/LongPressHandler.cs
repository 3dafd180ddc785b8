/*
 * Repeats an action every frame while a press is held past a frame count. IncrementDecrementEvent
 * toggles one mode, which calls callBackObj after 15 frames. OnPressed and OnRealese drive a
 * second mode, which runs the button's onClick after _ActivationTime frames. Both modes share
 * mDelayTime.
 */
using UnityEngine;


[RequireComponent (typeof(UIEventTrigger))]
public class LongPressHandler : MonoBehaviour 
{
	public delegate void LongPressHandlerDelegate (GameObject go, object obj);
	
	public LongPressHandlerDelegate callBackObj;
	public UIButton partnerBtn;
	public object obj;
	private bool isPress;
	public UIButton _ThisButton;
	private bool mIsPressed;
	private int mDelayTime;
	public float _ActivationTime = 15f;
		
	public void IncrementDecrementEvent()
	{
		if(partnerBtn != null)
		{
			// Assigned before the toggle, so the partner button is disabled as a press starts and
			// enabled again as it ends.
			partnerBtn.enabled = isPress;
		}
		isPress = !isPress;
		mDelayTime = 0;
	}
	
	void Update()
	{
		if(isPress)
		{
			mDelayTime++;
			if(mDelayTime > 15)
			{
				if(callBackObj != null)
				{
					callBackObj(this.gameObject, obj);
				}
			}
		}
		
		if(_ThisButton == null)
			return;
		
		if(mIsPressed)
		{
			mDelayTime++;
			if(mDelayTime > _ActivationTime)
			{
				EventDelegate.Execute(_ThisButton.onClick);
			}
		}
	}
	
	public void OnPressed()
	{
		mIsPressed = true;
	}
	
	public void OnRealese()
	{
		mIsPressed = false;
		mDelayTime = 0;
	}
}
