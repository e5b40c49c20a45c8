/*
 * Maps the SoilPlacementActual table. Each row holds a placement on a field zone in a crop year,
 * with amounts in nutrient columns such as spa_n through spa_zn and spa_mo, plus costs and links
 * to farm, field and zone. Two static queries read a field's placements and its zone details. Both
 * sort zones by code with the same rule. Reads and writes go through Database.Instance, keyed on
 * spa_id.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class SoilPlacementActual : IDataModel
    {
        /// <summary>
        /// spa_id is the primary key that Update and Delete use. sys_row_id is an ordinary column
        /// here.
        /// </summary>
        [PrimaryKey]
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
        public double? spa_mo { get; set; }
        public int? spa_pass_num { get; set; }
        public int? spa_tank_num { get; set; }
        public decimal? spa_tank_size { get; set; }
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public decimal? spa_area { get; set; }
        public string spa_cost_area_unit { get; set; }
        public long? spa_ssn_id { get; set; }
        public long? spa_snm_id { get; set; }

        public SoilPlacementActual()
        {
        }

        public IDataModel Get(int id)
        {
            var results = Database.Instance.Query<SoilPlacementActual>("Select * from SoilPlacementActual where spa_id = ?", id);
            if (results != null && results.Count > 0)
            {
                return results[0];
            }

            return null;
        }

        /// <summary>
        /// The inner join leaves out placements whose spa_zon_id is null or matches no
        /// FieldZoneDetail row. ifnull makes a null spa_type count as 'A'. Select * returns columns
        /// of both tables, and only those whose names match a SoilPlacementActual property are
        /// kept.
        /// </summary>
        public static List<SoilPlacementActual> GetByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            // Zones with no code go last. Codes that read as a number above zero sort by that
            // number, and any other code sorts as 100, with the code text breaking ties. SQLite
            // casts text such as 'B' to 0. For codes "10", "2", "B" and "150", the keys are 10, 2,
            // 100 and 150, giving the order "2", "10", "B", "150".
            return Database.Instance.Query<SoilPlacementActual>(@"Select * from SoilPlacementActual s 
                                                                    Join FieldZoneDetail fzd on zon_id = s.spa_zon_id 
                                                                    where s.spa_fld_id = ? and s.spa_crop_year = ? and ifnull(s.spa_type, 'A') = 'A' order by 
                                                                    case when fzd.zon_code is null then 1 else 0 end, 
                                                                    case when cast(fzd.zon_code as real) > 0 then cast(fzd.zon_code as real) else 100 end, 
                                                                    fzd.zon_code", fieldId, cropYear);
        }

        /// <summary>
        /// spa_id is written as set and carries no AutoIncrement, so inserting an id already in the
        /// table fails on the primary key.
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
        /// This hides object.ToString rather than overriding it, so it applies only through a
        /// SoilPlacementActual-typed reference.
        /// </summary>
        public string ToString()
        {
            return string.Format(@"spa_id = {0}, spa_crop_year = {1}, spa_frm_id = {2}, spa_fld_id = {3}, spa_date = {4}, spa_producers_field_id = {5}, spa_placement_type_id = {6}, spa_placement_sequence = {7}, spa_placement_timing = {8}, spa_fertilizer_type_id = {9}, spa_actual_unit_of_measure_id = {10}, spa_n = {11}, spa_p = {12}, spa_k = {13}, spa_s = {14}, spa_mg = {15}, spa_ca = {16}, spa_cl = {17}, spa_b = {18}, spa_cu = {19}, spa_fe = {20}, spa_mn = {21}, spa_zn = {22}, spa_type = {23}, spa_actual = {24}, spa_placement = {25}, spa_cost = {26}, spa_rate = {27}, spa_spr_id = {28}, spa_frp_id = {29}, spa_invoice_id = {30}, spa_analysis = {31}, spa_second_crop = {32}, spa_density = {33}, spa_blend_fee = {34}, spa_delivery_fee = {35}, spa_application_cost = {36}, spa_zon_id = {37}, spa_transaction_src = {38}, spa_transaction_id = {39}, spa_transaction_date = {40}, spa_transaction_user = {41}, spa_fpl_id = {42}, spa_area = {43}, spa_mo = {44}, spa_pass_num = {45}, spa_tank_num = {46}, spa_tank_size = {47}, sys_row_id = {48}, sys_row_version = {49} "
                                 , spa_id, spa_crop_year, spa_frm_id, spa_fld_id, spa_date, spa_producers_field_id, spa_placement_type_id, spa_placement_sequence
            , spa_placement_timing, spa_fertilizer_type_id, spa_actual_unit_of_measure_id, spa_n, spa_p, spa_k, spa_s, spa_mg
            , spa_ca, spa_cl, spa_b, spa_cu, spa_fe, spa_mn, spa_zn, spa_type, spa_actual, spa_placement, spa_cost, spa_rate
            , spa_spr_id, spa_frp_id, spa_invoice_id, spa_analysis, spa_second_crop, spa_density, spa_blend_fee, spa_delivery_fee
            , spa_application_cost, spa_zon_id, spa_transaction_src, spa_transaction_id, spa_transaction_date, spa_transaction_user
            , spa_fpl_id, spa_area, spa_mo, spa_pass_num, spa_tank_num, spa_tank_size, sys_row_id, sys_row_version);
        }

        /// <summary>
        /// Returns the detail rows of every zone set on the field for the year. They are sorted by
        /// zone set name, then by the same code rule as GetByFieldIdAndCropYear. The rows become
        /// FieldZoneDetail objects, so FieldZone columns are kept only where FieldZoneDetail has a
        /// property of the same name.
        /// </summary>
        public static List<FieldZoneDetail> GetFieldZoneDetail(int fieldId, int year)
        {
            return Database.Instance.Query<FieldZoneDetail>(@"select * from FieldZone fz join FieldZoneDetail fzd ON fz.fzn_id = fzd.zon_fzn_id 
                where fz.fzn_fld_id = ? and fz.fzn_crop_year = ?
                order by fzn_name, 
					case when zon_code is null then 1 else 0 end,
	                case when cast(zon_code as real) > 0 then cast(zon_code as real) else 100 end, 
	                zon_code", fieldId, year);
        }
    }
}
