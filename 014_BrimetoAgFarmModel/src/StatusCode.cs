namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Properties that indicate a problem during data import, 
    /// while the file itself is not invalid might be worth 
    /// notifying the caller, so that it can be dealt with later on.
    /// </summary>
    public enum StatusCode
    {
        /// <summary>
        /// Structure of the imported dataset is not usable
        /// and need further examination.
        /// </summary>
        InvalidFile,

        /// <summary>
        /// Dataset contains a sample area that is too large
        /// or the Envelope dimensions are wrong by a factor
        /// of 100 or 1000.
        /// </summary>
        SampleAreaTooLarge,

        /// <summary>
        /// Data contains an invalid reference to a documented
        /// spatial property.
        /// </summary>
        Warning,

        /// <summary>Error</summary>
        Error,

        /// <summary>Critical error.</summary>
        Critical,
    }
}
