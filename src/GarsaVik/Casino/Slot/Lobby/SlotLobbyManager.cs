/*
 * Builds the slot lobby view. When the lobby view is requested, it shows the daily bonus, sends a
 * lobby request and reports the view as still loading. The response listener stores the parsed
 * data and updates the header's balance, level, name and loyalty tier. It then fills the lobby and
 * calls LodViewCompleted whether the request succeeded or failed. FillLobby clears old tiles, then
 * creates one grid tile per game and an extra featured tile for featured games. Each tile uses a
 * locally configured icon when one matches the game id, and otherwise an image URL built from the
 * response's base URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarsaVik.Asset;
using GarsaVik.Lobby;
using GarsaVik.NetworkServices;
using GarsaVik.Notifications;
using UnityEngine;
using GarsaVik.BonusRewardService;

namespace GarsaVik.Casino.Slot.Lobby {
		public class SlotLobbyManager : AbstractLobbyManager {
				[System.Serializable]
				public class LobbyComponents { 
						public UITable tableSlots;

						public UIGrid gridSlots;

						public GameObject prefabSlotGame;
			
						public UITable tableFeaturedGame;
			
						public GameObject prefabFeaturedGame;

						public UIButton leftChevron;
						public UIButton rightChevron;
						public UIPanel panel;

						public UIScrollView scrollView;

						public UIButton featureGamePlayNow;
				}

				[System.Serializable]
				public class LobbyDetail {
						public string gameId;
						public Sprite slotIcon;
				}

				public LobbyComponents _lobbyComponents;
				
				public SlotGameHeaderHandler _headerHandler;

				/// <summary>
				/// Per-game icons set in the inspector. FillLobby looks one up by exact,
				/// case-sensitive gameId match and passes its sprite instead of a downloadable
				/// image URL.
				/// </summary>
				public List <LobbyDetail> _lobbyDetails;

				/// <summary>
				/// Maps each game's index in the response's game list to the first UIWidget of its
				/// grid tile. It is cleared at the start of each fill, so keys run from 0 to
				/// count-1 with no gaps.
				/// </summary>
				public Dictionary<int, UIWidget> widgetDictionary = new Dictionary<int, UIWidget> ();



				public 
				override void OnClickBackListener ()
				{
					// Back from the lobby exits the application instead of navigating to another
					// view.
					JalvabexUtils.QuitApp();
				}		
			
				public
				override UpdateViewStatus UpdateView (ViewID view, object data = null)
				{	
						// Returning InComplete leaves the view loading until LoadViewListener
						// calls LodViewCompleted. Any other view id is answered with Failed and
						// sends no request.
						if (view == SylaTixtate.SlotLobby.SlotLobbyView) {
								//Display Daily Bonus Here
								BonusRewardManager.Instance.
								ShowDailyBonus ();
								CasinoSlotRequest.CreateSlotLobbyRequest (LoadViewListener).SendReq ();
								return UpdateViewStatus.InComplete;
						}
						return UpdateViewStatus.Failed;
				}

				public void LoadViewListener (HTTPResponse httpResponse)
				{
						switch (httpResponse.responseStatus) {
						case ResponseStatus.Success:
								CasinoSlotRequest.GetSlotLobbyResponse slotLobbyRes = CasinoSlotRequest.GetSlotLobbyResponse.Parse (httpResponse.responseData);
								if (slotLobbyRes != null) {
										SylaTixtate.SlotLobby.SetViewData (new object[]{slotLobbyRes});
										// The balance comes from UserProperty, not from the lobby
										// response itself.
										_headerHandler.ChipsBalance = UserProperty.ChipBalance;
										
										UserProperty.UserLevel = slotLobbyRes.SlotUserInfo;
										if (slotLobbyRes.SlotUserInfo != null) {
												// Level and percent are written only when non-empty,
												// so an empty value leaves the previous header text
												// in place.
												if (!string.IsNullOrEmpty (slotLobbyRes.SlotUserInfo.Level)) {
														_headerHandler._HeaderComponents._LevelSlider._level.text = "LEVEL " + slotLobbyRes.SlotUserInfo.Level;
												}	
												if (!string.IsNullOrEmpty (slotLobbyRes.SlotUserInfo.LevelPercent)) {
														_headerHandler.LevelPercent = slotLobbyRes.SlotUserInfo.LevelPercent;
												}	
												// The display name is wrapped at a width of 12
												// before being shown.
												_headerHandler.UserName = JalvabexUtils.WrapText (UserProperty.UserDisplayName, 12);
												if (!string.IsNullOrEmpty (slotLobbyRes.SlotUserInfo.LoyaltyTier)) {
														JalvabexUtils.Log (slotLobbyRes.SlotUserInfo.LoyaltyTier);
														// The tier label is only set when the _Vip component
														// exists. The tier image additionally needs both a
														// LoyaltyImg value and a _VipImg target.
														if (_headerHandler._HeaderComponents._Vip != null) {
																_headerHandler._HeaderComponents._LoyaltyTier.text = slotLobbyRes.SlotUserInfo.LoyaltyTier.ToUpper ();
																if (slotLobbyRes.SlotUserInfo.LoyaltyImg != null && _headerHandler._HeaderComponents._VipImg != null) {
																		_headerHandler._HeaderComponents._VipImg.SetAsset <SlotLobbyManager> (this, new object[] {
																				slotLobbyRes.SlotUserInfo.LoyaltyImg
																		});																
																}
														}
												}
										}

										// An empty game list leaves the current tiles untouched,
										// because FillLobby and its clean-up are not called.
										if (slotLobbyRes != null && slotLobbyRes.SltGames.Count > 0) {
												FillLobby <CasinoSlotRequest.GetSlotLobbyResponse> (slotLobbyRes);
										}
								}
								break;
							
						default:
								// Every non-success status shows the server's alert, when one is
								// present, wired to the network manager's shared action handler.
								if (httpResponse.alertinfo != null) {
										httpResponse.alertinfo.actionCB = GarsaVikNetworkManager.AlertDialogActionListener;
										AlertDialog.Create (httpResponse.alertinfo);
								}
								break;
						}
						// This runs after both branches, so the view load completes even on
						// failure or when parsing returns null.
						LodViewCompleted ();
				}
		
				public 
				override void FillLobby <T>(T lobbyData, params object[] dataList)
				{
						// Old tiles are destroyed before the type check, so a lobbyData of another
						// type still empties the lobby.
						CleanTables ();

						if (lobbyData != null && lobbyData is CasinoSlotRequest.GetSlotLobbyResponse) {
								CasinoSlotRequest.GetSlotLobbyResponse slotLobbyRes = lobbyData as CasinoSlotRequest.GetSlotLobbyResponse;
				
								// Cleared here because Dictionary.Add throws on a key that already
								// exists.
								widgetDictionary.Clear ();
								for (int i =0; i< slotLobbyRes.SltGames.Count; i++) {
						
										// A featured game gets a featured tile when that table is
										// assigned, and also falls through to a normal grid tile
										// below.
										if (slotLobbyRes.SltGames [i].IsFeatured) {
												if (_lobbyComponents.tableFeaturedGame != null) {
														GameObject prefab = NGUITools.AddChild (_lobbyComponents.tableFeaturedGame.gameObject, _lobbyComponents.prefabFeaturedGame);
														// Rewrites the featured content's URLs in place to
														// full URLs on the response object itself. For
														// example, ImgUrl "img/" plus "shot.png" gives
														// "img/shot.png".
														slotLobbyRes.SltGames [i].FgameContent.ScreenShotUrl = slotLobbyRes.ImgUrl + slotLobbyRes.SltGames [i].FgameContent.ScreenShotUrl;
														slotLobbyRes.SltGames [i].FgameContent.TitleUrl = slotLobbyRes.ImgUrl + slotLobbyRes.SltGames [i].FgameContent.TitleUrl;
														// Payload order for the featured tile: the game, its
														// full slot image URL, the featured content, and the
														// shared play-now button.
														prefab.GetComponentInChildren <AssetParser> ().SetAsset <SlotLobbyManager> (this, new object[] {
																slotLobbyRes.SltGames [i],
																slotLobbyRes.ImgUrl + slotLobbyRes.SltGames [i].SlotImage,
																slotLobbyRes.SltGames [i].FgameContent,
                                                                _lobbyComponents.featureGamePlayNow
														});
												}
										} 
										GameObject slotObj = NGUITools.AddChild (_lobbyComponents.gridSlots.gameObject, _lobbyComponents.prefabSlotGame);
										widgetDictionary.Add (i, slotObj.GetComponentInChildren <UIWidget> ());
										LobbyDetail lobbyDetail = _lobbyDetails.Find (x => x.gameId.Equals (slotLobbyRes.SltGames [i].GameId));
										// With no local icon the tile's AssetParser receives a
										// string URL as its second item; otherwise it receives the
										// Sprite.
										if (lobbyDetail == null) {
												slotObj.GetComponentInChildren <AssetParser> ().SetAsset <SlotLobbyManager> (this, new object[] {
														slotLobbyRes.SltGames [i],
														slotLobbyRes.ImgUrl + slotLobbyRes.SltGames [i].SlotImage
												});
										} else {
												slotObj.GetComponentInChildren <AssetParser> ().SetAsset <SlotLobbyManager> (this, new object[] {
														slotLobbyRes.SltGames [i],
														lobbyDetail.slotIcon
												});	
										}
								
								}

								if (_lobbyComponents.tableFeaturedGame != null) {
										_lobbyComponents.tableFeaturedGame.Reposition ();
								}
								_lobbyComponents.gridSlots.Reposition ();
								_lobbyComponents.scrollView.onDragFinished += UpdateChevrons;
								// Set only when the data was a lobby response, not when the type
								// check fails.
								IsLevelProcessed = true;
						}
				}
		
				/// <summary>
				/// Destroys every tile in the grid and, when assigned, in the featured table, then
				/// hides the status dialog.
				/// </summary>
				void CleanTables ()
				{
						List <Transform> childTransList = _lobbyComponents.gridSlots.GetChildList (); 
						List <Transform> childFeaturedTransList = _lobbyComponents.tableFeaturedGame != null ? _lobbyComponents.tableFeaturedGame.GetChildList () : null; 
						if (childTransList != null && childTransList.Count > 0) {
								foreach (Transform trans in childTransList) {
										NGUITools.Destroy (trans.gameObject);	
								}
						}

						if (childFeaturedTransList != null && childFeaturedTransList.Count > 0) {
								foreach (Transform trans in childFeaturedTransList) {
										NGUITools.Destroy (trans.gameObject);	
								}
						}

						StatusDialog.Hide ();
				}
				
				public 
				override void Init ()
				{

				}

		
				void UpdateChevrons ()
				{								
						UIWidget obj;
						widgetDictionary.TryGetValue (widgetDictionary.Count - 1, out obj);
			
						UIWidget objLeftmost;
						widgetDictionary.TryGetValue 
						(widgetDictionary.Keys.First (),out objLeftmost);
				}
		}		
}
