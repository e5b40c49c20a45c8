/*
 * Maps a benchmark point placed in a field for one crop year, with latitude and longitude stored
 * as strings plus a name and notes. Points can be read by key or listed per field and year, and
 * are written through the shared Database instance.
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
    public class FieldBenchmarkLocation : IDataModel
    {
        #region Public Attributes
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        [PrimaryKey]
        public int ben_id { get; set; }
        public int ben_fld_id { get; set; }
        public int ben_crop_year { get; set; }
        /// <summary>
        /// Coordinates are kept as text, so any numeric parsing is left to the caller.
        /// </summary>
        public string ben_lat { get; set; }
        public string ben_long { get; set; }
        public string ben_name { get; set; }
        public string ben_notes { get; set; }
        /// <summary>
        /// Nullable, so a location can exist without this reference.
        /// </summary>
        public int? ben_fbi_id { get; set; }
        #endregion
        #region Functions
        public IDataModel Get(int id)
        {

            // Returns null when no row has the id.
            return Database.Instance.Query<FieldBenchmarkLocation>("Select * from FieldBenchmarkLocation where ben_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Both the field and the crop year must match. There is no ORDER BY, so the row order is
        /// whatever SQLite returns.
        /// </summary>
        public static List<FieldBenchmarkLocation> GetByFieldId(int fieldId, int cropYear)
        {

            return Database.Instance.Query<FieldBenchmarkLocation>("Select * from FieldBenchmarkLocation where ben_fld_id = ? and ben_crop_year = ?", fieldId, cropYear);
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
        /// Lists every column as name = value; a null ben_fbi_id prints as empty.
        /// </summary>
        public String ToString()
        {
            return string.Format(
                "ben_id = {0}, ben_fld_id = {1}, ben_crop_year = {2}, ben_lat = {3}, ben_long = {4}, ben_name = {5}, ben_notes = {6}, ben_fbi_id = {7} "
                , ben_id, ben_fld_id, ben_crop_year, ben_lat, ben_long, ben_name, ben_notes, ben_fbi_id);
        }


        #endregion
    }

}
