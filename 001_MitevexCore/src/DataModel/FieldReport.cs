/*
 * Maps rows of the FieldReport table, a wide record of observations, application and cost figures
 * and weather readings for a field and crop year, and gathers the queries that read them through
 * Database.Instance. The report lists pick rows by the frv_ftp_id of the joined FieldReportView
 * row (1, 2 or 3), either by field or by farm through a bin, and return them newest frp_date
 * first. Weed, nematode, disease and insect rows point back to a report by frp_id and are fetched
 * by the Get* helpers. Unlike those child classes, Insert here keeps whatever frp_id the caller
 * set, and GetNextNegativeId supplies one on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public partial class FieldReport : IDataModel
    {
        /// <summary>
        /// frp_id is the value that the FieldReportWeed, FieldReportNematode, FieldReportDisease
        /// and FieldReportInsect rows store in their own frp_id column to point back to this
        /// report.
        /// </summary>
        [PrimaryKey]
        public int frp_id { get; set; }
        /// <summary>
        /// frp_fld_id and frp_crop_year are the filters for the field-based lists. Both are
        /// nullable, and a NULL in either keeps a report out of those lists, since NULL never
        /// equals a bound value.
        /// </summary>
        public Nullable<int> frp_fld_id { get; set; }
        public Nullable<int> frp_crop_year { get; set; }
        /// <summary>
        /// frp_date orders every report list newest first. SQLite sorts NULL as the smallest value,
        /// so undated reports come last in descending order.
        /// </summary>
        public Nullable<System.DateTime> frp_date { get; set; }
        public string frp_stage { get; set; }
        public string frp_seeding_depth { get; set; }
        public string frp_plant_stand { get; set; }
        public string frp_uniformity { get; set; }
        public string frp_soil_moisture { get; set; }
        public string frp_soil_moisture_depth { get; set; }
        public string frp_general_appearance { get; set; }
        public string frp_stress { get; set; }
        public string frp_root_development { get; set; }
        public string frp_fruit_development { get; set; }
        public string frp_insect_damage_ag { get; set; }
        public string frp_insect_damage_ag_comments { get; set; }
        public string frp_insect_damage_bg { get; set; }
        public string frp_insect_damage_bg_comments { get; set; }
        public string frp_comments { get; set; }
        public string frp_nutrient_comments { get; set; }
        public string frp_weed_comments { get; set; }
        /// <summary>
        /// The frp_scl_que_* and frp_led_* values are nullable ints, so an unanswered item stays
        /// NULL and is distinct from a score of zero.
        /// </summary>
        public Nullable<int> frp_scl_que_1 { get; set; }
        public Nullable<int> frp_scl_que_2 { get; set; }
        public Nullable<int> frp_scl_que_3 { get; set; }
        public Nullable<int> frp_scl_que_4 { get; set; }
        public Nullable<int> frp_scl_que_5 { get; set; }
        public Nullable<int> frp_scl_que_6 { get; set; }
        public Nullable<int> frp_led_weed_size { get; set; }
        public Nullable<int> frp_led_weed_density { get; set; }
        public Nullable<int> frp_led_crop_value { get; set; }
        public string frp_led_crop_name { get; set; }
        public Nullable<int> frp_led_plant_density { get; set; }
        public Nullable<int> frp_led_uniformity { get; set; }
        public Nullable<int> frp_led_appearance { get; set; }
        public Nullable<int> frp_led_stage { get; set; }
        public Nullable<int> frp_led_competitiveness { get; set; }
        public Nullable<int> frp_led_soil_zone { get; set; }
        public Nullable<int> frp_led_previous_infestation { get; set; }
        public Nullable<int> frp_led_moisture { get; set; }
        public Nullable<int> frp_led_temperature { get; set; }
        public Nullable<int> frp_led_extremely_wet { get; set; }
        public Nullable<int> frp_led_extremely_hot { get; set; }
        public string frp_led_soil_zone_text { get; set; }
        public string frp_perc_field_capacity { get; set; }
        public string frp_soil_temp { get; set; }
        public string frp_soil_temp_units { get; set; }
        public string frp_irrigation_comments { get; set; }
        public Nullable<int> frp_second_crop { get; set; }
        public string frp_moisture_determined_by { get; set; }
        public string frp_expected_grade { get; set; }
        public Nullable<decimal> frp_expected_yield { get; set; }
        /// <summary>
        /// A report appears in GetAllByFieldIdWithRecommendationField only when frp_suggested_date
        /// is non-null.
        /// </summary>
        public Nullable<System.DateTime> frp_suggested_date { get; set; }
        public Nullable<System.DateTime> frp_expiration_date { get; set; }
        public string frp_timing_comments { get; set; }
        public string frp_application_type { get; set; }
        public string frp_preharvest_interval { get; set; }
        public string frp_preharvest_interval_time { get; set; }
        public string frp_rentry_interval { get; set; }
        public string frp_rentry_interval_time { get; set; }
        public string frp_applicator { get; set; }
        public Nullable<decimal> frp_spray_volume { get; set; }
        public string frp_spay_volume_units { get; set; }
        public Nullable<decimal> frp_tank_size { get; set; }
        public string frp_restrictions { get; set; }
        public string frp_application_comments { get; set; }
        public Nullable<decimal> frp_total_acres { get; set; }
        public Nullable<decimal> frp_total_acres_applied { get; set; }
        public Nullable<decimal> frp_total_area { get; set; }
        public Nullable<decimal> frp_total_area_applied { get; set; }
        public Nullable<decimal> frp_application_cost_per_acre { get; set; }
        public Nullable<decimal> frp_product_cost_per_acre { get; set; }
        public string frp_application_cost_area_unit { get; set; }
        public string frp_product_cost_area_unit { get; set; }
        public Nullable<decimal> frp_product_cost_total { get; set; }
        public Nullable<decimal> frp_total_cost { get; set; }
        public string frp_crop_advisor_name { get; set; }
        public string frp_crop_advisor_licence { get; set; }
        public Nullable<int> frp_crop_advisor_id { get; set; }
        public Nullable<int> frp_crop_id { get; set; }
        public string frp_posting_required { get; set; }
        public string frp_report_id { get; set; }
        public Nullable<int> frp_pad_id { get; set; }
        public string frp_vec_src { get; set; }
        public Nullable<int> frp_scouter_id { get; set; }
        public string frp_scouter_name { get; set; }
        public string frp_scouter_id_type { get; set; }
        public string frp_weather { get; set; }
        public Nullable<decimal> frp_air_temp { get; set; }
        public string frp_air_temp_units { get; set; }
        public Nullable<decimal> frp_wind_speed { get; set; }
        public string frp_wind_speed_units { get; set; }
        public Nullable<decimal> frp_humid { get; set; }
        public string frp_root_exudates { get; set; }
        public string frp_root_mycorrhiza { get; set; }
        public string frp_root_downgrowth { get; set; }
        public string frp_root_nodules { get; set; }
        public Nullable<decimal> frp_crop_height { get; set; }
        public string frp_wind_direction { get; set; }
        public System.Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public Nullable<int> frp_frm_id_scouter { get; set; }
        public Nullable<int> frp_fcn_id_scouter { get; set; }
        public Nullable<int> frp_vine_length { get; set; }
        public Nullable<decimal> frp_vine_percent_green { get; set; }
        public Nullable<decimal> frp_vine_percent_light_green { get; set; }
        public Nullable<decimal> frp_vine_percent_yellow { get; set; }
        public Nullable<decimal> frp_vine_percent_dead { get; set; }
        public string frp_hill_shape_image { get; set; }
        public Nullable<System.DateTime> frp_approximate_harvest_date { get; set; }
        public Nullable<decimal> frp_num_tubers_per_plant { get; set; }
        public Nullable<decimal> frp_num_stems_per_plant { get; set; }
        public Nullable<decimal> frp_tuber_top_size { get; set; }
        public Nullable<System.DateTime> frp_tuber_top_date { get; set; }
        public string frp_germination { get; set; }
        public string frp_flowering_percent { get; set; }
        public string frp_aborted_percent { get; set; }
        public string frp_fruit_per_plant { get; set; }
        public string frp_blossom_endrot { get; set; }
        public string frp_frost_effects { get; set; }
        public string frp_fruit_ripeness { get; set; }
        public string frp_crop_height_range { get; set; }
        public string frp_vine_length_range { get; set; }
        /// <summary>
        /// frp_frv_id links to FieldReportView. GetAllByFieldId reads a NULL here as view 1, while
        /// the risk and storage queries use a plain join and drop reports whose value is NULL.
        /// </summary>
        public Nullable<int> frp_frv_id { get; set; }
        public Nullable<decimal> frp_ground_survey { get; set; }
        public Nullable<int> frp_groundcover_percent { get; set; }
        public Nullable<bool> isDraft { get; set; }
        /// <summary>
        /// frp_fbn_id links to FarmBinDetails.fbn_id. It is the only route by which
        /// GetAllFieldStorageAssementByFarmId ties a report to a farm.
        /// </summary>
        public Nullable<int> frp_fbn_id { get; set; }

        #region Constructors

        public FieldReport()
        {
        }


        #endregion

        #region Accessors

        public IDataModel Get(int id)
        {
            // Returns null when no row has this frp_id.
            var list = Database.Instance.Query<FieldReport>("Select * from FieldReport where frp_id = ?", id);
            if (list.Count > 0) 
                return list[0];
            else
                return null;
        }
        /// <summary>
        /// Filters on both field and crop year. ifnull turns a missing frp_frv_id into 1, so a
        /// report saved with no view joins view 1 and is kept whenever that view's frv_ftp_id is 1.
        /// A report whose view has another type is excluded.
        /// </summary>
        public static List<FieldReport> GetAllByFieldId(int FieldId, int CropYear)
        {
            // String.Format gets no arguments and the text holds no braces, so the SQL passes
            // through unchanged. The two ? marks are bound in order to FieldId, then CropYear.
            var sql =
                String.Format(
                    "select a.*" +
                    " from FieldReport a inner join FieldReportView on ifnull(frp_frv_id, 1) = frv_id" +
                    " where frv_ftp_id = 1 and a.frp_fld_id = ? and a.frp_crop_year = ?" +
                    " order by a.frp_date desc");
            return Database.Instance.Query<FieldReport>(sql, FieldId, CropYear);
        }

        /// <summary>
        /// Has the same shape as GetAllByFieldId but for view type 2. It joins on frp_frv_id
        /// directly, so reports with no view id are excluded rather than treated as view 1.
        /// </summary>
        public static List<FieldReport> GetAllFieldRiskAssementByFieldId(int fieldId, int cropYear)
        {
            var sql =
                String.Format(
                    "select a.*" +
                    " from FieldReport a inner join FieldReportView on a.frp_frv_id = frv_id" +
                    " where frv_ftp_id = 2 and a.frp_fld_id = ? and a.frp_crop_year = ?" +
                    " order by a.frp_date desc");
            return Database.Instance.Query<FieldReport>(sql, fieldId, cropYear);
        }

        /// <summary>
        /// Selects by farm instead of field. A report qualifies only through the bin in frp_fbn_id
        /// whose fbn_frm_id equals farmId, and only for view type 3. Reports with no bin, or with a
        /// bin id missing from FarmBinDetails, are dropped by the inner joins. The ? marks bind
        /// farmId, then cropYear.
        /// </summary>
        public static List<FieldReport> GetAllFieldStorageAssementByFarmId(int farmId, int cropYear)
        {
            var sql =
                String.Format(
                    "select a.*" +
                    " from FieldReport a inner join FieldReportView on a.frp_frv_id = frv_id" +
                    " join FarmBinDetails b on b.fbn_id = a.frp_fbn_id " +
                    " where frv_ftp_id = 3 and b.fbn_frm_id = ? and a.frp_crop_year = ?" +
                    " order by a.frp_date desc");
            return Database.Instance.Query<FieldReport>(sql, farmId, cropYear);
        }

        /// <summary>
        /// Filters on the recommendation's prf_fld_id, not the report's frp_fld_id. It keeps only
        /// recommendation links whose prf_status is NULL on reports that have a suggested date. A
        /// report joined to two such ProductRecommendationField rows for this field comes back
        /// twice, once per joined row. With no ORDER BY, the result order is not fixed.
        /// </summary>
        public static List<FieldReport> GetAllByFieldIdWithRecommendationField(Int32 FieldId, Int32 CropYear)
        {
            var sql =
                String.Format(
                    "Select *" +
                    " from FieldReport fr join ProductRecommendationField prf on fr.frp_id = prf.prf_frp_id" +
                    " where prf.prf_fld_id = ? and fr.frp_crop_year = ?" +
                    " and prf.prf_status is null and fr.frp_suggested_date is not null");
             return Database.Instance.Query<FieldReport>(sql,FieldId, CropYear);
        }

        /// <summary>
        /// Unlike FieldReportWeed.GetAllByFieldReportId, this applies no ORDER BY, so weeds come
        /// back in no fixed order. The same holds for the nematode, disease and insect helpers
        /// below.
        /// </summary>
        public static List<FieldReportWeed> GetWeeds(int ReportId)
        {
            return Database.Instance.Query<FieldReportWeed>("Select * from FieldReportWeed where frp_id = ?", ReportId);
        }

        public static List<FieldReportNematode> GetNematodes(int ReportId)
        {
            return Database.Instance.Query<FieldReportNematode>("Select * from FieldReportNematode where frp_id = ?", ReportId);
        }

        public static List<FieldReportDisease> GetDiseases(int ReportId)
        {
            return Database.Instance.Query<FieldReportDisease>("Select * from FieldReportDisease where frp_id = ?", ReportId);
        }

        public static List<FieldReportInsect> GetInsects(int ReportId)
        {
            return Database.Instance.Query<FieldReportInsect>("Select * from FieldReportInsect where frp_id = ?", ReportId);
        }

        /// <summary>
        /// Indexes the first result directly and casts the nullable frp_fld_id to Int32. The caller
        /// must therefore pass the id of an existing report whose field id is set; otherwise the
        /// indexing or the cast throws.
        /// </summary>
        public static Int32 GetFieldIdFromReportId(Int32 ReportId)
        {
            return (Int32) Database.Instance.Query<FieldReport>("Select * from FieldReport where frp_id = ?", ReportId)[0].frp_fld_id;
        }

        #endregion


        #region Database Acessors

        /// <summary>
        /// Writes the row with frp_id exactly as the caller left it. This method never assigns one,
        /// so a new report needs its id from GetNextNegativeId, or elsewhere, before Insert.
        /// </summary>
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
        /// Delegates to Database.GetNextNegativeId for the frp_id column of the FieldReport table.
        /// The child classes call the same helper inside their own Insert.
        /// </summary>
        public static int GetNextNegativeId()
        {
            return Database.Instance.GetNextNegativeId("FieldReport", "frp_id");
        }

        public override string ToString()
        {
            // Prints fields in declaration order up to frp_fcn_id_scouter, skipping
            // frp_total_acres, frp_total_acres_applied and the two cost area-unit fields.
            // Properties declared after frp_fcn_id_scouter, from frp_vine_length to frp_fbn_id,
            // are not printed. sys_row_version appears as the byte array's type name.
            return String.Format("frp_id = {0}, frp_fld_id = {1}, frp_crop_year = {2}, frp_date = {3}, frp_stage = {4}, frp_seeding_depth = {5}, frp_plant_stand = {6}, frp_uniformity = {7}, frp_soil_moisture = {8}, frp_soil_moisture_depth = {9}, frp_general_appearance = {10}, frp_stress = {11}, frp_root_development = {12}, frp_fruit_development = {13}, frp_insect_damage_ag = {14}, frp_insect_damage_ag_comments = {15}, frp_insect_damage_bg = {16}, frp_insect_damage_bg_comments = {17}, frp_comments = {18}, frp_nutrient_comments = {19}, frp_weed_comments = {20}, frp_scl_que_1 = {21}, frp_scl_que_2 = {22}, frp_scl_que_3 = {23}, frp_scl_que_4 = {24}, frp_scl_que_5 = {25}, frp_scl_que_6 = {26}, frp_led_weed_size = {27}, frp_led_weed_density = {28}, frp_led_crop_value = {29}, frp_led_crop_name = {30}, frp_led_plant_density = {31}, frp_led_uniformity = {32}, frp_led_appearance = {33}, frp_led_stage = {34}, frp_led_competitiveness = {35}, frp_led_soil_zone = {36}, frp_led_previous_infestation = {37}, frp_led_moisture = {38}, frp_led_temperature = {39}, frp_led_extremely_wet = {40}, frp_led_extremely_hot = {41}, frp_led_soil_zone_text = {42}, frp_perc_field_capacity = {43}, frp_soil_temp = {44}, frp_soil_temp_units = {45}, frp_irrigation_comments = {46}, frp_second_crop = {47}, frp_moisture_determined_by = {48}, frp_expected_grade = {49}, frp_expected_yield = {50}, frp_suggested_date = {51}, frp_expiration_date = {52}, frp_timing_comments = {53}, frp_application_type = {54}, frp_preharvest_interval = {55}, frp_preharvest_interval_time = {56}, frp_rentry_interval = {57}, frp_rentry_interval_time = {58}, frp_applicator = {59}, frp_spray_volume = {60}, frp_spay_volume_units = {61}, frp_tank_size = {62}, frp_restrictions = {63}, frp_application_comments = {64}, frp_total_area = {65}, frp_total_area_applied = {66}, frp_application_cost_per_acre = {67}, frp_product_cost_per_acre = {68}, frp_product_cost_total = {69}, frp_total_cost = {70}, frp_crop_advisor_name = {71}, frp_crop_advisor_licence = {72}, frp_crop_advisor_id = {73}, frp_crop_id = {74}, frp_posting_required = {75}, frp_report_id = {76}, frp_pad_id = {77}, frp_vec_src = {78}, frp_scouter_id = {79}, frp_scouter_name = {80}, frp_scouter_id_type = {81}, frp_weather = {82}, frp_air_temp = {83}, frp_air_temp_units = {84}, frp_wind_speed = {85}, frp_wind_speed_units = {86}, frp_humid = {87}, frp_root_exudates = {88}, frp_root_mycorrhiza = {89}, frp_root_downgrowth = {90}, frp_root_nodules = {91}, frp_crop_height = {92}, frp_wind_direction = {93}, sys_row_id = {94}, sys_row_version = {95}, frp_frm_id_scouter = {96}, frp_fcn_id_scouter = {97} ", frp_id, frp_fld_id, frp_crop_year, frp_date, frp_stage, frp_seeding_depth, frp_plant_stand, frp_uniformity, frp_soil_moisture, frp_soil_moisture_depth, frp_general_appearance, frp_stress, frp_root_development, frp_fruit_development, frp_insect_damage_ag, frp_insect_damage_ag_comments, frp_insect_damage_bg, frp_insect_damage_bg_comments, frp_comments, frp_nutrient_comments, frp_weed_comments, frp_scl_que_1, frp_scl_que_2, frp_scl_que_3, frp_scl_que_4, frp_scl_que_5, frp_scl_que_6, frp_led_weed_size, frp_led_weed_density, frp_led_crop_value, frp_led_crop_name, frp_led_plant_density, frp_led_uniformity, frp_led_appearance, frp_led_stage, frp_led_competitiveness, frp_led_soil_zone, frp_led_previous_infestation, frp_led_moisture, frp_led_temperature, frp_led_extremely_wet, frp_led_extremely_hot, frp_led_soil_zone_text, frp_perc_field_capacity, frp_soil_temp, frp_soil_temp_units, frp_irrigation_comments, frp_second_crop, frp_moisture_determined_by, frp_expected_grade, frp_expected_yield, frp_suggested_date, frp_expiration_date, frp_timing_comments, frp_application_type, frp_preharvest_interval, frp_preharvest_interval_time, frp_rentry_interval, frp_rentry_interval_time, frp_applicator, frp_spray_volume, frp_spay_volume_units, frp_tank_size, frp_restrictions, frp_application_comments, frp_total_area, frp_total_area_applied, frp_application_cost_per_acre, frp_product_cost_per_acre, frp_product_cost_total, frp_total_cost, frp_crop_advisor_name, frp_crop_advisor_licence, frp_crop_advisor_id, frp_crop_id, frp_posting_required, frp_report_id, frp_pad_id, frp_vec_src, frp_scouter_id, frp_scouter_name, frp_scouter_id_type, frp_weather, frp_air_temp, frp_air_temp_units, frp_wind_speed, frp_wind_speed_units, frp_humid, frp_root_exudates, frp_root_mycorrhiza, frp_root_downgrowth, frp_root_nodules, frp_crop_height, frp_wind_direction, sys_row_id, sys_row_version, frp_frm_id_scouter, frp_fcn_id_scouter);
        }

        #endregion
    }
}
