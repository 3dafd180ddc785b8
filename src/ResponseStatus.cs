    /// <summary>
    /// Starts at 1, so the default 0 matches no member; LoginFailed is 10.
    /// </summary>
    public enum ResponseStatus
    {
        Success = 1,
        Fail,
        ServerError,
        SessionError,
        RedirectionError,
        SFSBusy,
        InvalidCredentials,
        ErrorMessage,
        Reconnected,
        LoginFailed
    };
