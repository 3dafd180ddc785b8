// Stand-in for the SmartFox 2X client API's Sfs2X.Core.SFSEvent (not the real client): the event names src listens to.
using System.Collections;

namespace Sfs2X.Core
{
    public class SFSEvent : BaseEvent
    {
        // These strings are the "type" values of the events in the game server stand-in's replies.
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string SOCKET_ERROR = "socketError";
        public const string PUBLIC_MESSAGE = "publicMessage";
        public const string PRIVATE_MESSAGE = "privateMessage";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public const string ROOM_JOIN = "roomJoin";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string USER_COUNT_CHANGE = "userCountChange";
        public const string USER_VARIABLES_UPDATE = "userVariablesUpdate";
        public const string PING_PONG = "pingPong";

        public SFSEvent(string type, IDictionary args) : base(type, args)
        {
        }
    }
}
