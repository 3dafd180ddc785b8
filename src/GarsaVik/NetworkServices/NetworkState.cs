/*
 * States numbered 1 through 8; default value 0 names no member.
 */
namespace GarsaVik.NetworkServices
{
		public enum NetworkState
		{
				INACTIVE = 1,
				AUTHENTICATING,
				RE_AUTHENTICATING,
				GET_SFS_LOBBY,
				READY,
				PROCESSING,
				FAILED,
				SFS_RERTY_INT
		}

}
