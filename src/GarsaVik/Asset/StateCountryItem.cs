using System;

namespace GarsaVik.Asset
{

	/// <summary>
	/// Lives in GarsaVik.Asset even though it sits in the GarsaVik.User folder; code refers to it
	/// by namespace.
	/// </summary>
	[Serializable]
	public struct StateCountryItem
	{
		public UISprite _countryBG;
		public UILabel _Name;
		public UIButton _OnClick;

	}
		
}
