/*
 * Reads field-report rows for one farm and crop year in three flavours: field reports of view type
 * 1, reports tied to a storage bin, and field reports of view type 2. Each query fills only the
 * columns it selects and the other properties keep their defaults. So fld_num_acres stays null in
 * all three, and the bin columns stay null in the two field queries. Every non-null result is
 * reordered in memory, newest frp_date first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core
{
    public class FarmFieldReport
    {
        public int frp_id { get; set; }
        public int? frp_crop_year { get; set; }
        public DateTime? frp_date { get; set; }
        public string frp_stage { get; set; }
        public int? frp_fld_id { get; set; }
        public string fld_name { get; set; }
        public decimal? fld_num_acres { get; set; }
        public string fld_intended_crop { get; set; }
        public string fld_variety { get; set; }
        public string fld_crop_desc { get; set; }
        public string gfm_farm_name { get; set; }
        public int? frp_fbn_id { get; set; }
        public int? frp_frv_id { get; set; }
        public string fbn_Description { get; set; }
        public string fbn_LocationDescription { get; set; }
        public string fbn_Code { get; set; }

        public FarmFieldReport()
        {
        }

        /// <summary>
        /// The method name says field, but the first argument is matched against fld_frm_id. The
        /// join uses ifnull(frp_frv_id, 1), so a report with no view id is joined to view 1 and can
        /// still pass the frv_ftp_id = 1 filter.
        /// </summary>
        public static List<FarmFieldReport> GetByFieldIdAndCropYear(int farmId, int cropYear)
        {
            var result = Database.Instance.Query<FarmFieldReport>(@"Select r.frp_id, r.frp_crop_year, r.frp_date, r.frp_stage, r.frp_frv_id, r.frp_fld_id, f.fld_name, f.fld_intended_crop,f.fld_crop_desc , f.fld_variety, g.gfm_farm_name
							from FieldReport  r
							inner join FieldReportView v on ifnull(r.frp_frv_id, 1) = v.frv_id 
							Join FieldDetail f on f.fld_id = r.frp_fld_id  and f.fld_crop_year = r.frp_crop_year
							Left Join GrowerFarm g on g.gfm_id = f.fld_gfm_id  
							where fld_frm_id = ? and frp_crop_year =? and frv_ftp_id = 1", farmId, cropYear);
            if (result != null)
            {
                // Descending order on a nullable date puts rows with a null frp_date last, because
                // null compares lower than any date.
                result = result.OrderByDescending(x => x.frp_date).ToList();
            }
            return result;
        }

        public static List<FarmFieldReport> GetStorageRiskAssessmentByFarmIdAndCropYear(int farmId, int cropYear)
        {
            // The inner join on FarmBinDetails keeps only reports that have a matching bin,
            // filtered by the bin's farm id. No view filter applies here.
            var result = Database.Instance.Query<FarmFieldReport>(@"Select r.frp_id, r.frp_crop_year, r.frp_date, r.frp_stage, r.frp_frv_id, r.frp_fld_id,frp_fbn_id, b.fbn_Description, b.fbn_LocationDescription, b.fbn_Code
							from FieldReport  r
							join FarmBinDetails b on r.frp_fbn_id = b.fbn_id
							where fbn_frm_id = ? and frp_crop_year =?", farmId, cropYear);
            if (result != null)
            {
                result = result.OrderByDescending(x => x.frp_date).ToList();
            }
            return result;
        }

        public static List<FarmFieldReport> GetFieldRiskAssessmentByFarmIdAndCropYear(int farmId, int cropYear)
        {

            // Plain equality on frp_frv_id drops reports with a null view id, unlike the ifnull
            // join in GetByFieldIdAndCropYear. Only view type 2 is kept.
            var result = Database.Instance.Query<FarmFieldReport>(@"Select r.frp_id, r.frp_crop_year, r.frp_date, r.frp_stage, r.frp_frv_id, r.frp_fld_id, f.fld_name, f.fld_intended_crop,f.fld_crop_desc , f.fld_variety, g.gfm_farm_name
							from FieldReport  r
							inner join FieldReportView v on r.frp_frv_id = v.frv_id
							Join FieldDetail f on f.fld_id = r.frp_fld_id  and f.fld_crop_year = r.frp_crop_year
							Left Join GrowerFarm g on g.gfm_id = f.fld_gfm_id  
							where fld_frm_id = ? and frp_crop_year = ? and frv_ftp_id = 2 ", farmId, cropYear);
            if (result != null)
            {
                result = result.OrderByDescending(x => x.frp_date).ToList();
            }
            return result;

        }
    }
}
