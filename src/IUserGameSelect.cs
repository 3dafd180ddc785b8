/*
 * Selection callback with a GameEvent list and a FantasyUserGame.
 */
using UnityEngine;
using GarsaVik.GameData;
using System.Collections.Generic;
using GarsaVik.GameDataFM;

	public interface  IUserGameSelect
	{
		void OnUserGameSelect(List<GameEvent> FeatureGames,FantasyUserGame fanUg);
	}
