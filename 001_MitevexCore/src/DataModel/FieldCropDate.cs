/*
 * Maps one dated value for a field in a crop year, tied to a category through fcd_fca_id. Values
 * can be fetched by key or listed per field and year, and are saved through the shared Database
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Linq.Expressions;
using Xamarin.Forms;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
    public class FieldCropDate : IDataModel
    {
        #region Public Attributes
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        [PrimaryKey]
        public int fcd_id { get; set; }
        public int fcd_fld_id { get; set; }
        public int fcd_crop_year { get; set; }
        public int fcd_fca_id { get; set; }
        /// <summary>
        /// Nullable, so a row can exist for a category before a date is recorded.
        /// </summary>
        public DateTime? fcd_value { get; set; }
        #endregion
        #region Functions
        public IDataModel Get(int id)
        {

            // Returns null when no row has the id.
            return Database.Instance.Query<FieldCropDate>("Select * from FieldCropDate where fcd_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns every date row for the field and year across all categories, in no set order.
        /// </summary>
        public static List<FieldCropDate> GetByFieldId(int fieldId, int cropYear)
        {
            
            return Database.Instance.Query<FieldCropDate>("Select * from FieldCropDate where fcd_fld_id = ? and fcd_crop_year = ?", fieldId, cropYear);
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
        #endregion
        #region Overrides
        /// <summary>
        /// Lists every column as name = value; a null date prints as empty.
        /// </summary>
        public String ToString()
        {
            return string.Format(
                "fcd_id = {0}, fcd_fld_id = {1}, fcd_crop_year = {2}, fcd_fca_id = {3}, fcd_value = {4} "
                , fcd_id, fcd_fld_id, fcd_crop_year, fcd_fca_id, fcd_value);
        }


        #endregion
    }

}
