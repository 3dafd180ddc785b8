/*
 * One answer option of a spotlight pick. It takes its spotlight id, pick data, toggle group and
 * click handler from a loosely typed list. It reports the pick to the handler when it is toggled
 * on or its button is pressed.
 */
using UnityEngine;
using GarsaVik.GamePlay;
using GarsaVik.Asset;

public class SPLOptionItem : AssetParser {

    public UILabel _PaysText;
    public UILabel _OptionText;
    public GameObject _CoinSprite;
    public UIToggle _ToggleItem;
    public UIButton _Button;

    private PickInfo mPickInfo;
    public PickInfo PickInformation {
        get {
            return mPickInfo;
        }
        set {
            mPickInfo = value;
        }
    }

    
    private PickItem mPickItem;

    private ISpotLightItemClickHandler handler;
    private string mSpotLightId;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) {
    }

    /// <summary>
    /// Each element is matched by its runtime type, so order does not matter and a later element of
    /// the same type replaces an earlier one; nulls are skipped.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (dataList != null)
        {
            for (int i = 0; i < dataList.Length; i++)
            {

                object obj = dataList[i];

                if (obj == null)
                {
                    continue;
                }

                if (obj is string)
                {
                    mSpotLightId = (string)obj;
                }

                if (obj is PickInfo)
                {
                    PickInformation = obj as PickInfo;
                    // Only the first entry of the pick info's list is shown and reported on click.
                    mPickItem = PickInformation.pi[0];
                    _PaysText.text = mPickItem.Desc;
                    _OptionText.text = mPickItem.Ptdesc;
                    transform.name = mPickItem.Ptdesc; 
                }

                // The int becomes the toggle group, so options given the same number switch each
                // other off.
                if (obj is int && _ToggleItem !=null)
                {
                    _ToggleItem.group = (int)obj;
                }


                if (obj is ISpotLightItemClickHandler)
                {
                    handler = obj as ISpotLightItemClickHandler;
                }
            }
        }

        // Runs after the loop, so the button gets the id from whichever position the string had.
        if (_Button != null){
            _Button.SetButtonInfo(mSpotLightId);
        }

    }

    public override void Reset()
    {
    }

    public override void DeInit()
    {
    }

    public void OnOptionItemClick(UIToggle toggle) {
        Debug.Log("state Change : " + toggle.value);

        // Only a switch to on is reported; the option turned off by its group stays silent.
        if (handler != null && toggle.value == true && mPickItem != null){
            handler.OnSpotLightItemClick(mSpotLightId, mPickItem);
        }

    }


    /// <summary>
    /// The button reports the pick on every press, without the toggle check.
    /// </summary>
    public void OnButtonClick(){

        if (handler != null && mPickItem != null){
            handler.OnSpotLightItemClick(mSpotLightId, mPickItem);
        }

    }
}
