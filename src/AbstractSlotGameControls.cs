/*
 * Base UI component for a slot game. It fills two swipe lists, one of bet amounts and one of
 * paylines, caches what the player picks, shows the product as the total bet, and switches the
 * buttons between idle and spinning layouts. The swipe handlers' selection callbacks keep the
 * cached strings and the total label in sync. Spin, stop, bet-max and auto-spin all go through the
 * delegate given to SpinRequest, which must be set before any of them run. Update stores the
 * current time each frame, and OnPress and OnRelease use it to tell a short tap, which spins once,
 * from a two-second hold, which starts 50 automatic spins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class AbstractSlotGameControls : MonoBehaviour, ISlotGameControls {
		
		[System.Serializable]
		public class GameControls {
			public SwipeViewHandler	betAmounts;
			public SwipeViewHandler payLines;
			public UILabel			lblTotalBetAmt; // label for current bet
			public UILabel			lblWinAmt;
			
			public UIButton			btnSpin;
			public UIButton			btnStop;
			public UIButton			btnBetMax;
			public GameObject		swipeControl;
			public GameObject		swipeStop;
			public UIButton			homeBtn;
			public UIButton			settingsBtn;
            public UIButton buyChipBtn;
			
			public AudioClip		spinSound;
			public AudioClip		swipeSound;
			public AudioClip        stopSound;
            public AudioClip        betmaxSound;
			}
		
		public GameControls _Controls;
		private float timeAtButtonDown;
		private float timeAtButtonUp;		
		private float timeButtonHeld;
		private float timeCurrent=2;	
	
		private string mBetAmount;
		private string mPayline;
		
		private ShowPaylineDelegate mShowPaylineDelegate;
		private SpinRequestDelegate mSpinDelegate;
				/// <summary>
				/// Each string becomes a SwipeItem whose Oid is its 1-based position, so
				/// ["10","20"] gives Oids 1 and 2; Refresh runs once, after every item is added.
				/// </summary>
				public void FillBetAmounts(List<string> betAmounts) {
			// subscribe to betAmount selection event.

			_Controls.betAmounts.RegisterSwipeListener(BetAmountSelected);			
			
			if(_Controls.betAmounts != null) {
				for(int iVar = 0; iVar < betAmounts.Count; iVar++){
					SwipeItem item = new SwipeItem();
					item.Name 	= betAmounts[iVar];
					item.Oid	= iVar+1;
					_Controls.betAmounts.AddItem(item);
				}
				_Controls.betAmounts.Refresh();
			}
		}

        public void FillPaylines(List<string> paylines)
        {
			// subscribe to payline selection event.
			_Controls.payLines.RegisterSwipeListener( PaylineSelected);
				
            if (_Controls.payLines != null)
            {
                for (int iVar = 0; iVar < paylines.Count; iVar++)
                {
                    SwipeItem item = new SwipeItem();
                    item.Name = paylines[iVar];
                    item.Oid = iVar + 1;
                    _Controls.payLines.AddItem(item);
                }

                _Controls.payLines.Refresh();
            }
		}
				/// <summary>
				/// Reads the swipe view's live selection rather than the cached mBetAmount, and
				/// returns an empty string when the controls or the selection are missing.
				/// </summary>
				public string	BetAmount {
			get { 
				if(_Controls != null && _Controls.betAmounts != null && _Controls.betAmounts.SelectedItem != null ) {
					return (_Controls.betAmounts.SelectedItem as SwipeItem).Name; 
				}
				
				return string.Empty; 
				}
		}
				public string	Payline {
			get { 
				if(_Controls != null && _Controls.payLines != null && _Controls.payLines.SelectedItem != null) {
					return (_Controls.payLines.SelectedItem as SwipeItem).Name; 
				}
				
				return string.Empty; 
				}
		}
		
		/// <summary>
		/// Multiplies the two cached selections parsed as integers, e.g. "5" and "20" give 100; it
		/// is 0 until both lists have fired a selection, and int.Parse throws on non-integer names.
		/// </summary>
		public double	TotalBetAmt { 
						get { 
							if(mPayline != null && mBetAmount != null) {
								int intBetAmt 	= int.Parse(mPayline);
								int intBetlines	= int.Parse(mBetAmount);
								return intBetAmt * intBetlines;
							}
							
							return 0; 
						}
		}
		
		public double	WinAmount { set {
										if(_Controls.lblWinAmt != null) {
											_Controls.lblWinAmt.text = value.ToString(); 
										}
									} }
		
		/// <summary>
		/// True is the idle layout: spin and the swipe control are shown and stop is hidden. False
		/// is the spinning layout: stop and swipe-stop are shown and the bet, payline, home,
		/// settings and buy-chip inputs are disabled.
		/// </summary>
		public bool		EnableSlotControls { set {
												_Controls.btnStop.gameObject.SetActive(!value);
												_Controls.btnSpin.gameObject.SetActive(value);
												_Controls.betAmounts.EnableControls = value;
												_Controls.payLines.EnableControls = value;
												
												if(_Controls.btnBetMax != null) {
													_Controls.btnBetMax.isEnabled = value;
												}
												
												_Controls.swipeControl.SetActive( value );
												_Controls.swipeStop.gameObject.SetActive( !value );
												
												_Controls.homeBtn.isEnabled								= value;
												_Controls.settingsBtn.isEnabled							= value;
                                                _Controls.buyChipBtn.isEnabled                          = value;
											}
									}
		
		public bool		EnableStopSpin 	{ set { _Controls.btnStop.isEnabled = value; } }
		
		public ShowPaylineDelegate SetPaylinesDelegate { set { this.mShowPaylineDelegate = value; } }
		public SpinRequestDelegate SpinRequest { set { this.mSpinDelegate = value; } }
		
		// called when payline is selected.
		private void PaylineSelected() {
			mPayline = (_Controls.payLines.SelectedItem as SwipeItem).Name;
			SetTotalBetAmount();
			
			if(mShowPaylineDelegate != null) {
				mShowPaylineDelegate.Invoke(int.Parse(mPayline));
			}
		}
		
		// called when betamount is selected.
		private void BetAmountSelected() {
			mBetAmount = (_Controls.betAmounts.SelectedItem as SwipeItem).Name;
			SetTotalBetAmount();
		}	
		

		/// <summary>
		/// Leaves the label unchanged until both a payline and a bet amount have been chosen.
		/// </summary>
		private void SetTotalBetAmount() {
			if(mPayline != null && mBetAmount != null) {
				int intBetAmt 	= int.Parse(mPayline);
				int intBetlines	= int.Parse(mBetAmount);
				_Controls.lblTotalBetAmt.text = (intBetAmt * intBetlines).ToString();
			}
		}
	

		// swipe for spin.
        public void OnSlotSwipe()
        {
            // Only a drag whose total movement exceeds 15 units counts as a spin swipe.
            if (UICamera.currentTouch.totalDelta.magnitude > 15.0)
            {
                OnClickSpin();
            }
        }

		public void OnTapStop() {
            // Stops only on a touch with exactly two active touches while the stop button is
            // enabled.
            if (UICamera.activeTouches.Count == 2 && _Controls.btnStop.isEnabled)
            {
                OnClickStop();
            }
        }

		public void OnClickSpin() {
			if(_Controls.spinSound != null) {
					SoundManager.instance.PlaySingle(_Controls.spinSound);
			}
			
			_Controls.lblWinAmt.text = "0";
			// The delegate is called without a null check, so SpinRequest must be assigned first;
			// true with count 1 requests a single spin.
			mSpinDelegate(true, 1);
		}

		public void AutoSpinSelected(int count) {
			mSpinDelegate(true, count);
		}

        public void OnClickBetMax()
        {
            if (_Controls.spinSound != null)
            {
                SoundManager.instance.PlaySingle(_Controls.betmaxSound);
            }
            // Selects the last entry in both lists, then requests one spin.
            _Controls.betAmounts.SetLastItem();
            _Controls.payLines.SetLastItem();
            mSpinDelegate(true, 1);
        }

		private void Update() {
				timeCurrent = Time.fixedTime;
		}
		
		public void OnClickStop() {
			if(_Controls.spinSound != null) {
				SoundManager.instance.PlaySingle(_Controls.stopSound);
			}
			
			// Disabling stop first makes OnTapStop ignore further taps until stop is enabled
			// again.
			EnableStopSpin = false;
			mSpinDelegate(false, 1); // to stop.
		}

		public void OnPress(){
			
			timeAtButtonDown=timeCurrent;
			Debug.Log("Time button pressed"+timeAtButtonDown);
			// Starting the coroutine by name lets OnRelease cancel it with StopCoroutine using the
			// same string.
			StartCoroutine ("StartAuto");

		}

		public void OnRelease(){
			
			timeAtButtonUp=timeCurrent;
			Debug.Log("Time button released"+timeAtButtonUp);
			timeButtonHeld=timeAtButtonUp-timeAtButtonDown;
			Debug.Log("TimeButtonHeld = "+timeButtonHeld);
			// Example: a press at 10.0 and a release at 11.5 give 1.5, so auto-spin is cancelled
			// and a single spin runs. A hold of 2 or more does nothing here and leaves the
			// coroutine to fire.
			if(timeButtonHeld<2)
			{
                StopCoroutine("StartAuto");
				OnClickSpin();
			}
		}

		IEnumerator StartAuto()
		{
			// After two seconds of waiting, requests an automatic run of 50 spins.
			yield return new WaitForSeconds(2);
			AutoSpinSelected(50);
		}
		
	}
