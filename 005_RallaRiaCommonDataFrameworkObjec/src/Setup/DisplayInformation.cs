namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The display a log was recorded on.
    /// </summary>
    public class DisplayInformation
    {
        public string DisplayName { get; set; }

        public string Version { get; set; }
    }
}
