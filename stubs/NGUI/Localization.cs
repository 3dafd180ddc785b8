// Stand-in for NGUI's Localization (not NGUI itself): no translation table ships, so a key stands for its own text and no language is known.
using UnityEngine;

public static class Localization
{
	static string mLanguage;

	public static string[] knownLanguages
	{
		get { return new string[0]; }
	}

	// The chosen language is kept in PlayerPrefs under "Language", as NGUI does.
	public static string language
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage)) mLanguage = PlayerPrefs.GetString("Language", "English");
			return mLanguage;
		}
		set
		{
			if (string.IsNullOrEmpty(value) || value == mLanguage) return;
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
		}
	}

	public static string Get(string key)
	{
		return key;
	}
}
