using GarsaVik.GamePlay;
using UnityEngine;

		/// <summary>
		/// Slot reel contract: per-row lookups, spin, stop and state checks.
		/// </summary>
		public interface IReel
		{
			 ISymbol ReelItem(int rowId);
			 GameObject PaylineParent(int rowId);
			 GameObject SymbolAnimationParent(int rowId);
			 void Spin();
			 /// <summary>
			 /// Both flags default to false when omitted.
			 /// </summary>
			 void Stop(int mIndex,string symbolId, bool anticipate = false, bool stopImmediate = false);
			 bool IsStopped();
			 bool IsReelItemCentered();
			 bool IsSymbolMatched();
			 void ClearAnimation();
		}                   
