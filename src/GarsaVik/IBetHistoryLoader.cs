/*
 * Receiver that is handed the HTTPResponse of a bet-history request.
 */
using UnityEngine;


namespace GarsaVik
{
	public interface IBetHistoryLoader{
		void BetHistoryReqListener(HTTPResponse response);
	}
}
