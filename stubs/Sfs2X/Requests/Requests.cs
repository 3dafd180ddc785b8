// Stand-in for the SmartFox 2X client API's Sfs2X.Requests (not the real client): the requests src sends, each one the path and JSON body of a POST.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Requests
{
    public interface IRequest
    {
    }

    public abstract class BaseRequest : IRequest
    {
        // The path under http://host:port/sfs/.
        internal abstract string Path { get; }

        // The JSON body; the client is passed in for requests that name its state (the room left).
        internal abstract JsonObject ToBody(SmartFox sfs);

        internal static JsonNode ParamsNode(ISFSObject parameters)
        {
            return parameters == null ? null : SFSJson.ToNode(parameters);
        }
    }

    public class LoginRequest : BaseRequest
    {
        private readonly string mUserName;
        private readonly string mPassword;
        private readonly ISFSObject mParams;

        public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
        {
            mUserName = userName;
            mPassword = password;
            ZoneName = zoneName;
            mParams = parameters;
        }

        internal string ZoneName { get; private set; }

        internal override string Path { get { return "login"; } }

        internal override JsonObject ToBody(SmartFox sfs)
        {
            return new JsonObject
            {
                ["zone"] = ZoneName,
                ["userName"] = mUserName,
                ["password"] = mPassword,
                ["params"] = ParamsNode(mParams)
            };
        }
    }

    public class LogoutRequest : BaseRequest
    {
        internal override string Path { get { return "logout"; } }

        internal override JsonObject ToBody(SmartFox sfs)
        {
            return new JsonObject();
        }
    }

    public class ExtensionRequest : BaseRequest
    {
        private readonly string mCmd;
        private readonly ISFSObject mParams;

        public ExtensionRequest(string extCmd, ISFSObject parameters)
        {
            mCmd = extCmd;
            mParams = parameters;
        }

        internal override string Path { get { return "extension/" + mCmd; } }

        // No room is given by src's calls, so roomId is null (a zone-level request).
        internal override JsonObject ToBody(SmartFox sfs)
        {
            return new JsonObject
            {
                ["cmd"] = mCmd,
                ["params"] = ParamsNode(mParams),
                ["roomId"] = null
            };
        }
    }

    public class PublicMessageRequest : BaseRequest
    {
        private readonly string mMessage;
        private readonly ISFSObject mParams;

        public PublicMessageRequest(string message) : this(message, null)
        {
        }

        public PublicMessageRequest(string message, ISFSObject parameters)
        {
            mMessage = message;
            mParams = parameters;
        }

        internal override string Path { get { return "publicmessage"; } }

        internal override JsonObject ToBody(SmartFox sfs)
        {
            return new JsonObject
            {
                ["message"] = mMessage,
                ["params"] = ParamsNode(mParams)
            };
        }
    }

    public class PrivateMessageRequest : BaseRequest
    {
        private readonly string mMessage;
        private readonly int mRecipientId;

        /// <summary>
        /// This stub takes only a message and a recipient, and ToBody always sends params as null,
        /// while the SmartFox client's PrivateMessageRequest also accepts an ISFSObject of
        /// parameters.
        /// </summary>
        public PrivateMessageRequest(string message, int recipientId)
        {
            mMessage = message;
            mRecipientId = recipientId;
        }

        internal override string Path { get { return "privatemessage"; } }

        internal override JsonObject ToBody(SmartFox sfs)
        {
            return new JsonObject
            {
                ["message"] = mMessage,
                ["recipient"] = mRecipientId,
                ["params"] = null
            };
        }
    }

    public class SetUserVariablesRequest : BaseRequest
    {
        private readonly List<UserVariable> mVariables;

        public SetUserVariablesRequest(List<UserVariable> userVariables)
        {
            // A null list becomes an empty one, and an empty list is still sent with an empty
            // variables object, while the SmartFox client rejects a null or empty variable list
            // when the request is validated.
            mVariables = userVariables ?? new List<UserVariable>();
        }

        internal override string Path { get { return "setuservariables"; } }

        internal override JsonObject ToBody(SmartFox sfs)
        {
            JsonObject variables = new JsonObject();
            foreach (UserVariable variable in mVariables)
                variables[variable.Name] = SFSJson.ToNode(variable.Value);
            return new JsonObject { ["variables"] = variables };
        }
    }

    public class LeaveRoomRequest : BaseRequest
    {
        internal override string Path { get { return "leaveroom"; } }

        // Without a room argument the last joined room is left; roomId is null when none is joined.
        internal override JsonObject ToBody(SmartFox sfs)
        {
            Room room = sfs.LastJoinedRoom;
            return new JsonObject { ["roomId"] = room == null ? null : (JsonNode)room.Id };
        }
    }
}
