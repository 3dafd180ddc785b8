using UnityEngine;


using GarsaVik.Notifications;
using GarsaVik.Asset;


/// <summary>
/// Popup that binds its button clicks through NGUI event delegates instead of fixed handler
/// methods.
/// </summary>
public class AlertPopupAssetParser : AssetParser
{
	#region Nested Types
	[System.Serializable]
	public struct AlertPopupComponentReference
	{
		/// <summary>
		/// The title label.
		/// </summary>
		public UILabel Title;
		
		/// <summary>
		/// The description label.
		/// </summary>
		public UILabel Description;
		
		/// <summary>
		/// The icon sprite.
		/// </summary>
		public UI2DSprite Image;
		
		/// <summary>
		/// The ok button.
		/// </summary>
		public ButtonLabel OkButton;
		
		/// <summary>
		/// The cancel button.
		/// </summary>
		public ButtonLabel CancelButton;

		public UIInput InputField;
	}
	#endregion

	public AlertPopupComponentReference _reference;

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="obj1">Obj1.</param>
	/// <param name="obj2">Obj2.</param>
	/// <param name="obj3">Obj3.</param>
	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{
		// Assumes obj1 is an AlertDialogInfo; any other value leaves data null and the next line
		// throws.
		AlertDialogInfo data = obj1 as AlertDialogInfo;
		
		// Add custom message to this label
		_reference.Title.text = data.message.Title;
		
		_reference.Description.text = data.message.Value;

		/// Ok button label binding.
		if ((_reference.OkButton != null) && (data.message.Actions != null) && (data.message.Actions.Count > 0))
		{
			if (_reference.OkButton.Label != null)
			{
				_reference.OkButton.Label.text = data.message.Actions [0].Button;
			}

			if (_reference.OkButton.Button != null)
			{
				// Adding a click event to Okay button action
				EventDelegate action = new EventDelegate (this, "OkButtonClicked");
				// Passing message data as a custom parameter for further reference
				action.parameters [0].value = data;
				
				// Add appends to the handler list, so calling SetData twice on one popup makes a
				// click fire the callback twice.
				EventDelegate.Add (_reference.OkButton.Button.onClick, action);
			}
		}

		/// Cancel button label binding.
		if ((_reference.CancelButton != null) && (data.message.Actions != null) && (data.message.Actions.Count > 1))
		{
			// Cancel Button Label changed based on the type of message
			if (_reference.CancelButton.Label != null)
			{
				// Add custom message to this label
				_reference.CancelButton.Label.text = data.message.Actions [1].Button;
			}

			if (_reference.CancelButton.Button != null)
			{
				// Adding a click event to Cancel button action
				EventDelegate action = new EventDelegate (this, "CancelButtonClicked");
				// Passing message data as a custom parameter for further reference
				action.parameters [0].value = data;
				
				EventDelegate.Add (_reference.CancelButton.Button.onClick, action);
			}
		}
	}
	
	/// <summary>
	/// Des the init.
	/// </summary>
	public override void DeInit ()
	{
		
	}
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
	public override void Reset ()
	{
		
	}

	/// <summary>
	/// Ok button action event.
	/// </summary>
	public void OkButtonClicked (object obj = null)
	{
		// Custom data will be handled based on the Command property
		AlertDialogInfo data = obj as AlertDialogInfo;
		
		if (data != null && data.actionCB != null)
		{
			if (data.message.Actions != null && data.message.Actions.Count > 0)
			{
				data.command = data.message.Actions [0].Command;
				data.Values = data.message.Actions [0].Values;
			}

			// Only UnityException is caught and logged; any other exception from the callback
			// skips the Destroy below.
			try 
			{
				data.actionCB.Invoke (data);
			}
			catch (UnityException uex) 
			{
				PickitUtils.Log ("[AlertPopupAssetParser.cs][scene] ="+UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name+" ; [err] ="+uex.Message, 300);
			}
		}
		
		// The popup is destroyed even when there is no data or callback, so a click always closes
		// it.
		Destroy (gameObject);
	}

	public void OnclickCloseButton ()
	{
		NGUITools.Destroy (gameObject);
	}

	/// <summary>
	/// Cancel button action event.
	/// </summary>
	public void CancelButtonClicked (object obj = null)
	{
		// Custom data will be handled based on the Command property
		AlertDialogInfo data = obj as AlertDialogInfo;
		
		if (data != null && data.actionCB != null)
		{
			// With fewer than two actions the command and values are left as they were, so the
			// callback sees no cancel command.
			if (data.message.Actions != null && data.message.Actions.Count > 1)
			{
				data.command = data.message.Actions [1].Command;
				data.Values = data.message.Actions [1].Values;
			}

			try 
			{
				data.actionCB.Invoke (data);
			}
			catch (UnityException uex) 
			{
				PickitUtils.Log ("[AlertPopupAssetParser.cs][scene] ="+UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name+" ; [err] ="+uex.Message, 300);
			}
		}
		
		Destroy (gameObject);
	}
}
