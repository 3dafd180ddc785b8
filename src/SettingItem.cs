/*
 * Plain data record of texts, type, click ID, toggle delegate and enabled flag.
 */
using UnityEngine;


public class SettingItem {
    public string menuText;
    public string languageText;
    public SettingItemType type;
    public SettingClickId ClickTrackerID;
    public EventDelegate toggleDelegate;
    public bool Enabled;
}
