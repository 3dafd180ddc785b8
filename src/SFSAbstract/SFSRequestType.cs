/*
 * Holds fixed string identifiers in two nested structs, one for names prefixed METHOD_ and one for
 * names ending in _REQ, with no logic or state; callers read them as compile-time constants
 * through SFSRequestType.Extension and SFSRequestType.Game.
 */
using Sfs2X.Logging;
using Sfs2X.Core;

namespace SFSAbstract
{
    public class SFSRequestType
    {

        /// <summary>
        /// Extension holds only const members, so no instance is needed; the values are copied into
        /// calling code at compile time, so changing one requires recompiling those callers.
        /// </summary>
        public struct Extension
        {
            public const string METHOD_GAME_SELECT = "GameSelect";

            public const string METHOD_GAME_SEARCH = "GameSearch";

            public const string METHOD_GAME_CREATE = "GameCreate";

            public const string METHOD_GAME_JOIN = "GameJoin";

            public const string METHOD_ACTIVE_GAMES = "ListActiveGames";

            public const string METHOD_NOTIFICATION = "Notification";

            /// <summary>
            /// The name and the string differ, so code matching on text sees "RequestBet", not
            /// "Pick".
            /// </summary>
            public const string METHOD_PICK = "RequestBet";

            public const string METHOD_REPEAT_PICKS = "RepeatPicks";

            public const string METHOD_PICK_RESOLUTION = "BetResolution";

            public const string METHOD_KEEP_ALIVE = "KeepAlive";

            public const string METHOD_FANTASY_GAME_CREATE = "FanGameCreate";

            public const string METHOD_FANTASY_GAME_JOIN = "FanGameJoin";

            public const string METHOD_GETUSERLIST_CHAT = "UserList";
        }

        /// <summary>
        /// Game pairs with most Extension entries but has no counterpart for METHOD_NOTIFICATION or
        /// METHOD_PICK_RESOLUTION.
        /// </summary>
        public struct Game
        {
            public const string GAME_SELECT_REQ = "GameListReq";

            public const string GAME_SEARCH_REQ = "GameSearchReq";

            public const string GAME_CREATE_REQ = "GameCreateReq";

            public const string GAME_JOIN_REQ = "GameJoinReq";

            public const string ACTIVE_GAMES_REQ = "ListActiveGamesReq";

            /// <summary>
            /// The name and value differ here too: KEEP_ALIVE_REQ carries "Ping".
            /// </summary>
            public const string KEEP_ALIVE_REQ = "Ping";

            public const string PICK_REQ = "UserGameBetReq";

            public const string REPEAT_PICKS_REQ = "RepeatPicksReq";

            public const string FANTASY_GAME_CREATE_REQ = "FanGameCreateReq";

            public const string FANTASY_GAME_JOIN_REQ = "FanGameJoinReq";

            public const string GETUSERLIST_CHAT_REQ = "UserListReq";
        }
    }
}
