/*
 * A spotlight question row. It takes the spotlight, the click handler and a group index from a
 * data list, then writes the spotlight name and gives each option its pick info.
 */
using UnityEngine;
using SimpleJSON;
using GarsaVik.HTTPService;
using GarsaVik.GamePlay;
using System.Net.Sockets;
using GarsaVik.Asset;

public class SpotLightItem : AssetParser {

    public UILabel _PickName;
    public SPLOptionItem[] _Options;

    private SpotLight mSpotLight;
    private ISpotLightItemClickHandler handler;

    private int mGroupIndex;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) {
    
    }

    public override void SetAsset<T>(T target, params object[] dataList) {

        if (dataList != null) {
            for (int i = 0; i < dataList.Length; i++) {

                object obj = dataList[i];

                if (obj == null) {
                    continue;
                }

                if (obj is SpotLight) {
                    mSpotLight = obj as SpotLight;
                }

                // The group index is passed to every option as its toggle group, so the options on
                // one page act as one radio set.
                if (obj is int) {
                    mGroupIndex = (int)obj;
                }
                                       
                if (obj is ISpotLightItemClickHandler) {
                    handler = obj as ISpotLightItemClickHandler;
                }
            }
        }

        // Options are only filled once both the spotlight and the handler are known.
        if (mSpotLight != null && handler != null) {
        FillOptions();
        }

    }

    public override void Reset() {
    }

    public override void DeInit() {
    }

    private void FillOptions() {
        // Without a name label, the options are not filled either.
        if (_PickName != null) {
            _PickName.text = mSpotLight.Name;


            // One option per pick info, so _Options must hold at least as many entries as
            // PickInfoList.
            for (int i = 0; i < mSpotLight.PickInfoList.Count; i++) {
                _Options[i].SetAsset(this, mSpotLight.Slpid, mSpotLight.PickInfoList[i], handler, mGroupIndex);
            }
        }
    }
}
