namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// A GPS receiver of a frame and the positions it logged.
    /// </summary>
    public class GPS
    {
        public long Id { get; set; }

        public Frame Frame { get; set; }

        public Offset GpsOffset { get; set; }

        public LocationStream Stream { get; set; }
    }
}
