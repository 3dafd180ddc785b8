/*
 * One page of bonus picks for a band. It reads the band, the click handler and its position from
 * the data list. It fills the team header and a page caption, then passes each spotlight to its
 * spotlight item.
 */
using UnityEngine;
using SimpleJSON;
using GarsaVik.HTTPService;
using GarsaVik.GamePlay;
using System.Net.Sockets;
using GarsaVik.Asset;

public class SpotLightBettingPage : AssetParser {

    public TeamHeaderItem _TeamDetails;
    public SpotLightItem _SpotLightItem;
    public UILabel _PageInfoText;

    private SpotLightBand mSlb;

    private ISpotLightItemClickHandler mHandler;
    int mTotalItems;

    /// <summary>
    /// -1 means no page index has been received yet.
    /// </summary>
    int mIndex = -1;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) {
    }

    public override void SetAsset<T>(T target, params object[] dataList) {
        if (dataList != null) {
            for (int i = 0; i < dataList.Length; i++) {

                object obj = dataList[i];

                if (obj == null) {
                    continue;
                }

                if (obj is SpotLightBand) {
                    mSlb = obj as SpotLightBand;
                }

                if (obj is ISpotLightItemClickHandler) {
                    mHandler = obj as ISpotLightItemClickHandler;
                }

                // The first int becomes the page index, and every int is also written to the
                // total. With the elements (2, 5) the index is 2 and the total is 5; the index
                // does not change on later calls.
                if (obj is int && mIndex == -1) {
                    mIndex = (int)obj;
                }

                if (obj is int) {
                    mTotalItems = (int)obj;
                }
            }
        }
        if (mSlb != null && mSlb.SpotlightsArray != null && mSlb.SpotlightsArray.Count > 0) {
            if (_TeamDetails != null) {
                _TeamDetails.SetAsset(this, mSlb);
            }

            if (_PageInfoText != null) {
                // With index 2 and total 5 the caption reads "Bonus Picks 3 of 5", since the index
                // counts from zero.
                _PageInfoText.text = "[FFB500FF]FREE! [FFFFFF]Bonus Picks " + (mIndex + 1) + " of " + mTotalItems;
            }

            // Every spotlight goes to the same SpotLightItem, so after the loop it holds the last
            // one in the array.
            foreach (SpotLight spotlight in mSlb.SpotlightsArray) {
                // Nothing is passed on until a handler and an index have arrived.
                if (_SpotLightItem != null && mHandler != null && mIndex >= 0) {
                    _SpotLightItem.SetAsset(this, spotlight, mHandler, mIndex);
                }
            }
        }
    }

    public override void Reset() {
    }

    public override void DeInit() {
    }

    public void OnInfoButtonClick()
    {
        if (mHandler != null){
            mHandler.OnInfoButtonClick();
        }
    }
}
