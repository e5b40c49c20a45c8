/*
 * Describes one file attached to a farm, field and crop year, with a nullable Id, a row-version
 * byte array and a Guid row id.
 */
using System;

namespace CalraTro.Models
{
    public class FileInfo
    {
        public int FarmId { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public int? Id { get; set; }
        public string FileName { get; set; }
        public string Type { get; set; }
        public byte[] SysRowVersion { get; set; }
        public Guid SysRowId { get; set; }
        public string Description { get; set; }
    }
}
