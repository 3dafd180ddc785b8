/*
 * PlayerRecap
 * Parent class for Game Specific PlayerRecap.
 * @description FeatureGame
 */
using System;
using SimpleJSON;
using System.Collections.Generic;
using GarsaVik.Pagination;
using UnityEngine;


using GarsaVik.HTTPService;
using GarsaVik.Notifications;

		/// <summary>
		/// Fetches a paged player recap from the server and passes the raw reply to a subclass,
		/// which parses it, refreshes and closes.
		/// </summary>
		public abstract class AbstractPlayerRecap:MonoBehaviour
		{
				public PaginationHandler pagination;
				protected SoccerHamburgerMenu target;
				/// <summary>
				/// Set by the menu overload and read by every later page request, so the PageData
				/// overload relies on that call having run first.
				/// </summary>
				private string userGameId;

				
				protected abstract void ParserRecapResponse (string aData);
				protected abstract void Refresh ();

				/** 
	 * RequestPlayerRecapItems
	 * @description FeatureGame
	 */
				
				public virtual void RequestPlayerRecapItems (SoccerHamburgerMenu target,string pUserGameId)
				{
						this.target = target;
						PageData d = new PageData ();
						// The first page always spans indices 1 to 10.
						d.FromIndex = 1;
						d.ToIndex = 10;
						userGameId = pUserGameId;
						RequestPlayerRecapItems (d);
				}

				/** 
	 * RequestPlayerRecapItems
	 * @description FeatureGame
	 */
				
				public virtual void RequestPlayerRecapItems (PageData data)
				{
						UnityEngine.StatusDialog.Show();

						JSONNode tempData = SimpleJSON.JSONNode.Parse ("{}");
			
						// The session token is read from PlayerPrefs under "SESID" on every
						// request.
						tempData.Add ("garsaVikToken", PlayerPrefs.GetString ("SESID"));
						tempData.Add ("userGameId",userGameId);
						tempData.Add ("fromIndx", data.FromIndex.ToString ());
						// toIndx is sent three above ToIndex, so the first page (1 to 10) posts
						// fromIndx 1 and toIndx 13.
						tempData.Add ("toIndx", (data.ToIndex + 3).ToString ());
			
			
						HTTPRequest request = new HTTPRequest ();
						request.jsonData = tempData.ToString ();
						request.requestMethod = HTTPRequestMethod.GET_GAME_PLAY_RECAP;
						request.requestType = HTTPRequestType.POST;
						request.responseCB = PlayerRecapListener;
						HTTPManager.Instance.PostRequest (request);
				}
	
				/** 
	 * PlayerRecapListener
	 * @description FeatureGame
	 */
				
				protected virtual void PlayerRecapListener (HTTPResponse response)
				{
						switch (response.responseStatus) {
						case ResponseStatus.Success:
								{				
										ParserRecapResponse (response.responseData);
										break;
								}
						case ResponseStatus.Fail:
						case ResponseStatus.ServerError:
								{
										if (response.alertinfo != null) {
												// The alert's only button carries the command
												// "BACK". AlertDialogActionListener matches that
												// command and calls Close.
												AlertDialogAction action = new AlertDialogAction (AlertButton.OK, "BACK");
                                                AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(response.alertinfo.message.Value,new List<AlertDialogAction>{action},AlertDialogActionListener);
                                                GarsaVik.Notifications.AlertDialog.Create(alertInfo);
										}
										break;
								}
						}			
						// Runs after every outcome, including statuses the switch does not handle,
						// so the busy dialog shown by the request is always hidden.
						UnityEngine.StatusDialog.Hide();
				}
				
		/** 
	 * Close
	 * @description FeatureGame
	 */
				public abstract void Close ();
		/** 
	 * AlertDialogActionListener
	 * @description FeatureGame
	 */
				public void AlertDialogActionListener(AlertDialogInfo alertInfo) { 
					if (null != alertInfo && null != alertInfo.command && 0 < alertInfo.command.Length && "BACK".Equals(alertInfo.command)){ 
						Close ();
					}
				}

		}
