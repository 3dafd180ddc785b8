	/// <summary>
	/// Error kinds, from plain alerts and redirections to invalid data and server failures.
	/// </summary>
	public enum LoadViewError
	{
		Alert,
		Redirection_Alert,
		Redirection,
		InvalidData,
		Server_ServerError,
		Server_AuthFailed
	}
