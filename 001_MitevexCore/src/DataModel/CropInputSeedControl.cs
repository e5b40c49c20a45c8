/*
 * Holds the results of crop type (cct), subtype (cst) and variety (cvr) queries in one flat shape
 * for pickers. Each query fills only the columns it selects, and sqlite-net leaves the other
 * properties at their defaults, 0 or null. The static methods draw from different sources:
 * varieties bought as farm seed expenses, seed records on a farm's fields, an organisation's
 * materials, or bin transactions. Through ISearchable, DisplayValue1 builds "type - subtype -
 * variety", or just the type name when both other names are null.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.ViewModel;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// The class implements only ISearchable, not IDataModel, so it has no write methods and no
	/// primary key.
	/// </summary>
	public class CropInputSeedControl : ISearchable
	{
		public int cct_id { get; set; }
		public string cct_name { get; set; }
		public int cct_cmp_id { get; set; }
		public int? cct_category_id { get; set; }
		public int cst_id { get; set; }
		public int? cst_cct_id { get; set; }
		public int cst_cmp_id { get; set; }
		public string cst_name { get; set; }
		public int cvr_id { get; set; }
		public int? cvr_cst_id { get; set; }
		public int cvr_cmp_id { get; set; }
		public string cvr_name { get; set; }

		public int Id {
			get {
				// Every row reports Id 0, so search callers cannot tell rows apart by Id.
				return 0;
			}
		}

		public string DisplayValue1 {
			get {
				// GetDisplayValue does not use its argument; the text comes from the three name
				// fields.
				return GetDisplayValue (cst_id);
			}
		}
		public string DisplayValue2 {
			get {
				return "";
			}
		}

		public string DisplayValue3 {
			get {
				return "";
			}
		}

		public DateTime? SearchDate {
			get {
				return null;
			}
		}

		public CropInputSeedControl ()
		{
		}

		public string GetDisplayValue(int cstId)
		{
			// The fallback applies only when both names are null; if just one is null, its part is
			// empty, e.g. "Corn - Sweet - " when cvr_name is null.
			if (cst_name == null && cvr_name == null)
			{
				return cct_name;
			}
			else
			{
				return cct_name + " - " + cst_name + " - " + cvr_name;
			}
		}

		public static List<CropInputSeedControl> GetPurchasedForSeed(int farmId, int cropYear)
		{
			// Only varieties with a seed expense row for the farm and crop year appear. distinct
			// collapses repeats caused by several expenses for the same variety. The embedded line
			// breaks are only whitespace in the SQL.
			return Database.Instance.Query<CropInputSeedControl> ("select distinct cct.cct_id, cct.cct_name, cvr.cvr_id, cvr.cvr_name, cst.cst_id, cst.cst_name from CropVariety cvr" +
				"\r\n                                                                    join CropSubType cst on cvr.cvr_cst_id=cst.cst_id" +
				"\r\n                                                                    join CodeCropType cct on cst.cst_cct_id = cct.cct_id" +
				"\r\n                                                                    join FarmExpense fex on cvr.cvr_id = fex.fex_product_id" +
				"\r\n                                                                    join FarmExpenseSeed on fex_id = fes_fex_id" +
				"\r\n                                                                    where fex_frm_id = ? and fex_crop_year = ? order by cct.cct_name, cst.cst_name, cvr.cvr_name"
				, farmId
				, cropYear);
		}

		public static List<CropInputSeedControl> GetSeedProductCategories(int cmpId)
		{
			// cmpId is bound twice, once per placeholder. A type is listed only if the company has
			// at least one subtype under it.
			return Database.Instance.Query<CropInputSeedControl>("Select cct_id, cct_name from CodeCropType where cct_cmp_id = ? and cct_deleted is null " +
																					"\r\n                                                            and EXISTS (select * from CropSubType where cst_cct_ID=cct_id and cst_cmp_id= ?) order by cct_name ", cmpId, cmpId);
		}

		public static List<CropInputSeedControl> GetFrequentForSeed(int farmId, int cropYear)
		{
			// Seed records are matched to varieties by name: the subtype name must equal
			// sed_description and the variety name must equal sed_variety, with sed_type 'A' or
			// null. The inner join on YieldUnitsOfMeasure drops records whose sed_units has no
			// unit row.
			return Database.Instance.Query<CropInputSeedControl>("Select cct.cct_id, cct.cct_name, cst.cst_id, cst.cst_name, cvr.cvr_id, cvr.cvr_name from SeedDetail s " +
																			"\r\n                                                                join CodeCropType cct on s.sed_product_id = cct.cct_id " +
																			"\r\n                                                                join FieldDetail f on s.sed_fld_id = f.fld_id and s.sed_crop_year = f.fld_crop_year" +
																			"\r\n                                                                join YieldUnitsOfMeasure y on s.sed_units = y.yum_id" +
																			"\r\n                                                                join CropSubType cst on cct.cct_id = cst.cst_cct_id" +
																			"\r\n                                                                join CropVariety cvr on cst.cst_id = cvr.cvr_cst_id" +
																			"\r\n                                                                where f.fld_frm_id= ? and f.fld_crop_year = ?" +
																			"\r\n                                                                and cct.cct_deleted is null and (s.sed_type = 'A' or s.sed_type is null) and cst.cst_name = s.sed_description and cvr.cvr_name = s.sed_variety" +
																			"\r\n                                                                group by cct.cct_id, cct.cct_name, cst.cst_name, cvr.cvr_name, s.sed_description, s.sed_variety having count(cct.cct_id) > 0 order by cct.cct_name", farmId, cropYear);
		}

		public static List<CropInputSeedControl> GetMyMaterials(long? orgId)
		{
			// With no organisation id, the method returns an empty list without querying.
			if(!orgId.HasValue)
				return new List<CropInputSeedControl>();

			// The enum values are cast to int so they bind as integer parameters for TypeID and
			// FormID.
			var mType = (int)MaterialType.Seed;
			var form = (int)MaterialForm.Seed;
			// Only non-retired materials of the organisation count, and group by cvr_id yields one
			// row per variety.
			return Database.Instance.Query<CropInputSeedControl>("Select cct.cct_id, cct.cct_name, cst.cst_id, cst.cst_name, cvr.cvr_id, cvr.cvr_name from CropVariety cvr" +
                                                                    "\r\n                                                                    join CropSubtype cst on cst.cst_id = cvr.cvr_cst_id" +
                                                                    "\r\n                                                                    join CodeCropType cct on cst.cst_cct_id = cct.cct_id" +
				                                                    "\r\n                                                                    where cvr_id in (select distinct ads_CropVariety_ID from Material where TypeID = ? and FormID = ? and OrgID = ? and IsRetired = 0)"+
                                                                    "\r\n                                                                    group by cvr.cvr_id"
                                                                    , mType
                                                                    , form
                                                                    , orgId.Value);
		}

		public static List<CropInputSeedControl> GetAll(int cmpId)
		{
			// Only cct_ columns are filled, so the cst and cvr fields stay at their defaults and
			// DisplayValue1 falls back to the type name.
			return Database.Instance.Query<CropInputSeedControl>("Select * from CodeCropType where cct_cmp_id = ? and cct_deleted is null order by cct_name ", cmpId);
		}

		public static List<CropInputSeedControl> GetFrequentForBins(int cmpId)
		{
			// The per-type count of bin transactions is read back through cct_category_id, e.g.
			// three transactions give 3. Types with no transactions are dropped by the inner join.
			return Database.Instance.Query<CropInputSeedControl>("Select COUNT(c.cct_id) as cct_category_id, c.cct_id, c.cct_name, c.cct_cmp_id from CodeCropType c " +
				"join FarmBinTransaction f on f.fbt_CropTypeId = c.cct_id where cct_cmp_id = ? and cct_deleted is null group by c.cct_id, c.cct_name, c.cct_cmp_id order by cct_name", cmpId);
		}

		public static List<CropInputSeedControl> GetRecentForBins(int withinDays, int cmpId)
		{
			// The cutoff is now minus withinDays, e.g. 30 keeps transactions after 30 days ago.
			// The MAX column named date has no matching property, so it is not kept, and results
			// are sorted by name.
			return Database.Instance.Query<CropInputSeedControl>("Select c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id, MAX(f.fbt_Date) as date from CodeCropType c " +
				"join FarmBinTransaction f on f.fbt_CropTypeId = c.cct_id where f.fbt_Date > ? and cct_cmp_id = ? and cct_deleted is null group by c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id order by cct_name", DateTime.Now.AddDays(-withinDays), cmpId);
		}

		public static List<CropInputSeedControl> GetRecentForSeed(int withinDays)
		{
			// Unlike the bin version, this query has no company filter.
			return Database.Instance.Query<CropInputSeedControl>("Select c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id, MAX(s.sed_date) as date from CodeCropType c " +
				"join SeedDetail s on s.sed_product_id = c.cct_id where s.sed_date > ? and cct_deleted is null group by c.cct_id, cct_category_id, c.cct_name order by cct_name", DateTime.Now.AddDays(-withinDays));
		}
	}
}
