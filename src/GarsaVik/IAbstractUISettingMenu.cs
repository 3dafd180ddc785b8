/*
 * Settings menu callbacks: one for plain buttons, and one for toggles that also passes the
 * UIToggle.
 */
namespace GarsaVik
{
	public interface IAbstractUISettingMenu
	{
		void OnClickButton(SettingClickId ButtonItem);
		void OnclickToggleButton(SettingClickId settingItem, UIToggle toggle);
	}
}
