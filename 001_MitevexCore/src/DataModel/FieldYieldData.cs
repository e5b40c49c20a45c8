/*
 * Maps yield targets and budget figures per field and crop year, and offers two static lookups
 * that read the budgeted yield and its unit of measure. Inserts, updates and deletes go through
 * the shared Database instance, keyed on sys_row_id.
 */
using System;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
	 using SQLite;
	 
	 public class FieldYieldData : IDataModel
	 {
		 [PrimaryKey]
		 public System.Guid sys_row_id { get; set; }		 
		 public byte[] sys_row_version { get; set; }		 
		 
		 public int fyd_id { get; set; }
		 public int fyd_fld_id { get; set; }
		 public int fyd_crop_year { get; set; }
		 public int? fyd_second_crop { get; set; }
		 public decimal? fyd_target_yield { get; set; }
		 public int? fyd_u_of_m { get; set; }
		 public decimal? fyd_target_moisture { get; set; }
		 public decimal? fyd_target_price { get; set; }
		 public decimal? fyd_budgeted_yield { get; set; }
		 

        /// <summary>
        /// Returns null for any id. Rows are reached through the static lookups instead.
        /// </summary>
        public IDataModel Get(int Id)
        {
            return null;
        }

        /// <summary>
        /// Returns fyd_budgeted_yield from the first row for the field and year. It returns null
        /// when no row exists or the column itself is null, and uses the first row returned if
        /// several match.
        /// </summary>
        public static decimal? GetBudgetedYield(int fieldId, int cropYear)
        {
            var fyd = Database.Instance.Query<FieldYieldData>("Select * from FieldYieldData where fyd_fld_id = ? and fyd_crop_year = ?", fieldId, cropYear);
			if ( (fyd != null) && fyd.Count > 0 )
			{
				return fyd[0].fyd_budgeted_yield;
			}
            return null;
        }

        /// <summary>
        /// Reads fyd_u_of_m the same way. The int? converts implicitly to decimal?, so unit 3 comes
        /// back as 3, and a missing row or a null unit comes back as null.
        /// </summary>
        public static decimal? GetBudgetedYieldUnitID(int fieldId, int cropYear)
        {
            var fyd = Database.Instance.Query<FieldYieldData>("Select * from FieldYieldData where fyd_fld_id = ? and fyd_crop_year = ?", fieldId, cropYear);
            if ((fyd != null) && fyd.Count > 0)
            {
                var value = fyd[0].fyd_u_of_m;
                return value;
            }
            return null;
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
