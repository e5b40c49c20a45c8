using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The crop grown in a session's season.
    /// </summary>
    public class CropSeason
    {
        public Crop Crop { get; set; }
    }
}
