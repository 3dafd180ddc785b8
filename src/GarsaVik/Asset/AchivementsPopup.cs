/*
 * Serializable struct grouping one popup's labels, sprite, lazy-loaded image and buttons, so a
 * serialized field of this type holds them as one set.
 */
using System;
using UnityEngine;

namespace GarsaVik.Asset
{
	[Serializable]
	public struct AchivementsPopup
	{
		public UILabel Heading;
		public UILabel SubHeading;
		public UI2DSprite AchivementSprite;
		public LazyLoader ImageLazyLoader;
		public UIButton ImageButton;
		public UIButton CloseButton;
	}
}
