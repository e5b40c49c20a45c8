using SQLite;

namespace CalraTro.Models
{
    /// <summary>
    /// A field's boundary for a crop year as GeoJSON, kept only on the device.
    /// </summary>
    public class FieldGeoBoundaryFeature
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public string Geometry { get; set; }
    }
}
