// Stand-in for NGUI's UIButtonColor and UIButton (not NGUI itself): a button that keeps its state and runs its onClick delegates when clicked while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	[SerializeField] protected State mState = State.Normal;

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	public virtual void SetState(State state, bool instant)
	{
		mState = state;
	}
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Stands for the button's collider: a disabled button takes no clicks.
	[SerializeField] bool mClickable = true;

	public virtual bool isEnabled
	{
		get { return enabled && mClickable; }
		set
		{
			if (isEnabled == value) return;
			mClickable = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public virtual void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			try
			{
				EventDelegate.Execute(onClick);
			}
			finally
			{
				current = null;
			}
		}
	}
}
