namespace CalraTro
{
    /// <summary>
    /// Which registered tables a database sync covers.
    /// </summary>
    public enum SyncTableGroup
    {
        All,
        FarmFiles
    }
}
