/*
 * Keeps app-wide settings in one static class. Some values are fixed (client version, app
 * identity, skin, client identity); others are stored in Unity PlayerPrefs and read with a
 * built-in default when their key is unset. Each server URL getter returns a stored override when
 * one exists, and CasinoSlotServiceUrl falls back to GameServerUrl rather than to a host of its
 * own. ValidationApplicationUpdate compares the stored active version with ClientVersion. On a
 * first run or after a version change, it clears image cache data, resource config and Unity's
 * cache.
 */
using UnityEngine;
using GarsaVik.AssetBundleManagment.ResourceManagment;
using SimpleJSON;
using System;
using GarsaVik.UI;

public static class ApplicationProperty
{
	//================================================================
	//Public Properties
	//================================================================

	private const string ACTIVEAPPVERSION_KEY = "ActiveVersion";
	public const string APP_IDENTITY_KEY = "appIden";
	public const string CLIENT_ITDEMTITY_KEY = "clientIdentity";
	public const string DEVICE_NETWORK_TYPE = "network";
	public const string CLIENT_VERSION_KEY = "appversion";
	public const string ACTIVE_AUTH_INSTANCE = "ACTIVEAUTHURL";
	private const string ACTIVE_CASINO_SLOT_INSTANCE = "ACTIVECASINOSLOT";
	public const string ACTIVE_GIFT_INSTANCE = "ACTIVEGIFTURL";
	public const string ACTIVE_GAME_INSTANCE = "ACTIVEGAMEURL";
	public const string ACTIVE_LOGS_INSTANCE = "ACTIVELOGSURL";
	public const string ACTIVE_LBD_INSTANCE = "ACTIVELBDURL";

	public const int REQUEST_MAX_POST_TIME = 60;
	
	private const string CAMPAIGN_CODE_KEY = "cid_Code";

	public const string ClientIdentity = "AND_SA";


	/// <summary>
	/// Reads as an empty string until first written, because PlayerPrefs.GetString returns that for
	/// a missing key. ValidationApplicationUpdate treats that empty value as a first run.
	/// </summary>
	private static string ActiveAppVersion
	{
		get
		{
			return PlayerPrefs.GetString(ACTIVEAPPVERSION_KEY);
		}
		set
		{
			PlayerPrefs.SetString(ACTIVEAPPVERSION_KEY, value);
		}
	}


	public static string ClientVersion
	{
		get
		{
			return "1.0.4";

		}
	}
	public static string AppIdentity
	{
		get
		{
			return  "EVSSLOTS";
		}
	}
	public static string AssetRepoURL
	{
		get
		{
			return PlayerPrefs.GetString("AssetRepoURL", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("AssetRepoURL", value);
		}
	}
	public static string AssetRepoVersion
	{
		get
		{
			return PlayerPrefs.GetString("AssetRepoVersion", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("AssetRepoVersion", value);
		}
	}

	/// <summary>
	/// Defaults to true when the key was never written. The setter stores bool.ToString ("True" or
	/// "False"), which Convert.ToBoolean parses back; any other text under the key makes the getter
	/// throw a FormatException.
	/// </summary>
	public static bool AllowRepoChange
	{
		get
		{
			if (PlayerPrefs.HasKey("AllowRepoChange") == false)
				return true;

			return Convert.ToBoolean(PlayerPrefs.GetString("AllowRepoChange"));
		}
		set
		{
			PlayerPrefs.SetString("AllowRepoChange", value.ToString());
		}
	}

	/// <summary>
	/// Uses the same string storage as AllowRepoChange, but an unset key reads as false instead of
	/// true.
	/// </summary>
	public static bool AllowLocationAccessAvailable
	{
		get
		{
			if (PlayerPrefs.HasKey("AllowLocation") == false)
				return false;
			
			return Convert.ToBoolean(PlayerPrefs.GetString("AllowLocation"));
		}
		set
		{	
			PlayerPrefs.SetString("AllowLocation", value.ToString());
		}
	}

	/// <summary>
	/// A value stored under ACTIVE_AUTH_INSTANCE takes precedence over the built-in default host;
	/// the gift, game, logs and leaderboard getters below follow the same pattern with their own
	/// keys.
	/// </summary>
	public static string AuthServerUrl 
	{
		get{
			return PlayerPrefs.GetString(ACTIVE_AUTH_INSTANCE, "https://auth.casinoservice.example"); 
		}
	}
	
	public static string GiftServerUrl 
	{
		get{
			return PlayerPrefs.GetString(ACTIVE_GIFT_INSTANCE, "https://gift.casinoservice.example"); 
		}
	}

	public static string GameServerUrl 
	{
		get{
			return PlayerPrefs.GetString(ACTIVE_GAME_INSTANCE, "https://casino.casinoservice.example"); 
		}
	}

	public static string LogsServerUrl 
	{
		get{
						return PlayerPrefs.GetString(ACTIVE_LOGS_INSTANCE, "https://logs.casinoservice.example"); 
		}
	}
	
	public static string LeaderBoardServerUrl 
	{
		get{
						return PlayerPrefs.GetString(ACTIVE_LBD_INSTANCE, "https://lbd.casinoservice.example"); 
		}
	}
	
	/// <summary>
	/// With neither the slot key nor the game key set, this resolves to the game server default,
	/// because GameServerUrl supplies the fallback.
	/// </summary>
	public static string CasinoSlotServiceUrl
	{
		get
		{
						return PlayerPrefs.GetString(ACTIVE_CASINO_SLOT_INSTANCE, GameServerUrl);
		}
	}

	public static string Skin
	{
		get 
		{
			return "EVS";
		}
	}

	public static string Campaign_Code
	{
		get
		{
			if( PlayerPrefs.HasKey(CAMPAIGN_CODE_KEY) )
			{
				return PlayerPrefs.GetString(CAMPAIGN_CODE_KEY);
			}
			
			return "GARSAVIK";
		}
		// The first non-empty value wins: setting "A" and then "B" leaves "A" stored. Null or
		// empty values never write, so the getter keeps returning "GARSAVIK" until a real code is
		// set.
		set
		{
			//Set only if that is not stored in PlayerPrefs
			if( PlayerPrefs.HasKey(CAMPAIGN_CODE_KEY) == false && !string.IsNullOrEmpty(value))
			{
				PlayerPrefs.SetString(CAMPAIGN_CODE_KEY, value);
			}
		}
	}

	/// <summary>
	/// Trace: stored "" stores "1.0.4" and then cleans; stored "1.0.3" cleans and then stores
	/// "1.0.4"; stored "1.0.4" does neither. GarsaVikResourceManager.CleanConfig runs on every
	/// call, so after a version change it runs twice.
	/// </summary>
	public static void ValidationApplicationUpdate()
	{
		if(string.IsNullOrEmpty(ActiveAppVersion))
		{
			ActiveAppVersion = ClientVersion;
			CleanAllAppProperty();
		}
		else if(!ClientVersion.Equals(ActiveAppVersion))
		{
			CleanAllAppProperty();
			ActiveAppVersion = ClientVersion;
		}
		
		GarsaVikResourceManager.CleanConfig();
	}
	
	private static void CleanAllAppProperty()
	{
		ImageCaacheData.CleanAllData();
		GarsaVikResourceManager.CleanConfig();
		// Caching.CleanCache empties Unity's downloaded asset bundle cache, so bundles are fetched
		// again after a version change.
		Caching.CleanCache();
	}
	
}
