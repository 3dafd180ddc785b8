/*
 * Internal callback for a team button click, passing the SpotLightBand data and the clicked item.
 */
using UnityEngine;
using GarsaVik.GamePlay;

namespace GarsaVik{
	interface IBonusPickTournamentSelect {
		
		void OnTeamBtnClick(SpotLightBand data, GameObject mItem);
	}
}
