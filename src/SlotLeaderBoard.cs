/*
 * Drives a slot tournament leaderboard. GetTournamentStartDetails requests details for a game and
 * provider and remembers both, so retries and restarts repeat the same request.
 * FillTournamentDetails shows a running countdown for an active tournament, or a countdown to the
 * next one. When no time remains and the server sent a message, it shows that message and requests
 * again after a TimeOut. Broadcasts route tournament starts, leaderboard updates and tournament
 * ends into these methods. UpdateLeaderBoard reuses existing rows where it can, creating or
 * destroying rows to match the rank count.
 */
using GarsaVik;
using System;
using System.Collections;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.BroadcastService;
using GarsaVik.Casino.Slot;
using static GarsaVik.Notifications.Notification;
using GarsaVik.Tournament.LeaderBoard;
using SimpleJSON;
using UnityEngine;

		public class SlotLeaderBoard : GarsaVik.Tournament.LeaderBoard.AbstractLeaderBoard {

				[Serializable]
				public class SlotLeaderBoardControls {
						public UILabel lblTournamentName;
						public UILabel lblPrizePool;
						public GameObject parCurrentTournamentCountDownTimer;
						public CountDownTimer countDownTimer;
						public GameObject parNextTournamentCountDownTimer;

						public UILabel lblNoTournament;
						public CountDownTimer nextTournamentCountDownTimer;
						public GameObject spinnerGetTournament;
				}

				public SlotLeaderBoardControls _slotLeaderBoardControls;
				/// <summary>
				/// Passed to TimeOut before each retry request when no tournament is running and a
				/// message was sent.
				/// </summary>
				const int TOURNE_DATA_PING_INTERVAL = 40;
		
				private TournamentData mTournamentData;
				private TimeOut mTournamentDataPingTime;
		
				/// <summary>
				/// Created once under the leaderboard table and afterwards only moved to
				/// MiddleIndex on each update.
				/// </summary>
				private GameObject moneyLine;
		
				/// <summary>
				/// Kept from the last request so RetryGetTournament and NextTournamentStarted can
				/// repeat it. Both stay empty until the first call.
				/// </summary>
				private string mGameId = string.Empty;
				private string mProvider = string.Empty;

				public 
				override void Init ()
				{
					
				}

				public void GetTournamentStartDetails (string gameId, string provider)
				{
						// The spinner stays visible until the response listener hides it.
						if (_slotLeaderBoardControls.spinnerGetTournament != null) {
								_slotLeaderBoardControls.spinnerGetTournament.SetActive (true);
						}
						mGameId = gameId;
						mProvider = provider;
						CasinoSlotRequest.GetTournamentStartDetails (gameId, provider, GetTournamentStartDetailsListener).SendReq ();
				}
		
				public void GetTournamentStartDetailsListener (HTTPResponse response)
				{
						switch (response.responseStatus) {
						case ResponseStatus.Success:
								if (response.responseData != null) {
										TournamentData tournamentData = TournamentData.Parse (JSONNode.Parse (response.responseData));
										if (tournamentData != null) {
												FillTournamentDetails (tournamentData);
										}
								}
								break;
					
						case ResponseStatus.Fail:
								break;
					
						case ResponseStatus.ServerError:
								break;
						}
						// The spinner is hidden for every status. Fail, ServerError, null data and
						// a null parse result all leave the display unchanged.
						if (_slotLeaderBoardControls.spinnerGetTournament != null) {
								_slotLeaderBoardControls.spinnerGetTournament.SetActive (false);
						}
				}
		
				public void FillTournamentDetails (TournamentData tournamentData)
				{
						if (tournamentData != null) {
								mTournamentData = tournamentData;
								if (_slotLeaderBoardControls.lblTournamentName != null) {
										_slotLeaderBoardControls.lblTournamentName.text = tournamentData.TournamentName;	
								}
								// Hides any previous no-tournament message and next countdown
								// before choosing which state to show.
								DeInitNextTournamentDetails ();
								if (mTournamentData.IsActiveTournament) {
										if (_slotLeaderBoardControls.parCurrentTournamentCountDownTimer != null) {
												_slotLeaderBoardControls.parCurrentTournamentCountDownTimer.SetActive (true);	
										}
										if (_slotLeaderBoardControls.countDownTimer != null) {
												// When this countdown ends, CurrentTournamentExpired
												// switches to the pause countdown.
												_slotLeaderBoardControls.countDownTimer.SetTimer (mTournamentData.RemainingDuration, CurrentTournamentExpired, true);
										}
								} else {
										// For an inactive tournament, RemainingDuration is used as
										// the time until the next one starts.
										FillNextTournamentDetails (mTournamentData.RemainingDuration);
								}
								// Both conditions must hold. For example, RemainingDuration 0 with
								// a message starts the retry, while 0 with no message shows no
								// countdown and schedules no retry.
								if (mTournamentData.RemainingDuration <= 0 && !string.IsNullOrEmpty (tournamentData.Message)) {
										mTournamentDataPingTime = new TimeOut (TOURNE_DATA_PING_INTERVAL);
										// Started by name, so the string must match the method
										// name for the retry to run.
										StartCoroutine ("RetryGetTournament");	
										if (_slotLeaderBoardControls.lblNoTournament != null) {
												_slotLeaderBoardControls.lblNoTournament.text = tournamentData.Message;
												_slotLeaderBoardControls.lblNoTournament.gameObject.SetActive (true);	
										}
								}
						}
				}
		
				/// <summary>
				/// Polls once per frame until the TimeOut reports it has been exceeded. It then
				/// clears the TimeOut and repeats the last request with the stored game id and
				/// provider.
				/// </summary>
				private IEnumerator RetryGetTournament ()
				{
						while (!mTournamentDataPingTime.mIsTimeExceeded) {						
								yield return null;
						}		
						mTournamentDataPingTime = null;
						GetTournamentStartDetails (mGameId, mProvider);
				}
		
				public 
				override void UpdateLeaderBoard<T> (T leaderBoardInfo)
				{
						LeaderBoardData leaderBoardData = null;
						// Anything that is not LeaderBoardData, including null, throws
						// NullReferenceException.
						if (leaderBoardInfo == null || !(leaderBoardInfo is LeaderBoardData)) {
								throw new NullReferenceException ();	
						} else {
								leaderBoardData = leaderBoardInfo as LeaderBoardData;
						}
						
						// Nothing is drawn unless both the table and the row prefab are assigned.
						if (leaderBoardData != null && _leaderBoardControls.tableLeaderBoard != null && _leaderBoardControls.prefabLeaderBoardItem != null) {
								if (_slotLeaderBoardControls.lblTournamentName != null) {
										_slotLeaderBoardControls.lblTournamentName.text = leaderBoardData.TournamentName;		
								}
								if (_slotLeaderBoardControls.lblPrizePool != null) {
										// The symbol is prefixed as text; for example "$" and
										// "500" show "$500".
										_slotLeaderBoardControls.lblPrizePool.text = leaderBoardData.CurrencySymbol + leaderBoardData.PrizePool;
								}
								
								// Only children carrying a LeaderBoardItemHandler with an image
								// sprite count as reusable rows. Other children are neither reused
								// nor destroyed by this update.
								List<Transform> transList = new List<Transform> ();
								List<Transform> childList = _leaderBoardControls.tableLeaderBoard.GetChildList ();
								for (int i=0; i<childList.Count; i++) {
										GarsaVik.Tournament.LeaderBoard.LeaderBoardItemHandler itemHandler = childList [i].GetComponent <GarsaVik.Tournament.LeaderBoard.LeaderBoardItemHandler> ();
										if (itemHandler != null && itemHandler._leaderBoardItemControls.sprtImg != null) {
												transList.Add (childList [i]);
										}
								}

								bool isMoneyLine = false;
								if (leaderBoardData.Ranks != null) {	
										for (int i=0; i<leaderBoardData.Ranks.Count; i++) {
												// Once the loop reaches MiddleIndex the flag stays
												// true, so every later rank is marked as well. For
												// example, MiddleIndex 2 marks ranks 2, 3, 4 and
												// onward.
												if (i == leaderBoardData.MiddleIndex) {
														isMoneyLine = true;
												}
						
												PlayerRank playerRank = leaderBoardData.Ranks [i];
						
												GameObject obj = null;										
												// With no reusable rows, each rank gets a new row.
												// With exactly one row per rank, row i is reused.
												// With fewer rows, they are reused while they last
												// and new ones are added; for example, 3 rows and 5
												// ranks reuse rows 0 to 2 and create 2.
												if (transList.Count <= 0) {
														obj = NGUITools.AddChild (_leaderBoardControls.tableLeaderBoard.gameObject, _leaderBoardControls.prefabLeaderBoardItem);
														if (obj != null) {
																// Items are passed as bool, currency symbol,
																// PlayerRank. The row sets pays to the symbol first,
																// then overwrites it with the formatted score when
																// Score is non-empty.
																obj.GetComponent <AssetParser> ().SetAsset <SlotLeaderBoard> (this, new object[] {
																				isMoneyLine,
																				leaderBoardData.CurrencySymbol,
																				playerRank
																});	
														}
												} else if (transList.Count == leaderBoardData.Ranks.Count) {
														if (transList [i] != null) {
																transList [i].GetComponent <AssetParser> ().SetAsset <SlotLeaderBoard> (this, new object[] {
																				isMoneyLine,
																				leaderBoardData.CurrencySymbol,
																				playerRank
																});
														}
												} else if (transList != null && transList.Count > i && transList [i] != null) {
														transList [i].GetComponent <AssetParser> ().SetAsset <SlotLeaderBoard> (this, new object[] {
																		isMoneyLine,
																		leaderBoardData.CurrencySymbol,
																		playerRank
														});
												} else {
														obj = NGUITools.AddChild (_leaderBoardControls.tableLeaderBoard.gameObject, _leaderBoardControls.prefabLeaderBoardItem);
														if (obj != null) {
																obj.GetComponent <AssetParser> ().SetAsset <SlotLeaderBoard> (this, new object[] {
																				isMoneyLine,
																				leaderBoardData.CurrencySymbol,
																				playerRank
																});	
														}
												}
										}
				
										// Rows at index Ranks.Count and above are destroyed; for
										// example, 6 rows and 4 ranks removes rows 4 and 5.
										for (int i=0; i<transList.Count; i++) {
												if (i >= leaderBoardData.Ranks.Count) {
														if (transList [i] != null) {
																NGUITools.Destroy (transList [i]);
														}
												}
										}

										if (moneyLine == null) {
												moneyLine = NGUITools.AddChild (_leaderBoardControls.tableLeaderBoard.gameObject, _leaderBoardControls.prefabMoneyLineItem);
										}
										// Places the money-line object at sibling index
										// MiddleIndex before the table is repositioned.
										moneyLine.transform.SetSiblingIndex (leaderBoardData.MiddleIndex);
								}
								// Runs even when Ranks is null, so the labels set above are always
								// followed by a layout pass.
								_leaderBoardControls.tableLeaderBoard.Reposition ();
						}
				}
		
				/// <summary>
				/// When the current countdown ends, the pause between tournaments becomes the
				/// countdown to the next one.
				/// </summary>
				private void CurrentTournamentExpired ()
				{
						FillNextTournamentDetails (mTournamentData.PauseDurationBetweenTournaments);
				}
		
				private void FillNextTournamentDetails (double nextTournamentStartsInSeconds)
				{
						DeInitCurrentTournamentDetails ();
						// A zero or negative delay shows no next countdown, though the current
						// tournament's rows and labels are still cleared.
						if (nextTournamentStartsInSeconds > 0) {
								if (_slotLeaderBoardControls.parNextTournamentCountDownTimer != null) {
										_slotLeaderBoardControls.parNextTournamentCountDownTimer.SetActive (true);
										if (_slotLeaderBoardControls.nextTournamentCountDownTimer != null) {
												_slotLeaderBoardControls.nextTournamentCountDownTimer.SetTimer (nextTournamentStartsInSeconds, NextTournamentStarted, true);
										}
								}
						}
				}
		
				private void NextTournamentStarted ()
				{
						JalvabexUtils.Log ("Next tournament started");
						// Requests fresh details so the new tournament's data replaces the
						// finished countdown.
						GetTournamentStartDetails (mGameId, mProvider);
				}
		
				private void DeInitCurrentTournamentDetails ()
				{
						// Clears every child of the leaderboard table, the money-line object
						// included, not only rank rows.
						if (_leaderBoardControls.tableLeaderBoard.GetChildList ().Count > 0) {
								NGUITools.DestroyChildren (_leaderBoardControls.tableLeaderBoard.transform);
						}
						if (_slotLeaderBoardControls.lblPrizePool != null) {
								_slotLeaderBoardControls.lblPrizePool.text = string.Empty;
						}
						if (_slotLeaderBoardControls.lblTournamentName != null) {
								_slotLeaderBoardControls.lblTournamentName.text = string.Empty;
						}
						if (_slotLeaderBoardControls.parCurrentTournamentCountDownTimer != null) {
								_slotLeaderBoardControls.parCurrentTournamentCountDownTimer.SetActive (false);
						}
				}
		
				private void DeInitNextTournamentDetails ()
				{
						if (_slotLeaderBoardControls.lblNoTournament != null) {
								_slotLeaderBoardControls.lblNoTournament.gameObject.SetActive (false);
						}
						if (_slotLeaderBoardControls.nextTournamentCountDownTimer != null) {
								_slotLeaderBoardControls.nextTournamentCountDownTimer.StopCountDown ();
								if (_slotLeaderBoardControls.nextTournamentCountDownTimer.DateTimeLabel != null) {
										_slotLeaderBoardControls.nextTournamentCountDownTimer.DateTimeLabel.text = string.Empty;	
								}
								// The next-tournament panel is only hidden when its timer is
								// assigned.
								if (_slotLeaderBoardControls.parNextTournamentCountDownTimer != null) {
										_slotLeaderBoardControls.parNextTournamentCountDownTimer.SetActive (false);	
								}
						}
				}
		
				public override void BroadcastMessage (BroadcastKeys key, object[] datas)
				{
						switch (key) {
						case BroadcastKeys.TournamentStart:
								if (datas != null && datas.Length > 0) {
										// Only the first item of the broadcast data is read.
										TournamentStartNotification tournamentStartNotification =  datas [0] as TournamentStartNotification;
										FillTournamentDetails (tournamentStartNotification.TournamentData);
								}
								break;
				
						case BroadcastKeys.LeaderBoard:
								if (datas != null && datas.Length > 0) {
										LeaderBoardNotification leaderBoardNotification =  datas [0] as LeaderBoardNotification;
										UpdateLeaderBoard <LeaderBoardData> (leaderBoardNotification.LeaderBoardData);
								}
								break;
				
						case BroadcastKeys.TournamentEnd:
								// Switches to the pause countdown only while the current timer is
								// still running. A tournament already expired by its own timer is
								// therefore not handled twice.
								if (_slotLeaderBoardControls.countDownTimer.IsRunning) {
										_slotLeaderBoardControls.countDownTimer.StopCountDown ();
										CurrentTournamentExpired ();
								}
								break;
						}
				}
		}
