    /// <summary>
    /// Async process states; INACTIVE is zero and the default.
    /// </summary>
    public enum ProccessState_Async
    {
        INACTIVE,
        PROCESSING,
        PAUSED,
        COMPLETED,
        FAILED
    }
