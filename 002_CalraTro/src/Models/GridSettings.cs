using SQLite;

namespace CalraTro.Models
{
    /// <summary>
    /// The soil sampling grid last used on a field, kept only on the device.
    /// </summary>
    public class GridSettings
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public double GridSpacing { get; set; }
    }
}
