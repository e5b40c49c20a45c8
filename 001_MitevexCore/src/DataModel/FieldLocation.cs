/*
 * Maps rows of the FieldLocation table and wraps the queries over them through Database.Instance.
 * Several rows can share one field and crop year, as GetArea shows by summing them. Callers fetch
 * one row by fdl_id, all rows for a field and year, or the total fdl_area for a field and year.
 * DeleteAllOrphans removes rows whose fdl_fld_id is 0. Insert, Update and Delete hand the object
 * straight to the shared Database instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public partial class FieldLocation : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// fdl_crop_year and fdl_fld_id are nullable. A row with NULL in either never matches the
        /// equality filters below, because NULL = ? is not true in SQL.
        /// </summary>
        public Nullable<int> fdl_crop_year { get; set; }
        public Nullable<int> fdl_fld_id { get; set; }
        public string fdl_quarter { get; set; }
        public string fdl_section { get; set; }
        public string fdl_township { get; set; }
        public string fdl_range { get; set; }
        public string fdl_meridian { get; set; }
        public string fdl_on_quarter { get; set; }
        public string fdl_lot { get; set; }
        public string fdl_concession { get; set; }
        public string fdl_role { get; set; }
        public string fdl_gps_lat { get; set; }
        public string fdl_gps_long { get; set; }
        public Nullable<decimal> fdl_acres { get; set; }
        public string fdl_desc { get; set; }
        public Nullable<int> fdl_rm_num { get; set; }
        public Nullable<decimal> fdl_cult_acres { get; set; }
        public string fdl_sask_land_code { get; set; }
        [PrimaryKey]
        public int fdl_id { get; set; }
        /// <summary>
        /// fdl_area is the column GetArea sums for a field and year.
        /// </summary>
        public Nullable<decimal> fdl_area { get; set; }
        public Nullable<decimal> fdl_cult_area { get; set; }

        #region Constructors

        public FieldLocation()
        {
        }

        #endregion

        #region Accessors

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fdl_id.
            return Database.Instance.Query<FieldLocation>("Select * from FieldLocation where fdl_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing matches, so callers must check for
        /// null before iterating.
        /// </summary>
        public static List<FieldLocation> GetByFieldIdAndCropYear(Int32 FieldId, Int32 CropYear)
        {
            var list = Database.Instance.Query<FieldLocation>("Select * from FieldLocation where fdl_fld_id = ? and fdl_crop_year = ?",
                                                              new Object[] {FieldId, CropYear});
                    
            return list.Count > 0 ? list : null;
        }

        /// <summary>
        /// The argument order is crop year first, then field id, the reverse of
        /// GetByFieldIdAndCropYear. SUM folds every matching row into one result row, so two
        /// locations with areas 40.5 and 19.5 give 60.0. The zero fallback covers a null or empty
        /// result list.
        /// </summary>
        public static decimal GetArea(Int32 cropYear, Int32 fieldId)
        {
            var list =
                Database.Instance.Query<SqlLiteDataWrapper>(
                    "select SUM(fdl_area) as DecimalVal from FieldLocation where fdl_crop_year= ? and fdl_fld_id= ?",
                    cropYear, fieldId);
            if (list != null && list.Count>0)
                return list[0].DecimalVal;
            else
                return 0;
        }

        #endregion

        #region Database Acessors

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

        /// <summary>
        /// Treats a location whose fdl_fld_id is 0 as belonging to no field. Rows with a NULL
        /// fdl_fld_id do not match "= 0" and are kept. Each matching row is removed with its own
        /// Delete call.
        /// </summary>
        public static void DeleteAllOrphans()
        {
            var DeadLocations = Database.Instance.Query<FieldLocation>("Select * from FieldLocation where fdl_fld_id = 0");

            foreach (var location in DeadLocations)
            {
                Database.Instance.Delete(location);
            }
        }
        
        public override string ToString()
        {
            // Prints the mapped columns except fdl_acres and fdl_cult_acres. Because
            // sys_row_version is a byte array, String.Format shows its type name rather than its
            // contents.
            return String.Format("fdl_crop_year = {0}, fdl_fld_id = {1}, fdl_quarter = {2}, fdl_section = {3}, fdl_township = {4}, fdl_range = {5}, fdl_meridian = {6}, fdl_on_quarter = {7}, fdl_lot = {8}, fdl_concession = {9}, fdl_role = {10}, fdl_gps_lat = {11}, fdl_gps_long = {12}, fdl_area = {13}, fdl_desc = {14}, fdl_rm_num = {15}, fdl_cult_area = {16}, fdl_sask_land_code = {17}, fdl_id = {18}, sys_row_id = {19}, sys_row_version = {20} ", fdl_crop_year, fdl_fld_id, fdl_quarter, fdl_section, fdl_township, fdl_range, fdl_meridian, fdl_on_quarter, fdl_lot, fdl_concession, fdl_role, fdl_gps_lat, fdl_gps_long, fdl_area, fdl_desc, fdl_rm_num, fdl_cult_area, fdl_sask_land_code, fdl_id, sys_row_id, sys_row_version);
        }

        #endregion
    }
}
