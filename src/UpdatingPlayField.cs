using UnityEngine;
using GarsaVik.GamePlay;

public class UpdatingPlayField : MonoBehaviour {

	public UILabel _FieldTet;
	// Use this for initialization
	void Start () {
        // The comparison is case-sensitive and throws if CurrentSportName is null.
        if(UserProperty.CurrentSportName.Equals("FOOTBALL"))
        {
            _FieldTet.text = Localization.Get("COMMON_LABEL_UPDATE_LIVE_STATUS");//"Updating Live Status";
        }
        else
            _FieldTet.text = Localization.Get("COMMON_LABEL_UPDATE_PLAYERFIELD");//"Updating Playerfield";
	}
}
