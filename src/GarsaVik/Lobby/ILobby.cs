/*
 * Callback contract for a click on a lobby list item.
 */
using UnityEngine;

namespace GarsaVik.Lobby 
{
		public interface ILobby
		{
				void OnClickLobbyListItem ();
		}
}
