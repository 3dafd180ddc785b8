/*
 * Runs the hamburger menu of the league select screen. FillUI parses a JSON menu description,
 * clears the old rows and builds entries for each header that has an id. The list overload maps
 * the ids "prfle", "htp" and "stngs" to profile, how-to-play and settings entries. OnClickMenuItem
 * turns a clicked item's id back into a MenuItem value and opens the profile, loads the settings
 * view, or starts playVideo. playVideo opens a how-to-play URL and then restores the audio pause
 * state.
 */
using System;
using System.Collections.Generic;
using GarsaVik.Asset;
using UnityEngine;

public class LeagueSelectHamburgerMenu : AbstractUIHamburgerMenu
{
	/// <summary>
	/// Stays true while playVideo runs, so repeated taps during its half-second wait return early.
	/// </summary>
	private bool isHTPPlaying = false;
	#region Public Methods
	public override void MenuResponseLisener (string aJsonResponse)
	{
		
	}

	public override void OnChangeVisiblity (bool visible)
	{
	}
	
	public override void OnClickMenuItem (HamburgerMenuItem aMenuItem)
	{
		if (aMenuItem != null && IsVisible) {
			// ID.ToString() yields its text form for Enum.Parse; a value that matches none of the
			// three cases does nothing.
			MenuItem enumItem = (MenuItem)Enum.Parse (typeof(MenuItem), aMenuItem.ID.ToString());
			switch (enumItem) {
			case MenuItem.PROFILE:
				ViewController.pInstance.LoadViewWithRequest.LoadUserProfile();
				break;
			case MenuItem.HOW_TO_PLAY:
				StartCoroutine(playVideo());
				break;
			case MenuItem.SETTINGS:
				StatusDialog.Show();
				ViewController.pInstance.LoadView(SylaTixtate.Settings.Settings);
				break;
			}
		}
	}
	
	public override void FillUI (string mData, bool IsExitEnable = true)
	{
		if (MenuTable != null && MenuItemPrefab != null && MenuItemHeaderPrefab != null) {
			MenuResponse mResponse = null;
			// A parse failure is logged with the raw content and leaves the existing menu
			// untouched.
			try {
				mResponse = JsonUtility.FromJson<MenuResponse> (mData);
			} catch (Exception e) {
				PickitUtils.Log ("JSON Parsing Failed : " + e.Message + "\nContent : " + mData);
				return;
			}
			
			if (MenuTable.transform.childCount > 0)
				ClearList ();
			
			// Rows are built only when the table has no children after clearing, so new rows are
			// never added beside old ones.
			if (MenuTable.transform.childCount <= 0 && mResponse != null && mResponse.Menu != null) {
				foreach (MenuItemParentResponse item in mResponse.Menu) {
					// A header without an ID is skipped together with all of its items.
					if(string.IsNullOrEmpty(item.ID))
						continue;
					
					FillUI(item.Items, item.Status);
				}
				MenuTable.Reposition ();
			}
		}
	}
	
	public override void FillUI (List<MenuItemResponse> items, string headerStatus)
	{
		foreach (MenuItemResponse item in items) {
			if(string.IsNullOrEmpty(item.ID))
				continue;
			
			HamburgerMenuItem mMenu = null;
			
			// The three ids are matched exactly and each is checked separately; any other id
			// leaves mMenu null when it reaches InstentiateMenuItem.
			if ("prfle".Equals (item.ID))
				mMenu = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_PROFILE", _iconSpriteNameList.Profile.name, _iconSpriteNameList.Profile.color, _keyLineColor, 1006, item.Status);
			
			if ("htp".Equals (item.ID))
				mMenu = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_HOW_TO_PLAY", _iconSpriteNameList.HowToPlay.name, _iconSpriteNameList.HowToPlay.color, _keyLineColor, 1007, item.Status);
				
			if ("stngs".Equals (item.ID))
				mMenu = new HamburgerMenuItem (item.DisplayName, "MENU_ITEM_SETTINGS", _iconSpriteNameList.Settings.name, _iconSpriteNameList.Settings.color, _keyLineColor, 1016, item.Status);

			
			InstentiateMenuItem (mMenu, false, headerStatus);
		}
	}
	
	private System.Collections.IEnumerator playVideo () {
		if(isHTPPlaying) yield break;
		isHTPPlaying = true;
		string howtoPlayURL = String.Empty;
		// A URL is set only in social (SOC) play mode; in any other mode it stays empty.
		if (UserProperty.CurUserPlayMode == UserPlayMode.SOC) {
			howtoPlayURL = Constants.FILE_MOVIE_HOW_TO_PLAY_SOC;
		}
		
		// The current scene name is saved under "HTPR" before the URL is opened.
		PlayerPrefs.SetString ("HTPR", Application.loadedLevelName);
		PlayerPrefs.Save ();
		
		Application.OpenURL (howtoPlayURL);
		
		// After half a second the pause state is reapplied: "true" under "ISSOUND" unpauses audio,
		// and any other value pauses it.
		yield return new WaitForSeconds (0.5f);
		string sound = PlayerPrefs.GetString ("ISSOUND");
		int isSound = 0;
		// isSound 0 here stands for audio left unpaused.
		if (sound.Equals ("true"))
			isSound = 0;
		else
			isSound = 1;
		AudioListener.pause = isSound == 0 ? false : true;
		isHTPPlaying = false;
		
	}
	#endregion
}
