/*
 * Play-field contract; PickResultHandler returns a bool and outputs the winner list, which
 * implementations must assign on every return path.
 */
using UnityEngine;
using System.Collections.Generic;
using GarsaVik.GamePlay;

	public interface IPlayField
	{
		bool IsUpdatePlayField{set;}
		bool PlayFieldFocus{get;set;}
		bool PickResultHandler(List<Picks1> pr, out List<string> winnerList);
		void ClearPlayField();
		void ClearRepeatPicks();
		void ClearPicks();
		bool IsRetryEnabled{get;}
		string PlayFieldType{set; }
	}
