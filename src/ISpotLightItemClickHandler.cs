/*
 * Item clicks pass an id with the PickItem; info clicks pass nothing.
 */
using UnityEngine;


	public interface ISpotLightItemClickHandler {
		void OnSpotLightItemClick (string slpid, GarsaVik.GamePlay.PickItem splItem);
		void OnInfoButtonClick();
	}
