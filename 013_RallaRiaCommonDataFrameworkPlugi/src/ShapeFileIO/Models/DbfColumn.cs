namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// One DBF field: its name, type letter and width in characters.
    /// </summary>
    public class DbfColumn
    {
        public string Name { get; set; }
        public char Type { get; set; }
        public int Width { get; set; }
    }
}
