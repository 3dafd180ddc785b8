/*
 * Fills one leaderboard row from a mixed argument list, acting on each item's runtime type. A
 * string sets the pays label; a PlayerRank sets score, rank text and avatar; a bool plays the
 * money-line colour tween. Items are applied in order, so a PlayerRank score later in the list
 * overwrites pays text set by an earlier string.
 */
using UnityEngine;
using GarsaVik.Asset;
using static GarsaVik.Notifications.Notification;

namespace GarsaVik.Tournament.LeaderBoard {
		public class LeaderBoardItemHandler : AssetParser {
				[System.Serializable]
				public class LeaderBoardItemControls {
						public UI2DSprite sprtImg;
						public UILabel lblUserName;
						public UILabel lblRank;
						public UILabel lblPays;
						public TweenColor tweenClrMoneyLine;
				}

				public LeaderBoardItemControls _leaderBoardItemControls;

				public 
				override void SetAsset<T> (T target, params object[] dataList)
				{
						// A null target or a null or empty list throws ArgumentNullException. Null
						// items inside the list are skipped.
						if (target == null || dataList == null || dataList.Length == 0) {
								throw new System.ArgumentNullException ();
						}
			
						for (int i = 0; i < dataList.Length; i++) {
								if (dataList [i] != null) {
										if (dataList [i] is string) {
												_leaderBoardItemControls.lblPays.text = dataList [i] as string;
										} else if (dataList [i] is PlayerRank) {
												PlayerRank playerRank = dataList [i] as PlayerRank;
												if (!string.IsNullOrEmpty (playerRank.Score) && _leaderBoardItemControls.lblPays != null) {
														// double.Parse uses the current culture and throws
														// on text that is not a number. The parsed value is
														// then formatted by ConvertWesternFormat.
														_leaderBoardItemControls.lblPays.text = JalvabexUtils.ConvertWesternFormat (double.Parse (playerRank.Score));
												}
												// Rank text is cleared first so a reused row never
												// keeps an old rank. For example, the current user
												// at rank 3 reads "<TEXT_YOU> #3", others "#3", and
												// a null Rank leaves it empty.
												_leaderBoardItemControls.lblRank.text = string.Empty;
												if (playerRank.Rank != null && _leaderBoardItemControls.lblRank != null) {
														if (playerRank.CurrentUser) {
																_leaderBoardItemControls.lblRank.text = Localization.Get ("TEXT_YOU") + " ";
														}
														_leaderBoardItemControls.lblRank.text += "#" + playerRank.Rank;
												}

												if (playerRank.ImageUrl != null && _leaderBoardItemControls.sprtImg != null) {
														LazyLoader loader = _leaderBoardItemControls.sprtImg.GetComponent <LazyLoader> ();
														if (loader != null) {
																// The avatar is only requested when the sprite has a
																// LazyLoader, which receives the image URL.
																loader.SetAsset <LeaderBoardItemHandler> (this, new object[] {								
																		playerRank.ImageUrl
																});
														}
												}
										} else if (dataList [i] is bool) {
												bool isMoneyline = false;
												isMoneyline = (bool)dataList [i];
												if (_leaderBoardItemControls.tweenClrMoneyLine != null) {
														// True plays the colour tween in reverse and false
														// plays it forward.
														if (isMoneyline) {
																_leaderBoardItemControls.tweenClrMoneyLine.PlayReverse ();
														} else {
																_leaderBoardItemControls.tweenClrMoneyLine.PlayForward ();
														}
												}
										}
								}
						}
				}
			
				public 
				override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
				{
			
				}
			
				public 
				override void Reset ()
				{
			
				}
			
				public 
				override void DeInit ()
				{
			
				}
		}
}
