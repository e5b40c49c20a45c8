/*
 * Loads records of fertilizer, seed and pesticide applications on one farm for one crop year, one
 * row per field application. Each static method runs a parameterised SQL query through
 * Database.Instance.Query and lets it fill the settable properties by matching column aliases to
 * property names. The read-only properties then derive a formatted date, a single rate, a decimal
 * density, a combined crop label and a display area from those mapped values. Every query reports
 * area in square metres ('m2'), and only applied_display_area converts it, using the area unit
 * read from ViewModelBag at read time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    /// <summary>
    /// One row of applied-product detail. Query columns without a matching property here, such as
    /// rate, density and spa_crop_year, have nowhere to land on this type.
    /// </summary>
    public class FarmAppliedDetail
    {
        public DateTime? date { get; set; }
        /// <summary>
        /// Returns an empty string when no date was mapped; the pesticide queries select no date
        /// column, so their rows always give an empty string here, while fertilizer and seed rows
        /// give year-month-day text.
        /// </summary>
        public string date_formatted { get { if (!date.HasValue) { return String.Empty; } return date.Value.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// Set by a literal in each query's SELECT: 1 for the fertilizer query, 2 for the seed
        /// query, 3 for the pesticide query, so mixed lists can tell their sources apart.
        /// </summary>
        public int type_id { get; set; }
        public string product_group_desc { get; set; }
        public int product_id { get; set; }
        public string product_desc { get; set; }
        public int applied_id { get; set; }
        public int applied_field_id { get; set; }
        public string applied_field_name { get; set; }
        public string applied_crop_name { get; set; }
        public string applied_crop_desc { get; set; }
        public string applied_variety { get; set; }
        public decimal applied_acres { get; set; }
        public string applied_acres_unit { get; set; }
        public decimal applied_area { get; set; }
        public string applied_area_unit { get; set; }
        public string applied_display_area_unit { get; set; }
        public Double applied_density_dbl { get; set; }
        public Double applied_rate_dbl { get; set; }
        /// <summary>
        /// None of the queries here select applied_rate_dec, so for their rows it keeps its default
        /// of 0 and applied_rate falls back to 0 whenever applied_rate_dbl is not positive.
        /// </summary>
        public decimal applied_rate_dec { get; set; }
        public string applied_rate_unit { get; set; }
        public decimal applied_total { get; set; }
        public string applied_total_unit { get; set; }
        public decimal applied_rate_converted { get; set; }
        public string applied_rate_unit_converted { get; set; }

        /// <summary>
        /// Only the fertilizer queries fill applied_density_dbl (IfNull to 0); seed and pesticide
        /// rows leave it at 0. Convert.ToDecimal throws OverflowException for NaN, infinity or
        /// values beyond the decimal range.
        /// </summary>
        public decimal applied_density { get { return System.Convert.ToDecimal(applied_density_dbl); } }

        /// <summary>
        /// Prefers the double rate when it is positive: 2.5 becomes 2.5m. A zero or negative double
        /// returns applied_rate_dec instead.
        /// </summary>
        public decimal applied_rate { get { if (applied_rate_dbl > 0) { return System.Convert.ToDecimal(applied_rate_dbl); } return applied_rate_dec; } }

        /// <summary>
        /// With crop name "Wheat" and description "Spring" this yields "Wheat - Spring"; a null or
        /// empty description yields the name alone.
        /// </summary>
        public string applied_crop_desc_formatted { get { if (!String.IsNullOrEmpty(applied_crop_desc)) { return applied_crop_name + " - " + applied_crop_desc; } return applied_crop_name; } }
        /// <summary>
        /// Zero or negative areas return 0 without calling the converter. Positive areas are
        /// converted from the stored square metres into whatever unit ViewModelBag reports at the
        /// moment of reading, so the result follows the current unit setting.
        /// </summary>
        public decimal applied_display_area { get { if (applied_area > 0) { return Unit.ConvertToDisplayArea(ViewModel.ViewModelBag.GetAreaUnit(), applied_area); } return 0; } }

        /// <summary>
        /// A productId of 0 returns every product; any other value adds a prd_id filter. cmpId
        /// limits the join to unit-of-measure rows for that value, so placements whose unit row
        /// carries another aum_cmp_id are dropped.
        /// </summary>
        public static List<FarmAppliedDetail> GetFertilizerAppliedDetail(int farmId, int cropYear, int cmpId, int productId = 0)
        {
            if (productId == 0)
            {
                // The three ? placeholders bind farmId, cropYear and cmpId in that order. Area
                // falls back from zone area to placement area to field area, then 0. The rate is
                // spa_rate as a percentage of aap_rate: spa_rate 50 and aap_rate 200 give 100.
                // When spa_fertilizer_type_id is 3 that rate is divided by density, product-level
                // when aap_density is null: 100 over density 1.25 gives 80. Only placements with
                // spa_type 'A' or null are read.
                return Database.Instance.Query<FarmAppliedDetail>(@"Select 1 as type_id,
	            prd_id as product_id,
	            prd_description as product_desc,
	            prd_type as product_group_desc,
	            fld_id as applied_field_id,
	            fld_name as applied_field_name,
	            (Select cct_name from CodeCropType where IFNull(fld_actual_crop_id, fld_intended_crop_id) = cct_id) as applied_crop_name,
	            Case When fld_actual_crop_id is not null then fld_actual_crop_desc else fld_crop_desc end as applied_crop_desc,
	            fld_variety as applied_variety,
	            spa_crop_year,
	            IfNull(zon_area,IfNull(spa_area, IfNull(fld_area, 0))) as applied_area,
	            'm2' as applied_area_unit,
	            Case when spa_rate is not null and aap_rate is not null then spa_rate / 100 * aap_rate else 0 end as rate,
	            Case when aap_density is not null then aap_density else prd_density end as density,
	            e.aum_abbreviation as applied_rate_unit,
	            Case when spa_fertilizer_type_id = 3 Then (Case when spa_rate is not null and aap_rate is not null then spa_rate / 100 * aap_rate else 0 end) / (Case when aap_density is not null then aap_density else prd_density end) else (Case when spa_rate is not null and aap_rate is not null then spa_rate / 100 * aap_rate else 0 end) end as applied_rate_dbl,
	            IfNull(Case when aap_density is not null then aap_density else prd_density end, 0) as applied_density_dbl,
	            spa_date as date
	            from SoilPlacementActual a
	            JOIN ActualApplicationProduct b on a.spa_id = b.aap_spa_id
	            JOIN FertilizerProduct c on b.aap_prd_id = c.prd_id
	            JOIN FieldDetail d on a.spa_fld_id = fld_id and fld_crop_year = a.spa_crop_year
	            JOIN ApplicationUnitsOfMeasure e on a.spa_actual_unit_of_measure_id = e.aum_id
				Left Join FieldZoneDetail f on a.spa_zon_id = f.zon_id
	            WHERE a.spa_frm_id = ?
	            and a.spa_crop_year = ?
	            and (a.spa_type = 'A' or a.spa_type is null)
	            and (e.aum_cmp_id = ?)
	            Order by product_id ", farmId, cropYear, cmpId);
            }
            else
            {
                // Same query as the unfiltered branch with one more condition; the fourth
                // placeholder binds productId, matched against prd_id.
                return Database.Instance.Query<FarmAppliedDetail>(@"Select 1 as type_id,
	            prd_id as product_id,
	            prd_description as product_desc,
	            prd_type as product_group_desc,
	            fld_id as applied_field_id,
	            fld_name as applied_field_name,
	            (Select cct_name from CodeCropType where IFNull(fld_actual_crop_id, fld_intended_crop_id) = cct_id) as applied_crop_name,
	            Case When fld_actual_crop_id is not null then fld_actual_crop_desc else fld_crop_desc end as applied_crop_desc,
	            fld_variety as applied_variety,
	            spa_crop_year,
	            IfNull(zon_area,IfNull(spa_area, IfNull(fld_area, 0))) as applied_area,
	            'm2' as applied_area_unit,
	            Case when spa_rate is not null and aap_rate is not null then spa_rate / 100 * aap_rate else 0 end as rate,
	            Case when aap_density is not null then aap_density else prd_density end as density,
	            e.aum_abbreviation as applied_rate_unit,
	            Case when spa_fertilizer_type_id = 3 Then (Case when spa_rate is not null and aap_rate is not null then spa_rate / 100 * aap_rate else 0 end) / (Case when aap_density is not null then aap_density else prd_density end) else (Case when spa_rate is not null and aap_rate is not null then spa_rate / 100 * aap_rate else 0 end) end as applied_rate_dbl,
	            IfNull(Case when aap_density is not null then aap_density else prd_density end, 0) as applied_density_dbl,
	            spa_date as date
	            from SoilPlacementActual a
	            JOIN ActualApplicationProduct b on a.spa_id = b.aap_spa_id
	            JOIN FertilizerProduct c on b.aap_prd_id = c.prd_id
	            JOIN FieldDetail d on a.spa_fld_id = fld_id and fld_crop_year = a.spa_crop_year
	            JOIN ApplicationUnitsOfMeasure e on a.spa_actual_unit_of_measure_id = e.aum_id
				Left Join FieldZoneDetail f on a.spa_zon_id = f.zon_id
	            WHERE a.spa_frm_id = ?
	            and a.spa_crop_year = ?
	            and (a.spa_type = 'A' or a.spa_type is null)
	            and (e.aum_cmp_id = ?)
                and prd_id = ? 
	            Order by product_id ", farmId, cropYear, cmpId, productId);
            }
        }

        /// <summary>
        /// Takes no cmpId, so no company-style filter is applied to any lookup. The filtered branch
        /// runs whenever productId is nonzero or unit is non-empty; only both defaults give the
        /// unfiltered query.
        /// </summary>
        public static List<FarmAppliedDetail> GetPesticideAppliedDetail(int farmId, int cropYear, int productId = 0, string unit = "")
        {
            if (productId == 0 && unit == "")
            {
                // The derived table b keeps, for each pst_pst_id_parent, only the Pesticide row
                // with the highest pst_id. Joining on the parent id reports every application of
                // any family member under that one row's id and name. PesticideType is
                // left-joined, so product_group_desc is null when no type matches. Area falls back
                // from the application-detail area to the field area, then 0. Only pta_type 'A' or
                // null rows are kept.
                return Database.Instance.Query<FarmAppliedDetail>(@"Select 3 as type_id,
	            b.pst_id as product_id,
	            b.pst_name as product_desc,
	            psl_name as product_group_desc,
	            pta_id as applied_id,
	            fld_id as applied_field_id,
	            fld_name as applied_field_name,
	            (Select cct_name from CodeCropType where IFNull(fld_actual_crop_id, fld_intended_crop_id) = cct_id) as applied_crop_name,
	            Case When fld_actual_crop_id is not null then fld_actual_crop_desc else fld_crop_desc end as applied_crop_desc,
	            fld_variety as applied_variety,
	            IfNull(pad.pad_area, IfNull(fld_area, 0)) as applied_area,
	            'm2' as applied_area_unit,
	            pta_units as applied_rate_unit,
	            IfNull(pta_rate, 0) as applied_rate_dbl
	            from PesticideApplication a
	            JOIN Pesticide p on a.pta_pst_id = p.pst_id
				JOIN ProductApplicationDetail pad on a.pta_pad_id = pad.pad_id
	            JOIN (Select a.pst_id, a.pst_name, a.pst_pst_id_parent, a.pst_type from Pesticide a where a.pst_id in (Select MAX(b.pst_id) from Pesticide b group by pst_pst_id_parent)) b on b.pst_pst_id_parent = p.pst_pst_id_parent
	            LEFT JOIN PesticideType c on b.pst_type = c.psl_type
	            JOIN FieldDetail d on a.pta_fld_id = fld_id and a.pta_crop_year = fld_crop_year
	            WHERE a.pta_frm_id = ?
	            and a.pta_crop_year = ?
	            and (a.pta_type = 'A' or a.pta_type is null)
	            Order by product_id ", farmId, cropYear);
            }
            else
            {
                // Binds farmId, cropYear and productId in placeholder order. The filter compares
                // against b.pst_id, the highest id in the family, so a productId naming an older
                // family member matches no rows.
                return Database.Instance.Query<FarmAppliedDetail>(@"Select 3 as type_id,
	            b.pst_id as product_id,
	            b.pst_name as product_desc,
	            psl_name as product_group_desc,
	            pta_id as applied_id,
	            fld_id as applied_field_id,
	            fld_name as applied_field_name,
	            (Select cct_name from CodeCropType where IFNull(fld_actual_crop_id, fld_intended_crop_id) = cct_id) as applied_crop_name,
	            Case When fld_actual_crop_id is not null then fld_actual_crop_desc else fld_crop_desc end as applied_crop_desc,
	            fld_variety as applied_variety,
	            IfNull(pad.pad_area, IfNull(fld_area, 0)) as applied_area,
	            'm2' as applied_area_unit,
	            pta_units as applied_rate_unit,
	            IfNull(pta_rate, 0) as applied_rate_dbl,
	            pta_units as applied_rate_unit
	            from PesticideApplication a
	            JOIN Pesticide p on a.pta_pst_id = p.pst_id
				JOIN ProductApplicationDetail pad on a.pta_pad_id = pad.pad_id
	            JOIN (Select a.pst_id, a.pst_name, a.pst_pst_id_parent, a.pst_type from Pesticide a where a.pst_id in (Select MAX(b.pst_id) from Pesticide b group by pst_pst_id_parent)) b on b.pst_pst_id_parent = p.pst_pst_id_parent
	            LEFT JOIN PesticideType c on b.pst_type = c.psl_type
	            JOIN FieldDetail d on a.pta_fld_id = fld_id and a.pta_crop_year = fld_crop_year
	            WHERE a.pta_frm_id = ?
	            and a.pta_crop_year = ?
	            and (a.pta_type = 'A' or a.pta_type is null)
                and (b.pst_id = ? or b.pst_id=0)
	            Order by product_id ", farmId, cropYear, productId);
            }
        }

        /// <summary>
        /// Passes cmpId four times to restrict crop types, yield units, crop subtypes and
        /// varieties. productId 0 returns all varieties.
        /// </summary>
        public static List<FarmAppliedDetail> GetSeedAppliedDetail(int farmId, int cropYear, int cmpId, int productId = 0)
        {
            if (productId == 0)
            {
                // The variety id used as product_id is found by name, not by key. The crop type
                // comes from sed_product_id, the subtype must have cst_name equal to
                // sed_description, and the variety must have cvr_name equal to sed_variety. Seed
                // rows with no such name match are dropped by the inner joins. Farm and year are
                // tested on FieldDetail, not on SeedDetail, and there is no ORDER BY, so row order
                // is whatever the database returns.
                return Database.Instance.Query<FarmAppliedDetail>(@"Select 2 as type_id,
	            f.cvr_id as product_id,
	            a.sed_variety as product_desc,
	            cct_name as product_group_desc,
	            fld_id as applied_field_id,
	            fld_name as applied_field_name,
	            (Select cct_name from CodeCropType where IFNull(fld_actual_crop_id, fld_intended_crop_id) = cct_id) as applied_crop_name,
	            Case When fld_actual_crop_id is not null then fld_actual_crop_desc else fld_crop_desc end as applied_crop_desc,
	            fld_variety as applied_variety,
	            IfNull(sed_area, IfNull(fld_area, 0)) as applied_area,
	            'm2' as applied_area_unit,
	            IfNull(sed_rate, 0) as applied_rate_dbl,
	            sed_date as date,
	            yum_abbreviation as applied_rate_unit
	            from SeedDetail a
	            JOIN CodeCropType b on a.sed_product_id = b.cct_id
	            JOIN YieldUnitsOfMeasure c on a.sed_units = c.yum_id
	            JOIN FieldDetail d on a.sed_fld_id = fld_id and a.sed_crop_year = fld_crop_year
	            JOIN CropSubType e on b.cct_id = cst_cct_id
	            JOIN CropVariety f on e.cst_id = f.cvr_cst_id
	            WHERE fld_frm_id = ?
	            and fld_crop_year = ?
	            and (a.sed_type = 'A' or a.sed_type is null)
	            and b.cct_cmp_id = ? 
	            and c.yum_cmp_id = ? 
	            and e.cst_cmp_id = ? 
	            and f.cvr_cmp_id = ? 
	            and e.cst_name = a.sed_description
	            and f.cvr_name = a.sed_variety ", farmId, cropYear, cmpId, cmpId, cmpId, cmpId);
            }
            else
            {
                // Adds a filter on product_id, the alias for f.cvr_id, bound to the seventh
                // placeholder; the other six bind exactly as in the unfiltered branch.
                return Database.Instance.Query<FarmAppliedDetail>(@"Select 2 as type_id,
	            f.cvr_id as product_id,
	            a.sed_variety as product_desc,
	            cct_name as product_group_desc,
	            fld_id as applied_field_id,
	            fld_name as applied_field_name,
	            (Select cct_name from CodeCropType where IFNull(fld_actual_crop_id, fld_intended_crop_id) = cct_id) as applied_crop_name,
	            Case When fld_actual_crop_id is not null then fld_actual_crop_desc else fld_crop_desc end as applied_crop_desc,
	            fld_variety as applied_variety,
	            IfNull(sed_area, IfNull(fld_area, 0)) as applied_area,
	            'm2' as applied_area_unit,
	            IfNull(sed_rate, 0) as applied_rate_dbl,
	            sed_date as date,
	            yum_abbreviation as applied_rate_unit
	            from SeedDetail a
	            JOIN CodeCropType b on a.sed_product_id = b.cct_id
	            JOIN YieldUnitsOfMeasure c on a.sed_units = c.yum_id
	            JOIN FieldDetail d on a.sed_fld_id = fld_id and a.sed_crop_year = fld_crop_year
	            JOIN CropSubType e on b.cct_id = cst_cct_id
	            JOIN CropVariety f on e.cst_id = f.cvr_cst_id
	            WHERE fld_frm_id = ?
	            and fld_crop_year = ?
	            and (a.sed_type = 'A' or a.sed_type is null)
	            and b.cct_cmp_id = ? 
	            and c.yum_cmp_id = ? 
	            and e.cst_cmp_id = ? 
	            and f.cvr_cmp_id = ? 
	            and e.cst_name = a.sed_description
	            and f.cvr_name = a.sed_variety
                and product_id = ?", farmId, cropYear, cmpId, cmpId, cmpId, cmpId, productId);
            }
        }
    }
}
