/*
 * Soccer variant of the player recap. JsonUtility parses each server reply into
 * PlayerRecapResponse, and the pagination handler is initialised on the first reply and updated on
 * later ones. Each recap item is stored at consecutive indices starting from the reply's
 * FromIndex. Close hands control back to the menu that the base class stored.
 */
using System;
using SimpleJSON;
using GarsaVik.Pagination;
using UnityEngine;


using GarsaVik.HTTPService;
using GarsaVik.Notifications;

		/** 
	 * SoccerPlayerRecap
	 * @description FeatureGame
	 */
		public class SoccerPlayerRecap:AbstractPlayerRecap
		{
		/** 
	 * Refresh
	 * @description FeatureGame
	 */
				protected override void Refresh ()
				{
			
				}
	
				/** 
	 * Close
	 * @description FeatureGame
	 */
				public override void Close ()
				{
						// target is set only by the first RequestPlayerRecapItems overload, so
						// Close depends on that call having run.
						target.ClosePlayerRecap ();
				}
	
				/** 
	 * ParserRecapResponse
	 * @description FeatureGame
	 */
				protected override void ParserRecapResponse (string aData)
				{
						PageData pagedata = new PageData (aData);
						PlayerRecapResponse participants = null;
						
						try {						
								
								participants = JsonUtility.FromJson<PlayerRecapResponse> (aData);
						} catch (Exception e) {
								JalvabexUtils.Log ("JSON Parsing Failed : " + e.Message + "\nContent : " + aData, 300);
								
								// On a parse failure the pagination busy flag is cleared.
								pagination.SetBusy (false);
								return;
						}		
						if (!pagination.IsIniated) {
								pagination.Init (this, pagedata);
								
						} else {
								pagination.UpdatePageData (pagedata);
						}
						
						// Indices follow the page the reply describes: FromIndex 11 with three
						// items fills slots 11, 12 and 13.
						int cnt = pagedata.FromIndex;
						foreach (PlayerRecapItem item in participants.Soccerrecap) {
					
								pagination.SetDataAt (cnt, -1, item);
								cnt++;
						}		
						// The busy flag is cleared only after every item is stored, matching the
						// early clear on parse failure.
						pagination.SetBusy (false);
				}
		}
