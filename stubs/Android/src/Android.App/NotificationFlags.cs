namespace Android.App
{
    /// <summary>
    /// Unlike Android, this stub has no HighPriority, LocalOnly or GroupSummary flags.
    /// </summary>
    [Flags]
    public enum NotificationFlags
    {
        ShowLights = 1,
        OngoingEvent = 2,
        Insistent = 4,
        OnlyAlertOnce = 8,
        AutoCancel = 16,
        NoClear = 32,
        ForegroundService = 64,
    }
}
