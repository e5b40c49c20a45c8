/*
 * Holds one soil test as a row of the SoilTest table: where and when the sample came from (farm,
 * crop year, field, zone and other ids), the lab and report details, and the measured values.
 * Every measurement column is nullable, so a missing value stays null instead of being stored as
 * zero. Get looks a test up by sol_id, while Insert, Update and Delete go to Database.Instance and
 * match rows by the sys_row_id primary key.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class SoilTest : IDataModel
    {
        /// <summary>
        /// Update and Delete match on sys_row_id. Get searches the separate sol_id column, so the
        /// two kinds of lookup use different identifiers.
        /// </summary>
        [PrimaryKey]
        public Guid sys_row_id {get; set;}
        public byte[] sys_row_version {get; set;}
        public int sol_id {get; set;}
        public int? sol_frm_id {get; set;}
        public int? sol_crop_year {get; set;}
        public int? sol_fld_id {get; set;}
        public string sol_test_desc {get; set;}
        public string sol_test_number {get; set;}
        public string sol_sample_number {get; set;}
        public string sol_lab_number {get; set;}
        public string sol_depth {get; set;}
        public DateTime? sol_test_date { get; set; }
        public string sol_taken_by {get; set;}
        public string sol_lab_used {get; set;}
        public string sol_test_used {get; set;}
        public string sol_account_number {get; set;}
        public string sol_report_number {get; set;}
        public DateTime? sol_date_reported { get; set; }
        public string sol_grower_name {get; set;}
        public double? sol_organic_matter { get; set; }
        public double? sol_phosphorus_p1 { get; set; }
        public double? sol_phosphorus_p2 { get; set; }
        public double? sol_phosphorus_p { get; set; }
        public double? sol_saturation_p { get; set; }
        public double? sol_bi_carb { get; set; }
        public double? sol_p1_p2_ratio { get; set; }
        public double? sol_potassium { get; set; }
        public double? sol_magnesium { get; set; }
        public double? sol_k_mg_ratio { get; set; }
        public double? sol_calcium { get; set; }
        public double? sol_ph_soil { get; set; }
        public double? sol_ph_buffer { get; set; }
        public string sol_ph_notes { get; set; }
        public double? sol_salinty { get; set; }
        public double? sol_sodium { get; set; }
        public double? sol_cec { get; set; }
        public double? sol_percent_k { get; set; }
        public double? sol_percent_mg { get; set; }
        public double? sol_percent_ca { get; set; }
        public double? sol_percent_h { get; set; }
        public double? sol_percent_na { get; set; }
        public double? sol_sulphur { get; set; }
        public double? sol_zinc { get; set; }
        public double? sol_manganese { get; set; }
        public double? sol_iron { get; set; }
        public double? sol_copper { get; set; }
        public double? sol_boron { get; set; }
        public double? sol_nitrates { get; set; }
        public double? sol_soluable_salts { get; set; }
        public double? sol_chloride { get; set; }
        public double? sol_aluminum { get; set; }
        public double? sol_n_s_ratio { get; set; }
        public double? sol_mo { get; set; }
        /// <summary>
        /// sol_test_date_text and sol_test_date_tmp sit beside sol_test_date, but nothing here
        /// links them, so each is stored and read as its own column.
        /// </summary>
        public string sol_test_date_text {get; set;}
        public DateTime? sol_test_date_tmp { get; set; }
        public double? sol_nh4 { get; set; }
        /// <summary>
        /// Depth is held both as the text sol_depth and as the whole-number pair sol_depth_start
        /// and sol_depth_end. Nothing in this class derives one from the other, so code that writes
        /// one form sets the other itself.
        /// </summary>
        public int? sol_depth_start { get; set; }
        public int? sol_depth_end { get; set; }
        public string sol_old_depth { get; set; }
        public int? sol_zon_id { get; set; }
        public double? sol_bulk_density {get; set;}
        public double? sol_base_saturation {get; set;}
        public double? sol_free_lime {get; set;}
        /// <summary>
        /// Unlike the other measurements, the Mehlich phosphorus value and the texture, weight and
        /// moisture fields below are decimal? rather than double?, so they keep exact decimal
        /// digits.
        /// </summary>
        public decimal? sol_phosphorus_mehlichp {get; set;}
        public string sol_qual_lime {get; set;}
        public int? sol_sld_id { get; set; }
        public int? sol_lab_id { get; set; }
        public int? sol_stp_id { get; set; }
        public int? sol_cmp_id { get; set; }
        public decimal? sol_percent_sand { get; set; }
        public decimal? sol_percent_silt { get; set; }
        public decimal? sol_percent_clay { get; set; }
        public decimal? sol_wet_weight { get; set; }
        public decimal? sol_dry_weight { get; set; }
        public string sol_lab_comments { get; set; }
        public decimal? sol_percent_moisture { get; set; }

        /// <summary>
        /// Returns null when no test has this sol_id. When several match, the first is
        /// returned.
        /// </summary>
        public IDataModel Get(int id)
        {
            // The id is sent as a bound parameter, not joined into the SQL text. The result is
            // typed IDataModel, so callers cast it back to SoilTest.
            return Database.Instance.Query<SoilTest>("Select * from SoilTest where sol_id = ?", new object[]{id}).FirstOrDefault();
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        /// <summary>
        /// Each write hands the whole object to the shared Database.Instance connection. Update and
        /// Delete find the row by sys_row_id, so that key must already be set.
        /// </summary>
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
