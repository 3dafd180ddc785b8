/*
 * Runs a slot game whose reels live in the Unity scene. LoadGame wires the controls, play field
 * and header from the load response. Each spin goes from Spin to a server request, then
 * SpinResponseListener, then the play field. The play field reports back through
 * SlotGameStateListener, which deducts the bet when a spin starts and takes the server's balance
 * and win when it stops. mAutoSpinCount carries the remaining auto spins between these callbacks,
 * and AutoSpinDelay starts the next spin one second after each stop.
 */
using System.Collections;
using System.Collections.Generic;
using GarsaVik.Asset;
using GarsaVik.Casino.Header;
using GarsaVik.Casino.Slot;
using GarsaVik.NetworkServices.HTTPService;
using GarsaVik.Notifications;
using UnityEngine;

public class SlotGameUnityController : AbstractGameController, IPlayFieldActionsListener{
	public AbstractSlotGameControls _GameControls;
	public AbstractGameHeaderHandler _GameHeaderHandler;
	public AbstractSlotGamePlayField _GamePlayField;

	public SlotLeaderBoard mSlotLeaderBoard;
	
	public ConfigureSlotTheme mConfigSlot;
	
	private int mAutoSpinCount;
	private string mGameId;
	private SlotGameSpinResponse sgSpinRes;

	/// <summary>
	/// If the scene data does not parse, nothing is wired, and the controls get no spin handler.
	/// </summary>
	public override void LoadGame(object sceneData){
		SlotGameResponse sgRes = SlotGameResponse.Parse(sceneData as string);
		
		if (sgRes != null){
			mGameId                             =  sgRes.GameId;
			_GameControls.SpinRequest           =  Spin;
			_GameControls.FillBetAmounts(sgRes.CoinListUI);
			_GameControls.FillPaylines(sgRes.PayLineListUI);
			_GameControls.SetPaylinesDelegate   =  _GamePlayField.ShowPaylines;
			_GamePlayField.SetPlayfieldActionListener(this);
			_GamePlayField.FillPlayField(sgRes);
			_GameHeaderHandler.ChipsBalance = sgRes.ChiBalance;
			_GameHeaderHandler.UserName = PickitUtils.WrapText(UserProperty.UserDisplayName, 12);
			
			if(mSlotLeaderBoard!=null){
				mSlotLeaderBoard.GetTournamentStartDetails(sgRes.GameId,sgRes.Provider);
			}
		}
	}

	public override void PauseGame(){ }

	public override void ResumeGame(){ }

	public override void GameEvents(object gameEvents){ }

	public override void DeInit(){ }

	/// <summary>
	/// With isSpin false the call is a user stop: the play field stops on the last stored result
	/// with the flag true. A spin needs a positive balance of at least TotalBetAmt; e.g. a balance
	/// of 50 with a total bet of 100 shows the no-balance alert. A count of 1 is stored as 0 and
	/// any other count as is, so a single spin leaves no auto spins.
	/// </summary>
	private void Spin(bool isSpin = false, int count = 1){
		if (isSpin){
			if (_GameHeaderHandler.ChipsBalance <= 0 || _GameHeaderHandler.ChipsBalance < _GameControls.TotalBetAmt){
				AlertDialog.Create(AlertDialogInfo.GetSimpleAlertDialog(Localization.Get("SLOT_NO_BALANCE")));
			} else{
				mAutoSpinCount = count == 1 ? 0 : count;

				// All controls, stop included, stay disabled until the server answers;
				// SpinResponseListener re-enables stop, and the stop states re-enable the rest.
				_GameControls.EnableSlotControls     = false;
				_GameControls.EnableStopSpin         = false;
				_GamePlayField.StartSpin();
				CasinoSlotRequest.CreateSlotSpinRequest(mGameId , _GameControls.BetAmount, _GameControls.Payline,
					SpinResponseListener).SendReq();
			}
		} else{
			_GamePlayField.StopSpin(sgSpinRes, true);
		}
	}

	/// <summary>
	/// Success stores the result in sgSpinRes for the stop states and stops the play field with the
	/// flag false, unlike the user stop in Spin. On Fail, the alert's action is routed back through
	/// AlertActionListener; on ServerError, the user is redirected to the slot lobby view.
	/// </summary>
	private void SpinResponseListener(HTTPResponse response){
		switch (response.responseStatus){
			case ResponseStatus.Success:
				sgSpinRes                        = SlotGameSpinResponse.Parse(response.responseData);
				_GameControls.EnableStopSpin     = true;
				_GamePlayField.StopSpin(sgSpinRes, false);
				break;

			case ResponseStatus.Fail:
				response.alertinfo.actionCB = AlertActionListener;
				AlertDialog.Create(response.alertinfo);
				break;

			case ResponseStatus.ServerError:
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection_Alert, response.alertinfo, SylaTixtate.SlotLobby.SlotLobbyView);
				break;
		}
	}

	/// <summary>
	/// The SPORTSLOBBY and LEAGUELOBBY commands go to the network manager's alert handler; every
	/// other alert, including a null one, redirects to the user's default view.
	/// </summary>
	public void AlertActionListener(AlertDialogInfo aInfo){
		if (aInfo != null && !string.IsNullOrEmpty(aInfo.command)){
			if ("SPORTSLOBBY".Equals(aInfo.command) || "LEAGUELOBBY".Equals(aInfo.command)){
				GarsaVik.NetworkServices.GarsaVikNetworkManager.AlertDialogActionListener(aInfo);
				return;
			}
		}
		ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection, aInfo, UserProperty.DEFAULT_VIEW);
	}

	private IEnumerator DelayReq(){
		yield return new WaitForSeconds(1);
		CasinoSlotRequest.CreateSlotSpinRequest(mGameId, _GameControls.BetAmount, _GameControls.Payline,
			SpinResponseListener).SendReq();
	}

	public void SlotGameStateListener(string state){
		PickitUtils.Log("game state: " + state);
		switch (state){
			case "loadSuccess":
				break;
			case "spinStarted":
				sgSpinRes                   = null;
				_GameControls._Controls.lblWinAmt.text = "0";
				// The bet is deducted locally when the reels start; the stop states later
				// overwrite the balance with the server's value.
				_GameHeaderHandler.ChipsBalance  -= _GameControls.TotalBetAmt;
				break;

			case "spinStopped":
				if (sgSpinRes != null){
					_GameHeaderHandler.ChipsBalance = double.Parse(sgSpinRes.ChipsBalance);
					_GameControls.WinAmount      = double.Parse(sgSpinRes.TotalWinAmout);
				}
				_GameControls.EnableSlotControls  = true;
				// Started by name, so this string must match the coroutine method's name.
				StartCoroutine("AutoSpinDelay");
				break;

			case "animation":
				_GameHeaderHandler.ChipsBalance      = double.Parse(sgSpinRes.ChipsBalance);
				_GameControls.WinAmount   = double.Parse(sgSpinRes.TotalWinAmout);
				_GameControls.EnableSlotControls = true;
				StartCoroutine("AutoSpinDelay");
				break;

			case "loadFail":
			case "symbolMismatch":
				AlertDialogInfo alertinfo = AlertDialogInfo.GetSimpleAlertDialog("We are temporarily facing issues, pls try again later");
				alertinfo.actionCB = AlertActionListener;
				AlertDialog.Create(alertinfo);
				break;
		}
	}

	/// <summary>
	/// Decrements before the wait. A run started with count 3 gives three spins: after the first
	/// stop 3 becomes 2 and Spin(true, 2) stores 2; after the second, 2 becomes 1 and Spin(true, 1)
	/// stores 0; after the third, 0 becomes -1 and the chain ends.
	/// </summary>
	private IEnumerator AutoSpinDelay(){
		mAutoSpinCount--;

		yield return new WaitForSeconds(1);

		if (mAutoSpinCount > 0){
			Spin(true, mAutoSpinCount);
		}
	}

	void OnDestroy(){
		ConfigureSlotTheme.Destroy(mConfigSlot);
	}
}
