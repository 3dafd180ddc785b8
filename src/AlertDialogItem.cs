/*
 * Drives one alert dialog prefab. SetAsset receives the owning AlertDialog and an AlertDialogInfo,
 * and writes this object's instance id and a back reference into that info. It then fills the
 * title and message, sets up the input field by dialog type, and labels one or two buttons by
 * action count. At the end of that frame, EnableButtons shows either the single-OK parent or the
 * OK/Cancel parent, and OnValueChanged gates the visible OK button on email or password
 * validation. The OK, Cancel and back handlers copy the chosen action's Command and Values into
 * the shared info, hand it with the typed text to its callback, and close the dialog through
 * DeInit, as the toast timer does.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;


/// <summary>
/// Alert dialog item.
/// </summary>
public class AlertDialogItem : AssetParser
{
	/// <summary>
	/// The title text.
	/// </summary>
	public CustomLabel _TitleTxt;
	
	/// <summary>
	/// The mesage text.
	/// </summary>
	public CustomLabel _MesageTxt;
	
	/// <summary>
	/// The input message text.
	/// </summary>
	public CustomLabel _InputMessageTxt;

	/// <summary>
	/// The input label.
	/// </summary>
	public UIInput _InputLabel;

	/// <summary>
	/// The ok full button.
	/// </summary>
	public ButtonLabel _OkFullButton;
	
	/// <summary>
	/// The ok button.
	/// </summary>
	public ButtonLabel _OkButton;
	
	/// <summary>
	/// The cancel button.
	/// </summary>
	public ButtonLabel _CancelButton;

	/// <summary>
	/// Parent of the single full-width OK button; EnableButtons activates it when the info holds
	/// exactly one action.
	/// </summary>
	public GameObject _OkParentGO;
	/// <summary>
	/// Parent of the OK/Cancel pair; EnableButtons activates it when the info holds exactly two
	/// actions.
	/// </summary>
	public GameObject _OkCancelParentGO;

	/// <summary>
	/// The this alert dialog info.
	/// </summary>
	private AlertDialogInfo mThisAlertDialogInfo;
	
	/// <summary>
	/// The m action.
	/// </summary>
	private AlertDialogAction mAction;
	
	/// <summary>
	/// The m alert instance.
	/// </summary>
	private AlertDialog mAlertDiagInstance;

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="obj1">Obj1.</param>
	/// <param name="obj2">Obj2.</param>
	/// <param name="obj3">Obj3.</param>
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{

	}
	
	/// <summary>
	/// Sets the asset.
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="dataList">Data list.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		// The owning dialog is kept so DeInit can hand removal to it instead of destroying this
		// object directly.
		if (target is AlertDialog)
		{
			mAlertDiagInstance = target as AlertDialog;
		}

		// Info is taken only when exactly one data item is passed; otherwise any info stored by an
		// earlier call is kept.
		if (dataList != null && dataList.Length == 1)
		{
			mThisAlertDialogInfo = dataList [0] as AlertDialogInfo;
		}
		
		if (mThisAlertDialogInfo != null)
		{
			// Stamps the shared info with this object's instance id and a reference to this
			// component, so code holding the info can reach this dialog.
			mThisAlertDialogInfo.instanceId = gameObject.GetInstanceID ();
			
			mThisAlertDialogInfo.Instance = this;
			
			// A null or empty title falls back to the localized ALERT_DIAG_HEADER text; either way
			// the title is shown upper-cased.
			FillCustomLabel (_TitleTxt, string.IsNullOrEmpty (mThisAlertDialogInfo.message.Title) ? Localization.Get ("ALERT_DIAG_HEADER") : mThisAlertDialogInfo.message.Title, LabelCasing.Upper);
	
			if (mThisAlertDialogInfo.type != null)
			{
				// password, input and email show the input field and differ only in input and
				// keyboard settings; toast and any other value hide it. In every branch the
				// message label shows message.Value, or empty text when that is null or empty.
				switch (mThisAlertDialogInfo.type)
				{
				case "password" :
				{
					_InputLabel.gameObject.SetActive (true);
					
					_InputMessageTxt.CustomLabelItem.gameObject.SetActive (false);
					
					_MesageTxt.CustomLabelItem.gameObject.SetActive (true);
					
					_MesageTxt.CustomLabelItem.text = string.IsNullOrEmpty (mThisAlertDialogInfo.message.Value) ? string.Empty : mThisAlertDialogInfo.message.Value;
					
					_InputLabel.inputType = UIInput.InputType.Password;
				
					_InputLabel.keyboardType = UIInput.KeyboardType.Default;
					
					break;
				}
				case "input" :
				{
					_InputLabel.gameObject.SetActive (true);
					
					_InputMessageTxt.CustomLabelItem.gameObject.SetActive (false);
					
					_MesageTxt.CustomLabelItem.gameObject.SetActive (true);
					
					_MesageTxt.CustomLabelItem.text = string.IsNullOrEmpty (mThisAlertDialogInfo.message.Value) ? string.Empty : mThisAlertDialogInfo.message.Value;
					
					_InputLabel.inputType = UIInput.InputType.Standard;
				
					_InputLabel.keyboardType = UIInput.KeyboardType.Default;
					
					break;
				}
				case "email" :
				{
					_InputLabel.gameObject.SetActive (true);
					
					_InputMessageTxt.CustomLabelItem.gameObject.SetActive (false);
					
					_MesageTxt.CustomLabelItem.gameObject.SetActive (true);
					
					_MesageTxt.CustomLabelItem.text = string.IsNullOrEmpty (mThisAlertDialogInfo.message.Value) ? string.Empty : mThisAlertDialogInfo.message.Value;

					_InputLabel.inputType = UIInput.InputType.Standard;
				
					_InputLabel.keyboardType = UIInput.KeyboardType.EmailAddress;
						
					_InputLabel.validation = UIInput.Validation.None;
					
					_InputLabel.hideInput = false;

					break;
				}
				case "toast" :
				{
					_InputLabel.gameObject.SetActive (false);
					
					_InputMessageTxt.CustomLabelItem.gameObject.SetActive (false);
					
					_MesageTxt.CustomLabelItem.gameObject.SetActive (true);
					
					_MesageTxt.CustomLabelItem.text = string.IsNullOrEmpty (mThisAlertDialogInfo.message.Value) ? string.Empty : mThisAlertDialogInfo.message.Value;
					
					// A toast closes itself: RemoveAlertBox counts down the info's timer in
					// one-second waits and then calls DeInit.
					StartCoroutine ("RemoveAlertBox", mThisAlertDialogInfo.timer);

					break;
				}
				default :
				{
					_InputLabel.gameObject.SetActive (false);
						
					_InputMessageTxt.CustomLabelItem.gameObject.SetActive (false);
						
					_MesageTxt.CustomLabelItem.gameObject.SetActive (true);
						
					_MesageTxt.CustomLabelItem.text = string.IsNullOrEmpty (mThisAlertDialogInfo.message.Value) ? string.Empty : mThisAlertDialogInfo.message.Value;
					break;
				}
				}
			}
			else
			{
				// Unlike the switch branches, this path null-checks each widget, so it also works
				// on a prefab without an input field or input message label.
				if (_InputLabel != null)
				{
					_InputLabel.gameObject.SetActive (false);
				}
				
				if (_InputMessageTxt != null && _InputMessageTxt.CustomLabelItem != null)
				{
					_InputMessageTxt.CustomLabelItem.gameObject.SetActive (false);
				}
				if (_MesageTxt != null && _MesageTxt.CustomLabelItem != null)
				{
					_MesageTxt.CustomLabelItem.gameObject.SetActive (true);
					
					_MesageTxt.CustomLabelItem.text = string.IsNullOrEmpty (mThisAlertDialogInfo.message.Value) ? string.Empty : mThisAlertDialogInfo.message.Value;
				}
			}
			
			// Action count picks the layout. One action labels the full-width OK button, and two
			// label OK and Cancel. Null or empty button texts fall back to AlertButton.OK and
			// AlertButton.CANCEL, and any other count labels no button. mAction is left holding
			// the last action filled.
			if (mThisAlertDialogInfo.message.Actions.Count == 1)
			{
				mAction = mThisAlertDialogInfo.message.Actions [0];

				FillButton (_OkFullButton, string.IsNullOrEmpty (mAction.Button) ? AlertButton.OK : mAction.Button, null);
			}
			else if (mThisAlertDialogInfo.message.Actions.Count == 2)
			{
				mAction = mThisAlertDialogInfo.message.Actions [0];
				
				FillButton (_OkButton, string.IsNullOrEmpty (mAction.Button) ? AlertButton.OK : mAction.Button, null);
				
				mAction = mThisAlertDialogInfo.message.Actions [1];
				
				FillButton (_CancelButton, string.IsNullOrEmpty (mAction.Button) ? AlertButton.CANCEL : mAction.Button, null);
			}
		}

		// Runs whether or not info was set in this call.
		StartCoroutine (EnableButtons ());
	}

	IEnumerator EnableButtons ()
	{
		// Parents are switched at the end of the current frame. With zero or more than two actions
		// neither parent is touched, so their prefab state stands.
		yield return new WaitForEndOfFrame ();

		if (mThisAlertDialogInfo.message.Actions.Count == 1)
		{
			_OkParentGO.SetActive (true);
			_OkCancelParentGO.SetActive (false);
		}
		else if (mThisAlertDialogInfo.message.Actions.Count == 2)
		{
			_OkParentGO.SetActive (false);
			_OkCancelParentGO.SetActive (true);
		}
	}
	
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
	public override void Reset ()
	{
		
	}

	public override void DeInit ()
	{
		// When SetAsset captured an owning AlertDialog, that dialog does the removal; only without
		// one is this game object destroyed directly.
		if (mAlertDiagInstance != null)
		{
			mAlertDiagInstance.DestroyAlert ();
		}
		else if (gameObject != null)
		{
			UnityEngine.GameObject.Destroy (gameObject);
		}
	}
	
	/// <summary>
	/// Removes the alert box.
	/// </summary>
	/// <returns>The alert box.</returns>
	IEnumerator RemoveAlertBox (double seconds)
	{
		// Subtracts one per one-second wait and stops once seconds is zero or below, so a
		// fractional timer rounds up. For example, 2.5 goes to 1.5, 0.5 and -0.5, giving three
		// waits and about three seconds. A value of 0 or below closes at once.
		while (seconds > 0)
		{
			seconds--;
			
			yield return new WaitForSeconds (1.0f);
		}
		
		DeInit ();
	}

	public void OnValueChanged ()
	{
		if (mThisAlertDialogInfo != null)
		{
			// With validate NONE the buttons are left as they are. Otherwise the button enabled or
			// disabled is the full-width OK when it is active in the hierarchy, else the OK of the
			// two-button pair, so only the visible layout is gated.
			if (!mThisAlertDialogInfo.validate.Equals (PickitUtils.Validation.NONE))
			{
				switch (mThisAlertDialogInfo.validate)
				{
				case PickitUtils.Validation.EMAIL :
				{
					if (InputValidator.IsValidEmail (_InputLabel))
					{
						if (_OkFullButton.Button.gameObject.activeInHierarchy)
						{
							_OkFullButton.Button.isEnabled = true;
						}
						else
						{
							_OkButton.Button.isEnabled = true;
						}
					}
					else
					{
						if (_OkFullButton.Button.gameObject.activeInHierarchy)
						{
							_OkFullButton.Button.isEnabled = false;
						}
						else
						{
							_OkButton.Button.isEnabled = false;
						}
					}
					break;
				}
				case PickitUtils.Validation.PASSWORD :
				{
					if (InputValidator.IsValidPassword (_InputLabel))
					{
						if (_OkFullButton.Button.gameObject.activeInHierarchy)
						{
							_OkFullButton.Button.isEnabled = true;
						}
						else
						{
							_OkButton.Button.isEnabled = true;
						}
					}
					else 
					{
						if (_OkFullButton.Button.gameObject.activeInHierarchy)
						{
							_OkFullButton.Button.isEnabled = false;
						}
						else
						{
							_OkButton.Button.isEnabled = false;
						}
					}
					break;
				}
				}
			}
		}
	}
	
	/// <summary>
	/// Ons the ok.
	/// </summary>
	public void OnClickButtonOk ()
	{
		if (mThisAlertDialogInfo != null)
		{
			// OK always maps to the first action; its Command and Values are copied into the
			// shared info for the callback to read.
			if (mThisAlertDialogInfo.message != null && mThisAlertDialogInfo.message.Actions != null && mThisAlertDialogInfo.message.Actions.Count > 0)
			{
				mThisAlertDialogInfo.command = mThisAlertDialogInfo.message.Actions [0].Command;
				
				mThisAlertDialogInfo.Values = mThisAlertDialogInfo.message.Actions [0].Values;
			}
			
			if (mThisAlertDialogInfo.actionCB != null)
			{
				// The typed text is copied only when a callback exists, right before it runs, so
				// the callback sees the current field value.
				if (_InputLabel != null)
				{
					mThisAlertDialogInfo.inputText = _InputLabel.value;
				}
				
				mThisAlertDialogInfo.actionCB.Invoke (mThisAlertDialogInfo);
			}
			
			// The dialog closes after the callback returns, and also when no callback or no info
			// was present.
			DeInit ();
		}
		else
		{
			DeInit ();
		}
	}
	
	/// <summary>
	/// Raises the back action event.
	/// </summary>
	public void OnBackAction ()
	{
		// Back acts as Cancel only for an action whose Command is exactly CANCEL; with no such
		// action the back press does nothing.
		foreach (AlertDialogAction action in mThisAlertDialogInfo.message.Actions)
		{
			if (action.Command == "CANCEL")
			{
				OnClickButtonCancel ();
			}
		}
	}
	
	/// <summary>
	/// Raises the click cancel event.
	/// </summary>
	public void OnClickButtonCancel ()
	{
		if (mThisAlertDialogInfo != null)
		{
			if (mThisAlertDialogInfo.message != null && mThisAlertDialogInfo.message.Actions != null && mThisAlertDialogInfo.message.Actions.Count > 0)
			{
				// Cancel maps to the second action when two or more exist but to the first when
				// only one exists, so a single-action dialog reports the same command for OK and
				// Cancel.
				if (mThisAlertDialogInfo.message.Actions.Count == 1)
				{
					mThisAlertDialogInfo.command = mThisAlertDialogInfo.message.Actions [0].Command;
				
					mThisAlertDialogInfo.Values = mThisAlertDialogInfo.message.Actions [0].Values;
				}
				else
				{
					mThisAlertDialogInfo.command = mThisAlertDialogInfo.message.Actions [1].Command;
					
					mThisAlertDialogInfo.Values = mThisAlertDialogInfo.message.Actions [1].Values;
				}
				PickitUtils.Log (mThisAlertDialogInfo.command, 300);
			}
			
			if (mThisAlertDialogInfo.actionCB != null)
			{
				if (_InputLabel != null)
				{
					mThisAlertDialogInfo.inputText = _InputLabel.value;
				}
				
				mThisAlertDialogInfo.actionCB.Invoke (mThisAlertDialogInfo);
			}
			
			// Like OK, closing follows the callback and also happens without a callback or info.
			DeInit ();
		}
		else
		{
			DeInit ();
		}
	}
}
