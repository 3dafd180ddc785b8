/*
 * UserGame actions; join may also take a FantasyUserGame, which defaults to null.
 */
using UnityEngine;
using GarsaVik.GameData;
using GarsaVik.GameDataFM;

	public interface IUserGame
	{
		void OnClickJoin(UserGame ug, FantasyUserGame fanUg=null);
		void OnClickWithDraw(UserGame ug);
		void OnClickPayoutSchedule(UserGame ug);
	}
