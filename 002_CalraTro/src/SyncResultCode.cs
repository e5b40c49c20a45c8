namespace CalraTro
{
    /// <summary>
    /// Outcome of a sync call; Error, Unauthorized and StillRunning count as failures.
    /// </summary>
    public enum SyncResultCode
    {
        None = 0,
        Success,
        Error,
        Unauthorized,
        StillRunning,
        NoActiveFarms
    }
}
