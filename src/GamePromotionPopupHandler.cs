/*
 * Writes a marketing notification into the object tagged PromotionPopup: title, body and ribbon
 * labels by tag, and a promotion image loaded through the resource manager into a tagged sprite.
 * The popup found by tag need not be this object, while OnClickClosePopup destroys this
 * component's own GameObject.
 */
using GarsaVik.AssetBundleManagment.ResourceManagment;
using GarsaVik.GamePlay;

using System;

using UnityEngine;

public class GamePromotionPopupHandler : MonoBehaviour {

	/**
	 * Display the promotion/marketting message 
	 */

	// Use this for initialization
	void Start () {
		
	}
	
	void Awake(){
	}

	void SetMarketingMessaage(GameNotifications gn){
        if (gn != null)
        {
            // The title is always written, even when null; the body and ribbon only replace label
            // text when present.
            string header = gn.Header;
            string msg = gn.Msg;
            string ribbonTxt = gn.RibbonTxt;

            GameObject popup = PickitUtils.GoWithTag("PromotionPopup");
            if (popup != null)
            {

                Component[] uiLabels = popup.GetComponentsInChildren<UILabel>();
                // Passing true includes inactive sprites, so a hidden image slot is still filled;
                // labels are searched without that flag, so only active ones are updated.
                Component[] uiSprites = popup.GetComponentsInChildren<UI2DSprite>(true);

                if (uiLabels != null && uiLabels.Length > 0)
                {
                    foreach (Component label in uiLabels)
                    {
                        if (label.CompareTag("PopupTitle"))
                        {
                            ((UILabel)label).text = header;
                        }
                        else if (label.CompareTag("PopupBody"))
                        {
                            if (msg != null)
                            {
                                ((UILabel)label).text = msg;
                            }
                        }
                        else if (label.CompareTag("PromotionPopupRibbonTxt"))
                        {
                            if (ribbonTxt != null)
                            {
                                ((UILabel)label).text = ribbonTxt;
                            }
                        }
                    }
                }
                if (uiSprites != null && uiSprites.Length > 0)
                {
                    foreach (Component component in uiSprites)
                    {
                        if (component.CompareTag("PromotionPopupSprt"))
                        {
                            if (gn.PromotionImg != null)
                            {
                                try
                                {
                                    // A result that is not a Texture2D becomes null through as and
                                    // is skipped; the sprite covers the whole texture, with its
                                    // pivot at the bottom-left corner.
                                    Texture2D t = GarsaVikResourceManager.Load(gn.PromotionImg) as Texture2D;

                                    if (t != null)
                                    {
                                        ((UI2DSprite)component).sprite2D = Sprite.Create(t, new Rect(0, 0, t.width, t.height), Vector2.zero);
                                    }
                                }
                                catch (NullReferenceException nullReference)
                                {
                                    // A NullReferenceException while loading or building the
                                    // sprite is logged, and the popup stays without an image.
                                    PickitUtils.Log(nullReference.Message,300);
                                }

                            }
                        }
                    }
                }
            }
        }

    }

    public void OnClickClosePopup()
    {
        DestroyImmediate(this.gameObject);
    }
}
