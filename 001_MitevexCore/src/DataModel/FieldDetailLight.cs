/*
 * Reads field summaries for display from the FieldDetail table, joined with crop type names and
 * the field's boundary layer file, and returns them as FieldDetailLight objects through static
 * query methods. Each query binds its arguments in order to the ? placeholders. The column aliases
 * fill the properties with matching names. The farm-and-year query also joins the primary seed
 * record, so its crop, variety, description and seeded date can differ from the per-field queries,
 * which read those values straight from FieldDetail. Nothing here writes rows back.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.Util;
using SQLite;

/// <summary>
/// Collects core data for a field's detail summary. Uses a
/// display-specific object to encapsulate the relevant details.
/// There is no table on SQLite for this class.
/// </summary>

namespace Mitevex.Core.DataModel
{
    public class FieldDetailLight
    {
        public int fld_id { get; set; }
        public int? fld_frm_id { get; set; }
        public string fld_name { get; set; }
        public int fld_crop_year { get; set; }
        public int? fld_gfm_id { get; set; }
        public decimal? fld_num_acres { get; set; }
        public decimal? fld_area { get; set; }
        public decimal? fld_boundary_area { get; set; }
        public int? fld_intended_crop_id { get; set; }
        public int? fld_actual_crop_id { get; set; }
        public string fld_variety { get; set; }
        public string fld_crop_desc { get; set; }
        public string fld_actual_crop_desc { get; set; }
        public string fld_actual_variety { get; set; }
        public DateTime? fld_seeded_date { get; set; }
        public DateTime? fld_harvest_date { get; set; }
        public string fld_intended_crop_name { get; set; }
        public string fld_actual_crop_name { get; set; }
        public string fld_imageName { get; set; }
        public double? fld_target_yield { get; set; }
        public int? fld_target_yield_unit_of_measure { get; set; }
        public double? fld_actual_yield { get; set; }
        public int? fld_actual_yield_u_of_m { get; set; }
        public string fld_legal { get; set; }
        public byte fld_parent_type { get; set; }
        public decimal? fld_gps_lat { get; set; }
        public decimal? fld_gps_long { get; set; }

        public FieldDetailLight() { }

        /// <summary>
        /// Returns every field of one farm for one crop year, or an empty list when none match. The
        /// SeedDetail join takes only the primary seed row of type 'A' for the same field and year.
        /// IfNull then prefers that row's product, variety and description over the field's own:
        /// seed product 12 with field crop 7 reports 12, and c2 looks up the name for 12. The
        /// seeded date comes only from the seed row, so it is null without one.
        /// </summary>
        public static List<FieldDetailLight> GetAllByFarmIdAndCropYear(int farmId, int cropYear)
        {
            // Crop names come only from CodeCropType rows with cct_cmp_id -1, and the image joins
            // only layers whose gly_type is 'Boundary' or 'boundary'. Each extra matching seed or
            // boundary row yields another result row for the same field.
            return Database.Instance.Query<FieldDetailLight>
            (@"Select f.fld_id, fld_frm_Id, f.fld_name, f.fld_crop_year, f.fld_gfm_id, fld_gps_lat, fld_gps_long,
            f.fld_area, f.fld_boundary_area, f.fld_intended_crop_id, IfNull(sed_product_id, f.fld_actual_crop_id) as fld_actual_crop_id, IfNull(sed_variety, f.fld_variety) as fld_variety, IfNull(sed_description, f.fld_crop_desc) as fld_crop_desc, f.fld_target_yield, fld_target_yield_unit_of_measure, f.fld_actual_yield, f.fld_actual_yield_u_of_m, 
            f.fld_actual_crop_desc, f.fld_actual_variety, sed_date as fld_seeded_date, f.fld_harvest_date, c.cct_name as fld_intended_crop_name, c2.cct_name as fld_actual_crop_name, gf.gly_filename as fld_imageName, fld_legal, fld_parent_type
            from FieldDetail f 
	        left outer join SeedDetail s on f.fld_id = s.sed_fld_id and f.fld_crop_year = s.sed_crop_year and sed_primary = 1 and sed_type = 'A'
            left outer join CodeCropType c on f.fld_intended_crop_id = c.cct_id and c.cct_cmp_id = -1 
            left outer join CodeCropType c2 on IfNull(s.sed_product_id, f.fld_actual_crop_id) = c2.cct_id and c2.cct_cmp_id = -1 
            left outer join GeoFileLayer gf on f.fld_crop_year = gf.gly_crop_year and f.fld_id = gf.gly_fld_id  and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary') 
            where fld_frm_id = ? and fld_crop_year = ?"
            , farmId, cropYear);

        }
        /// <summary>
        /// Looks up one field for one crop year without the seed join, so crop id, variety,
        /// description and seeded date are FieldDetail's own values. When the joins produce several
        /// rows, the first one wins.
        /// </summary>
        public static FieldDetailLight GetByFieldIdAndCropyear(int fieldId, int cropYear)
        {
            var temp = Database.Instance.Query<FieldDetailLight>
            (@"Select f.fld_id, f.fld_frm_Id, f.fld_name, f.fld_crop_year, f.fld_gfm_id, fld_gps_lat, fld_gps_long,
            f.fld_area, f.fld_boundary_area, f.fld_intended_crop_id, f.fld_actual_crop_id, f.fld_variety, f.fld_crop_desc, f.fld_target_yield, fld_target_yield_unit_of_measure, f.fld_actual_yield, f.fld_actual_yield_u_of_m, 
            f.fld_actual_crop_desc, f.fld_actual_variety, f.fld_seeded_date, f.fld_harvest_date, c.cct_name as fld_intended_crop_name, c2.cct_name as fld_actual_crop_name, gf.gly_filename as fld_imageName ,fld_parent_type
            from FieldDetail f 
            left outer join CodeCropType c on f.fld_intended_crop_id = c.cct_id and c.cct_cmp_id = -1 
            left outer join CodeCropType c2 on f.fld_actual_crop_id = c2.cct_id and c2.cct_cmp_id = -1 
            left outer join GeoFileLayer gf on f.fld_crop_year = gf.gly_crop_year and f.fld_id = gf.gly_fld_id  and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary') 
            where fld_id = ? and fld_crop_year = ? "
             , fieldId, cropYear);
            // An empty result becomes null, so callers must check for null rather than catch an
            // exception.
            if (temp != null && temp.Count > 0)
            {
                return temp[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the field's rows for all of its crop years, oldest first, with the same columns
        /// and joins as the single-year lookup. A year with several boundary layers appears more
        /// than once.
        /// </summary>
        public static List<FieldDetailLight> GetByFieldId(int fieldId)
        {
            return Database.Instance.Query<FieldDetailLight>
            (@"Select f.fld_id, f.fld_frm_Id, f.fld_name, f.fld_crop_year, f.fld_gfm_id, fld_gps_lat, fld_gps_long,
            f.fld_area, f.fld_boundary_area, f.fld_intended_crop_id, f.fld_actual_crop_id, f.fld_variety, f.fld_crop_desc, f.fld_target_yield, fld_target_yield_unit_of_measure, f.fld_actual_yield, f.fld_actual_yield_u_of_m, 
            f.fld_actual_crop_desc, f.fld_actual_variety, f.fld_seeded_date, f.fld_harvest_date, c.cct_name as fld_intended_crop_name, c2.cct_name as fld_actual_crop_name, gf.gly_filename as fld_imageName ,fld_parent_type
            from FieldDetail f 
            left outer join CodeCropType c on f.fld_intended_crop_id = c.cct_id and c.cct_cmp_id = -1 
            left outer join CodeCropType c2 on f.fld_actual_crop_id = c2.cct_id and c2.cct_cmp_id = -1 
            left outer join GeoFileLayer gf on f.fld_crop_year = gf.gly_crop_year and f.fld_id = gf.gly_fld_id  and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary') 
            where fld_id = ? order by fld_crop_year asc"
            , fieldId);
        }

        /// <summary>
        /// Fetches only fld_id, fld_gfm_id and fld_area for a farm and year. Every other property
        /// keeps its default, such as a null name and a crop year of 0. The joins add no columns
        /// but can still repeat a field when several seed or boundary rows match.
        /// </summary>
        public static List<FieldDetailLight> GetFarmMasterDataByFarmIdAndCropYear(int farmId, int cropYear)
        {
            return Database.Instance.Query<FieldDetailLight>
            (@"Select f.fld_id, f.fld_gfm_id, f.fld_area
            from FieldDetail f 
            left outer join SeedDetail s on f.fld_id = s.sed_fld_id and f.fld_crop_year = s.sed_crop_year and sed_primary = 1 and sed_type = 'A'
            left outer join CodeCropType c on f.fld_intended_crop_id = c.cct_id and c.cct_cmp_id = -1 
            left outer join CodeCropType c2 on IfNull(s.sed_product_id, f.fld_actual_crop_id) = c2.cct_id and c2.cct_cmp_id = -1 
            left outer join GeoFileLayer gf on f.fld_crop_year = gf.gly_crop_year and f.fld_id = gf.gly_fld_id  and (gf.gly_type = 'Boundary' or gf.gly_type = 'boundary') 
            where fld_frm_id = ? and fld_crop_year = ?"
            , farmId, cropYear);

        }
    }
}
