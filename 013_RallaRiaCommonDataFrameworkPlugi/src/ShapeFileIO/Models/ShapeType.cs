namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// Shape types the writer supports, numbered as in the shapefile header.
    /// </summary>
    public enum ShapeType
    {
        Polygon = 5
    }
}
