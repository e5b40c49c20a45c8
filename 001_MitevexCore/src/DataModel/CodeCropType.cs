/*
 * Maps rows of the CodeCropType table, keyed by sys_row_id but looked up by cct_id together with
 * cct_cmp_id, and exposes them to search lists through ISearchable, with cct_name as the first
 * display value. Most finders are static SQL queries on the shared Database.Instance that drop
 * rows with cct_deleted set and sort by cct_name. Several queries select only some columns, or put
 * a computed value into an existing column such as a count into cct_category_id. Objects those
 * queries return are partly filled, and their other members keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
    public class CodeCropType : IDataModel, ISearchable
    {
        [SQLite.PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int cct_id { get; set; }
        public string cct_name { get; set; }
        public int? cct_category_id { get; set; }
        public string cct_yeild_units { get; set; }
        public int cct_cmp_id { get; set; }
        public int? cct_deleted { get; set; }
        public string cct_growth_stage_model { get; set; }
        public int? cct_led_tool_value { get; set; }
        public decimal? cct_bushel_to_tonne { get; set; }
        public string cct_california_code { get; set; }
        public string cct_sask_crop_ins_code { get; set; }
        public string cct_atai_approved { get; set; }
        public string cct_default_map_color { get; set; }
        public int? cct_rolled_up_conversion_unit { get; set; }
        public decimal? cct_rolled_up_conversion_factor { get; set; }
        public string cct_rolled_up_display_unit { get; set; }
        public string cct_futures_symbol { get; set; } 
        /// <summary>
        /// The ISearchable members are fixed or derived: Id is always 0, only DisplayValue1 carries
        /// text, and SearchDate is null.
        /// </summary>
        public int Id { get { return 0; } }
        public string DisplayValue1 { get { return cct_name; } }
        public string DisplayValue2 { get { return ""; } }
        public string DisplayValue3 { get { return ""; } }
        public DateTime? SearchDate { get { return null; } }
        public int? cct_frv_id { get; set; }

        /// <summary>
        /// GetPurchasedForSeed selects columns named cvr_name and cst_name, which match these two
        /// fields.
        /// </summary>
        public string cvr_name = "";
        public string cst_name = "";
        public CodeCropType() { ; }
        /// <summary>
        /// Always returns null; lookups need cct_cmp_id too, through Get(id, cmpId) or GetById.
        /// </summary>
        public IDataModel Get(int id)
        {
            return null;
        }
        public IDataModel Get(int id, int cmpId)
        {
            // Returns null when there is no match, as GetById does.
            return Database.Instance.Query<CodeCropType>("Select * from CodeCropType where cct_id = ? and cct_cmp_id = ?", id, cmpId).FirstOrDefault();

        }

        /// <summary>
        /// A cmpId of -1 returns every row with that id, deleted ones included; any other cmpId
        /// skips rows where cct_deleted is set.
        /// </summary>
        public static List<CodeCropType> GetAll(int cmpId)
        {
            if (cmpId == -1)
                return Database.Instance.Query<CodeCropType>("Select * from CodeCropType where cct_cmp_id = ? order by cct_name ", cmpId);
            else
                return Database.Instance.Query<CodeCropType>("Select * from CodeCropType where cct_cmp_id = ? and cct_deleted is null order by cct_name ", cmpId);

        }
        /// <summary>
        /// Keeps only crop types with at least one CropSubType row for the same cmpId, which is
        /// passed twice to fill both placeholders. Only cct_id and cct_name are filled.
        /// </summary>
        public static List<CodeCropType> GetSeedProductCategories(int cmpId)
        {
            return Database.Instance.Query<CodeCropType>(@"Select cct_id, cct_name from CodeCropType where cct_cmp_id = ? and cct_deleted is null 
                                                            and EXISTS (select * from CropSubType where cst_cct_ID=cct_id and cst_cmp_id=?) order by cct_name ", cmpId, cmpId);

        }
        /// <summary>
        /// Counts FarmBinTransaction rows per crop type and puts the count in cct_category_id, so
        /// here that member holds the count, not its stored value. For example, a crop used in 4
        /// transactions comes back with cct_category_id 4. Crops with no transactions drop out of
        /// the inner join, and results are sorted by name, not by count.
        /// </summary>
        public static List<CodeCropType> GetFrequentForBins(int cmpId)
        {
            return Database.Instance.Query<CodeCropType>("Select COUNT(c.cct_id) as cct_category_id, c.cct_id, c.cct_name, c.cct_cmp_id from CodeCropType c join FarmBinTransaction f on f.fbt_CropTypeId = c.cct_id where cct_cmp_id = ? and cct_deleted is null group by c.cct_id, c.cct_name, c.cct_cmp_id order by cct_name", cmpId);
        }

        /// <summary>
        /// With withinDays 30, this keeps crop types that have a FarmBinTransaction dated after now
        /// minus 30 days. The MAX(fbt_Date) column, aliased date, has no matching property in this
        /// class.
        /// </summary>
        public static List<CodeCropType> GetRecentForBins(int withinDays, int cmpId)
        {
            return Database.Instance.Query<CodeCropType>("Select c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id, MAX(f.fbt_Date) as date from CodeCropType c join FarmBinTransaction f on f.fbt_CropTypeId = c.cct_id where f.fbt_Date > ? and cct_cmp_id = ? and cct_deleted is null group by c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id order by cct_name", DateTime.Now.AddDays(-withinDays), cmpId);
        }

        /// <summary>
        /// Uses the same count-into-cct_category_id pattern as GetFrequentForBins, counted over
        /// SeedDetail rows whose field belongs to farmId and whose crop year matches the field's
        /// crop year.
        /// </summary>
        public static List<CodeCropType> GetFrequentForSeed(int cmpId, int farmId)
        {
            return Database.Instance.Query<CodeCropType>(@"Select COUNT(c.cct_id) as cct_category_id, c.cct_id, c.cct_name, c.cct_cmp_id from CodeCropType c 
                                                           join SeedDetail s on s.sed_product_id = c.cct_id 
                                                           join FieldDetail f on s.sed_fld_id = f.fld_id and s.sed_crop_year = f.fld_crop_year
                                                           where cct_cmp_id = ? and f.fld_frm_id= ? and cct_deleted is null group by c.cct_id, c.cct_name, c.cct_cmp_id order by cct_name", cmpId, farmId);
        }
        /// <summary>
        /// Works like GetRecentForBins but over SeedDetail.sed_date; unlike GetFrequentForSeed, it
        /// does not filter by farm.
        /// </summary>
        public static List<CodeCropType> GetRecentForSeed(int withinDays, int cmpId)
        {
            return Database.Instance.Query<CodeCropType>("Select c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id, MAX(s.sed_date) as date from CodeCropType c join SeedDetail s on s.sed_product_id = c.cct_id where s.sed_date > ? and cct_cmp_id = ? and cct_deleted is null group by c.cct_id, cct_category_id, c.cct_name, c.cct_cmp_id order by cct_name", DateTime.Now.AddDays(-withinDays), cmpId);
        }

        /// <summary>
        /// Coalesce counts a field's actual crop when set and its intended crop otherwise; distinct
        /// keeps each crop type once, even when many fields grow it.
        /// </summary>
        public static List<CodeCropType> GetAllCropsForFarm(int farmId, int cropYear, int cmpId)
        {
            return Database.Instance.Query<CodeCropType>("Select distinct c.* from CodeCropType c join FieldDetail f on c.cct_id = Coalesce(f.fld_actual_crop_id, f.fld_intended_crop_id) where f.fld_frm_id = ? and f.fld_crop_year = ? and cct_cmp_id = ? and cct_deleted is null order by cct_name", farmId, cropYear, cmpId);
        }

        /// <summary>
        /// Walks from variety to sub-type to crop type and keeps those whose variety appears in
        /// FarmExpense for the given farm, year and type. Only cct_name, cvr_name and cst_name are
        /// filled, and the query has no cct_cmp_id or cct_deleted filter.
        /// </summary>
        public static List<CodeCropType> GetPurchasedForSeed(int farmId, int cropYear, int type)
        {
            return Database.Instance.Query<CodeCropType>(@"select distinct cct.cct_name, cvr.cvr_name, cst.cst_name from CropVariety cvr
                                                           join CropSubType cst on cvr.cvr_cst_id=cst.cst_id
					                                       join CodeCropType cct on cst.cst_cct_id = cct.cct_id
					                                       join FarmExpense fex on cvr.cvr_id = fex.fex_product_id
                                                           where fex_frm_id = ? and fex_crop_year = ? and fex_type= ? order by cct_name", farmId, cropYear, type);
        }

        /// <summary>
        /// Runs the same query as Get(id, cmpId) but returns it typed as CodeCropType: the first
        /// match, or null.
        /// </summary>
        public static CodeCropType GetById(int id, int cmpId)
        {
            List<CodeCropType> list;
            list = Database.Instance.Query<CodeCropType>("Select * from CodeCropType where cct_id = ? and cct_cmp_id = ?", id, cmpId);
            
            if (list != null && list.Count > 0)
                return list[0];
            return null;
        }


        /// <summary>
        /// Only cct_name is filled, and distinct gives one entry per crop name reached from the
        /// variety.
        /// </summary>
        public static List<CodeCropType> GetAllByCropVarietyId(int cropVarietyId, int cmpId)
        {
            return Database.Instance.Query<CodeCropType>(@"select distinct cct_name from CodeCropType cct
                                                           join cropsubType cst on cct.cct_id=cst.cst_cct_id
                                                           join CropVariety cvr on cst.cst_id=cvr.cvr_cst_id
                                                           where cvr.cvr_id= ? and cvr.cvr_cmp_id= ?", cropVarietyId, cmpId);

        }

        /// <summary>
        /// Returns objects with only cct_id filled, one per distinct crop type reached from the
        /// variety.
        /// </summary>
        public static List<CodeCropType> GetCropIdByCropVarietyId(int cropVarietyId, int cmpId)
        {
            return Database.Instance.Query<CodeCropType>(@"select distinct cct_id from CodeCropType cct
                                                           join cropsubType cst on cct.cct_id=cst.cst_cct_id
                                                           join CropVariety cvr on cst.cst_id=cvr.cvr_cst_id
                                                           where cvr.cvr_id= ? and cvr.cvr_cmp_id= ?", cropVarietyId, cmpId);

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

        /// <summary>
        /// Lists the mapped crop columns by name; sys_row_id, sys_row_version, cct_frv_id and the
        /// two name fields are left out.
        /// </summary>
        public string ToString()
        {
            return string.Format(@"cct_id = {0}, cct_name = {1}, cct_category_id = {2}, cct_yeild_units = {3}, cct_cmp_id = {4}, cct_deleted = {5}, cct_growth_stage_model = {6}, cct_led_tool_value = {7}, cct_bushel_to_tonne = {8}, cct_california_code = {9}, cct_sask_crop_ins_code = {10}, cct_atai_approved = {11}, cct_default_map_color = {12}, cct_rolled_up_conversion_unit = {13}, cct_rolled_up_conversion_factor = {14}, cct_rolled_up_display_unit = {15}, cct_futures_symbol = {16} ", 
                cct_id, cct_name, cct_category_id, cct_yeild_units, cct_cmp_id, cct_deleted, cct_growth_stage_model, cct_led_tool_value, cct_bushel_to_tonne, cct_california_code, cct_sask_crop_ins_code, cct_atai_approved, cct_default_map_color, cct_rolled_up_conversion_unit, cct_rolled_up_conversion_factor, cct_rolled_up_display_unit, cct_futures_symbol);
        }
    }
}
