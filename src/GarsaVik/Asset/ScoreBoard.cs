/*
 * Serializable references for a score board: five background objects named for pick kinds, a grid
 * with the prefab for its rows, and invite and close buttons.
 */
using System;
using UnityEngine;

namespace GarsaVik.Asset
{
	[Serializable]
	public struct ScoreBoard
	{
		public UnityEngine.GameObject BackGroundPlayerPick;
		public UnityEngine.GameObject BackGroundPropPick;
		public UnityEngine.GameObject BackGroundTeamPick;
		public UnityEngine.GameObject BackGroundQuickPick;
		public UnityEngine.GameObject BackGroundShortQuickPick;
		public UIGrid Grid;
		public GameObject ScoreItemPrefab;
		public UIButton InviteFriendsBtn;
		public UIButton CloseBtn;
	}
}
