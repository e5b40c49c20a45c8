/*
 * Maps rows of the FieldIrrigation table to objects through sqlite-net attributes and reads and
 * writes them through the shared Database.Instance. A row can be fetched by its irr_id or by field
 * and crop year.
 */
using System;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public partial class FieldIrrigation : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        /// <summary>
        /// Get looks rows up by irr_id, and [PrimaryKey] marks it as the table's key column.
        /// </summary>
        [PrimaryKey]
        public int irr_id { get; set; }
        public int irr_fld_id { get; set; }
        public int irr_crop_year { get; set; }

        public string irr_source { get; set; }

        public string irr_description { get; set; }

        public FieldIrrigation()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this irr_id, like GetByFieldIdAndCropYear.
            return Database.Instance.Query<FieldIrrigation>("Select * from FieldIrrigation where irr_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Takes the first row that matches both the field and the crop year. Without an ORDER BY,
        /// which row is first among several matches is not fixed. When nothing matches, the method
        /// returns null.
        /// </summary>
        public static FieldIrrigation GetByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            var list = Database.Instance.Query<FieldIrrigation>(
                "Select * from FieldIrrigation where irr_fld_id = ? and irr_crop_year = ?", fieldId, cropYear);
            if (list.Count > 0)
                return list[0];
            else
                return null;
        }

        public override string ToString()
        {
            // The output leaves out sys_row_id and sys_row_version.
            return
                String.Format(
                    "irr_id = {0}, irr_fld_id = {1}, irr_crop_year = {2}, irr_source = {3}, irr_description = {4} ",
                    irr_id, irr_fld_id, irr_crop_year, irr_source, irr_description);
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            Database.Instance.Update(this);
        }

        public void Delete()
        {
            Database.Instance.Delete(this);
        }
    }
}
