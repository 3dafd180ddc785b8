/*
 * Serializable title, description, image and button references for one popup.
 */
using System;
using UnityEngine;

namespace GarsaVik.Asset
{
	[Serializable]
	public struct ThanksPopup
	{
		public UILabel Title;   
		public UILabel Description; 
		public UI2DSprite Image;
		public UIButton Button;
	}
}
