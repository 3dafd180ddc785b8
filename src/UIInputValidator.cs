/*
 * Validates one text input according to its InputType and reports the result through an error
 * label, a stored value and a UnityEvent. Start wires OnValueSubmit to the field's submit event,
 * except for DOB fields. OnValueSubmit runs the matching IsValid… check. On success it fires
 * _OnInputValidated and keeps the text; otherwise it stores null. In both cases it writes the
 * check's message, which is empty when valid, to the error label. Static overloads apply the same
 * rules to a UIInput and UILabel passed in directly.
 */
using System;
using System.Text.RegularExpressions;

using UnityEngine;

/// <summary>
/// Serializable so the string event can be set up in the Inspector; it receives text that passed
/// validation.
/// </summary>
[System.Serializable]
public class UiValidatedInput : UnityEngine.Events.UnityEvent<string>{}

public class UIInputValidator : MonoBehaviour
{
	public InputType _InputType;
	public UIInput _InputField;
	public UILabel _ErrorTextLabel;
	private string mValue;

	public UiValidatedInput _OnInputValidated;
	/// <summary>
	/// Shared by every length-limited instance check, zip codes included, whereas the static zip
	/// overload defaults to 3.
	/// </summary>
	public int _Minlenghth = 6;
	string errorText = string.Empty;
	public string Value
	{
		// Each read revalidates, so on valid input it fires _OnInputValidated again and rewrites
		// the error label.
		get
		{
			OnValueSubmit ();
			return mValue;
		}
		set
		{
			// With a field, the value goes through the field and mValue is then derived by
			// revalidation; without one it is stored as given.
			if(_InputField != null)
			{
				_InputField.value = value;
				OnValueSubmit ();
			}
			else
			{
				mValue = value;
			}

		}
	}
		
	private void Start ()
	{
		// DOB fields get no submit hook, and their error label is neither cleared nor recoloured
		// here.
		if (_InputType == InputType.DOBField)
			return;
		

		if (_InputField != null) 
		{
			_InputField.onReturnKey = UIInput.OnReturnKey.Submit;
		}

		// The delegate is bound by method name, so renaming OnValueSubmit breaks it without a
		// compile error.
		EventDelegate onValueSubmit = new EventDelegate (this, "OnValueSubmit");
		onValueSubmit.AttachTo (_InputField.onSubmit);

		if (_ErrorTextLabel != null) 
		{
			_ErrorTextLabel.text = string.Empty;
			_ErrorTextLabel.color = PickitUtils.HexToColor ("FD441EFF");
		}
	}

	public void OnValueSubmit ()
	{
		// Reset first so that a type with no check, such as DOBField, ends by clearing the label.
		errorText = string.Empty;
		switch (_InputType)
		{
		case InputType.UserNameField:

			if (IsValidUserName (_InputField.text, out errorText, _Minlenghth))
			{
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;
			break;

		case InputType.PasswordField:

			if (IsValidPassword (_InputField.text, out errorText, _Minlenghth))
			{
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;
			break;

		case InputType.DOBField:	
			break;

		case InputType.EmailField:

			if (IsValidEmail (_InputField.text, out errorText))
			{
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;
			break;

		case InputType.PhoneField:
			if (IsValidPhoneNumber (_InputField.text, out errorText, _Minlenghth))
			{
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;
			break;

		case InputType.ZipCode:
			if (IsValidZipCode (_InputField.text, out errorText, _Minlenghth))
			{
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;
			break;
		case InputType.UserName_EmailField:

			// Email is tried first. If it fails, the username check overwrites errorText, so a
			// rejected entry shows the username message; an accepted email leaves errorText empty.
			if (IsValidEmail (_InputField.text, out errorText) || IsValidUserName (_InputField.text, out errorText, _Minlenghth))
			{
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;

			break;

		case InputType.CouponField:
		
			if (IsValidCampaignCode (_InputField.text, out errorText, _Minlenghth))
			{				
				_OnInputValidated.Invoke (_InputField.text);
				mValue = _InputField.text;
			}
			else
				mValue = null;

			break;
		}		

		// Runs for every type, so any text set through SerCustomError is replaced on the next
		// submit.
		_ErrorTextLabel.text = errorText;
	}
	/// <summary>
	/// Only the label changes; mValue keeps whatever the last validation stored.
	/// </summary>
	public void SerCustomError(string errorText)
	{
 		_ErrorTextLabel.text = errorText;
	}
	/// <summary>
	/// Same as the Value setter but without its null check on the field.
	/// </summary>
	public void SetValue(string value)
	{
		_InputField.value = value;
		OnValueSubmit ();
	}
	public virtual void Clear()
	{
		// Clears nothing unless both the field and the label exist, and leaves mValue as it was.
		if (_InputField != null && _ErrorTextLabel != null) 
		{
			_InputField.value = string.Empty;
			_ErrorTextLabel.text = string.Empty;
		}
	}

	public static bool IsValidEmail (string inputTxt)
	{
		// The local part is either quoted, or starts and ends with a letter or digit with no two
		// dots in a row. The domain is either a bracketed four-number address or dotted labels
		// ending in a part of 2 to 24 characters (two end characters around up to 22).
		string patternStrict = @"^(?("")("".+?(?<!\\)""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9][\-a-zA-Z0-9]{0,22}[a-zA-Z0-9]))$";

		bool isValid = false;
		if (!string.IsNullOrEmpty (inputTxt) && Regex.IsMatch (inputTxt.Trim(), patternStrict))
			isValid = true;
		
		return isValid;
	}

	bool IsValidEmail (string inputTxt, out string errorTxt)
	{
		bool isValid = false;
		errorTxt = string.Empty;

		string patternStrict = @"^(?("")("".+?(?<!\\)""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9][\-a-zA-Z0-9]{0,22}[a-zA-Z0-9]))$";

		// The empty test is on raw text, but matching is on trimmed text, so whitespace-only input
		// gets the invalid-email message rather than the enter-email one.
		if (string.IsNullOrEmpty (inputTxt))
			errorTxt =  Localization.Get ("COMMON_MESSAGE_ENTER_EMAIL");

		else if (!Regex.IsMatch (inputTxt.Trim(), patternStrict))
			errorTxt =  Localization.Get ("COMMON_ERROR_INVALID_EMAIL");

		else 
		{
			errorTxt = string.Empty;	
			isValid = true;
		}

		return isValid;
	}

	bool IsValidUserName(string inputTxt, out string errorTxt, int minlenghth)
	{
		// Runs of letters and digits joined by single . + _ or - characters: "ab.cd" passes, while
		// "ab..cd" and ".abc" fail. Length is checked only after the pattern, on trimmed text, and
		// both failures share one message.
		String patternStrict = @"^[a-zA-Z0-9]+(?:[.+_-][A-Za-z0-9]+)*$";

		bool isValid = false;

		if (String.IsNullOrEmpty(inputTxt))
			errorTxt = Localization.Get ("COMMON_LABEL_VALIDATE_USERNAME_ISNULL");
		
		else if (!Regex.IsMatch(inputTxt.Trim(), patternStrict))
			errorTxt = Localization.Get ("COMMON_LABEL_INVALID_USERNAME");

		else if (inputTxt.Trim().Length < minlenghth)
			errorTxt = Localization.Get ("COMMON_LABEL_INVALID_USERNAME");
		
		else 
		{
			errorTxt = string.Empty;	
			isValid = true;
		}

		return isValid;
	}
		
	bool IsValidCampaignCode(string inputTxt, out string errorTxt, int minlenghth)
	{
		String patternStrict = @"^[a-zA-Z0-9]+(?:[.+_-][A-Za-z0-9]+)*$";

		bool isValid = false;

		if (String.IsNullOrEmpty(inputTxt))
			errorTxt = Localization.Get ("SYRITRA_PICKIT_SIGNUP__FREECHIPS_PROMO_CODE_VALIDATE");
	
		else if (!Regex.IsMatch(inputTxt.Trim(), patternStrict))
			errorTxt = Localization.Get ("SYRITRA_PICKIT_SIGNUP__FREECHIPS_PROMO_CODE_INVALID");


		else if (inputTxt.Trim().Length < minlenghth)
			errorTxt = Localization.Get ("SYRITRA_PICKIT_SIGNUP__FREECHIPS_PROMO_CODE_INVALID");
	
		else 
		{
			errorTxt = string.Empty;	
			isValid = true;
		}

		return isValid;
	}

	bool IsValidPassword(string inputTxt, out string errorTxt, int minlenghth)
	{
		String patternStrict = @"[a-zA-Z]";
		String patternStrict1 = @"[0-9]";

		bool isValid = false;

		// Checks run in order: empty, trimmed length, a letter, a digit. With length 6, "abcdef"
		// fails on the digit and "123456" on the letter; the letter and digit tests use the
		// untrimmed text.
		if (String.IsNullOrEmpty(inputTxt))
			errorTxt = Localization.Get ("COMMON_LABEL_VALIDATE_PWD");

		else if (inputTxt.Trim().Length < minlenghth)
			errorTxt = Localization.Get ("COMMON_LABEL_INVALID_PASSWORD");
		
		else if (!Regex.IsMatch(inputTxt, patternStrict))
			errorTxt = Localization.Get ("INVALID_PASSWORD_ATLEAST_ONE_CHAR");

		else if (!Regex.IsMatch(inputTxt, patternStrict1))
			errorTxt = Localization.Get ("INVALID_PASSWORD_ATLEAST_ONE_NUM");

		else 
		{
			errorTxt = string.Empty;	
			isValid = true;
		}

		return isValid;
	}

	bool IsValidZipCode(string inputTxt, out string errorTxt, int minlenghth)
	{
		bool isValid = false;

		// Only presence and trimmed length are checked, so any characters are accepted.
		if (String.IsNullOrEmpty(inputTxt))
			errorTxt = Localization.Get ("PIN_ZIP_ENTER_VALUE");
		
		else if (inputTxt.Trim().Length < minlenghth)
			errorTxt = Localization.Get ("PIN_ZIP_ENTER_VALID_VALUE");
		
		else 
		{
			errorTxt = string.Empty;	
			isValid = true;
		}
		return isValid;
	}
	bool IsValidPhoneNumber(string inputTxt, out string errorTxt, int minlenghth)
	{
		// Unanchored, so it matches anywhere in the text: ten digits grouped 3-3-4, optionally
		// with brackets around the first group and -, . or space between groups, e.g. "(123)
		// 456-7890".
		String pattern =  "\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})";
		Regex rg = new Regex(pattern);
		bool isValid = false;

		if (String.IsNullOrEmpty(inputTxt))
			errorTxt = Localization.Get ("COMMON_LABEL_VALIDATE_VALIDATE_WITHDRAW_PHONNO");


		else if (!rg.IsMatch (inputTxt)) 
			errorTxt = Localization.Get ("COMMON_LABEL_VALIDATE_WITHDRAW_PHONENO_LENGTH");
		else 
		{
			errorTxt = string.Empty;	
			isValid = true;
		}

		return isValid;
	}
	/// <summary>
	/// The static overloads repeat the instance rules, but they read UIInput.value and write the
	/// message straight into the given label.
	/// </summary>
	public static bool IsValidEmail(UIInput inputTxt, UILabel errorTxt)
	{
		string patternStrict = @"^(?("")("".+?(?<!\\)""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
			@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9][\-a-zA-Z0-9]{0,22}[a-zA-Z0-9]))$";

		bool isValid = false;

		if (string.IsNullOrEmpty (inputTxt.value))
			errorTxt.text =  Localization.Get ("COMMON_MESSAGE_ENTER_EMAIL");

		else if (!Regex.IsMatch (inputTxt.value.Trim(), patternStrict))
			errorTxt.text =  Localization.Get ("COMMON_ERROR_INVALID_EMAIL");

		else 
		{
			errorTxt.text = string.Empty;	
			isValid = true;
		}

		return isValid;
	}

	public static bool IsValidUserName(UIInput inputTxt, UILabel errorTxt, int minlenghth = 6)
	{
		String patternStrict = @"^[a-zA-Z0-9]+(?:[.+_-][A-Za-z0-9]+)*$";

		bool isValid = false;

		if (String.IsNullOrEmpty(inputTxt.value))
			errorTxt.text = Localization.Get ("COMMON_LABEL_VALIDATE_USERNAME_ISNULL");
		
		else if (!Regex.IsMatch(inputTxt.value.Trim(), patternStrict))
			errorTxt.text = Localization.Get ("COMMON_LABEL_INVALID_USERNAME");

		else if (inputTxt.value.Trim().Length < minlenghth)
			errorTxt.text = Localization.Get ("COMMON_LABEL_INVALID_USERNAME");
		
		else 
		{
			errorTxt.text = string.Empty;	
			isValid = true;
		}

		return isValid;
	}

	public static bool IsValidPassword(UIInput inputTxt, UILabel errorTxt, int minlenghth = 6)
	{
		String patternStrict = @"[a-zA-Z]";
		String patternStrict1 = @"[0-9]";

		bool isValid = false;


		if (String.IsNullOrEmpty(inputTxt.value))
			errorTxt.text = Localization.Get ("COMMON_LABEL_VALIDATE_PWD");

		else if (inputTxt.value.Trim().Length < minlenghth)
			errorTxt.text = Localization.Get ("COMMON_LABEL_INVALID_PASSWORD");

		else if (!Regex.IsMatch(inputTxt.value, patternStrict))
			errorTxt.text = Localization.Get ("INVALID_PASSWORD_ATLEAST_ONE_CHAR");

		else if (!Regex.IsMatch(inputTxt.value, patternStrict1))
			errorTxt.text = Localization.Get ("INVALID_PASSWORD_ATLEAST_ONE_NUM");

		else 
		{
			errorTxt.text = string.Empty;	
			isValid = true;
		}

		return isValid;
	}

	public static bool IsValidZipCode(UIInput inputTxt, UILabel errorTxt, int minlenghth = 3)
	{
		bool isValid = false;

		if (String.IsNullOrEmpty(inputTxt.value))
			errorTxt.text = Localization.Get ("PIN_ZIP_ENTER_VALUE");
		
		else if (inputTxt.value.Trim().Length < minlenghth)
			errorTxt.text = Localization.Get ("PIN_ZIP_ENTER_VALID_VALUE");
		
		else 
		{
			errorTxt.text = string.Empty;	
			isValid = true;
		}
		return isValid;
	}
	public static bool IsValidPhoneNumber(UIInput inputTxt, UILabel errorTxt, int minlenghth = 3)
	{
		String pattern =  "\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})";
		Regex rg = new Regex(pattern);
		bool isValid = false;

		if (String.IsNullOrEmpty(inputTxt.value))
			errorTxt.text = Localization.Get ("COMMON_LABEL_VALIDATE_VALIDATE_WITHDRAW_PHONNO");


		else if (!rg.IsMatch (inputTxt.value)) 
			errorTxt.text = Localization.Get ("COMMON_LABEL_VALIDATE_WITHDRAW_PHONENO_LENGTH");

		else 
		{
			errorTxt.text = string.Empty;	
			isValid = true;
		}

		return isValid;
	}
}
