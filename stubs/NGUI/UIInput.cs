// Stand-in for NGUI's UIInput (not NGUI itself): a text field that keeps its value and raises onChange and onSubmit; no keyboard.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType
	{
		Standard,
		AutoCorrect,
		Password,
	}

	public enum Validation
	{
		None,
		Integer,
		Float,
		Alphanumeric,
		Username,
		Name,
		Filename,
	}

	public enum KeyboardType
	{
		Default,
		ASCIICapable,
		NumbersAndPunctuation,
		URL,
		NumberPad,
		PhonePad,
		NamePhonePad,
		EmailAddress,
	}

	public enum OnReturnKey
	{
		Default,
		Submit,
		NewLine,
	}

	public InputType inputType = InputType.Standard;
	public KeyboardType keyboardType = KeyboardType.Default;
	public Validation validation = Validation.None;
	public OnReturnKey onReturnKey = OnReturnKey.Default;
	public bool hideInput = false;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue = "";

	// The label that shows the value, where a scene gives the input one (left unfilled otherwise).
	[System.NonSerialized] public UILabel label;

	public string value
	{
		get { return mValue; }
		set
		{
			if (value == null) value = "";
			if (mValue == value) return;
			mValue = value;
			if (label != null) label.text = value;
			EventDelegate.Execute(onChange);
		}
	}

	// The older name of value.
	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	public void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}
}
