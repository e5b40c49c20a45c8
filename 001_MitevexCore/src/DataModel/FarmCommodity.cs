/*
 * Maps rows of the FarmCommodity table and offers static lookups by id and by farm and crop year.
 * It also aggregates over FieldDetail rows whose fld_fcm_id points at a commodity. Instances are
 * written through Database.Instance, with Insert first giving the row a fresh id from
 * GetNextNegativeId. Update and Delete locate the row by the fcm_id primary key, so fcm_id must
 * not change between loading and saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
	public class FarmCommodity : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public Int32 fcm_id { get; set; }
		public Int32 fcm_frm_id { get; set; }
		public Int32 fcm_crop_year { get; set; }
		public Int32 fcm_crop_id { get; set; }
		public String fcm_description { get; set; }
		public Decimal? fcm_price_low { get; set; }
		public Decimal? fcm_price_high { get; set; }
		public Decimal? fcm_price_increment { get; set; }
		public Decimal? fcm_yield_low { get; set; }
		public Decimal? fcm_yield_high { get; set; }
		public Decimal? fcm_yield_increment { get; set; }
		public String fcm_fut_symbol { get; set; }
		public Decimal? fcm_price_budgeted { get; set; }
        public Decimal? fcm_yield_budgeted { get; set; }
		public Int32? fcm_yum_id { get; set; }
		public Int32? fcm_yum_cmp_id { get; set; }
		public Int32? fcm_csu_id { get; set; }
        public decimal? fcm_acres_budgeted { get; set; }
        public decimal? fcm_area_budgeted { get; set; }
        public String fcm_color { get; set; }
        public Int32? fcm_csu_id_futures { get; set; }
        public Int32? fcm_csu_id_budgeted { get; set; }
        public Int32? fcm_csu_id_default { get; set; }
        public decimal? fcm_basis { get; set; }

        public FarmCommodity()
        {
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public IDataModel Get(int id)
        {
            return Database.Instance.Query<FarmCommodity>("Select * from FarmCommodity where fcm_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Unfiltered and unordered; without ORDER BY, SQLite returns rows in no guaranteed order.
        /// </summary>
        public static List<FarmCommodity> GetAll()
        {
            return Database.Instance.Query<FarmCommodity>("Select * from FarmCommodity ");
        }

		/// <summary>
		/// Both filters must match, so a commodity of another crop year on the same farm is
		/// excluded.
		/// </summary>
		public static List<FarmCommodity> GetAllForFarmAndYear(int farmId, int year)
		{
			return Database.Instance.Query<FarmCommodity>("Select * from FarmCommodity where fcm_frm_id = ? and fcm_crop_year = ? ", farmId, year);
		}

        /// <summary>
        /// Returns true as soon as one assigned field has a NULL fld_actual_yield, for example two
        /// fields of which only one has a yield recorded. A commodity with no fields, or whose
        /// fields all have a yield, returns false.
        /// </summary>
        public static bool IsFullyHarvested(int fcm_id)
        {

            List<SqlLiteDataWrapper> results = Database.Instance.Query<SqlLiteDataWrapper>(@"SELECT fld_id as IntVal FROM FieldDetail WHERE fld_fcm_id = ? 
                AND fld_actual_yield IS NULL ", fcm_id);

            if (results.Count > 0)
            {
                //There are fields assigned to commodity but don't have actual yield
                return true;
            }

            return false;

        }

        /// <summary>
        /// SUM without GROUP BY yields one row even when no field matches, so the Count check
        /// passes whenever the query returns. With no fields the sum is NULL, and the result is
        /// whatever SqlLiteDataWrapper holds for it.
        /// </summary>
        public static decimal GetActualAcres(int fcm_id)
        {
            List<SqlLiteDataWrapper> results = Database.Instance.Query<SqlLiteDataWrapper>("SELECT SUM(fld_area) as DecimalVal FROM FieldDetail WHERE fld_fcm_id = ? ", fcm_id);

            if (results.Count > 0)
            {
                //There are fields assigned to commodity
                return results[0].DecimalVal;
            }

            return 0;
        }

        /// <summary>
        /// Totals fld_actual_yield the same way as GetActualAcres. SUM skips NULLs, so yields of
        /// 100, NULL and 50 give 150.
        /// </summary>
        public static decimal GetActualYield(int fcm_id)
        {
            List<SqlLiteDataWrapper> results = Database.Instance.Query<SqlLiteDataWrapper>("SELECT SUM(fld_actual_yield) as DecimalVal FROM FieldDetail WHERE fld_fcm_id = ? ", fcm_id);

            if (results.Count > 0)
            {
                //There are fields assigned to commodity
                return results[0].DecimalVal;
            }

            return 0;
        }

		public static decimal GetTotalPriceChange(int frmId, int cropYear)
		{
			var results = Database.Instance.Query<SqlLiteDataWrapper>(@"SELECT fcm_id, ifNull(fcm_fut_symbol,cct_futures_symbol) as futures_symbol, fcm_price_increment, fcm_price_budgeted
            FROM ADS_FarmCommodities 
            JOIN AGR_CodeCropTypes on fcm_crop_id = cct_id and cct_cmp_id = -1 
            WHERE fcm_frm_id = ?  
            AND fcm_crop_year = ? ", frmId, cropYear);

			return 5;
		}

        /// <summary>
        /// The id assigned here overwrites any fcm_id the caller set; it has to be in place before
        /// the insert because fcm_id is the primary key.
        /// </summary>
        public void Insert()
        {
            fcm_id = Database.Instance.GetNextNegativeId("FarmCommodity", "fcm_id");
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
        //end of insert/update/delete methods


        public string ToString()
        {
            // Lists fields only up to fcm_csu_id; later fields such as fcm_color and fcm_basis are
            // not printed.
            return string.Format(@"fcm_id = {0}, fcm_frm_id = {1}, fcm_crop_year = {2}, fcm_crop_id = {3}, fcm_description = {4}, fcm_price_low = {5}, fcm_price_high = {6}, fcm_price_increment = {7}, fcm_yield_low = {8}, fcm_yield_high = {9}, fcm_yield_increment = {10}, fcm_fut_symbol = {11}, fcm_price_budgeted = {12}, fcm_yield_budgeted = {13}, fcm_yum_id = {14}, fcm_yum_cmp_id = {15}, fcm_csu_id = {16} ",
                    fcm_id, fcm_frm_id, fcm_crop_year, fcm_crop_id, fcm_description, fcm_price_low, fcm_price_high, fcm_price_increment, fcm_yield_low,
        fcm_yield_high, fcm_yield_increment, fcm_fut_symbol, fcm_price_budgeted, fcm_yield_budgeted, fcm_yum_id, fcm_yum_cmp_id, fcm_csu_id);
        }
    }
}
