/*
 * Fills a country list item. It shows the country name and hooks the item's click to an
 * OnclickCountry method on the target, passing the country as the first parameter. The background
 * is turned on when the name equals SelectedCountryName.
 */
using UnityEngine;
using System;
using GarsaVik.Asset;
using GarsaVik.Funds;

public class StateAndCountryItem_Handler : AssetParser {

	public StateCountryItem _StateCountryItem;
	public string SelectedCountryName;

	public override void SetData(MonoBehaviour target, System.Object obj1 = null, System.Object obj2 = null, System.Object obj3 = null)
	{
		// Only an object whose exact runtime type is Countries is accepted here; SetAsset below
		// uses an is test, which also admits subclasses.
		if (obj1 == null || obj1.GetType ()!= typeof (Countries)) {
			return;
		}
		Countries item = obj1 as Countries;
		if (item.CountryName != null)
		{
			_StateCountryItem._countryBG.enabled = false;
			_StateCountryItem._Name.text = item.CountryName;

			EventDelegate ed = new EventDelegate (target, "OnclickCountry");
			ed.parameters[0].value = item;
			ed.AttachTo(_StateCountryItem._OnClick.onClick);

			if (_StateCountryItem._Name.text == SelectedCountryName)
			{
				_StateCountryItem._countryBG.enabled = true;
			}

		}
	}

	public override void SetAsset<T>(T target, params System.Object[] dataList)
	{
		if (target != null && dataList != null && dataList.Length > 0) {
			// Each Countries entry in dataList overwrites the same label and attaches one more
			// click delegate.
			foreach (System.Object obj in dataList) {
				if (obj is Countries) {
					Countries item = obj as Countries;
					if (item.CountryName != null) {
						_StateCountryItem._countryBG.enabled = false;
						_StateCountryItem._Name.text = item.CountryName;

						EventDelegate ed = new EventDelegate (target as MonoBehaviour, "OnclickCountry");
						ed.parameters [0].value = item;
						ed.AttachTo (_StateCountryItem._OnClick.onClick);

						if (_StateCountryItem._Name.text == SelectedCountryName) {
							_StateCountryItem._countryBG.enabled = true;
						}

					}
				}
			}
		}
	}

	public override void DeInit ()
	{

	}
	public override void Reset ()
	{
	}
}
