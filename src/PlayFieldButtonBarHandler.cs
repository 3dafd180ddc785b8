/*
 * Shows play-field types on a fixed row of buttons. Each button is labelled and bound to
 * OnClickButton, which marks one button as selected and reports its type to the stored listener.
 */
using GarsaVik;
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.GamePlay;

public class PlayFieldButtonBarHandler : AbstractPlayFieldType {
	
	[System.Serializable]
	public class ButtonBar
	{
		public UIButton btn;
		public UILabel lbl;
		public TweenColor tweenColor;
		public TweenColor tweenColorTxt;	
	}
		
	public ButtonBar[] buttonBar;
	
	private ButtonBar mButtonBar;		
	
	public override void FillPlayFieldTypeList(IAbstractPlayFieldType pfType, List<PlayFieldTypeInfo> playFieldTypeList)
	{
		_pfType = pfType;
		if(playFieldTypeList != null && playFieldTypeList.Count > 0)
		{
			// The loop runs over the buttons that have a matching entry in the list; any extra
			// buttons are left without a handler.
			for (int i = 0; i < buttonBar.Length && i < playFieldTypeList.Count; i++)
			{
				buttonBar[i].lbl.text = playFieldTypeList[i].Name;
				// The delegate finds OnClickButton by name and fills its two parameters in order,
				// type info then ButtonBar, so renaming or reordering them breaks the binding.
				EventDelegate dele = new EventDelegate(this, "OnClickButton");
				dele.parameters[0].value = playFieldTypeList[i];
				dele.parameters[1].value = buttonBar[i];
				MonoBehaviorExt.AttachTo(dele, buttonBar[i].btn.onClick);
			}
			// The first entry is selected at once, so the listener learns of a type as soon as the
			// list is filled.
			OnClickButton(playFieldTypeList[0], buttonBar[0]);
		}
	}
	
	public void OnClickButton(PlayFieldTypeInfo pfTypeInfo, ButtonBar bBar){
		
		// The previous button is re-enabled and its tweens reversed; the new one is disabled while
		// selected and its tweens play forward.
		if (mButtonBar != null){
			mButtonBar.btn.isEnabled = true;
			mButtonBar.tweenColor.PlayReverse();
			mButtonBar.tweenColorTxt.PlayReverse();
		}
		mButtonBar = bBar;
		mButtonBar.btn.isEnabled = false;
		mButtonBar.tweenColorTxt.PlayForward();
		mButtonBar.tweenColor.PlayForward();
		
		_pfType.PlayFieldTypeSelected(pfTypeInfo);
		
	}
}
