/*
 * Serializable bundle of a popup's widgets: text labels, a lazily loaded sprite, three ButtonLabel
 * actions, a close button, and an input field with its validation label.
 */
using System;
using UnityEngine;

namespace GarsaVik.Asset
{
	[Serializable]
	public struct MarketingPopup 
	{
		public UILabel Heading;
		public UILabel Description;
		public UILabel Award;
		public UI2DSprite MarketingSprite;
		public LazyLoader ImageLazyLoader;
		public UIButton ImageButton;
		public ButtonLabel OkButton;
		public ButtonLabel Action2Button;
		public ButtonLabel CancelButton;
		public UIButton CloseButton;
		public UIInputValidator _EmailOrUserNameField;
		public UILabel _EmailValidation;
	}
}
