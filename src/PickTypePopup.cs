/*
 * A popup offering drive picks or play-by-play. Closing goes through the scene manager's back
 * action. The popup subscribes to that action on start and unsubscribes just before it destroys
 * itself.
 */
using UnityEngine;
using SimpleJSON;
using GarsaVik.GamePlay;
using GarsaVik.NetworkServices;

public class PickTypePopup : MonoBehaviour {

	public UIButton _closeButton;
	public UIButton _DrivePicks;
	public UIButton _PlayByPlay;

	/// <summary>
	/// Static, so the filter type is shared by every popup and stays set after one is destroyed.
	/// </summary>
	private static GameTypePopup mFilterType;
	public static GameTypePopup pFilterType{
		get{
			return mFilterType;
		}
		set{
			mFilterType = value;
		}
	}

	private int currentPage = 1;
	private int itemperPage = 10;

	void Start () {

        // Play-by-play is hidden for users in fan mode.
        if(UserProperty.CurUserPlayMode == UserPlayMode.FAN){
        _PlayByPlay.gameObject.SetActive(false);
        }
        ViewController.pInstance.GarsaVikSceneManager.BackActionReciverCB += OnClickBackListner;
}
	
	void Update () {

	}

	public void OnClickPlayByPlay(){
        OnClickPlayNow("PLAYBYPLAY", pFilterType);
	}

	public void OnClickDrivePicks(){
		OnClickPlayNow("DRIVEPICKS", pFilterType);
	}

	public void OnClickClosePopup(){

        // Closing is routed through the scene manager's back action, which reaches
        // OnClickBackListner and then ClosePopup.
        ViewController.pInstance.GarsaVikSceneManager.TriggerBackAction();
	}

    private void OnClickBackListner(GameObject scenemanagerGO){
        ClosePopup();
    }

    private void ClosePopup(){
        // Unsubscribes before destroying, so the back action no longer calls into a destroyed
        // popup.
        ViewController.pInstance.GarsaVikSceneManager.BackActionReciverCB -= OnClickBackListner;
        NGUITools.DestroyImmediate(gameObject);
    }


    public void OnClickPlayNow(string type, GameTypePopup gtPP){
        StatusDialog.Show(null, null, GarsaVik.Asset.LabelCasing.None, GarsaVik.Asset.LabelCasing.None);
    }
	public enum GameTypePopup
	{
        PlayNow,
		ActiveGames,
		GameSelect
	}
}
