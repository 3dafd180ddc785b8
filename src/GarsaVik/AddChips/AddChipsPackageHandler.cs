/*
 * Fills one add-chips package button: the rebuy count, its singular or plural label, the chip
 * cost, the button's enabled state and a coin sprite chosen by position. SetAsset expects the
 * popup handler as target and a two-item dataList: the AddChipsPackage and an int index, as
 * AddChipsPopupHandler passes them. OnClickPackage hands the stored package back to the handler
 * until DeInit clears it. SetData only logs a notice.
 */
using System;
using GarsaVik;
using GarsaVik.AddChips;
using GarsaVik.Asset;
using UnityEngine;

namespace GarsaVik.AddChips
{
    public class AddChipsPackageHandler : AssetParser
    {
        [Header("Package UI Components")]
        public UILabel _rebuyCountLbl;
        public UILabel _rebuyLbl;
        public UILabel _chipsCostLbl;
        public UI2DSprite _coinSprite;
        public UIButton _packageBtn;
        public Sprite[] _packageSpriteList;

        #region Private Variable
        private IAddChipsPopupHandler handler;
        private AddChipsPackage package;
        #endregion Private Variable

        #region Parsing
        public override void SetAsset<T>(T target, params object[] dataList)
        {
            // A target that is not an IAddChipsPopupHandler throws InvalidCastException before
            // anything is stored.
            if (target == null || !(target is IAddChipsPopupHandler))
                throw new System.InvalidCastException();
            
            handler = target as IAddChipsPopupHandler;

            // With fewer than two entries nothing is drawn; the type checks use exact GetType
            // equality, so a subclass of AddChipsPackage or a non-int index is ignored.
            if(dataList.Length > 1)
            {
                if(dataList[0] != null && dataList[0].GetType().Equals(typeof(AddChipsPackage)))
                {
                    package = dataList[0] as AddChipsPackage;
                    int count = 0;
                    if(_rebuyCountLbl != null)
                    {
                        // count stays 0 when the text is not a number. For example, "3" shows 3
                        // with the plural label; "-1" shows the localized FULL text and, since -1
                        // is at most 1, the singular label; "abc" is shown as is with the singular
                        // label.
                        if(Int32.TryParse(package.addChipCount, out count))
                        {
                            if(count < 0)
                            {
                                _rebuyCountLbl.text = Localization.Get("ADDCHIPS_POPUP_LABEL_FULL");
                            }
                            else
                            {
                                _rebuyCountLbl.text = package.addChipCount.ToString();
                            }                 
                        }
                        else
                        {
                            _rebuyCountLbl.text = package.addChipCount;
                        }
                    }
                    else
                    {
                        JalvabexUtils.Log("Reference missing in _rebuyCountLbl", 300);
                    }

                    if(_rebuyLbl != null)
                    {
                        _rebuyLbl.text = count <= 1 ? Localization.Get("ADDCHIPS_POPUP_LABEL_REBUY") : Localization.Get("ADDCHIPS_POPUP_LABEL_REBUYS");
                    }
                    else
                    {
                        JalvabexUtils.Log("Reference missing in _rebuyLbl", 300);
                    }

                    if(_chipsCostLbl != null)
                    {
                        _chipsCostLbl.text = JalvabexUtils.ConvertLargeNumberToMetrics(package.chipValue);
                    }
                    else
                    {
                        JalvabexUtils.Log("Reference missing in _chipsCostLbl", 300);
                    }

                    if(_packageBtn != null)
                    {
                        _packageBtn.isEnabled = package.Status;
                    }
                    else
                    {
                        JalvabexUtils.Log("Reference missing in _chipsCostLbl", 300);
                    }
                }

                if(_coinSprite != null)
                {
                    if(dataList[1] != null && dataList[1].GetType().Equals(typeof(int)) && _coinSprite != null && _packageSpriteList.Length > 0)
                    {
                        int idx = (int)dataList[1];
                        // An index beyond the sprite list keeps the current sprite: with three
                        // sprites, an index of 3 or more changes nothing.
                        if(_packageSpriteList.Length > idx)
                        {
                            _coinSprite.sprite2D = _packageSpriteList[idx];
                        }
                        
                    }
                }
                else
                {
                    JalvabexUtils.Log("Reference missing in _coinSprite", 300);
                }
            }
        }

        public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
        {
            JalvabexUtils.Log("/!\\ Please use SetAsset instead of SetData.", 300);
        }

        public override void Reset()
        {

        }

        public override void DeInit() 
        {            
            // Clearing the handler turns OnClickPackage into a no-op.
            handler = null;
        }
        #endregion Parsing

        #region Callback
        public void OnClickPackage()
        {
            if(handler != null)
            {
                handler.OnClickPackage(package);
            }
        }
        #endregion Callback
    }
}
