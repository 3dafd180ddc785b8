/*
 * Receives slot game state changes as a status string.
 */
using UnityEngine;


		public interface IPlayFieldActionsListener
		{        
			void SlotGameStateListener(string status);
		}
