/*
 * Lets the user switch between the Real, Fantasy and Social play modes. ShowPlayModes enables the
 * button and selection sprite of the mode from UserProperty.CurUserPlayMode; it runs at Start,
 * whenever the play-mode view becomes current, and after a successful switch. Each mode button
 * goes through CommonForPlayMode. Choosing the current mode only raises an alert, choosing Fantasy
 * first waits for location data, and any other choice sends the change request at once.
 * ChangePlayModeListener saves the new session token, redraws the modes and shows a message whose
 * OK action is tagged LOBBY, or LOGIN when the server reports an access error.
 */
using System;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.Auth;
using GarsaVik.LocationService;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using Sfs2X.Core;
using Sfs2X.Requests;
using SimpleJSON;
using UnityEngine;

public class PlayMode : MonoBehaviour {
    #region Member fields and properties

    /// <summary>
    /// Static handle set in Start and cleared in DeInit, so it is null during Awake and after
    /// destruction.
    /// </summary>
    public static PlayMode mInstance = null;
    private LocationManager locationManager;

    public bool enableAllModes = true;
	
	public UIButton realBtn;
	public UIButton fanBtn;
    public UIButton socBtn;

    public GameObject realSelectionSprite;
	public GameObject fanSelectionSprite;
    public GameObject socSelectionSprite;

    /// <summary>
    /// Mode string from the last button press, kept so the asynchronous GPS callback can still send
    /// the request for it.
    /// </summary>
    private string selectedMode = null;

	public GameObject RealParent;
	public GameObject SocialParent;
	public GameObject FantasyParent;
    #endregion

    #region Lifecycle events (Awake, Start, etc.) and delegates

    void Awake() {
        // Hides all three mode panels and disables every button and selection sprite, so nothing
        // shows before Start picks the mode.
        Init();
    }

    private void Init() {

		if (RealParent != null) {
			RealParent.SetActive(false);
		}

		if (FantasyParent != null) {
			FantasyParent.SetActive(false);
		}

		if (SocialParent != null) {
			SocialParent.SetActive(false);
		}

        // Cached so DeInit can unregister from the same manager.
        locationManager = LocationManager.Instance;

        if (realBtn != null) {
            realBtn.isEnabled = false;
        }

        if (fanBtn != null) {
            fanBtn.isEnabled = false;
        }

        if (socBtn != null) {
            socBtn.isEnabled = false;
        }

        CommonDeactiveSelectionSprite();
    }

    // Use this for initialization
    void Start() {
        mInstance = this;        
        ShowPlayModes();
        // Paired with the removal in DeInit so a destroyed instance stops receiving view changes.
        ViewController.pInstance.AddVewUpdateListner(OnViewUpdateListner);
    }                
    
    public void OnViewUpdateListner(ViewID currView, ViewID PrevView) {
        // Redraws only when the play-mode view becomes current, so a mode changed elsewhere shows
        // on return.
        if( currView == SylaTixtate.Settings.PlayMode ) { 
			ShowPlayModes();
		}
    }

    /// <summary>
    /// show the available play modes as selected in Real, Fantasy, Social
    /// </summary>
    public void ShowPlayModes() {
        // Everything is reset first, so at most one button and one sprite stay active afterwards.
        if (realBtn != null) {
            realBtn.isEnabled = false;
        }
        if (realSelectionSprite != null) {
            realSelectionSprite.SetActive(false);
        }
        if (fanBtn != null) {
            fanBtn.isEnabled = false;
        }
        if (fanSelectionSprite != null) {
            fanSelectionSprite.SetActive(false);
        }
        if (socBtn != null) {
            socBtn.isEnabled = false;
        }
        if (socSelectionSprite != null) {
            socSelectionSprite.SetActive(false);
        }
        CommonDeactiveSelectionSprite();
        if(enableAllModes) {
        } else if (PlayerPrefs.HasKey("PLAY_MODES")) {

            string playModelStr = PlayerPrefs.GetString("PLAY_MODES");

            if (playModelStr != null && playModelStr.Length > 0) {
                JSONNode node1 = JSONNode.Parse(playModelStr);
                JSONArray modeArr = node1.AsArray;

                if (modeArr != null && modeArr.Count > 0) {
                    for (int i = 0; i < modeArr.Count; i++) {
                        string mode = modeArr[i].Value;
                    }
                }
            }

           
        }

        // CurUserPlayMode falls back to SOC for a missing or unknown stored value, so with no
        // saved mode the Social button is the one enabled.
        if (UserProperty.CurUserPlayMode == UserPlayMode.RMG) {
            if (realBtn != null) {
                realBtn.isEnabled = true;
            }
            if (realSelectionSprite != null) {
                realSelectionSprite.SetActive(true);
            }
        } else if (UserProperty.CurUserPlayMode == UserPlayMode.FAN) {
            if (fanBtn != null) {
                fanBtn.isEnabled = true;
            }
            if (fanSelectionSprite != null) {
                fanSelectionSprite.SetActive(true);
            }
        } else if (UserProperty.CurUserPlayMode == UserPlayMode.SOC) {
            if (socBtn != null) {
                socBtn.isEnabled = true;
            }
            if (socSelectionSprite != null) {
                socSelectionSprite.SetActive(true);
            }
        }
    }

    #endregion

    #region Socket Communication

    private void ManageSFSEvents(BaseEvent evt) {

    }

    #endregion

    #region UI button callbacks


    /// <summary>
    /// Change to Real play mode
    /// </summary>
    public void ChangeRealPlayMode() {
        // The enum name, such as "RMG", is the mode string stored and compared elsewhere; the
        // second argument only picks the alert text and sprite.
        CommonForPlayMode(UserPlayMode.RMG.ToString(), "Real");
    }

    /// <summary>
    /// Change to Fantasy play mode
    /// </summary>
    public void ChangeFantasyPlayMode() {
        CommonForPlayMode(UserPlayMode.FAN.ToString(), "Fantasy");
    }

    /// <summary>
    /// Change to Social play mode
    /// </summary>
    public void ChangeSocialPlayMode() {
        CommonForPlayMode(UserPlayMode.SOC.ToString(), "Social");
    }

    private void CommonForPlayMode(String mode, String modeStr) {
        selectedMode = mode;

        // Without a USER_PLAY_MODE key no current mode is assumed, so even a Social choice goes on
        // to a request.
        if (PlayerPrefs.HasKey("USER_PLAY_MODE")) {
            string currMode = UserProperty.CurUserPlayMode.ToString();

            // Re-selecting the current mode, for example Fantasy while FAN is stored, alerts,
            // re-marks that mode's sprite and returns without a request.
            if (currMode.Equals(mode)) {

                AlertDialogInfo temp = AlertDialogInfo.GetSimpleAlertDialog("You are already in "+modeStr+" mode !");
                AlertDialog.Create(temp);

                CommonDeactiveSelectionSprite();

                //re select which is not changed
                switch (modeStr) {
                    case "Real":
                        if (realSelectionSprite != null)
                            realSelectionSprite.SetActive(true);
                        break;
                    case "Fantasy":
                        if (fanSelectionSprite != null)
                            fanSelectionSprite.SetActive(true);
                        break;
                    case "Social":
                        if (socSelectionSprite != null)
                            socSelectionSprite.SetActive(true);
                        break;
                }

                // This path does not show the status dialog itself; the call closes any that is
                // already open.
                StatusDialog.Hide();
                return;
            }
        }

        // Fantasy needs location data first: the status dialog stays up while waiting, and
        // GpsListner either continues or hides it.
        if (mode.Equals(UserPlayMode.FAN.ToString())) {
            StatusDialog.Show(null, null, LabelCasing.None, LabelCasing.None);
            LocationManager.Instance.GetLocationData(GpsListner);
        } else {
            SetModeSwitchRequest();
        }
    }

    private void GpsListner(GPS gpsData) {
        // A null fix cancels the switch; only the dialog is hidden and selectedMode keeps its
        // value.
        if (gpsData != null) {
            SetModeSwitchRequest();
        } else {
            StatusDialog.Hide();
        }
    }

    public void SetModeSwitchRequest() {
        // Nothing is sent until a mode button has set selectedMode.
        if (!String.IsNullOrEmpty(selectedMode)) {
            //set game play mode in the casino slot
            StatusDialog.Show(null, null, LabelCasing.None, LabelCasing.None);
            // The reply goes to ChangePlayModeListener, which hides the status dialog.
            GarsaVik.Auth.Request.SendAuthRequest.ChangePlayMode(selectedMode, ChangePlayModeListener);
        }
    }
    #endregion

    #region helper method

    private void CommonDeactiveSelectionSprite() { 
        if (realSelectionSprite != null) {
            realSelectionSprite.SetActive(false);
        }
        if (fanSelectionSprite != null) {
            fanSelectionSprite.SetActive(false);
        }
        if (socSelectionSprite != null) {
            socSelectionSprite.SetActive(false);
        }
    }

    void ChangePlayModeListener(HTTPResponse response) {
        //handle response here
        switch (response.responseStatus) {
            case ResponseStatus.Success:
                AutheticationResponse authRes = AutheticationResponse.ToJson(response.responseData);
                // Success needs a parsed response, a non-empty token and no access error message;
                // the token is then saved under SESID before the modes are redrawn.
                if (authRes != null && authRes.SessionInfo.GarsaVikToken != null && authRes.SessionInfo.GarsaVikToken.Length > 0 && string.IsNullOrEmpty(authRes.SessionInfo.UserAccess.ErrorMsg)) {
                    PlayerPrefs.SetString("SESID", authRes.SessionInfo.GarsaVikToken);
                    PlayerPrefs.Save();
                    ShowPlayModes();

                    // A server-supplied message is used as a localisation key; otherwise Fantasy
                    // and Social get fixed localised texts, and Real gets no alert.
                    if ((authRes.SessionInfo.UserAccess.UserAccOrPlayMode != null) && (!string.IsNullOrEmpty(authRes.SessionInfo.UserAccess.UserAccOrPlayMode.Message))) {
                        SetAlertOnSucess(Localization.Get(authRes.SessionInfo.UserAccess.UserAccOrPlayMode.Message));
                    } else {
                        if (UserProperty.CurUserPlayMode == UserPlayMode.RMG) {
                        } else if (UserProperty.CurUserPlayMode == UserPlayMode.FAN) {
                            SetAlertOnSucess(Localization.Get("YOUR_IN_FANTASY_MODE_ALERT"));
                        } else if (UserProperty.CurUserPlayMode == UserPlayMode.SOC) {
                            SetAlertOnSucess(Localization.Get("PLAYMODE_SOCIAL_DESC"));
                        }
                    }
                } else if (authRes != null && !string.IsNullOrEmpty(authRes.SessionInfo.UserAccess.ErrorMsg)) {
                    // An access error shows the server's text with a single OK action tagged
                    // LOGIN, passed to the shared alert action listener.
                    AlertDialogAction actionOk = new AlertDialogAction(AlertButton.OK, "LOGIN");
                    AlertDialogInfo alertDialogInfo = AlertDialogInfo.GetSimpleAlertWithActions(authRes.SessionInfo.UserAccess.ErrorMsg, new List<AlertDialogAction> {
                        actionOk
                    }, GarsaVikNetworkManager.AlertDialogActionListener);                    
                    AlertDialog.Create(alertDialogInfo);
                }
                break;
            // Fail and ServerError show the server's alert if there is one; the stored mode and
            // sprites stay as they were.
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {
                    AlertDialog.Create(response.alertinfo);
                }
                break;
        }

        // Reached for every status, closing the dialog opened by SetModeSwitchRequest or the
        // Fantasy path.
        StatusDialog.Hide();

    }

    private void SetAlertOnSucess(String pMsg) {
        // The OK action is tagged LOBBY, and the shared alert listener receives that tag when it
        // is pressed.
        AlertDialogAction ok = new AlertDialogAction(AlertButton.OK, "LOBBY");
        AlertDialogInfo temp = AlertDialogInfo.GetSimpleAlertWithActions(pMsg, new List<AlertDialogAction> {
            ok,
			}, GarsaVikNetworkManager.AlertDialogActionListener);
        AlertDialog.Create(temp);
    }

    private void LocationUpdateListener(HTTPResponse response) {
        switch (response.responseStatus) {
            case ResponseStatus.Success:
                break;
            case ResponseStatus.Fail:
            case ResponseStatus.ServerError:
                if (response.alertinfo != null) {
                    AlertDialog.Create(response.alertinfo);
                }
                break;
        }
        StatusDialog.Hide();
    }

    /// <summary>
    /// deinit class
    /// </summary>
    private void DeInit() {
        mInstance = null;
        // Removes the listeners from the cached location manager and the view controller so no
        // callbacks reach a destroyed object.
        if (locationManager != null) {
            locationManager.RemoveGameModeUpdateListener(LocationUpdateListener);
        }
        ViewController.pInstance.RemoveViewUpdateListner(OnViewUpdateListner);
    }

    void OnDestroy() {
        DeInit();
    }

    #endregion
	
	

}
