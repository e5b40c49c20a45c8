namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// A point in degrees; Longitude is written as X and Latitude as Y.
    /// </summary>
    public class PointModel
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
