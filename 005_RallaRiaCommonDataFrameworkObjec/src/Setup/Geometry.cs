namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A shape and what kind of shape it is.
    /// </summary>
    public class Geometry
    {
        public GeometryType GeometryType { get; set; }

        public Shape Shape { get; set; }
    }
}
