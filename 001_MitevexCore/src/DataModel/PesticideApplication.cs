/*
 * Maps PesticideApplication rows, keyed by pta_id, and offers static queries that select
 * applications by field report, by product application detail, by farm and product, or by field
 * and crop year. The field report query keeps only pta_type 'R', and the product application
 * detail, REI and PHI queries keep only 'A'. Each query runs through the shared Database.Instance
 * connection and returns an empty list when nothing matches.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class PesticideApplication : IDataModel
	{
		[PrimaryKey]
		public int pta_id { get; set; }
		public int? pta_crop_year { get; set; }
		public int? pta_frm_id { get; set; }
		public int? pta_fld_id { get; set; }
		public string pta_type { get; set; }
		public DateTime? pta_date { get; set; }
		public int? pta_pst_id { get; set; }
		public double? pta_rate { get; set; }
		public string pta_units { get; set; }
		public string pta_stage { get; set; }
		public string pta_comments { get; set; }
		public decimal? pta_cost { get; set; }
		public int? pta_frp_id { get; set; }
		public string pta_invoice_id { get; set; }
		public int? pta_second_crop { get; set; }
		public decimal? pta_acres { get; set; }
		public decimal? pta_cost_per_unit { get; set; }
		public string pta_cost_units { get; set; }
		public decimal? pta_total_material { get; set; }
		public string pta_target_pest { get; set; }
		public int? pta_pad_id { get; set; }
		public string pta_phi_value { get; set; }
		public string pta_phi_time { get; set; }
		public int? pta_fpl_id { get; set; }
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public decimal? pta_area { get; set; }
		public string pta_cost_area_unit { get; set; }

		public decimal? pta_rei_hours { get; set; }
		public long? pta_ssn_id { get; set; }
		public long? pta_snm_id { get; set; }

		/// <summary>
		/// Returns null when the id is missing.
		/// </summary>
		public IDataModel Get( int id )
		{
			// The explicit count check acts like FirstOrDefault and returns the first of any
			// matching rows.
			var result = Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_id = ?", id );
			if( result != null && result.Count > 0 )
			{
				return result[0];
			}
			return null;
		}

		public static List<PesticideApplication> GetApplicationsByFieldReportId( int frpId )
		{
			return Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_frp_id = ? and pta_type = 'R'", frpId );
		}

		public static List<PesticideApplication> GetApplicationsByProductApplicationDetailsId( int padId )
		{
			return Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_pad_id = ?  and pta_type = 'A'", padId );
		}

		public static List<PesticideApplication> GetLastUsagesOfProduct( int farmMasterId, int pestId )
		{
			// Rows come newest first. SQLite sorts NULL below any value, so rows without a
			// pta_date come last in this descending order.
			return Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_frm_id = ? and pta_pst_id = ? order by pta_date desc", farmMasterId, pestId );
		}

		public static List<PesticideApplication> GetApplicationsByFieldIdAndCropYear( int fieldId, int cropYear )
		{
			// Rows whose pta_crop_year is NULL never satisfy "= ?", so every crop-year query here
			// leaves them out.
			return Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_fld_id = ? and pta_crop_year = ?", fieldId, cropYear );
		}

		public static List<PesticideApplication> GetAllReiProductsByFieldAndCropYear( int fieldId, int cropYear )
		{
			// Only this query tests pta_rei_hours. A row is included whenever that value is
			// present, zero included.
			return Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_fld_id = ? and pta_crop_year = ? and pta_type = 'A' and pta_rei_hours is not null", fieldId, cropYear );
		}

		public static List<PesticideApplication> GetAllPhiProductsByFieldAndCropYear( int fieldId, int cropYear )
		{
			// pta_phi_value is text, so an empty string is not NULL and still passes this filter.
			return Database.Instance.Query<PesticideApplication>( "Select * from PesticideApplication where pta_fld_id = ? and pta_crop_year = ? and pta_type = 'A' and pta_phi_value is not null", fieldId, cropYear );
		}

		public void Insert()
		{
			Database.Instance.Insert( this );
		}

		public void Update()
		{
			Database.Instance.Update( this );
		}

		public void Delete()
		{
			Database.Instance.Delete( this );
		}

		public string ToString()
		{
			// The format lists 26 values and leaves out pta_acres, pta_cost_area_unit,
			// pta_rei_hours, pta_ssn_id and pta_snm_id. sys_row_version prints as its array type
			// name, not its bytes.
			return string.Format( "pta_id = {0}, pta_crop_year = {1}, pta_frm_id = {2}, pta_fld_id = {3}, pta_type = {4}, pta_date = {5}, pta_pst_id = {6}, pta_rate = {7}, pta_units = {8}, pta_stage = {9}, pta_comments = {10}, pta_cost = {11}, pta_frp_id = {12}, pta_invoice_id = {13}, pta_second_crop = {14}, pta_area = {15}, pta_cost_per_unit = {16}, pta_cost_units = {17}, pta_total_material = {18}, pta_target_pest = {19}, pta_pad_id = {20}, pta_phi_value = {21}, pta_phi_time = {22}, pta_fpl_id = {23}, sys_row_id = {24}, sys_row_version = {25}, ", pta_id, pta_crop_year, pta_frm_id, pta_fld_id, pta_type, pta_date, pta_pst_id, pta_rate, pta_units, pta_stage, pta_comments, pta_cost, pta_frp_id, pta_invoice_id, pta_second_crop, pta_area, pta_cost_per_unit, pta_cost_units, pta_total_material, pta_target_pest, pta_pad_id, pta_phi_value, pta_phi_time, pta_fpl_id, sys_row_id, sys_row_version );
		}
	}
}
