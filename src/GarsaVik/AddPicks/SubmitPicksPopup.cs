/*
 * Fills an add-picks popup from the data handed to FillData and sends the chosen picks to the
 * server. FillData takes the listener, the header band, an image base URL and an odds info. The
 * odds info supplies game ids, which are kept in fields, and it creates one pick item per odd
 * under the pick table. OnClickSubmit later reads those pick items back and uses the stored ids to
 * build the request. ParseAddPicksResponse hands the reply to the listener before the popup
 * closes, so FillData has to run before any submit.
 */
using UnityEngine;
using GarsaVik.Asset;
using GarsaVik.Notifications;
using System.Collections.Generic;
using GarsaVik.GamePlay;
using System;

namespace GarsaVik.AddPicks{


public class SubmitPicksPopup:AbstractSubmitPicksPopup {

		/// <summary>
		/// Receives the server reply in ParseAddPicksResponse; it is taken from FillData's target.
		/// </summary>
		private IAddPicksListener mAddPicksListener;


		/// <summary>
		/// userGameId, pc and dref are copied from the OddsInfo in FillData and sent back unchanged
		/// in the submit request.
		/// </summary>
		private string userGameId;
		private string pc;
		private string dref;
		/// <summary>
		/// Image part of the header picture, appended to the base URL when a string arrives in
		/// FillData.
		/// </summary>
		private string bImage;


		private void Start () {	
		
		}
		
		private void Update () {
		
		}

		/// <summary>
		/// Items are handled in array order, so a PlayFieldBand must come before the URL string,
		/// because the header image URL is built from bImage as it stands when the string is
		/// reached.
		/// </summary>
		protected override void FillData<T> (T target, params object[] dataList){
		if (!(target is IAddPicksListener)) {
			throw new InvalidCastException ();
		}
		mAddPicksListener = (target as IAddPicksListener);
		for (int iter = 0; iter < dataList.Length; iter++) {
			object obj = dataList[iter];
			if(obj == null)
				continue;
			if (obj is PlayFieldBand) {
				PlayFieldBand band = obj as PlayFieldBand;
				_headerControls.lblHeaderTitle.text = band.name;
				if (!string.IsNullOrEmpty (band.bimg)) {
					bImage = band.bimg;
				}

			} else if (obj is string) {
					string urlpath = (obj as string);
					_headerControls.sprtHeaderImage.GetComponent<LazyLoader>().SetAsset(this,urlpath+bImage);
			}

				else if(obj is OddsInfo){
					OddsInfo info = obj as OddsInfo;
					dref = info.dref;
					userGameId = info.userGameId;
					this.pc = info.pc;
					List<PlayersDet> 	playerDetailsList = info.plyrs;
				if (playerDetailsList != null && playerDetailsList.Count>0  && info.plyrs!=null) {
					// Only as many players as there are rows in _playerDetails are shown and extra
					// players are skipped; a row gets its jersey number and name only when both
					// are non-empty.
					for (int playerIter=0; playerIter< info.plyrs.Count; playerIter++) {
						PlayersDet plDet = info.plyrs[playerIter];
						if (playerIter < this._playerDetails.Length) {
							if (!string.IsNullOrEmpty (info.plyrs [0].Ta) && _playerDetails [playerIter].lblTeamName != null) {
								_playerDetails [playerIter].lblTeamName.text = info.plyrs [0].Ta;
							}

							if (!string.IsNullOrEmpty (plDet.pd) && !string.IsNullOrEmpty (plDet.pn)) {
								if (_playerDetails [playerIter].lblJerseyNo != null) {
									_playerDetails [playerIter].lblJerseyNo.text = plDet.pd;
								}
								if (_playerDetails [playerIter].lblPlayerName != null) {
									_playerDetails [playerIter].lblPlayerName.text = plDet.pn;
								}
								_headerControls.playerDetGo.SetActive (true);
							}
						}
					}
				}
				if (info != null && info.odds != null && info.odds.odd.Count>0 && _pickItemControls.prefabPickItem != null && _pickItemControls.tablePickItems!=null) {
						List<PickItem> oddsList = info.odds.odd;
						for (int oddIter=0; oddIter<oddsList.Count; oddIter++) {
							PickItem obj1 = oddsList [oddIter];
							// Each odd gets its own pick item, and the odds-wide ot value is
							// copied into every item before it is handed to its handler.
							GameObject pickItemGO = NGUITools.AddChild (_pickItemControls.tablePickItems.gameObject, _pickItemControls.prefabPickItem);
							obj1.Ot = info.odds.ot;
							PickItemHandler handler = pickItemGO.GetComponent<PickItemHandler> ();
							handler.SetAsset<IPicksItemClickListener> (this,obj1,oddIter);
							// The first item is selected as if clicked, so the popup opens with a
							// pick already chosen.
							if (oddIter == 0) {
								OnClickPickItem (handler);
							}
						}
					// Lays out the children just added so they don't overlap in the table.
					_pickItemControls.tablePickItems.Reposition();
				}
				FillPresetValues(info.siv);
			}
		}
	}

	protected override void OnClickSubmit(){
		StatusDialog.Show (null, null);
		List<PickItem> pListdetail = new List<PickItem> ();
		int totalPicks = 0;
		// Picks are read back from the item handlers under the table, and only those with Pa above
		// zero are sent; e.g. three items with Pa 0, 5 and 10 give totalPicks 2.
		IPickItemHandler[] pickItems = _pickItemControls.tablePickItems.GetComponentsInChildren<IPickItemHandler>();
		if (pickItems.Length > 0) {
			for (int iter = 0; iter < pickItems.Length; iter++) {
				PickItem pickItemInfo = pickItems [iter].PickItemInfo;
				if (pickItemInfo.Pa > 0) {
					// A fresh PickItem carrying only pp, pa, pt, pvn and pvd is sent instead of
					// the handler's own object.
					PickItem item = new PickItem ();
					item.pp = pickItemInfo.pp;
					item.pa = pickItemInfo.pa;
					item.pt = pickItemInfo.pt;
					item. pvn = pickItemInfo.pvn;
					item.pvd = pickItemInfo.pvd;
					totalPicks++;
					pListdetail.Add (item);
				}
			}
		}
		if (totalPicks > 0) {
			StatusDialog.Show (null, null);
			// The session id saved under SESID goes into the request together with the ids stored
			// by FillData.
			AddPicksRequest addPicksData = new AddPicksRequest (PlayerPrefs.GetString ("SESID"));
			addPicksData.userGameId = userGameId;
			addPicksData.dref = dref;
			addPicksData.pc = this.pc;

			// The pick count, the total amount and the pick list travel together in one Picks1
			// block.
			Picks1 pick1 = new Picks1 ();
			pick1.tpa = this.TotalPickAmount;
			pick1.tpc = totalPicks;
			pick1.pi = pListdetail;
			addPicksData.AddPicks (pick1);
			SendPlayFieldRequest.AddPicks (addPicksData, AddPicksListener);
			}
		}

		protected override void ParseAddPicksResponse(string jsonData){
			mAddPicksListener.ParseAddPicksResponse (jsonData);
			// The listener sees the reply first; if the popup was destroyed in the meantime, only
			// the status dialog is hidden, since there is no popup left to close.
			if (mIsDestroyed) {
				StatusDialog.Hide();
				return;
			}
			OnClickClosePopup();
		}

		// The popup is filled through SetAsset; the older SetData has nothing to do.
		public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) { }
}

}
