    /// <summary>
    /// Settings enums: click ids run 1 to 15, leaving 0 unnamed, while item types start at zero.
    /// </summary>
    public enum SettingClickId
    {
        Language = 1,
        PlayMode = 2,
        Sound = 3,
        PushNotification = 4,
        EmailNotification = 5,
        PlayerNames = 6,
        PasswordManagement = 7,
        HowToPlay = 8,
        About = 9,
        Feedback = 10,
        SelfExclusion = 11,
        Logout= 12,
		HelpAndSupport = 13,
		PrivacyPolicy = 14,
		TermsOfService = 15

    }

	/// <summary>
	/// LanguageItem is 0 and so the default.
	/// </summary>
	public enum SettingItemType
	{
		LanguageItem = 0,
		TextItem = 1,
		ToggleItem= 2,

	}
