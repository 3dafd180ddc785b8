/*
 * Slot controls: fills bet and payline lists, reads the chosen values as strings, and takes
 * write-only win amount, enable flags and spin and payline callbacks.
 */
using System.Collections.Generic;
using GarsaVik.GamePlay;

		public interface ISlotGameControls
		{
			void FillBetAmounts(List<string> betAmounts);
			void FillPaylines(List<string> paylines);
			string BetAmount{ get; }
			string Payline{ get; }
			double WinAmount { set; }
			bool EnableSlotControls{ set; }
			bool EnableStopSpin{ set;}
			double TotalBetAmt{get;}
			SpinRequestDelegate SpinRequest { set; }
			ShowPaylineDelegate SetPaylinesDelegate { set;}
		}
