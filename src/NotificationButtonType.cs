    /// <summary>
    /// Explicit values 0 to 3, None being zero and the default.
    /// </summary>
    public enum NotificationButtonType
    {
        None = 0,
        Type1 = 1,
        Type2 = 2,
        Type3 = 3
    }
