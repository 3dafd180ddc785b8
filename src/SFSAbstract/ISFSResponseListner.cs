/*
 * SmartFoxServer response kinds, plus a callback delegate and a listener interface. Both report
 * success or status, the kind, and optional event, command, data or error text.
 */
using Sfs2X.Core;

namespace SFSAbstract
{
		public enum SFSResponseType
		{
				Connect = 0, 
				Login,
				ExtensionRequest,     
				ExtensionResponse,
				PublicMessageRequest,
				PublicMessgeResponse,
				PrivateMessgeResponse,
				PrivateMessageRequest,
				OnJoinRoomResponse,
				OnUserEnterRoomResponse,
				OnUserCountChanges,
				OnUserExitRoomResponse,
				OnJoinRoomRequest,
				OnUserEnterRoomRequest,
				UserVariableUpdateRequest,
				UserVariableUpdateResponse,
				ConnectionLost,
				ConnectionFaileure,
				Logout,
				Disconnect
		}

		/// <summary>
		/// An omitted errorMsg is the literal text "Null", not a null reference; an omitted evt is
		/// null.
		/// </summary>
		public delegate void SfsServerCallBack (bool succuss, SFSResponseType type, BaseEvent evt = null, string errorMsg = "Null");

		public interface ISFSResponseListner
		{
				void SFSResponse (ResponseStatus status, SFSResponseType type, string cmd = "Null", object data = null,string errorMsg = "Null");
		}
}
