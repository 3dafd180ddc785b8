using UnityEngine;

/* 
 * 
 *  Script attachment point for Trigger GameOBJECT just below the Close notification Button
 *  for SETTINGS menu.
 */
public class SettingsTrigger : MonoBehaviour
{
    public SettingClickId _ThisData;

    /// <summary>
    /// Unity does not build MonoBehaviours through this constructor, so _ThisData is normally set
    /// in the inspector.
    /// </summary>
    public SettingsTrigger(SettingClickId buttonItem)
    {
        this._ThisData = buttonItem;
    }
}
