namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Where the tram lines of a track are.
    /// </summary>
    public class TramLineAttribute
    {
        public int Offset { get; set; }

        public int Spacing { get; set; }
    }
}
