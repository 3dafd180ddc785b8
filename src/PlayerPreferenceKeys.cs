/*
 * String constants naming stored preference keys, gathered so callers share one spelling per key.
 * The class has no state or logic.
 */
using UnityEngine;

public class PlayerPreferenceKeys 
{
    public const string SOUNDS_ENABLED = "ISSOUND";
    public const string PLAYERNAME_ISENABLE = "ISPLAYERNAME";
    /// <summary>
    /// The value is the stored key itself, spelling included. Changing it would stop values saved
    /// under the old key from being found.
    /// </summary>
    public const string UNLOCKED_LEAGUES = "UnlocakedScreenLeagues";
    public const string UDID_EXTERNAL = "UDID_EXTERNAL";
    public const string IS_NEW_INSTALL = "isNewInstall";
    public const string FROM_HELP_AND_SUPPORT = "fromHelpSupport";
    public const string IsClickTrackingEnabled = "clickTracking";
    public const string IsDataCollectionEnabled = "dataCollection";
    public const string AssetRepoURL = "AssetRepoURL";
    public const string AssetRepoVersion = "AssetRepoVersion";
    public const string AllowRepoChange = "AllowRepoChange";
	/// <summary>
	/// These three keys form a group of start time, end time and type, with values prefixed "Se_".
	/// </summary>
	public const string SE_START_TIME   = "Se_Start";
	public const string SE_END_TIME     = "Se_End";
	public const string SE_TYPE         = "Se_Type";
    public const string ALLOW_LOCATION = "AllowLocation";
}
