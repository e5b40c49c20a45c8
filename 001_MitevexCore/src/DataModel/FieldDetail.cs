/*
 * Maps the per-field, per-crop-year record that holds a field's crops, yields, notes, soil,
 * irrigation, contract and location data. Rows for several crop years share one fld_id and are
 * told apart by fld_crop_year, with sys_row_id as the key. Lookups by fld_id alone can therefore
 * see several years, while the year-qualified ones pick one row. Static helpers read figures from
 * related tables: report counts, rainfall totals, product recommendations and applications, and
 * the list of years a field has. SetActualCropType changes only memory, while UpdateActualCropType
 * loads, edits and saves in one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FieldDetail : IDataModel
    {
        public int? fld_scp_id { get; set; }

        public int fld_crop_year { get; set; }

        public int? fld_frm_id { get; set; }

        public int fld_id { get; set; }

        public double? fld_field_number { get; set; }

        public string fld_producers_id { get; set; }

        public string fld_name { get; set; }

        public string fld_legal { get; set; }

        public decimal? fld_num_acres { get; set; }

        /// <summary>
        /// A non-null bool, so a new object starts as not irrigated.
        /// </summary>
        public bool fld_irrigated { get; set; }

        public string fld_intended_crop { get; set; }

        public int? fld_intended_crop_id { get; set; }

        public string fld_variety { get; set; }

        public string fld_crop_desc { get; set; }

        public string fld_prior_crop { get; set; }

        public int? fld_prior_crop_id { get; set; }

        public string fld_prior_crop_desc { get; set; }

        public string fld_crop_two_years_ago { get; set; }

        public int? fld_crop_two_years_ago_id { get; set; }

        public string fld_crop_two_years_ago_desc { get; set; }

        /// <summary>
        /// The target yield is text here, while fld_actual_yield and fld_xref_target_yield are
        /// numeric.
        /// </summary>
        public string fld_target_yield { get; set; }

        public int? fld_target_yield_unit_of_measure { get; set; }

        public string fld_detail_comments { get; set; }

        public string fld_type_of_manure_applied { get; set; }

        public string fld_amount_of_manure_applied { get; set; }

        public string fld_amount_manure_u_of_m { get; set; }

        public string fld_fertilizer_recommendation_notes { get; set; }

        public string fld_actual_placement_notes { get; set; }

        public string fld_x_reference_notes { get; set; }

        public int? fld_x_reference_coach_id { get; set; }

        public int? fld_pesticide_xref_coach_id { get; set; }

        /// <summary>
        /// Up to four soil samples, each held as a type and depth pair of nullable ints.
        /// </summary>
        public int? fld_soil_sample1_type { get; set; }

        public int? fld_soil_sample1_depth { get; set; }

        public int? fld_soil_sample2_type { get; set; }

        public int? fld_soil_sample2_depth { get; set; }

        public int? fld_soil_sample3_type { get; set; }

        public int? fld_soil_sample3_depth { get; set; }

        public int? fld_soil_sample4_type { get; set; }

        public int? fld_soil_sample4_depth { get; set; }

        public int? fld_actual_crop_id { get; set; }

        public string fld_actual_crop_desc { get; set; }

        public string fld_actual_variety { get; set; }

        public double? fld_actual_yield { get; set; }

        public int? fld_actual_yield_u_of_m { get; set; }

        public DateTime? fld_xref_request_date { get; set; }

        public DateTime? fld_xref_complete_date { get; set; }

        public DateTime? fld_seeded_date { get; set; }

        public DateTime? fld_harvest_date { get; set; }

        public string fld_growth_stage_location_id { get; set; }

        public decimal? fld_target_price { get; set; }

        public decimal? fld_actual_price { get; set; }

        public int? fld_cultural_practice { get; set; }

        /// <summary>
        /// Sand, silt and clay texture values are kept as three separate nullable ints.
        /// </summary>
        public int? fld_texture_sand { get; set; }

        public int? fld_texture_silt { get; set; }

        public int? fld_texture_clay { get; set; }

        public string fld_soil_audit { get; set; }

        public string fld_soil_audit_notes { get; set; }

        public string fld_aggregation { get; set; }

        public decimal? fld_verified_acres { get; set; }

        public int? fld_verified_practice { get; set; }

        public int? fld_region { get; set; }

        public int? fld_ownership_type { get; set; }

        public string fld_aggregation_contract { get; set; }

        public int? fld_aggregation_pool { get; set; }

        public string fld_agvance_id { get; set; }

        public string fld_contract_num { get; set; }

        public decimal? fld_target_moisture { get; set; }

        public decimal? fld_actual_moisture { get; set; }

        public string fld_soil_type { get; set; }

        public string fld_land_resource_region { get; set; }

        public string fld_state { get; set; }

        public string fld_county { get; set; }

        public string fld_irrigation_type { get; set; }

        public DateTime? fld_aggregation_pool_date { get; set; }

        public int? fld_processor_id { get; set; }

        public int? fld_processor_plant_id { get; set; }

        public int? fld_processor_contract_type_id { get; set; }

        public int? fld_grower_access { get; set; }

        public decimal? fld_data_cost_acre { get; set; }

        public string fld_secondary_irrigation { get; set; }

        public string fld_commodity_desc { get; set; }

        public string fld_rm_num { get; set; }

        public string fld_land_code { get; set; }

        public string fld_contract_field_id { get; set; }

        public string fld_fsa_num { get; set; }

        public DateTime? fld_rental_expiry { get; set; }

        public int? fld_agg_region_confirmed { get; set; }

        public string fld_map_color { get; set; }

        public int? fld_ecodistrict { get; set; }

        public decimal? fld_harvest_acres { get; set; }

        public int? fld_xref_coach_id { get; set; }

        public int? fld_ecoregion { get; set; }

        public int? fld_parent_fld_id { get; set; }

        public string fld_field_split { get; set; }

        public int? fld_gfm_id { get; set; }

        public decimal? fld_irrigation_gpm { get; set; }

        public int? fld_irrigation_heads { get; set; }

        public decimal? fld_boundary_acres { get; set; }

        public DateTime? fld_acre_verified_date { get; set; }

        public int? fld_acre_verified_agc_id { get; set; }

        public string fld_acre_verified_name { get; set; }

        public decimal? fld_nitrogen_release { get; set; }

        public decimal? fld_plant_available_water { get; set; }

        public decimal? fld_nitrogen_efficiency_percent { get; set; }

        public decimal? fld_gps_lat { get; set; }

        public decimal? fld_gps_long { get; set; }

        /// <summary>
        /// The primary key is sys_row_id, so Update and Delete act on one year's row even though
        /// fld_id repeats across years.
        /// </summary>
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int? fld_xref_crop_id { get; set; }

        public string fld_xref_crop_desc { get; set; }

        public string fld_xref_variety { get; set; }

        public decimal? fld_xref_target_yield { get; set; }

        public int? fld_xref_target_yield_unit { get; set; }

        public int? fld_fcm_id { get; set; }

        /// <summary>
        /// fld_crop_sequence and fld_parent_type are non-null bytes and are 0 on a new object.
        /// </summary>
        public byte fld_crop_sequence { get; set; }

        public byte fld_parent_type { get; set; }

        public decimal? fld_area { get; set; }

        public long? fld_cf_fld_id { get; set; }

        public decimal? fld_boundary_area { get; set; }

        public FieldDetail()
        {

        }

        /// <summary>
        /// Returns the first row with this fld_id, whatever its year. The query has no order, so
        /// when several years exist the row returned is not fixed; use the year overload to pick
        /// one.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<FieldDetail> fdList = Database.Instance.Query<FieldDetail>("Select * from FieldDetail where fld_id = ?", id);
            if (fdList != null && fdList.Count > 0)
            {
                return fdList[0];
            }
            return null;
        }

        /// <summary>
        /// Gives the same result as GetByIdAndYear, through the IDataModel return type.
        /// </summary>
        public IDataModel Get(int id, int year)
        {
            List<FieldDetail> fdList = Database.Instance.Query<FieldDetail>("Select * from FieldDetail where fld_id = ? and fld_crop_year = ?", id, year);
            if (fdList != null && fdList.Count > 0)
            {
                return fdList[0];
            }
            return null;
        }

        /// <summary>
        /// Returns a list holding every year's row for the field, not a single record.
        /// </summary>
        public static List<FieldDetail> GetById(int id)
        {
            return Database.Instance.Query<FieldDetail>("Select * from FieldDetail where fld_id = ?", id);
        }

        public static FieldDetail GetByIdAndYear(int id, int year)
        {
            List<FieldDetail> fdList = Database.Instance.Query<FieldDetail>("Select * from FieldDetail where fld_id = ? and fld_crop_year = ?", id, year);
            if (fdList != null && fdList.Count > 0)
            {
                return fdList[0];
            }
            return null;
        }

        public static List<FieldDetail> GetAllByFarmIdAndYear(int id, int year)
        {
            return Database.Instance.Query<FieldDetail>("Select * from FieldDetail where fld_frm_id = ? and fld_crop_year = ?", id, year);
        }

        /// <summary>
        /// Count(*) always yields exactly one row, so indexing [0] holds even when the field has no
        /// reports, and the result is then 0.
        /// </summary>
        public static int GetReportCountByIdAndYear(int id, int year)
        {
            return Database.Instance.Query<SqlLiteDataWrapper>("Select Count(*) as IntVal from FieldReport where frp_fld_id = ? and frp_crop_year = ?", id, year)[0].IntVal;
        }

        /// <summary>
        /// Sums evt_RainFall across farm events linked to the field in that crop year. An event
        /// linked to the field by two EventField rows is summed twice. In SQLite, SUM over no rows
        /// gives null rather than 0.
        /// </summary>
        public static decimal GetRainfallTotalForFieldIdAndYear(int fieldId, int year)
        {
            return Database.Instance.Query<SqlLiteDataWrapper>("Select SUM(fe.evt_RainFall) as DecimalVal from FarmEvent fe join EventField ef on fe.evt_id = ef.evf_evt_id where ef.evf_fld_id = ? and fe.evt_crop_year = ?", fieldId, year)[0].DecimalVal;
        }

        /// <summary>
        /// Counts recommendations for the field that have no prf_status and whose report has a
        /// suggested date. The year is taken from the report row, not the recommendation.
        /// </summary>
        public static int GetNumProductRecs(int fieldId, int year)
        {
            return Database.Instance.Query<SqlLiteDataWrapper>("Select Count(*) as IntVal from FieldReport fr join ProductRecommendationField prf on fr.frp_id = prf.prf_frp_id where prf.prf_fld_id = ? and fr.frp_crop_year = ? and prf.prf_status is null and fr.frp_suggested_date is not null", fieldId, year)[0].IntVal;
        }

        /// <summary>
        /// Counts application details, not pesticide rows. Because of distinct pad_id, a detail
        /// with several type 'A' rows counts once.
        /// </summary>
        public static int GetNumProductApps(int fieldId, int year)
        {
            return Database.Instance.Query<SqlLiteDataWrapper>("Select Count(distinct pad_id) as IntVal from ProductApplicationDetail inner join PesticideApplication on pta_pad_id = pad_id where pad_fld_id = ? and pad_crop_year = ? and pta_type = 'A'", fieldId, year)[0].IntVal;
        }

        /// <summary>
        /// Years come back in ascending order. A field with no rows yields null rather than an
        /// empty array, so callers must check before using the result.
        /// </summary>
        public static int[] GetFieldDetailsYears(int fieldId)
        {
            List<SqlLiteDataWrapper> intList = Database.Instance.Query<SqlLiteDataWrapper>("Select distinct fld_crop_year as IntVal from FieldDetail where fld_id = ? order by fld_crop_year asc", fieldId);
            if (intList != null && intList.Count > 0)
            {
                return intList.Select(x => x.IntVal).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Sets the actual crop in memory only; nothing is saved until Update is called.
        /// </summary>
        public void SetActualCropType(int cropId, string cropDesc, string cropVar) {
            this.fld_actual_crop_id = cropId;
            this.fld_actual_crop_desc = cropDesc;
            this.fld_actual_variety = cropVar;
        }

        /// <summary>
        /// Loads the year's row, sets the actual crop and seeded date, and saves it. When no row
        /// matches, nothing is written and no error is raised.
        /// </summary>
        public static void UpdateActualCropType(int fieldId, int cropYear, int cropId, string cropDesc, string cropVar, DateTime seedDate) {
            List<FieldDetail> fdList = Database.Instance.Query<FieldDetail>(@"Select * from FieldDetail where fld_id = ? and fld_crop_year = ?",fieldId,cropYear);
            if (fdList != null && fdList.Count > 0) {
                FieldDetail field = fdList[0];
                field.fld_actual_crop_id = cropId;
                field.fld_actual_crop_desc = cropDesc;
                field.fld_actual_variety = cropVar;
                field.fld_seeded_date = seedDate;
                field.Update();
            }
        }

        public void Insert()
        {
            // Stamps sys_row_version with the four bytes BitConverter produces for the int 1234,
            // in the machine's byte order. This overwrites any value set before the insert.
            this.sys_row_version = BitConverter.GetBytes(1234);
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
        /// Hidden with new, so only FieldDetail-typed calls use it. It gives name and year, so name
        /// "A" in 2021 gives "A 2021", and a null name gives " 2021".
        /// </summary>
        public new string ToString()
        {
            return this.fld_name + " " + this.fld_crop_year; 
        }
    }
}
