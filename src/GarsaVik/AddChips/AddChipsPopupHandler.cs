/*
 * Builds the add-chips popup. SetAsset shows the chip balance and creates one package prefab under
 * the grid for each entry of the response's addChipList. Each package gets the same handler, its
 * own package entry and its index. Close and buy-chips clicks are forwarded to the handler; close
 * also destroys the popup, while buy chips leaves it open.
 */
using System;
using GarsaVik;
using GarsaVik.AddChips;
using GarsaVik.Asset;
using UnityEngine;

namespace GarsaVik.AddChips
{
	public class AddChipsPopupHandler : AssetParser
    {
        [Header("Popup UI Components")]
        public UILabel _chipBalanceLbl;
        public UIButton _closeBtn;
        public UIButton _buyChipsBtn;
        
        [Header("Package Components")]
        public UIGrid _packageGrid;
        public GameObject _packagePrefab;

        #region Private Variables
        private IAddChipsPopupHandler handler;
        #endregion Private Variables

        #region Parsing
		public override void SetAsset<T>(T target, params object[] dataList)
        {
            if (target == null || !(target is IAddChipsPopupHandler))
                throw new System.InvalidCastException();

            handler = target as IAddChipsPopupHandler;

            // A null or empty dataList leaves the labels and grid untouched.
            if(dataList != null && dataList.Length > 0)
            {
                // The first entry must be exactly an AddChipsResponse; any other value leaves the
                // popup unfilled without an error.
                if (dataList[0] != null && dataList[0].GetType().Equals(typeof(AddChipsResponse)))
                {
                    AddChipsResponse response = dataList[0] as AddChipsResponse;

                    if(_chipBalanceLbl != null)
                    {
                        _chipBalanceLbl.text = JalvabexUtils.ConvertWesternFormat(response.totalChips);
                    }
                    else
                    {
                        JalvabexUtils.Log("Reference missing in _chipBalanceLbl", 300);
                    }
                    
                    if (_packageGrid != null && _packagePrefab != null)
                    {
                        // Packages are added in list order, so the i-th package receives index i,
                        // which also picks its coin sprite; an empty list adds nothing.
                        int packageCount = response.addChipList.Count;
                        for (int i = 0; i < packageCount; i++)
                        {
                            GameObject package = NGUITools.AddChild(_packageGrid.gameObject, _packagePrefab);
                            if (package != null)
                            {
                                AddChipsPackageHandler packageHandler = package.GetComponent<AddChipsPackageHandler>();
                                if (packageHandler != null)
                                {
                                    // The handler this popup received is passed on, so package
                                    // clicks reach it directly rather than through this popup.
                                    packageHandler.SetAsset<IAddChipsPopupHandler>(handler, response.addChipList[i], i);
                                }
                            }
                        }
                    }
                    else
                    {
                        JalvabexUtils.Log("Reference missing in _packageGrid, _packagePrefab", 300);
                    }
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
            // After DeInit both click callbacks skip the handler; close still destroys the popup.
            handler = null;
        }
        #endregion Parsing

        #region Callback
        public void OnClickClose()
        {
            if(handler != null)
            {
                handler.OnClosePopup();
            }

            NGUITools.Destroy(gameObject);
        }

        public void OnClickBuyChips()
        {
            if(handler != null)
            {
                handler.OnClickBuyChips();
            }
        }
        #endregion Callback
    }
}
