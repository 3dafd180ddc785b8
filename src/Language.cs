/*
 * Drives a language picker in which each toggle item carries a language code and an index, and the
 * matching selectionGo entry is its check mark. SetLanguage stores the tapped item and sends a
 * settings request. On success, LanguageListener caches any lobby menu data that came back and
 * then calls ChangeLanguage, which switches Localization.language and moves the check mark. The
 * name label is refreshed from Localization.language at Start and after each switch.
 */
using UnityEngine;


public class Language : MonoBehaviour {
	/// <summary>
	/// Indexed alongside languageList in Start, and by each item's IntValue in ChangeLanguage; null
	/// slots are skipped.
	/// </summary>
	public GameObject[] selectionGo = new GameObject[10];
	public UIToggleItem[] languageList = new UIToggleItem[10];

    private UILabel mselectedLanguageTxt;

    /// <summary>
    /// Write-only from outside; SetLanguagename reads it through the private getter and does
    /// nothing while it is null.
    /// </summary>
    public UILabel selectedLanguageTxt {
        private get {
            return mselectedLanguageTxt;
        }
        set {
            mselectedLanguageTxt = value;
        }
    }

	void Start () 
	{
		SetLanguagename();
		// The bound is languageList.Length, but selectionGo is indexed by the same i, so
		// selectionGo must be at least as long.
		for(int i = 0; i < languageList.Length; i++ )
		{
			if ( selectionGo[i] != null )
			{
				if ( languageList[i]._ThisData.StringValue == Localization.language )
				{
					selectionGo[i].SetActive(true);	
				}
				else
				{
					selectionGo[i].SetActive(false);
				}
			}
		}
	}


	/// <summary>
	/// Set by SetLanguage so the response callback can apply the same choice.
	/// </summary>
	UIToggleItem language_Item; 
	public void ChangeLanguage( UIToggleItem count )
	{	
		// Reads the stored item, not the argument; CHOOSEN_LANGUAGE changes the language only for
		// a known code.
		UserProperty.CHOOSEN_LANGUAGE = language_Item._ThisData.StringValue;
		for(int i = 0; i < selectionGo.Length; i++ )
		{
			if ( selectionGo[i] != null )
			{
				// The item's IntValue picks its slot: for IntValue 2, slot 2 is shown and the rest
				// hidden. The language is applied inside the loop, so an IntValue with no non-null
				// slot leaves it unchanged.
				if ( count._ThisData.IntValue == i )
				{	
					Localization.language = count._ThisData.StringValue;
					SetLanguagename();
					selectionGo[i].SetActive(true);		
				}
				else
				{
					selectionGo[i].SetActive(false);
				}
			}
		}		
	}


    /// <summary>
    /// Set selected Language name
    /// </summary>
    private void SetLanguagename() {

        if (selectedLanguageTxt != null) {
            // Only the English and Italian codes are mapped; any other code leaves the label text
            // as it was.
            if (Localization.language == Constants.ENGLISH_LANGUAGE_CODE) {
                selectedLanguageTxt.text = Constants.ENGLISH_LANGUAGE;
            } else if (Localization.language == Constants.ITALIAN_LANGUAGE_CODE) {
                selectedLanguageTxt.text = Constants.ITALIAN_LANGUAGE; 
            } 
        }

    }


    public void SetLanguage(UIToggleItem count) {
	    language_Item = count;
        GarsaVik.SettingsMenuLinks.SettingsRequest.SettingReqParameter requestParameter;
        requestParameter.type = GarsaVik.SettingsMenuLinks.SettingsRequest.RequestParameterType.Language;
        requestParameter.value = count._ThisData.StringValue;
        var setSettingsRequest = GarsaVik.SettingsMenuLinks.SettingsRequest.CreateSetUserSettingsRequest(requestParameter, LanguageListener);
        setSettingsRequest.SendReq();
	}


    private void LanguageListener(HTTPResponse response) {
        //handle response here
        switch (response.responseStatus) {
            case ResponseStatus.Success:

                // Lobby data is replaced only when the reply has a non-empty ld.menu; the whole ld
                // node is then stored as JSON text.
                SimpleJSON.JSONNode node1 = SimpleJSON.JSONNode.Parse(response.responseData);
                if(node1 != null && node1.Count > 0 ) {
                    if(node1["ld"] != null) {
                        SimpleJSON.JSONNode subNode = node1["ld"];
                        SimpleJSON.JSONNode menuNode = node1["ld"]["menu"];
                        if(menuNode != null
                            && menuNode.Count > 0) {
                            SFSAbstract.SFSManager.LobbyData = subNode.ToString();
                        }
                    }
                }
                // The language changes locally only after the server accepts it; Fail and
                // ServerError keep the current one.
                ChangeLanguage(language_Item);
                break;
            case ResponseStatus.Fail:
                break;
            case ResponseStatus.ServerError:
                if(response.alertinfo != null) {
                    GarsaVik.Notifications.AlertDialog.Create(response.alertinfo);
                }
                break;
        }

        StatusDialog.Hide();
    }


}
