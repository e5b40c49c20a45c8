namespace Brimeto.Ag.FarmModel.TMX
{
    /// <summary>
    /// Adds no members of its own; every export option is inherited from Settings.
    /// </summary>
    public class TMXWriterSettings : Settings
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TMXWriterSettings() { }
    }

}
