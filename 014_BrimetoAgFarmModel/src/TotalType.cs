namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Values are ranked from least preferred to most preferred.
    /// </summary>
    public enum TotalType
    {
        /// <summary>
        /// Values are numbered by position, so a greater number means more preferred: Recieved (3)
        /// ranks above Calculated (1).
        /// </summary>
        Unknown,
        
        Calculated,

        Not_Available,

        Recieved
    }
}
