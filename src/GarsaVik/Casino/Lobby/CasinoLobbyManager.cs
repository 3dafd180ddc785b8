/*
 * Lobby manager that also holds an inspector reference to the casino header handler.
 */
using GarsaVik.Lobby;
using UnityEngine;
using GarsaVik.Casino.Header;

namespace GarsaVik.Casino.Lobby
{
    public class CasinoLobbyManager : AbstractLobbyManager
    {
        public CasinoHeaderHandler _casinoHeaderHandler;
    }
}
