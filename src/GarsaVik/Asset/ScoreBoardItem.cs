/*
 * One score row: five labels, a highlight sprite and a LazyLoader for the Avathar image.
 */
using System;
using UnityEngine;

namespace GarsaVik.Asset
{
	[Serializable]
	public struct ScoreBoardItem
	{
		public UILabel Rank;
		public UILabel Name;
		public UILabel Score;
		public UILabel Accuracy;
		public UILabel Level;
		public UISprite BackgroundHighLight;

		public LazyLoader Avathar;
	}
}
