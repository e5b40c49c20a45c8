/*
 * Loads the actual soil placement records for one field and crop year, together with the field
 * zone each one belongs to. A single query left-joins FieldZoneDetail onto SoilPlacementActual and
 * fills a flat object. Its spa_ properties carry the placement, and its zon_ and sys_ properties
 * carry the zone. Sorting is done in SQL rather than in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Mitevex.Core.DataModel;

namespace Mitevex.Core
{
	public class SoilPlacementActualLight
	{
		public int spa_id { get; set; }
		public int? spa_crop_year { get; set; }
		public int? spa_frm_id { get; set; }
		public int? spa_fld_id { get; set; }
		public DateTime? spa_date { get; set; }
		public string spa_producers_field_id { get; set; }
		public int? spa_placement_type_id { get; set; }
		public int? spa_placement_sequence { get; set; }
		public string spa_placement_timing { get; set; }
		public int? spa_fertilizer_type_id { get; set; }
		public int? spa_actual_unit_of_measure_id { get; set; }
		public double? spa_n { get; set; }
		public double? spa_p { get; set; }
		public double? spa_k { get; set; }
		public double? spa_s { get; set; }
		public double? spa_mg { get; set; }
		public double? spa_ca { get; set; }
		public double? spa_cl { get; set; }
		public double? spa_b { get; set; }
		public double? spa_cu { get; set; }
		public double? spa_fe { get; set; }
		public double? spa_mn { get; set; }
		public double? spa_zn { get; set; }
		public string spa_type { get; set; }
		public string spa_actual { get; set; }
		public string spa_placement { get; set; }
		public decimal? spa_cost { get; set; }
		public decimal? spa_rate { get; set; }
		public int? spa_spr_id { get; set; }
		public int? spa_frp_id { get; set; }
		public string spa_invoice_id { get; set; }
		public int? spa_analysis { get; set; }
		public int? spa_second_crop { get; set; }
		public decimal? spa_density { get; set; }
		public decimal? spa_blend_fee { get; set; }
		public decimal? spa_delivery_fee { get; set; }
		public decimal? spa_application_cost { get; set; }
		public int? spa_zon_id { get; set; }
		public string spa_transaction_src { get; set; }
		public string spa_transaction_id { get; set; }
		public DateTime? spa_transaction_date { get; set; }
		public string spa_transaction_user { get; set; }
		public int? spa_fpl_id { get; set; }
		public decimal? spa_acres { get; set; }
		public decimal? spa_area { get; set; }
		public double? spa_mo { get; set; }
		public int? spa_pass_num { get; set; }
		public int? spa_tank_num { get; set; }
		public decimal? spa_tank_size { get; set; }
		public string spa_cost_area_unit { get; set; }
		public long? spa_ssn_id { get; set; }
		public long? spa_snm_id { get; set; }

		/// <summary>
		/// Zone columns from the left join. A placement with no zone leaves the nullable ones null
		/// and the non-nullable ints at 0.
		/// </summary>
		public int zon_id { get; set; }
		public int zon_fzn_id { get; set; }
		public int zon_crop_year { get; set; }
		public string zon_code { get; set; }
		public string zon_name { get; set; }
		public decimal? zon_acres { get; set; }
		public decimal? zon_area { get; set; }
		public string zon_color { get; set; }
		public decimal? zon_target_yield { get; set; }
		public string zon_description { get; set; }
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public decimal? zon_low { get; set; }
		public decimal? zon_high { get; set; }

		public SoilPlacementActualLight()
		{
		}

		public SoilPlacementActualLight(SoilPlacementActualLight model)
		{
		}

		public static List<SoilPlacementActualLight> GetByFieldIdAndCropYear(int fieldId, int cropYear)
		{
			// A null spa_type counts as 'A'. Placements with no zone sort last. Zone codes that
			// read as positive numbers sort numerically, every other code shares rank 100, and
			// ties fall back to text order. For example, codes "10", "2" and "A" plus an unzoned
			// row come out as "2", "10", "A", then the unzoned row, because "A" casts to 0 and so
			// takes rank 100.
			var result = Database.Instance.Query<SoilPlacementActualLight>(@"Select * from SoilPlacementActual s Left Join FieldZoneDetail fzd on zon_id = s.spa_zon_id where s.spa_fld_id = ? and s.spa_crop_year = ? and ifnull(s.spa_type, 'A') = 'A' order by case when fzd.zon_code is null then 1 else 0 end, case when cast(fzd.zon_code as real) > 0 then cast(fzd.zon_code as real) else 100 end, fzd.zon_code", fieldId, cropYear);
			return result;
		}

	}
}
