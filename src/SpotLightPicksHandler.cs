/*
 * Builds the paged spotlight view: one betting page and one indicator dot per band, plus an extra
 * leading dot. Only the first page is visible.
 */
using SimpleJSON;
using GarsaVik.HTTPService;
using GarsaVik.GamePlay;
using System.Net.Sockets;
using UnityEngine;
using System;


public class SpotLightPicksHandler : AbstractSpotLightPicks{
	
    public override void FillSpotLightPicks (GetSpotLightPicks data)
    {
        int count = 0;
        // This dot is added before the loop whether or not any bands arrived.
        GameObject parentPage = NGUITools.AddChild(_ParentPageGrid, _IndicatorPrefab);   // bugfix for code didnot start with 0
        IndicatorDots.Add(parentPage);
        
        if (data.SpotlightBandArray != null && data.SpotlightBandArray.Count > 0)
        {

            foreach (SpotLightBand item in data.SpotlightBandArray) {
                GameObject itemUI = NGUITools.AddChild(_ParentBettingPage, _BettingPagePrefab);
                // Passes the page's index and the band count so the page can show its position out
                // of the total.
                itemUI.GetComponent<SpotLightBettingPage>().SetAsset(this, item , this, count, data.SpotlightBandArray.Count);
                GameObject indicator = NGUITools.AddChild(_ParentPageGrid, _IndicatorPrefab);

                // Only the first page starts visible.
                if (count == 0)
                {
                    itemUI.SetActive(true);
                }
				else{
					itemUI.SetActive(false);
				}
                SpotLightBettingPages.Add(itemUI);
                IndicatorDots.Add(indicator);
                count++;
            }
            // With three bands there are three pages and four dots, and the leading dot at
            // position 0 is the one marked.
            IndicatorDots[0].GetComponent<PlayfieldTypePagination>().EnableIndication = true;  // bugfix for code didnot start with 0
            _ParentPageGrid.GetComponent<UIGrid>().Reposition();
        }
        // The status dialog is hidden whether or not any band arrived.
        StatusDialog.Hide();
    }
    
}
