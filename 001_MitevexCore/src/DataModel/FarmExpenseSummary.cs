/*
 * Defines a read-only summary row for farm expenses, along with static queries that build these
 * rows for fertilizer, seed and pesticide purchases for one farm and crop year. Each query joins
 * FarmExpense to the matching product table, filters on a fixed fex_type value, and groups by
 * product and purchase unit. The column aliases match the property names, so
 * Database.Instance.Query maps each grouped row onto a new FarmExpenseSummary. The rows come back
 * with the applied and invoice-average values unset. The computed balance and unit properties read
 * those unset values until a caller fills them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;


namespace Mitevex.Core.DataModel {
	
	/// <summary>
	/// One row per product and purchase unit. The same product bought in two different units yields
	/// two rows, because every query groups by fex_unit.
	/// </summary>
	public class FarmExpenseSummary {
		/// <summary>
		/// The applied and quantity units start as empty strings rather than null. The queries
		/// overwrite quantity_sum_unit, while the applied units stay empty unless a caller sets
		/// them.
		/// </summary>
		public FarmExpenseSummary() {
			applied_rate_avg_unit = string.Empty;
			applied_total_unit = string.Empty;
			quantity_sum_unit = string.Empty;
		}

	        public String product_group_desc { get; set; }
	        public Int32 product_id { get; set; }
	        public String product_desc { get; set; }
	        /// <summary>
	        /// Nullable because only the fertilizer query selects a density; seed and pesticide
	        /// rows leave it null.
	        /// </summary>
	        public double? product_density { get; set; }
	        /// <summary>
	        /// Total purchased amount, built as SUM(fex_quantity * fex_unit_size). For example, two
	        /// entries of 3 bags of size 20 give 60 + 60 = 120.
	        /// </summary>
	        public Decimal quantity_sum { get; set; }
	        public String quantity_sum_unit { get; set; }
	        /// <summary>
	        /// No query in this class selects this column, so it stays 0 unless a caller assigns
	        /// it.
	        /// </summary>
	        public Decimal invoice_avg { get; set; }
	        /// <summary>
	        /// Shares the purchase unit, since an average price is quoted per unit of quantity_sum.
	        /// </summary>
	        public String invoice_avg_unit {
	            get {
	                return quantity_sum_unit;
	            }
	        }

	        public Decimal total_invoiced_sum { get; set; }
	        /// <summary>
	        /// No query here selects this column or its unit. The unit has no constructor default,
	        /// so it stays null until assigned.
	        /// </summary>
	        public Decimal applied_display_area_sum { get; set; }
	        public String applied_display_area_sum_unit { get; set; }
	        public Decimal applied_rate_avg { get; set; }
	        public String applied_rate_avg_unit { get; set; }
	        public Decimal applied_total { get; set; }
	        public String applied_total_unit { get; set; }
	        /// <summary>
	        /// Purchased minus applied: with quantity_sum 120 and applied_total 45 the balance is
	        /// 75. Straight after a query, applied_total is 0, so balance equals quantity_sum.
	        /// </summary>
	        public Decimal balance {
	            get {
	                return quantity_sum - applied_total;
	            }
	        }

	        /// <summary>
	        /// Takes the applied unit rather than the purchase unit, so it is empty until
	        /// applied_total_unit is set.
	        /// </summary>
	        public String balance_unit {
	            get {
       			return applied_total_unit;
	            }
		}

                /// <summary>
                /// A productId of 0 returns every fertilizer product bought by the farm in that
                /// year. Any other value adds a filter on prd_id.
                /// </summary>
                public static List<FarmExpenseSummary> GetFertilizerExpenseSummary(int farmId, int cropYear, int productId = 0) {

			if (productId == 0) {
                    // A null invoice amount counts as 0 in the total, so an expense with no
                    // invoice still adds its quantity without voiding the sum.
                    return Database.Instance.Query<FarmExpenseSummary>(@"Select prd_id as product_id, 
                        prd_description as product_desc, prd_type as product_group_desc, prd_density as product_density, 
                        SUM(fex_quantity * fex_unit_size) as quantity_sum, fex_unit as quantity_sum_unit,
                        SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                        FROM FarmExpense 
                        JOIN FarmExpenseFertilizer on fex_id = fef_fex_id
                        JOIN FertilizerProduct on fef_prd_id = prd_id
                        Where fex_type = 1 and fex_frm_id = ? and fex_crop_year = ?
                        GROUP BY prd_description, prd_id, prd_type, prd_density, fex_unit", farmId, cropYear);
			}
			else {
                    return Database.Instance.Query<FarmExpenseSummary>(@"Select prd_id as product_id, 
                        prd_description as product_desc, prd_type as product_group_desc, prd_density as product_density, 
                        SUM(fex_quantity * fex_unit_size) as quantity_sum, fex_unit as quantity_sum_unit,
                        SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                        FROM FarmExpense 
                        JOIN FarmExpenseFertilizer on fex_id = fef_fex_id
                        JOIN FertilizerProduct on fef_prd_id = prd_id
                        Where fex_type = 1 and fex_frm_id = ? and fex_crop_year = ? and prd_id = ?
                        GROUP BY prd_description, prd_id, prd_type, prd_density, fex_unit", farmId, cropYear, productId);
			}	

                }

                /// <summary>
                /// With productId 0 and an empty unit every variety is returned; otherwise the variety
                /// and the unit each narrow the result when given.
                /// </summary>
                public static List<FarmExpenseSummary> GetSeedExpenseSummary(int farmId, int cropYear, int cmpId, int productId = 0, string unit = "") {

			// Both filters are absent, so the rows are limited only by farm, year and company.
			if (productId == 0 && unit == "") {

                    // Parameters bind by position: cmpId fills the three company placeholders,
                    // then farmId fills cvr_farm_id. A variety qualifies if it belongs to the
                    // company or to this farm.
                    return Database.Instance.Query<FarmExpenseSummary>(@"Select cvr_id as product_id, 
                cvr_name as product_desc, c.cct_name as product_group_desc,
                SUM(fex_quantity * fex_unit_size) as quantity_sum, fex_unit as quantity_sum_unit,
                SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                FROM FarmExpense 
                JOIN FarmExpenseSeed on fex_id = fes_fex_id
                JOIN CropVariety on fes_cvr_id = cvr_id
	            JOIN CropSubType on cst_id = cvr_cst_id
	            JOIN CodeCropType c on c.cct_id = cst_cct_id
                Where fex_type = 2 and fex_frm_id = ? and fex_crop_year = ?
                and cct_cmp_id = ? 
	            and cst_cmp_id = ? 
	            and (cvr_cmp_id = ? OR cvr_frm_id = ?)
                GROUP BY cvr_name, cvr_id, c.cct_name, fex_unit ", farmId, cropYear, cmpId, cmpId, cmpId, farmId);
			}

			if (unit == "") {

				 // Reached only with a nonzero productId and an empty unit, so only cvr_id narrows
				 // the result.
				 return Database.Instance.Query<FarmExpenseSummary>(@"Select cvr_id as product_id, 
                    cvr_name as product_desc, c.cct_name as product_group_desc,
                    SUM(fex_quantity * fex_unit_size) as quantity_sum, fex_unit as quantity_sum_unit,
                    SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                    FROM FarmExpense 
                    JOIN FarmExpenseSeed on fex_id = fes_fex_id
                    JOIN CropVariety on fes_cvr_id = cvr_id
	                JOIN CropSubType on cst_id = cvr_cst_id
	                JOIN CodeCropType c on c.cct_id = cst_cct_id
                    Where fex_type = 2 and fex_frm_id = ? and fex_crop_year = ?
                    and cct_cmp_id = ? 
	                and cst_cmp_id = ? 
	                and (cvr_cmp_id = ? OR cvr_frm_id = ?)
                    and cvr_id = ?
                    GROUP BY cvr_name, cvr_id, c.cct_name, fex_unit ", farmId, cropYear, cmpId, cmpId, cmpId, farmId, productId);
			}

    
		     // Reached whenever unit is not empty, so fex_unit is always filtered here and
		     // cvr_id only when productId is not 0.
		     return Database.Instance.Query<FarmExpenseSummary>(@"Select cvr_id as product_id, 
                    cvr_name as product_desc, c.cct_name as product_group_desc,
                    SUM(fex_quantity * fex_unit_size) as quantity_sum, fex_unit as quantity_sum_unit,
                    SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                    FROM FarmExpense 
                    JOIN FarmExpenseSeed on fex_id = fes_fex_id
                    JOIN CropVariety on fes_cvr_id = cvr_id
	                JOIN CropSubType on cst_id = cvr_cst_id
	                JOIN CodeCropType c on c.cct_id = cst_cct_id
                    Where fex_type = 2 and fex_frm_id = ? and fex_crop_year = ?
                    and cct_cmp_id = ? 
	                and cst_cmp_id = ? 
	                and (cvr_cmp_id = ? OR cvr_frm_id = ?)
                    and (? = 0 OR cvr_id = ?) and fex_unit = ?
                    GROUP BY cvr_name, cvr_id, c.cct_name, fex_unit ", farmId, cropYear, cmpId, cmpId, cmpId, farmId, productId, productId, unit);
		}
                /// <summary>
                /// A productId of 0 with an empty unit returns every pesticide; the narrowed query
                /// filters on product id and unit wherever each is given.
                /// </summary>
                public static List<FarmExpenseSummary> GetPesticideExpenseSummary(int farmId, int cropYear, int productId = 0, string unit = "") {
		
			// With no product or unit given, every pesticide expense for the farm and year is
			// returned.
			if (productId == 0 && unit == "") {

				// The derived table keeps, for each pst_pst_id_parent, the row with the highest
				// pst_id. Its pst_type then supplies the group name. For example, pesticides 10
				// and 12 sharing parent 7 both take their type from row 12. The LEFT JOIN leaves
				// product_group_desc null when no PesticideType matches.
				return Database.Instance.Query<FarmExpenseSummary>(@"Select b.pst_id as product_id, 
                b.pst_name as product_desc,
                c.psl_name as product_group_desc,
                SUM(fex_quantity * fex_unit_size) as quantity_sum, 
                fex_unit as quantity_sum_unit, 
                SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                FROM FarmExpense 
                JOIN FarmExpensePesticide on fex_id = fep_fex_id
                JOIN Pesticide b on fep_pst_id = b.pst_id
	            JOIN (Select a.* from Pesticide a where a.pst_id in (Select MAX(b.pst_id) from Pesticide b group by pst_pst_id_parent)) a on a.pst_pst_id_parent = b.pst_pst_id_parent
                LEFT JOIN PesticideType c on a.pst_type = c.psl_type
                Where fex_type = 3 and fex_frm_id = ? and fex_crop_year = ?
                GROUP BY b.pst_name, b.pst_id, fex_unit", farmId, cropYear);
		}	

                // Reached with a nonzero productId or a non-empty unit; each filter applies only
                // when its value is given.
                return Database.Instance.Query<FarmExpenseSummary>(@"Select b.pst_id as product_id, 
                b.pst_name as product_desc,
                c.psl_name as product_group_desc,
                SUM(fex_quantity * fex_unit_size) as quantity_sum, 
                fex_unit as quantity_sum_unit, 
                SUM(IfNull(fex_total_invoiced, 0)) as total_invoiced_sum 
                FROM FarmExpense 
                JOIN FarmExpensePesticide on fex_id = fep_fex_id
                JOIN Pesticide b on fep_pst_id = b.pst_id
	            JOIN (Select a.* from Pesticide a where a.pst_id in (Select MAX(b.pst_id) from Pesticide b group by pst_pst_id_parent)) a on a.pst_pst_id_parent = b.pst_pst_id_parent
                left JOIN PesticideType c on a.pst_type = c.psl_type
                Where fex_type = 3 and fex_frm_id = ? and fex_crop_year = ? and (? = 0 OR b.pst_id = ?) and (? = '' OR fex_unit = ?)
                GROUP BY b.pst_name, b.pst_id, fex_unit", farmId, cropYear, productId, productId, unit, unit);
		}
            
        
	}
}
