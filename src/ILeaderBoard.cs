/*
 * menuButton defaults to null, so callers may omit it.
 */
using UnityEngine;

	public interface ILeaderBoard
	{
		void  UpdateLeaderBoard(string userGameId, bool addMainBoard, UIButton menuButton=null);
	}
