/*
 * Slot play field with generic fill and stop payloads, spin, payline display and animation
 * clearing.
 */
using UnityEngine;
using GarsaVik.GamePlay;

	public interface ISlotGamePlayField
	{
		void SetPlayfieldActionListener(IPlayFieldActionsListener listener);
		void FillPlayField<T>(T playfieldData);
		 void StartSpin ();
		 void StopSpin<T> (T spinResponse, bool stopImmediate);
		 void ShowPaylines (int noOfPaylines);
		 void ClearAnimations ();
	}
